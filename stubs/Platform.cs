// Stand-in for the Unity engine: input, the application and device (Application, Screen,
// SleepTimeout, RuntimePlatform), PlayerPrefs kept in a file, Random and the GUI.Button of OnGUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled,
	}

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	/// <summary>What the host passed on for the current frame (Engine.Tap, Engine.Key).</summary>
	public static class Input
	{
		public static int touchCount
		{
			get { return Engine.touching ? 1 : 0; }
		}

		/// <summary>The touch at index; ArgumentException when there is none, as on a device.</summary>
		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= touchCount) throw new ArgumentException("Index out of bounds.");
			Touch t = new Touch();
			t.position = Engine.touchPosition;
			t.phase = TouchPhase.Began;
			return t;
		}

		/// <summary>The last pointer position (a tap moves it).</summary>
		public static Vector3 mousePosition
		{
			get { return Engine.mousePosition; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Engine.touching;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && Engine.touching;
		}

		public static bool GetKey(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	public enum RuntimePlatform
	{
		Android = 11,
	}

	public static class Application
	{
		/// <summary>Loads the scene at the end of the current frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		/// <summary>Progress rises by 0.25 a frame; once done, the scene loads at the end of that frame.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			return Engine.RequestLoadAsync(levelName);
		}

		public static string loadedLevelName
		{
			get { return Engine.loadedLevel; }
		}

		/// <summary>The game is built for Android.</summary>
		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.Android; }
		}

		/// <summary>The data folder, made if missing, as on a device.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; }
		}

		/// <summary>Writes "quit" and sets Engine.QuitRequested.</summary>
		public static void Quit()
		{
			Engine.Write("quit");
			Engine.QuitRequested = true;
		}

		/// <summary>Writes "open url URL".</summary>
		public static void OpenURL(string url)
		{
			Engine.Write("open url " + url);
		}

		/// <summary>At the end of the frame, as Unity does, writes a blank 1x1 PNG at persistentDataPath/filename
		/// and "screenshot PATH".</summary>
		public static void CaptureScreenshot(string filename)
		{
			string path = persistentDataPath + "/" + filename;
			Engine.AtEndOfFrame(() =>
			{
				string dir = Path.GetDirectoryName(path);
				if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
				File.WriteAllBytes(path, BlankPng());
				Engine.Write("screenshot " + path);
			});
		}

		/// <summary>A valid PNG of one white opaque pixel.</summary>
		static byte[] BlankPng()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			// width 1, height 1, 8 bits, colour type 6 (RGBA), default compression, filter, no interlace
			Chunk(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				z.Write(new byte[] { 0, 255, 255, 255, 255 }, 0, 5); // filter byte, then R G B A
			}
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] typeBytes = Encoding.ASCII.GetBytes(type);
			WriteBigEndian(s, (uint)data.Length);
			s.Write(typeBytes, 0, 4);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			crc = Crc(crc, typeBytes);
			crc = Crc(crc, data);
			WriteBigEndian(s, crc ^ 0xFFFFFFFF);
		}

		static uint Crc(uint crc, byte[] bytes)
		{
			foreach (byte b in bytes)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			return crc;
		}

		static void WriteBigEndian(Stream s, uint v)
		{
			s.WriteByte((byte)(v >> 24));
			s.WriteByte((byte)(v >> 16));
			s.WriteByte((byte)(v >> 8));
			s.WriteByte((byte)v);
		}
	}

	public static class Screen
	{
		static int w = 800, h = 480;

		public static int width
		{
			get { return w; }
			internal set { w = value; }
		}

		public static int height
		{
			get { return h; }
			internal set { h = value; }
		}

		public static int sleepTimeout { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			w = width;
			h = height;
		}
	}

	/// <summary>Values for Screen.sleepTimeout.</summary>
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// Saved settings, kept in the file prefs.txt under Engine.DataPath. Loaded on first use; the file is
	/// rewritten on Save() and on every change, so what was set survives a crash. One entry a line:
	/// "int|float|string TAB key TAB value", with backslash, tab and line breaks escaped as \\ \t \n \r.
	/// </summary>
	public static class PlayerPrefs
	{
		sealed class Entry
		{
			public string kind;
			public string value;
		}

		static Dictionary<string, Entry> cache;
		static string cachePath;

		static string FilePath
		{
			get { return Path.Combine(Engine.DataPath, "prefs.txt"); }
		}

		internal static void DropCache()
		{
			cache = null;
			cachePath = null;
		}

		static Dictionary<string, Entry> Entries
		{
			get
			{
				string path = FilePath;
				if (cache != null && cachePath == path) return cache;
				cache = new Dictionary<string, Entry>();
				cachePath = path;
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
					{
						string[] parts = line.Split('\t');
						if (parts.Length != 3) continue;
						Entry e = new Entry();
						e.kind = parts[0];
						e.value = Unescape(parts[2]);
						cache[Unescape(parts[1])] = e;
					}
				}
				return cache;
			}
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}

		static void Set(string key, string kind, string value)
		{
			Entry e = new Entry();
			e.kind = kind;
			e.value = value;
			Entries[key] = e;
			Save();
		}

		static string Get(string key, string kind)
		{
			Entry e;
			if (Entries.TryGetValue(key, out e) && e.kind == kind) return e.value;
			return null;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, "string", value ?? "");
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "int");
			int result;
			return v != null && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, "float");
			float result;
			return v != null && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			return Get(key, "string") ?? defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Entries.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Entries.Remove(key)) Save();
		}

		public static void DeleteAll()
		{
			Entries.Clear();
			Save();
		}

		/// <summary>Writes every entry to the file.</summary>
		public static void Save()
		{
			Dictionary<string, Entry> entries = Entries;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, Entry> kv in entries)
				sb.Append(kv.Value.kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
			Directory.CreateDirectory(Engine.DataPath);
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}
	}

	/// <summary>Random numbers from a System.Random; setting seed makes them repeatable.</summary>
	public static class Random
	{
		static System.Random rng = new System.Random();
		static int seedValue;

		public static int seed
		{
			get { return seedValue; }
			set
			{
				seedValue = value;
				rng = new System.Random(value);
			}
		}

		/// <summary>An int in [min, max): max excluded; min when max &lt;= min.</summary>
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return rng.Next(min, max);
		}

		/// <summary>A float in [min, max].</summary>
		public static float Range(float min, float max)
		{
			return min + (float)rng.NextDouble() * (max - min);
		}
	}

	/// <summary>OnGUI controls: a button is "pressed" on the frame the host asked for its text (Engine.PressGui).</summary>
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return text != null && Engine.guiPressed.Contains(text);
		}
	}
}
