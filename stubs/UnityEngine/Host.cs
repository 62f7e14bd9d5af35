// Stand-in for the Unity engine (UnityEngine): the host's side of the plain engine — frame loop, lifecycle calls,
// coroutines, SendMessage, Instantiate/Destroy, level loads, input for the next frame, reset between runs.
// No rendering, no physics: triggers are delivered with go.SendMessage("OnTriggerEnter", collider).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		public static event Action Resetting;
		public static List<string> Log = new List<string>();
		public static List<string> ResourceRoots = new List<string>();   // extra Resources folders, searched after the default one

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		internal static HashSet<string> guiClicks = new HashSet<string>();
		internal static string pendingLevel;
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static void Reset()
		{
			foreach (var g in objects.ToArray()) if (g.tr._parent == null) DestroyNow(g);
			foreach (var g in objects.ToArray()) DestroyNow(g);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); doomed.Clear(); guiClicks.Clear(); pendingLevel = null;
			PlayerPrefs.DeleteAll(); Time.Reset(); Input.Clear(true); Log.Clear(); GUI.labels.Clear(); AudioSource.playedAtPoint.Clear();
			Application.loadedLevelName = ""; Screen.width = 960; Screen.height = 640;
			Resetting?.Invoke();
		}

		public static void Frame(float dt = 1f / 60f)
		{
			Time.frame++; Time.unscaled = dt; Time.delta = dt * Time.scale; Time.now += Time.delta;
			for (int i = 0; i < behaviours.Count; i++)
			{
				var b = behaviours[i];
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
			}
			Each("Update");
			foreach (var c in coroutines.ToArray())
				if (!c.done && (c.waitFor != null ? c.waitFor.done : Time.frame > c.frame && Time.now >= c.wakeAt)) Step(c);
			coroutines.RemoveAll(c => c.done);
			Each("LateUpdate");
			GUI.labels.Clear();
			// OnGUI runs once a frame here. Unity calls it several times a frame, once for each
			// GUI event such as layout and repaint.
			Each("OnGUI");
			var due = doomed.FindAll(p => p.Value <= Time.now);
			doomed.RemoveAll(p => p.Value <= Time.now);
			foreach (var p in due) DestroyNow(p.Key);
			if (pendingLevel != null)
			{
				var level = pendingLevel; pendingLevel = null;
				foreach (var g in objects.ToArray()) if (g.tr._parent == null && !g.keep) DestroyNow(g);
				Application.loadedLevelName = level;
				// What survived hears of the load; levels have no build index here, so it is 0.
				foreach (var g in objects.ToArray()) if (!g.destroyed) Send(g, "OnLevelWasLoaded", 0, SendMessageOptions.DontRequireReceiver);
			}
			Input.Clear(false); guiClicks.Clear();
		}

		public static void RunFrames(int n, float dt = 1f / 60f) { for (int i = 0; i < n; i++) Frame(dt); }
		public static void RunSeconds(float seconds, float dt = 1f / 60f) { for (double t = 0; t < seconds - 1e-6; t += dt) Frame(dt); }

		public static void SetTouches(params Touch[] touches) { Input.touches = (Touch[])touches.Clone(); }
		public static void SetMouse(Vector3 position, bool down, bool up) { Input.mouse = position; Input.down = down; Input.up = up; }
		public static void PressKey(string key) { Input.keys.Add(key); }
		public static void ClickGuiButton(string text) { guiClicks.Add(text); }   // GUI.Button with this text returns true next frame

		static bool Live(MonoBehaviour b) { return !b.destroyed && b._enabled && b.awoken && b.go.activeInHierarchy; }
		static void Each(string name) { foreach (var b in behaviours.ToArray()) if (b.started && Live(b)) Call(b, name); }

		internal static MethodInfo[] Methods(Type t, string name)
		{
			if (!methodCache.TryGetValue((t, name), out var r))
			{
				var l = new List<MethodInfo>();
				for (var x = t; x != null && x.Assembly != typeof(Host).Assembly; x = x.BaseType)
					foreach (var m in x.GetMethods(All))
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) l.Add(m);
				methodCache[(t, name)] = r = l.ToArray();
			}
			return r;
		}

		static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try { if (m.Invoke(c, args) is IEnumerator e && c is MonoBehaviour b) StartCo(b, e, null); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
		}

		internal static void Call(Component c, string name)
		{
			foreach (var m in Methods(c.GetType(), name)) if (m.GetParameters().Length == 0) { Invoke(c, m, null); return; }
		}

		internal static void Send(GameObject g, string name, object value, SendMessageOptions options)
		{
			bool received = false;
			if (g.activeInHierarchy)
				foreach (var c in g.comps.ToArray())
				{
					MethodInfo zero = null, one = null;
					foreach (var m in Methods(c.GetType(), name))
					{
						var ps = m.GetParameters();
						if (ps.Length == 0) zero = zero ?? m;
						else if (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)) one = one ?? m;
					}
					var pick = value != null ? one ?? zero : zero ?? one;
					if (pick == null) continue;
					received = true;
					Invoke(c, pick, pick == one ? new[] { value } : null);
				}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Component Add(GameObject g, Type t)
		{
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = g; g.comps.Add(c);
			if (g.inScene && c is MonoBehaviour b)
			{
				behaviours.Add(b);
				if (g.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); if (b._enabled) Call(b, "OnEnable"); }
			}
			return c;
		}

		// g became active (on) or inactive in the hierarchy: Awake on first activation, OnEnable/OnDisable, coroutines stop.
		internal static void ActiveChanged(GameObject g, bool on)
		{
			if (!g.inScene || g.destroyed) return;
			foreach (var c in g.comps.ToArray())
				if (c is MonoBehaviour b && !b.destroyed)
				{
					if (on) { if (!b.awoken) { b.awoken = true; Call(b, "Awake"); } if (b._enabled) Call(b, "OnEnable"); }
					else if (b.awoken) { if (b._enabled) Call(b, "OnDisable"); StopCo(b, null, null); }
				}
			foreach (var k in g.tr.kids.ToArray()) if (k.go.active) ActiveChanged(k.go, on);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour m && m.awoken && m.go.inScene && m.go.activeInHierarchy) Call(m, b._enabled ? "OnEnable" : "OnDisable");
		}

		internal static Coroutine StartCo(MonoBehaviour b, IEnumerator e, string method)
		{
			if (e == null) return null;
			if (!b.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!"); return null; }
			var c = new Coroutine { owner = b, root = e, method = method };
			c.stack.Push(e);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null; c.wakeAt = 0; c.frame = Time.frame;
			while (c.stack.Count > 0)
			{
				var top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e.ToString()); c.done = true; return; }
				if (c.done) return;
				if (!more) { c.stack.Pop(); continue; }
				var y = top.Current;
				if (y is IEnumerator sub) { c.stack.Push(sub); continue; }
				if (y is WaitForSeconds w) c.wakeAt = Time.now + w.seconds;
				else if (y is Coroutine other) c.waitFor = other;
				return;
			}
			c.done = true;
		}

		internal static void StopCo(MonoBehaviour b, IEnumerator e, string method)
		{
			foreach (var c in coroutines)
				if (c.owner == b && (e == null && method == null || e != null && c.root == e || method != null && c.method == method)) c.done = true;
		}

		internal static void QueueDestroy(Object o, float t)
		{
			if ((object)o != null) doomed.Add(new KeyValuePair<Object, double>(o, Time.now + t));
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			if (o is GameObject g)
			{
				if (g.activeInHierarchy) ActiveChanged(g, false);
				Kill(g);
				if (g.tr._parent != null) { g.tr._parent.kids.Remove(g.tr); g.tr._parent = null; }
			}
			else if (o is Component c)
			{
				// Destroying a Transform is ignored here without a word. Unity also keeps the
				// Transform, but logs an error telling the caller to destroy the game object
				// instead.
				if (c is Transform) return;
				if (c is MonoBehaviour b)
				{
					if (b.awoken && b._enabled && b.go.activeInHierarchy) Call(b, "OnDisable");
					if (b.awoken) Call(b, "OnDestroy");
					StopCo(b, null, null); behaviours.Remove(b);
				}
				c.destroyed = true; c.go.comps.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject g)
		{
			foreach (var c in g.comps.ToArray())
			{
				if (c is MonoBehaviour b) { if (b.awoken) Call(b, "OnDestroy"); StopCo(b, null, null); behaviours.Remove(b); }
				c.destroyed = true;
			}
			foreach (var k in g.tr.kids.ToArray()) Kill(k.go);
			g.destroyed = true; objects.Remove(g);
		}

		// Instantiate: deep copy of the hierarchy and its components; references into the copied hierarchy are remapped.
		internal static Object Clone(Object o)
		{
			var src = o as GameObject ?? (o as Component)?.gameObject;
			if (src == null) throw new ArgumentException("The Object you want to instantiate is null or not a GameObject/Component.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var root = CloneGo(src, null, map);
			root.name = src.name + "(Clone)";
			foreach (var p in map) if (p.Key is Component a && !(a is Transform)) CopyFields(a, p.Value, map);
			if (root.active) ActiveChanged(root, true);
			return (Object)map[o];
		}

		static GameObject CloneGo(GameObject s, Transform parent, Dictionary<object, object> map)
		{
			var g = new GameObject(s.name, true) { active = s.active, layer = s.layer };
			map[s] = g; map[s.tr] = g.tr;
			g.tr._parent = parent; parent?.kids.Add(g.tr);
			g.tr.lp = s.tr.lp; g.tr.lr = s.tr.lr; g.tr.ls = s.tr.ls;
			foreach (var c in s.comps)
			{
				if (c is Transform) continue;
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g; g.comps.Add(n); map[c] = n;
				if (n is MonoBehaviour b) behaviours.Add(b);
			}
			foreach (var k in s.tr.kids) CloneGo(k.go, g.tr, map);
			return g;
		}

		// Copies every instance field declared below the engine's bookkeeping classes ([NonSerialized] ones excepted).
		static void CopyFields(object a, object b, Dictionary<object, object> map)
		{
			if (a is Behaviour ba) ((Behaviour)b)._enabled = ba._enabled;
			for (var t = a.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(All))
					if (!f.IsDefined(typeof(NonSerializedAttribute), false) && Copy(f.GetValue(a), map, out var v)) f.SetValue(b, v);
		}

		// Value types, strings, Objects (remapped), arrays, List<T> and [Serializable] game classes are copied; any other
		// reference (or null) is left as the copy's own constructor made it, as Unity does not serialize it.
		static bool Copy(object v, Dictionary<object, object> map, out object r)
		{
			r = v;
			if (v == null) return false;
			var t = v.GetType();
			if (v is string || t.IsValueType) return true;
			if (v is Object) { if (map.TryGetValue(v, out var m)) r = m; return true; }
			if (v is Array a && a.Rank == 1)
			{
				var n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) if (Copy(a.GetValue(i), map, out var e)) n.SetValue(e, i);
				r = n; return true;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) l.Add(Copy(x, map, out var e) ? e : x);
				r = l; return true;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System"))
			{
				r = RuntimeHelpers.GetUninitializedObject(t); CopyFields(v, r, map); return true;
			}
			return false;
		}
	}
}
