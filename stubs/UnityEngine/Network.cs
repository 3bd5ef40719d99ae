// Stand-in for Unity's WWW and WWWForm: a real HTTP POST on a background task.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {

	public class WWW {
		static readonly HttpClient client = new HttpClient (new HttpClientHandler { UseCookies = false });

		readonly Task request;

		public string text { get; private set; } = string.Empty;
		/// <summary>
		/// Null on success.
		/// </summary>
		public string error { get; private set; }
		/// <summary>
		/// Header names upper-cased; repeated headers joined with commas.
		/// </summary>
		public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string> ();

		/// <summary>
		/// isDone is internal here, while Unity's WWW exposes it publicly.
		/// </summary>
		internal bool isDone { get { return request.IsCompleted; } }

		public WWW (string url, byte[] postData) : this (url, postData, null) {
		}

		public WWW (string url, WWWForm form) : this (url, form.data, null) {
		}

		public WWW (string url, byte[] postData, Dictionary<string, string> headers) {
			request = Post (url, postData, headers);
		}

		async Task Post (string url, byte[] postData, Dictionary<string, string> headers) {
			try {
				HttpRequestMessage message = new HttpRequestMessage (HttpMethod.Post, url);
				message.Content = new ByteArrayContent (postData);
				message.Content.Headers.ContentType = new MediaTypeHeaderValue ("application/x-www-form-urlencoded");
				if (headers != null) {
					foreach (KeyValuePair<string, string> h in headers)
						message.Headers.TryAddWithoutValidation (h.Key, h.Value);
				}
				using (HttpResponseMessage response = await client.SendAsync (message)) {
					foreach (KeyValuePair<string, IEnumerable<string>> h in response.Headers)
						responseHeaders [h.Key.ToUpperInvariant ()] = string.Join (", ", h.Value);
					text = await response.Content.ReadAsStringAsync ();
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}

	public class WWWForm {
		readonly List<string> fields = new List<string> ();

		/// <summary>
		/// The fields url-encoded.
		/// </summary>
		public byte[] data { get { return Encoding.UTF8.GetBytes (string.Join ("&", fields)); } }

		public void AddField (string fieldName, string value) {
			fields.Add (Uri.EscapeDataString (fieldName) + "=" + Uri.EscapeDataString (value));
		}

		public void AddField (string fieldName, int i) {
			AddField (fieldName, i.ToString ());
		}
	}
}
