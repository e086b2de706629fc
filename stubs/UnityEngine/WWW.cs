// A plain stand-in for the Unity engine's WWW: reads a local path or file:// URL, or fetches http(s):// off the main thread.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		byte[] data = Array.Empty<byte>();
		string failure;
		volatile bool done;

		public WWW(string url) : this(url, null) { }

		/// <summary>With postData the request is a POST (form encoded, as Unity sends it).</summary>
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				Task.Run(() => Fetch(url, postData));
				return;
			}
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
			try { data = File.ReadAllBytes(path); }
			catch (Exception) { failure = "Couldn't open file " + path; }
			done = true;
		}

		async Task Fetch(string url, byte[] postData)
		{
			try
			{
				HttpResponseMessage response;
				if (postData == null) response = await client.GetAsync(url);
				else
				{
					var content = new ByteArrayContent(postData);
					content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					response = await client.PostAsync(url, content);
				}
				data = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { failure = e.Message; }
			done = true;
		}

		public string url { get; }
		public bool isDone => done;
		public float progress => done ? 1f : 0f;
		public string error => done ? failure : null;
		public byte[] bytes => done ? data : Array.Empty<byte>();

		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		public void Dispose() { }
	}
}
