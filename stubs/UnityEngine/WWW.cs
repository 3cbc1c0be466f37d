// Stand-in for the Unity engine: WWW, which really downloads in the background (HttpClient for
// http and https, the file system for file:// URLs and plain paths). `yield return www` waits
// until it is done; error is non-null when the download failed.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		volatile bool m_done;
		byte[] m_bytes;
		string m_error;

		public WWW(string url)
		{
			this.url = url;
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
					byte[] body = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (r.IsSuccessStatusCode) m_bytes = body;
					else m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				else
				{
					string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
					m_bytes = File.ReadAllBytes(path);
				}
			}
			catch (Exception e)
			{
				m_error = e.Message.Length > 0 ? e.Message : e.GetType().Name;
			}
			finally { m_done = true; }
		}

		public string url { get; }
		public bool isDone { get { return m_done; } }
		public float progress { get { return m_done ? 1f : 0f; } }
		public string error { get { return m_done ? m_error : null; } }
		public byte[] bytes { get { return m_done && m_bytes != null ? m_bytes : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public override bool keepWaiting { get { return !m_done; } }
		public void Dispose() { }
	}
}
