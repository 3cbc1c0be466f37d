// Stand-in for the Unity engine: WWW, which really downloads in the background (HttpClient for
// http and https, the file system for file:// URLs and plain paths). `yield return www` waits
// until it is done; error is non-null when the download failed.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		volatile bool m_done;
		string m_error;

		public WWW(string url)
		{
			Task.Run(() => Fetch(url));
		}
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

		async Task Fetch(string url)
		{
			try
			{
				if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					using HttpResponseMessage r = await s_http.GetAsync(url).ConfigureAwait(false);
					await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!r.IsSuccessStatusCode) m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				else
				{
					string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
					File.ReadAllBytes(path);
				}
			}
			catch (Exception e)
			{
				m_error = e.Message.Length > 0 ? e.Message : e.GetType().Name;
			}
			finally { m_done = true; }
		}

		public float progress { get { return m_done ? 1f : 0f; } }
		public string error { get { return m_done ? m_error : null; } }
		public override bool keepWaiting { get { return !m_done; } }
		// Nothing is kept here once the download is read, so there is nothing to free.
		public void Dispose() { }
	}
}
