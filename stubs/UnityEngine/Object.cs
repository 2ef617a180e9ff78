// Stand-in for the Unity engine (a host program, not rebuilt): Object, GameObject, Component,
// Behaviour, MonoBehaviour and Transform, with only the members the game's scripts and the host
// call. A scene is a set of GameObjects in memory; Engine.cs runs the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string strName;
		internal bool bDestroyed;

		public virtual string name { get { return strName; } set { strName = value; } }

		// Unity's rule: a destroyed object compares equal to null and counts as false.
		public static implicit operator bool(Object obj) { return !isNull(obj); }
		internal static bool isNull(Object obj) { return ReferenceEquals(obj, null) || obj.bDestroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (isNull(a) || isNull(b)) return isNull(a) && isNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object obj ? this == obj : o == null && isNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { Engine.destroy(obj); }
		public static Object Instantiate(Object original) { return Engine.instantiate(original); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.instantiate(original);
			if (copy is GameObject go) {
				go.transform.position = position;
				go.transform.rotation = rotation;
			}
			return copy;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool bActiveSelf = true;
		// false for prefabs and other objects kept outside the scene: they never wake or update
		internal bool bInScene;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool bInScene)
		{
			this.name = name;
			this.bInScene = bInScene;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (bInScene) Engine.roots.Add(this);
		}

		public bool activeSelf { get { return bActiveSelf; } }
		public bool activeInHierarchy {
			get {
				if (!bActiveSelf || bDestroyed) return false;
				Transform parent = transform.parent;
				return parent == null ? bInScene : parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (bActiveSelf == value) return;
			bool bBefore = activeInHierarchy;
			bActiveSelf = value;
			bool bAfter = activeInHierarchy;
			if (Engine.isInScene(this)) Engine.trace((value ? "show " : "hide ") + Engine.pathOf(this));
			if (!bBefore && bAfter) Engine.wake(this);
			if (bBefore && !bAfter) Engine.stopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(System.Type type)
		{
			Component comp = (Component)System.Activator.CreateInstance(type, true);
			comp.go = this;
			// Unity's serializer gives a new script's public strings "" rather than null.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (field.FieldType == typeof(string) && field.GetValue(comp) == null) field.SetValue(comp, string.Empty);
			}
			components.Add(comp);
			if (activeInHierarchy && !Engine.bBuilding) Engine.awake(comp as MonoBehaviour);
			return comp;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component comp in components) {
				if (!comp.bDestroyed && comp.GetType().Name == type) return comp;
			}
			// Unity's GetComponent(string) only matches components already on the object; this
			// stub also resolves the name to a type and goes on to the lookup below.
			System.Type found = Engine.typeNamed(type);
			return found == null ? null : GetComponent(found);
		}

		internal Component GetComponent(System.Type type)
		{
			Component comp = findComponent(type);
			// A missing component of a placeholder type is added and returned here, so a lookup
			// can change the object; Unity's GetComponent never adds one and gives null.
			if (comp == null && Engine.isPlaceholderType(type)) comp = AddComponent(type);
			return comp;
		}

		internal Component findComponent(System.Type type)
		{
			foreach (Component comp in components) {
				if (!comp.bDestroyed && type.IsInstanceOfType(comp)) return comp;
			}
			return null;
		}

		public void SendMessage(string methodName) { Engine.sendMessage(this, methodName, null, false, true); }
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Engine.sendMessage(this, methodName, null, false, options == SendMessageOptions.RequireReceiver);
		}
		public void SendMessage(string methodName, object value) { Engine.sendMessage(this, methodName, value, true, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Engine.sendMessage(this, methodName, value, true, options == SendMessageOptions.RequireReceiver);
		}

		public static GameObject Find(string name) { return Engine.find(name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.findWithTag(tag); }
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool bAwoken;
		internal bool bStarted;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.findMethod(GetType(), methodName, 0);
			return Engine.startCoroutine(this, (IEnumerator)method.Invoke(this, null));
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float fResumeTime;
	}

	public class WaitForSeconds
	{
		internal float fSeconds;
		public WaitForSeconds(float seconds) { fSeconds = seconds; }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform trParent;

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;

		// Positions add up along the parents; the stand-in keeps no parent scale or rotation.
		public Vector3 position {
			get { return trParent == null ? localPosition : trParent.position + localPosition; }
			set { localPosition = trParent == null ? value : value - trParent.position; }
		}

		// Setting the parent keeps the world position, as Unity does.
		public Transform parent {
			get { return trParent; }
			set {
				Vector3 v3World = position;
				bool bBefore = go.activeInHierarchy;
				if (trParent != null) trParent.children.Remove(this);
				else Engine.roots.Remove(go);
				trParent = value;
				if (value != null) value.children.Add(this);
				else if (go.bInScene) Engine.roots.Add(go);
				position = v3World;
				if (!bBefore && go.activeInHierarchy) Engine.wake(go);
				if (bBefore && !go.activeInHierarchy) Engine.stopCoroutines(go);
			}
		}

		// The direct child of that name; where the scene would have one and none is there yet, a
		// blank active child of that name (the placeholder for the scene's object).
		public Transform FindChild(string name)
		{
			foreach (Transform child in children) {
				if (!child.go.bDestroyed && child.go.name == name) return child;
			}
			GameObject goChild = new GameObject(name, false);
			goChild.transform.parent = this;
			goChild.bInScene = go.bInScene;
			return goChild.transform;
		}
	}
}
