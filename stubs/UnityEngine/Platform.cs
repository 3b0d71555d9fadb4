// Stand-in for Unity's platform services: Application, Screen, PlayerPrefs, Debug, Texture2D and the
// bridge to Java on Android. There is no phone here: the screen is a blank 9:16 portrait, the saves go
// to a file under persistentDataPath, and what the device or a browser would be asked is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine {
	public static class Application {
		public static string identifier = "com.example.sniper";

		public static bool isEditor {
			get { return false; }
		}
		/// <summary>
		/// The folder "save" in the working directory.
		/// </summary>
		public static string persistentDataPath {
			get { return Directory.CreateDirectory ("save").FullName; }
		}
		public static void Quit () {
			Debug.Log ("Application.Quit");
			Engine.quit = true;
		}
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class Screen {
		public const int width = 720, height = 1280;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Kept in memory; Save writes them to a file under persistentDataPath, read back on the next run.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs;

		static string file {
			get { return Path.Combine (Application.persistentDataPath, "prefs.txt"); }
		}
		static Dictionary<string, object> saved {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							// key, type (i or s), value
							string[] p = line.Split ('\t');
							prefs [p [0]] = p [1] == "i" ? int.Parse (p [2]) : (object)p [2];
						}
					}
				}
				return prefs;
			}
		}
		static T Get<T> (string key, T defaultValue) {
			object value;
			return saved.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}
		public static int GetInt (string key, int defaultValue = 0) {
			return Get (key, defaultValue);
		}
		public static float GetFloat (string key, float defaultValue = 0) {
			return Get (key, defaultValue);
		}
		public static string GetString (string key, string defaultValue = "") {
			return Get (key, defaultValue);
		}
		public static void SetInt (string key, int value) {
			saved [key] = value;
		}
		public static void SetString (string key, string value) {
			saved [key] = value;
		}
		public static void DeleteAll () {
			saved.Clear ();
		}
		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> p in saved) {
				lines.Add (p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value);
			}
			File.WriteAllLines (file, lines);
		}
	}

	public enum TextureFormat {
		RGB24
	}

	public class Texture2D : Object {
		readonly int width, height;
		/// <summary>
		/// RGB, three bytes a pixel, bottom row first.
		/// </summary>
		readonly byte[] pixels;

		public Texture2D (int width, int height, TextureFormat format, bool mipChain) {
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}
		/// <summary>
		/// Copies the screen into the texture. Nothing renders here, so the screen is black.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY) {
			for (int y = 0; y < (int)source.height; y++) {
				Array.Clear (pixels, ((destY + y) * width + destX) * 3, (int)source.width * 3);
			}
		}
		public void Apply () {
		}
		public byte[] EncodeToPNG () {
			MemoryStream png = new MemoryStream ();
			png.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			MemoryStream header = new MemoryStream ();
			BigEndian (header, width);
			BigEndian (header, height);
			// 8 bits a channel, RGB, deflate, no filter, no interlace
			header.Write (new byte[] { 8, 2, 0, 0, 0 });
			Chunk (png, "IHDR", header.ToArray ());
			MemoryStream data = new MemoryStream ();
			using (ZLibStream z = new ZLibStream (data, CompressionLevel.Fastest, true)) {
				for (int y = height - 1; y >= 0; y--) {
					z.WriteByte (0);
					z.Write (pixels, y * width * 3, width * 3);
				}
			}
			Chunk (png, "IDAT", data.ToArray ());
			Chunk (png, "IEND", new byte[0]);
			return png.ToArray ();
		}
		static void BigEndian (Stream s, int value) {
			s.Write (new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
		}
		static void Chunk (Stream png, string type, byte[] data) {
			byte[] typed = new byte[data.Length + 4];
			Encoding.ASCII.GetBytes (type).CopyTo (typed, 0);
			data.CopyTo (typed, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed) {
				crc ^= b;
				for (int k = 0; k < 8; k++) {
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			BigEndian (png, data.Length);
			png.Write (typed);
			BigEndian (png, (int)~crc);
		}
	}

	/// <summary>
	/// There is no Android device here: each call prints one line of what Java was asked. A call that
	/// returns an object hands back this one, as the Java builder calls do.
	/// </summary>
	public class AndroidJavaObject {
		protected string name;

		protected AndroidJavaObject () {
		}
		public AndroidJavaObject (string className, params object[] args) {
			name = className;
			Print ("new " + className, args);
		}
		public void Call (string methodName, params object[] args) {
			Print (name + "." + methodName, args);
		}
		public T Call<T> (string methodName, params object[] args) {
			Print (name + "." + methodName, args);
			return this is T self ? self : default (T);
		}
		/// <summary>
		/// What a static Java member hands back: its own name, as a string or as an object.
		/// </summary>
		protected static T Result<T> (string member) {
			object result = typeof (T) == typeof (string) ? member : new AndroidJavaObject { name = member };
			return result is T t ? t : default (T);
		}
		protected static void Print (string call, object[] args) {
			Debug.Log (("Android: " + call + "(" + string.Join (", ", args) + ")").Replace ("\n", "\\n"));
		}
		public override string ToString () {
			return name;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) {
			name = className;
		}
		public T GetStatic<T> (string fieldName) {
			Debug.Log ("Android: " + name + "." + fieldName);
			return Result<T> (name + "." + fieldName);
		}
		public T CallStatic<T> (string methodName, params object[] args) {
			Print (name + "." + methodName, args);
			return Result<T> (name + "." + methodName + "()");
		}
	}
}
