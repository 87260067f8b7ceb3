// Stand-in for Unity's engine services that the scripts call: the console log, the application's
// folders, PlayerPrefs, Random, Resources (loaded from a folder on disk), the asset types, sounds,
// animators and the small value types.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Write("Log", message); }
		public static void LogWarning(object message) { Write("Warning", message); }
		public static void LogError(object message) { Write("Error", message); }

		private static void Write(string level, object message)
		{
			Console.WriteLine("[" + level + "] " + message);
		}
	}

	public static class Application
	{
		// Setting UNITY_PERSISTENT_DATA_PATH; by default a folder "persistent" in the working directory.
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.CurrentDirectory, "persistent");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// There is no browser here: the address is printed.
		public static void OpenURL(string url)
		{
			Console.WriteLine("[OpenURL] " + url);
		}
	}

	/// <summary>
	/// Values live in memory only and are never read back from PlayerPrefs.txt, so a new run starts
	/// with no keys, unlike Unity, which keeps them between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"), ints.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static void InitState(int seed) { random = new System.Random(seed); }
		public static float value { get { return (float)random.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	public static class Resources
	{
		private static readonly string[] textExtensions = { ".xml", ".txt", ".json", ".bytes", ".csv" };
		private static readonly string[] imageExtensions = { ".png", ".jpg", ".jpeg" };

		// Setting UNITY_RESOURCES_PATH; by default the Resources folder beside the build output.
		public static string path {
			get {
				string folder = Environment.GetEnvironmentVariable("UNITY_RESOURCES_PATH");
				return string.IsNullOrEmpty(folder) ? Path.Combine(AppContext.BaseDirectory, "Resources") : folder;
			}
		}

		public static Object Load(string assetPath)
		{
			return Load(assetPath, typeof(Object));
		}

		public static T Load<T>(string assetPath) where T : Object
		{
			return Load(assetPath, typeof(T)) as T;
		}

		/// <summary>
		/// Only text files and PNG or JPEG images become assets here, and any other file, audio
		/// included, gives null, where Unity would load it.
		/// </summary>
		public static Object Load(string assetPath, Type type)
		{
			string file = Path.Combine(path, assetPath);
			string folder = Path.GetDirectoryName(file);
			if (!Directory.Exists(folder))
				return null;
			foreach (string candidate in Directory.GetFiles(folder, Path.GetFileName(file) + ".*")) {
				string extension = Path.GetExtension(candidate).ToLowerInvariant();
				Object asset = null;
				if (textExtensions.Contains(extension))
					asset = new TextAsset(File.ReadAllText(candidate)) { name = assetPath };
				else if (imageExtensions.Contains(extension) && type == typeof(Sprite))
					asset = new Sprite(new Texture2D(File.ReadAllBytes(candidate))) { name = assetPath };
				else if (imageExtensions.Contains(extension))
					asset = new Texture2D(File.ReadAllBytes(candidate)) { name = assetPath };
				if (asset != null && type.IsInstanceOfType(asset))
					return asset;
			}
			return null;
		}

		// Finds inactive objects too; the array is of the element type asked for, as the scripts cast it.
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			Component[] found = SceneManagement.SceneManager.AllComponents().Where(c => type.IsInstanceOfType(c)).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
		public override string ToString() { return text; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		// The size is read from the header of the PNG or JPEG bytes it is made from.
		public Texture2D(byte[] data)
		{
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G') {
				width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
				height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
			}
			for (int i = 2; data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8 && i + 9 < data.Length; i += 2 + BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(i + 2))) {
				if (data[i + 1] >= 0xC0 && data[i + 1] <= 0xC3) {
					height = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(i + 5));
					width = BinaryPrimitives.ReadUInt16BigEndian(data.AsSpan(i + 7));
					break;
				}
			}
		}
	}

	public class Sprite : Object
	{
		internal Sprite(Texture2D texture) { this.texture = texture; }
		public Texture2D texture { get; private set; }

		/// <summary>
		/// The rect and pivot are ignored, so the sprite always covers the whole texture, where
		/// Unity cuts out the given rect around the given pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite(texture) { name = texture.name };
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public void Play()
		{
			Console.WriteLine("[Sound] " + (clip == null ? "(none)" : clip.name));
		}
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
}
