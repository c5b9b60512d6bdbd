// Stand-in for PlayerPrefs (UnityEngine): typed key/values kept in a text file (FilePath), loaded lazily.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		static string s_Path = "playerprefs.txt";
		static Dictionary<string, object> s_Values;

		/// Stand-in only: where the values live (one "type<TAB>key<TAB>value" line each).
		public static string FilePath {
			get { return s_Path; }
			set { s_Path = value; s_Values = null; }
		}

		static Dictionary<string, object> Values {
			get {
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, object>();
				if (File.Exists(s_Path)) {
					foreach (string line in File.ReadAllLines(s_Path, Encoding.UTF8)) {
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Unescape(p[1]), v = Unescape(p[2]);
						CultureInfo c = CultureInfo.InvariantCulture;
						if (p[0] == "i") s_Values[key] = int.Parse(v, c);
						else if (p[0] == "f") s_Values[key] = float.Parse(v, c);
						else if (p[0] == "s") s_Values[key] = v;
					}
				}
				return s_Values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char ch = s[i];
				if (ch == '\\' && i + 1 < s.Length) {
					char n = s[++i];
					b.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				} else b.Append(ch);
			}
			return b.ToString();
		}

		/// <summary>
		/// Each set rewrites the whole file at once through Save in this stub, unlike Unity, which
		/// keeps changes in memory until Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value) { Values[key] = value; Save(); }

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			CultureInfo c = CultureInfo.InvariantCulture;
			foreach (KeyValuePair<string, object> kv in Values) {
				object v = kv.Value;
				string t = v is int ? "i" : v is float ? "f" : "s";
				string text = v is float ? ((float)v).ToString("R", c) : System.Convert.ToString(v, c);
				b.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(s_Path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(s_Path, b.ToString(), new UTF8Encoding(false));
		}
	}
}
