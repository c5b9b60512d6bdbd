// Stand-in for WWW (UnityEngine): a real download, complete within the frame that asks for it (file paths and http(s) alike).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient();

		readonly string m_url;
		readonly bool m_forBundle;
		readonly int m_version;
		volatile bool m_done;
		byte[] m_bytes;
		string m_error;
		AssetBundle m_bundle;
		bool m_disposed;

		public WWW(string url) : this(url, false, 0) { }

		WWW(string url, bool forBundle, int version)
		{
			m_url = url ?? "";
			m_forBundle = forBundle;
			m_version = version;
			if (forBundle && Caching.IsVersionCached(m_url, version) && AssetBundle.Registered(m_url) != null) {
				// Already downloaded (this run or an earlier one): served from the cache.
				Finish(new byte[0], null);
				return;
			}
			if (m_url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || m_url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) {
				Task.Run(Download).Wait();
			} else {
				ReadFile();
			}
		}

		// Unity 4: a bundle by url and version; `assetBundle` is the bundle the host registered for the url.
		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			return new WWW(url, true, version);
		}

		void ReadFile()
		{
			string path = m_url;
			try {
				if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) {
					path = new Uri(path).LocalPath;
				} else if (path.Contains("://")) {
					Finish(null, "Unsupported URL: " + m_url);
					return;
				}
				Finish(File.ReadAllBytes(path), null);
			} catch (Exception e) {
				Finish(null, "Couldn't open file " + path + " (" + e.GetType().Name + ")");
			}
		}

		async Task Download()
		{
			try {
				using (var r = await s_http.GetAsync(m_url)) {
					var body = await r.Content.ReadAsByteArrayAsync();
					if (r.IsSuccessStatusCode) {
						Finish(body, null);
					} else {
						Finish(body, (int)r.StatusCode + " " + r.ReasonPhrase);
					}
				}
			} catch (Exception e) {
				Finish(null, e.InnerException != null ? e.InnerException.Message : e.Message);
			}
		}

		void Finish(byte[] bytes, string error)
		{
			m_bytes = bytes ?? new byte[0];
			if (error == null && m_forBundle) {
				if (AssetBundle.Registered(m_url) == null) {
					error = "The asset bundle '" + m_url + "' can't be loaded: no bundle is registered for that url";
				} else {
					Caching.Add(m_url, m_version);
				}
			}
			m_error = error;
			m_done = true;
		}

		public bool isDone { get { return m_done; } }
		public string error { get { return m_done ? m_error : null; } }

		// UTF-8, without a byte order mark.
		public string text {
			get {
				if (!m_done) {
					return "";
				}
				var s = Encoding.UTF8.GetString(m_bytes);
				return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
			}
		}

		// A fresh load of the bundle registered for this url (each load can be unloaded on its own).
		public AssetBundle assetBundle {
			get {
				if (!m_done || m_disposed) {
					return null;
				}
				if (m_error != null) {
					return null;
				}
				if (m_bundle == null) {
					var reg = AssetBundle.Registered(m_url);
					if (reg == null) {
						m_error = "The asset bundle '" + m_url + "' can't be loaded: no bundle is registered for that url";
						Debug.LogError(m_error);
						return null;
					}
					m_bundle = reg.LoadCopy();
				}
				return m_bundle;
			}
		}

		public void Dispose()
		{
			m_disposed = true;
		}
	}
}
