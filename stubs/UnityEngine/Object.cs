// Stand-in for the Unity engine (UnityEngine): Object, Component, Behaviour, MonoBehaviour, GameObject, Transform.
// Plain objects with a real hierarchy; lifecycle, coroutines and destroys are run by Host. No rendering, no physics.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;
		public virtual string name { get { return _name; } set { _name = value; } }
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		/// <summary>
		/// A component with no GameObject in its parent chain that is active in the hierarchy is
		/// still found here, unlike Unity, whose parameterless GetComponentInParent only returns
		/// components on active GameObjects.
		/// </summary>
		public static void Destroy(Object obj) { Host.QueueDestroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Host.QueueDestroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj) { var g = obj as GameObject ?? (obj as Component)?.gameObject; if (g != null) g.keep = true; }
		public static Object Instantiate(Object original) { return Host.Clone(original); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return go.renderer; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return go.GetComponents<T>(); }
		public T GetComponentInParent<T>() where T : Component { return go.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled { get { return _enabled; } set { if (_enabled != value) { _enabled = value; Host.EnabledChanged(this); } } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCo(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			foreach (var m in Host.Methods(GetType(), methodName))
				if (m.GetParameters().Length == 0) return Host.StartCo(this, m.Invoke(this, null) as IEnumerator, methodName);
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}
		public void StopCoroutine(IEnumerator routine) { if (routine != null) Host.StopCo(this, routine, null); }
		public void StopCoroutine(string methodName) { if (methodName != null) Host.StopCo(this, null, methodName); }
		public void StopAllCoroutines() { Host.StopCo(this, null, null); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string method;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double wakeAt;
		internal int frame;
		internal Coroutine waitFor;
		internal bool done;
	}

	public class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool active = true, inScene, keep;
		public int layer;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool scene)
		{
			this.name = name; inScene = scene;
			tr = AddComponent<Transform>();
			if (scene) Host.objects.Add(this);
		}
		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (tr._parent == null || tr._parent.go.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Host.ActiveChanged(this, !was);
		}
		public T AddComponent<T>() where T : Component { return (T)Host.Add(this, typeof(T)); }
		public T GetComponent<T>() where T : Component { foreach (var c in comps) if (c is T t) return t; return null; }
		public T[] GetComponents<T>() where T : Component { var l = new List<T>(); foreach (var c in comps) if (c is T t) l.Add(t); return l.ToArray(); }
		public T GetComponentInParent<T>() where T : Component
		{
			for (var t = tr; t != null; t = t._parent) { var c = t.go.GetComponent<T>(); if (c != null) return c; }
			return null;
		}
		public void SendMessage(string methodName) { Host.Send(this, methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { Host.Send(this, methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Host.Send(this, methodName, value, options); }
		public static GameObject Find(string name)
		{
			bool rootOnly = name.StartsWith("/");
			if (rootOnly) name = name.Substring(1);
			int i = name.IndexOf('/');
			string first = i < 0 ? name : name.Substring(0, i);
			foreach (var g in Host.objects)
			{
				if (g.name != first || !g.activeInHierarchy || (rootOnly && g.tr._parent != null)) continue;
				if (i < 0) return g;
				var t = g.tr.Find(name.Substring(i + 1));
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> kids = new List<Transform>();
		internal Vector3 lp, ls = Vector3.one;
		internal Quaternion lr = Quaternion.identity;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (value == _parent) return;
				bool was = go.activeInHierarchy;
				Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
				if (_parent != null) _parent.kids.Remove(this);
				_parent = value;
				if (value != null) value.kids.Add(this);
				position = wp; rotation = wr;
				ls = Div(ws, value == null ? Vector3.one : value.lossyScale);
				if (was != go.activeInHierarchy) Host.ActiveChanged(go, !was);
			}
		}
		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
		internal Vector3 lossyScale { get { return _parent == null ? ls : Mul(_parent.lossyScale, ls); } }
		public Vector3 position
		{
			get { return _parent == null ? lp : _parent.position + _parent.rotation * Mul(_parent.lossyScale, lp); }
			set { lp = _parent == null ? value : Div(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? lr : _parent.rotation * lr; }
			set { lr = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public int childCount { get { return kids.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException in this stub, unlike
		/// Unity, which throws a UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return kids[index]; }
		public Transform Find(string name)
		{
			var t = this;
			foreach (var part in name.Split('/'))
			{
				Transform f = null;
				foreach (var k in t.kids) if (k.go.name == part) { f = k; break; }
				if (f == null) return null;
				t = f;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
		public void DetachChildren() { foreach (var k in kids.ToArray()) k.parent = null; }
		public void Rotate(Vector3 eulerAngles) { lr = lr * Quaternion.Euler(eulerAngles); }
		public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.Self ? rotation * translation : translation; }

		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)); }
	}
}
