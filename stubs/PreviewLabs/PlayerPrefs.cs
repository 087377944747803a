// Replacement for PreviewLabs.PlayerPrefs, the outside code the game saves with (no registry serves it).
// Keys are kept in memory, written to a file on Flush and read back at first use. The file is the
// one named by the PLAYERPREFS_FILE setting (environment), else PlayerPrefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PreviewLabs {
	public static class PlayerPrefs {
		static Dictionary<string, object> keys;
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		// Where the keys are written; naming another file starts over from that file.
		public static string FilePath {
			get { return file; }
			set { file = value; keys = null; }
		}

		static Dictionary<string, object> Keys {
			get {
				if(keys == null) keys = Read();
				return keys;
			}
		}

		public static int GetInt(string key){
			object v;
			return Keys.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static string GetString(string key){
			object v;
			return Keys.TryGetValue(key, out v) && v is string ? (string)v : string.Empty;
		}

		public static void SetInt(string key, int value){ Keys[key] = value; }
		public static void SetString(string key, string value){ Keys[key] = value ?? string.Empty; }
		public static void DeleteAll(){ Keys.Clear(); }

		// One line a key: its kind (i or s), the key and the value, tab-separated and escaped.
		public static void Flush(){
			StringBuilder sb = new StringBuilder();
			foreach(KeyValuePair<string, object> k in Keys){
				string kind = k.Value is int ? "i" : "s";
				string value = k.Value is int ? ((int)k.Value).ToString(CultureInfo.InvariantCulture) : (string)k.Value;
				sb.Append(kind).Append('\t').Append(Escape(k.Key)).Append('\t').Append(Escape(value)).Append('\n');
			}
			File.WriteAllText(file, sb.ToString());
		}

		static Dictionary<string, object> Read(){
			Dictionary<string, object> read = new Dictionary<string, object>();
			if(!File.Exists(file)) return read;
			foreach(string line in File.ReadAllLines(file)){
				string[] p = line.Split('\t');
				if(p.Length != 3) continue;
				if(p[0] == "i") read[Unescape(p[1])] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else read[Unescape(p[1])] = Unescape(p[2]);
			}
			return read;
		}

		static string Escape(string s){ return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s){
			StringBuilder sb = new StringBuilder();
			for(int i = 0; i < s.Length; i++){
				if(s[i] != '\\' || i + 1 == s.Length){ sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}
}
