// Stand-in for the Unity engine: time, input, screen, resources, assets, storage and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int _seed) { rng = new System.Random(_seed); }
		/// <summary> min included, max excluded. </summary>
		public static int Range(int _min, int _max) { return _min >= _max ? _min : rng.Next(_min, _max); }
		public static float Range(float _min, float _max) { return _min + (float)rng.NextDouble() * (_max - _min); }
	}

	public enum KeyCode { Z, X, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Input
	{
		/// <summary> True only in the frame the host pressed the key. </summary>
		public static bool GetKeyDown(KeyCode _key) { return Host.keys.Contains(_key); }
		public static bool GetMouseButtonDown(int _button) { return _button == 0 && Host.click; }
		public static Vector3 mousePosition { get { return Host.clickPos; } }
	}

	public static class Screen
	{
		public static int width = 1334, height = 750;
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application
	{
		public static SystemLanguage systemLanguage = FromCulture(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);

		static SystemLanguage FromCulture(string _lang)
		{
			switch (_lang)
			{
				case "ja": return SystemLanguage.Japanese;
				default: return SystemLanguage.English;
			}
		}
	}

	public static class Resources
	{
		/// <summary> The asset at a path under Resources/ beside the program, whatever its extension; null when none. </summary>
		public static T Load<T>(string _path) where T : Object
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", _path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir))
			{
				if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(full) && Path.GetFileName(file) != Path.GetFileName(full)) continue;
				T asset = (T)Activator.CreateInstance(typeof(T));
				asset.name = Path.GetFileName(_path);
				if (asset is TextAsset text)
				{
					text.bytes = File.ReadAllBytes(file);
					text.text = Encoding.UTF8.GetString(text.bytes);
				}
				return asset;
			}
			return null;
		}
	}

	public class ScriptableObject : Object { }

	public class TextAsset : Object
	{
		public byte[] bytes;
		public string text;
	}

	public class AudioClip : Object { }

	public class Texture2D : Object
	{
		public Texture2D(int _width, int _height) { }
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D _texture, Rect _rect, Vector2 _pivot)
		{
			return new Sprite { rect = _rect, name = _texture.name };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary> The speaker's stand-in: keeps the names of the clips it played. </summary>
	public class AudioSource : Behaviour
	{
		public readonly List<string> Played = new List<string>();
		public void PlayOneShot(AudioClip _clip) { Played.Add(_clip.name); }
	}

	/// <summary> The device storage's stand-in: kept in memory for the process. </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> store = new Dictionary<string, string>();
		public static bool HasKey(string _key) { return store.ContainsKey(_key); }
		public static void SetInt(string _key, int _value) { store[_key] = _value.ToString(CultureInfo.InvariantCulture); }
		public static int GetInt(string _key, int _default = 0) { return store.TryGetValue(_key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : _default; }
		public static void SetString(string _key, string _value) { store[_key] = _value; }
		public static string GetString(string _key, string _default = "") { return store.TryGetValue(_key, out string v) ? v : _default; }
		public static void DeleteAll() { store.Clear(); }
		public static void Save() { }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float _min, float _max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string _tooltip) { } }
	[AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string _header) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } }
}
