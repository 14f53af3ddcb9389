// A stand-in for Unity's assets, rendering, sound, input, stored values and platform calls, not Unity.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Sprite : Object { }

	public class Material : Object
	{
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0; }
		public void SetTexture(string name, Texture value) { textures[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer { }

	public class ParticleSystemRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		internal double born;
		public float duration = 1f;

		/// <summary>Alive for its duration after it starts.</summary>
		public bool IsAlive(bool withChildren) { return Engine.now < born + duration; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;

		/// <summary>
		/// This stub prints the object's name instead of playing audio as Unity does.
		/// </summary>
		public void Play() { System.Console.WriteLine("sound: " + name); }
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The host registers an asset; a GameObject becomes a prefab outside the scene.</summary>
		public static void Add(string path, Object asset)
		{
			if (asset is GameObject go)
				Engine.Unlist(go);
			assets[path] = asset;
		}

		/// <summary>
		/// A missing path gives a new Object named after the path here, where Unity returns null.
		/// </summary>
		public static Object Load(string path) { return assets.TryGetValue(path, out Object o) ? o : new Object { name = path }; }
	}

	public enum KeyCode { W, A, S, D, LeftArrow, RightArrow, Escape }

	public static class Input
	{
		static HashSet<KeyCode> downs = new HashSet<KeyCode>(), ups = new HashSet<KeyCode>();
		static HashSet<KeyCode> nextDowns = new HashSet<KeyCode>(), nextUps = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; set; }
		public static bool GetKeyDown(KeyCode key) { return downs.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return ups.Contains(key); }

		/// <summary>The host's key: it counts in the next frame.</summary>
		public static void Press(KeyCode key, bool down) { (down ? nextDowns : nextUps).Add(key); }

		internal static void NextFrame()
		{
			(downs, nextDowns) = (nextDowns, downs);
			(ups, nextUps) = (nextUps, ups);
			nextDowns.Clear();
			nextUps.Clear();
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// The values live in a text file in the working directory, unlike Unity's per-platform
		/// storage.
		/// </summary>
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values)
				lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(file, lines);
		}

		internal static void Load()
		{
			values.Clear();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Application
	{
		public static bool isMobilePlatform { get; set; }

		/// <summary>
		/// Prints the URL instead of opening it in a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url) { System.Console.WriteLine("open url: " + url); }

		/// <summary>Like Unity, the stored values are saved on quitting.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			System.Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Behaviour
	{
		public Image image { get { return GetComponent<Image>(); } }
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

namespace UnityStandardAssets.ImageEffects
{
	/// <summary>
	/// These effects are empty here and render nothing, unlike the Standard Assets image effects.
	/// </summary>
	public class VignetteAndChromaticAberration : UnityEngine.MonoBehaviour { }

	public class ColorCorrectionCurves : UnityEngine.MonoBehaviour { }

	public class BloomOptimized : UnityEngine.MonoBehaviour { }

	public class CameraMotionBlur : UnityEngine.MonoBehaviour { }
}
