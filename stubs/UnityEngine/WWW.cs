// A plain stand-in for the Unity engine's WWW: reads a local path or file:// URL, or fetches http(s):// off the main thread.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Until done is set, error reads null and bytes empty; a failed file read or non-success
	/// status fills error.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		byte[] data = Array.Empty<byte>();
		string failure;
		volatile bool done;

		public WWW(string url)
		{
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				Task.Run(() => Fetch(url));
				return;
			}
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
			try { data = File.ReadAllBytes(path); }
			catch (Exception) { failure = "Couldn't open file " + path; }
			done = true;
		}

		async Task Fetch(string url)
		{
			try
			{
				HttpResponseMessage response = await client.GetAsync(url);
				data = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) { failure = e.Message; }
			done = true;
		}

		public bool isDone => done;
		public string error => done ? failure : null;
		public byte[] bytes => done ? data : Array.Empty<byte>();
	}
}
