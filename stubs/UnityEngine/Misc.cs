// Stand-in for the Unity engine (UnityEngine): Resources (with the plain prefab description parser), TextAsset,
// PlayerPrefs, Time, Input, Debug, Application, Screen, GUI, and components that only record what was asked of
// them (Camera, Animation, Animator, AudioSource, Renderer, Material, ParticleSystem, Collider). No rendering, no physics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	public struct Touch
	{
		public int fingerId { get; set; }
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public class Time
	{
		internal static double now;
		internal static float delta, unscaled, scale = 1f;
		internal static int frame;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return delta; } }
		public static float unscaledDeltaTime { get { return unscaled; } }
		public static float timeScale { get { return scale; } set { scale = value; } }
		public static int frameCount { get { return frame; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		internal static void Reset() { now = 0; delta = unscaled = 0; scale = 1f; frame = 0; }
	}

	public class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static Vector3 mouse;
		internal static bool down, up;
		internal static HashSet<string> keys = new HashSet<string>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only the left button (0) is ever reported here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		internal static void Clear(bool all) { touches = new Touch[0]; down = up = false; keys.Clear(); if (all) mouse = Vector3.zero; }
	}

	public class Debug
	{
		public static void Log(object message) { Write("", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		static void Write(string level, object message)
		{
			var s = message == null ? "Null" : message.ToString();
			Console.WriteLine(level + s);
			lock (Host.Log) Host.Log.Add(s);
		}
	}

	public class Application
	{
		static string dataPath;
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null) Directory.CreateDirectory(dataPath = Path.Combine(Path.GetTempPath(), "unity-data-" + Environment.ProcessId));
				return dataPath;
			}
		}
	}

	public class Screen
	{
		/// <summary>
		/// Fixed sizes that tests can set; in Unity these read the real screen and cannot be set.
		/// </summary>
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
	}

	public class GUI
	{
		public static List<string> labels = new List<string>();   // texts of this frame's GUI.Label calls
		public static void Label(Rect position, string text) { labels.Add(text); }
		public static bool Button(Rect position, string text) { return Host.guiClicks.Contains(text); }
	}

	public class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0f) { return prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		/// <summary>
		/// Does nothing in this stub, and values live only in memory for the process; Unity writes
		/// them to disk.
		/// </summary>
		public static void Save() { }
	}

	public class TextAsset : Object
	{
		readonly string content;
		internal TextAsset(string name, string text) { this.name = name; content = text; }
		public string text { get { return content; } }
		public override string ToString() { return content; }
	}

	public class Resources
	{
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		// path.txt/.json/.bytes -> TextAsset; path.prefab -> a fresh GameObject template (not in the scene); else null.
		public static Object Load(string path)
		{
			var roots = new List<string> { Path.Combine(AppContext.BaseDirectory, "Resources") };
			roots.AddRange(Host.ResourceRoots);
			foreach (var root in roots)
			{
				var p = Path.Combine(root, path);
				foreach (var ext in new[] { ".txt", ".json", ".bytes" })
					if (File.Exists(p + ext)) return new TextAsset(Path.GetFileName(path), File.ReadAllText(p + ext));
				if (File.Exists(p + ".prefab")) return Prefab(path, File.ReadAllLines(p + ".prefab"));
			}
			return null;
		}

		// One object a line, two spaces of indent a level: [-]Name [: Component field=value ..., Component ...]
		static GameObject Prefab(string path, string[] lines)
		{
			GameObject root = null;
			var stack = new List<GameObject>();
			foreach (var line in lines)
			{
				var s = line.Trim();
				if (s.Length == 0) continue;
				int depth = Math.Min((line.Length - line.TrimStart(' ').Length) / 2, stack.Count);
				bool off = s.StartsWith("-");
				if (off) s = s.Substring(1).Trim();
				int colon = s.IndexOf(':');
				var g = new GameObject(colon < 0 ? s : s.Substring(0, colon).Trim(), false) { active = !off };
				stack.RemoveRange(depth, stack.Count - depth);
				if (depth > 0) { g.tr._parent = stack[depth - 1].tr; g.tr._parent.kids.Add(g.tr); }
				else root = root ?? g;
				stack.Add(g);
				if (colon < 0) continue;
				foreach (var spec in s.Substring(colon + 1).Split(','))
				{
					var parts = spec.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					if (parts.Length == 0) continue;
					var t = FindType(parts[0]);
					if (t == null) { Debug.LogError("Prefab " + path + ": unknown component " + parts[0]); continue; }
					var c = t == typeof(Transform) ? g.tr : Host.Add(g, t);
					for (int i = 1; i < parts.Length; i++)
					{
						int eq = parts[i].IndexOf('=');
						if (eq < 0 || !Set(c, parts[i].Substring(0, eq), parts[i].Substring(eq + 1)))
							Debug.LogError("Prefab " + path + ": bad setting " + parts[i] + " on " + parts[0]);
					}
				}
			}
			return root ?? new GameObject(Path.GetFileName(path), false);
		}

		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out var found)) return found;
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a != typeof(Object).Assembly && Array.FindIndex(a.GetReferencedAssemblies(), r => r.Name == "UnityEngine") < 0) continue;
				Type[] ts;
				try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types; }
				foreach (var t in ts)
					if (t != null && t.Name == name && !t.IsAbstract && typeof(Component).IsAssignableFrom(t)) return types[name] = t;
			}
			return null;
		}

		static bool Set(object c, string name, string text)
		{
			var t = c.GetType();
			var f = t.GetField(name, BindingFlags.Public | BindingFlags.Instance);
			var p = f == null ? t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance) : null;
			var ft = f != null ? f.FieldType : p != null && p.CanWrite ? p.PropertyType : null;
			if (ft == null) return false;
			object v;
			if (ft == typeof(string)) v = text;
			else if (ft.IsEnum) v = Enum.Parse(ft, text, true);
			else if (ft == typeof(Vector3) || ft == typeof(Vector2))
			{
				var n = Array.ConvertAll(text.Split(';'), x => float.Parse(x, CultureInfo.InvariantCulture));
				var v3 = new Vector3(n[0], n.Length > 1 ? n[1] : 0f, n.Length > 2 ? n[2] : 0f);
				v = ft == typeof(Vector3) ? (object)v3 : (Vector2)v3;
			}
			else v = Convert.ChangeType(text, ft, CultureInfo.InvariantCulture);
			if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
		public static Camera main
		{
			get
			{
				// Any enabled camera on an active object counts here; Unity's Camera.main takes
				// only a camera tagged MainCamera.
				foreach (var g in Host.objects)
					if (g.activeInHierarchy) foreach (var c in g.comps) if (c is Camera cam && cam._enabled) return cam;
				return null;
			}
		}
	}

	public class Animation : Behaviour
	{
		public string lastPlayed;
		public bool isPlaying;
		public int clipCount;
		/// <summary>
		/// Always true here, even for a clip never added; Unity returns false when the clip is not
		/// found.
		/// </summary>
		public bool Play(string animation) { lastPlayed = animation; isPlaying = true; return true; }
		public int GetClipCount() { return clipCount; }
		public void AddClip(string name) { clipCount++; }
	}

	public class Animator : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public static List<AudioClip> playedAtPoint = new List<AudioClip>();   // clips given to PlayClipAtPoint
		public float volume = 1f;
		public AudioClip clip;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = enabled && gameObject.activeInHierarchy; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { playedAtPoint.Add(clip); }
	}

	public class Material : Object
	{
		public int renderQueue = 2000;
		public Dictionary<string, float> floats = new Dictionary<string, float>();   // SetFloat records
		internal Material() { name = "Default-Material"; }
		public Material(Material source) { name = source.name; renderQueue = source.renderQueue; floats = new Dictionary<string, float>(source.floats); }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
	}

	public class Renderer : Component
	{
		Material shared = new Material();
		[NonSerialized] bool instanced;
		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }
		// Like Unity: the first read makes this renderer's own copy of the shared material.
		public Material material
		{
			get { if (!instanced && shared != null) { shared = new Material(shared) { name = shared.name + " (Instance)" }; instanced = true; } return shared; }
			set { shared = value; instanced = true; }
		}
	}

	public class ParticleSystem : Component { }
	public class Collider : Component { }
	public class BoxCollider : Collider { }

	public class RenderSettings : Object
	{
		public static Color fogColor;
		public static float fogDensity, fogStartDistance, fogEndDistance;
	}
}
