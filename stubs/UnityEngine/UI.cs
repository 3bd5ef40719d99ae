// Stand-in for Unity's UI components: the fields the game's scripts set and read, nothing drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
		public int fontSize = 14;
		public Color color = Color.black;

		/// <summary>
		/// Lines times fontSize.
		/// </summary>
		public float preferredHeight { get { return text.Split ('\n').Length * fontSize; } }
	}

	public class RawImage : Behaviour {
		public Color color = Color.white;
	}

	public class Image : Behaviour {
	}

	public class Outline : Behaviour {
		public Color effectColor = Color.black;
	}

	/// <summary>
	/// The host delivers a tap by invoking onClick.
	/// </summary>
	public class Button : Behaviour {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			internal List<Action> listeners = new List<Action> ();

			public void AddListener (Action call) {
				listeners.Add (call);
			}

			public void Invoke () {
				foreach (Action call in listeners.ToArray ())
					call ();
			}
		}
	}
}

namespace UnityEngine.EventSystems {
	// Only the namespace is used by the game's scripts.
	internal static class Namespace {
	}
}

namespace UnityEngine.SceneManagement {
	// Only the namespace is used by the game's scripts.
	internal static class Namespace {
	}
}
