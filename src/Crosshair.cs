/*
 * Moves a horizontal and a vertical line so they cross at a screen point over this rect, and hides
 * both lines when the point falls outside it. It remembers the last point that was inside as the
 * target.
 */
using UnityEngine;
using UnityEngine.UI; 
public class Crosshair : MonoBehaviour {

	public RectTransform hori;
	public RectTransform vert;

	private RectTransform r_;
	private Vector2 offset;
	private Vector2 target;

	// Use this for initialization
	void Start () {
		if (r_ == null) {
			r_ = GetComponent<RectTransform> ();
		}
	}

	// Update is called once per frame
	void Update () {
	}

	public void SetTarget(Vector3 mousepos) {
		// Looking up the component here lets SetTarget work even if it is called before Start.
		if (r_ == null) {
			r_ = GetComponent<RectTransform> ();
		}
		// x and y are positions normalized to the rect, from 0 up to but not including 1 inside
		// it, and y is flipped from Unity's bottom-up screen space. For example, with a zero
		// offset, a screen height of 800, a rect height of 200 and a mouse y of 700, y is 1 -
		// 100/200 = 0.5.
		float x = ((mousepos.x - offset.x) / r_.rect.width);
		float y = (1 - (Screen.height - (mousepos.y + offset.y)) / r_.rect.height);

		hori.gameObject.SetActive (0 <= x && x < 1 && 0 <= y && y < 1);
		hori.anchorMin = new Vector2 (0, y);
		hori.anchorMax = new Vector2 (1, y);

		vert.gameObject.SetActive (0 <= x && x < 1 && 0 <= y && y < 1);
		vert.anchorMin = new Vector2 (x, 0);
		vert.anchorMax = new Vector2 (x, 1);

		if (0 <= y && y < 1 && 0 <= x && x < 1) {
			// The target is measured in pixels, top-down, after removing the offset. It keeps its
			// previous value while the point is outside the rect.
			target = new Vector2 (mousepos.x - offset.x, Screen.height - mousepos.y - offset.y);
		}
	}

	public Vector2 GetTarget() {
		return target;
	}

	public void SetOffset(Vector2 off) {
		offset = off;
	}
}
