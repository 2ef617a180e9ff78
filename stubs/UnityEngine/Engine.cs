// Stand-in for the Unity engine (a host program, not rebuilt): the part of the player that runs
// the scripts. It wakes components, runs Start, Update and coroutines in a deterministic frame
// loop, delivers SendMessage, destroys objects at the end of the frame and swaps scenes through
// the host's scene table. An exception in a callback is printed as Unity logs it; the game goes on.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> pendingDestroy = new List<Object>();

		// The host's scene table: builds the named scene, false when there is no such scene.
		public static System.Func<string, bool> sceneLoader;
		// The host's prefab table: gives a freshly loaded prefab its scripts and tag.
		public static System.Action<string, GameObject> prefabBuilder;
		public static System.Action<string> output = System.Console.WriteLine;

		public static string strScene { get; private set; }
		internal static string strPendingScene;
		public static bool bQuit { get; private set; }
		// a scene loaded at the end of the last frame, whose scripts have not started yet
		public static bool bFreshScene { get; private set; }
		internal static bool bBuilding;
		static bool bTrace;

		// NGUI widgets and engine components stand in for what the scene would hold; so does the
		// GameBtnMng that every clickable object of the game carries.
		static readonly HashSet<string> placeholderTypes = new HashSet<string> {
			"UISprite", "UIAtlas", "UIRoot", "UIButtonMessage", "TweenAlpha", "TweenPosition", "TweenColor", "GameBtnMng"
		};

		internal static bool isPlaceholderType(System.Type type)
		{
			return type.Namespace == "UnityEngine" || placeholderTypes.Contains(type.Name);
		}

		internal static System.Type typeNamed(string name)
		{
			foreach (System.Type type in typeof(Engine).Assembly.GetTypes()) {
				if (type.Name == name && typeof(Component).IsAssignableFrom(type)) return type;
			}
			return null;
		}

		public static void log(string line) { output(line); }
		internal static void trace(string line) { if (bTrace) output(line); }

		// Back to an empty world: no scene, default time and screen (tests start here).
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray()) destroyNow(go);
			roots.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			Resources.clear();
			Time.timeScale = 1f;
			Time.time = 0f;
			Screen.width = 640;
			Screen.height = 1136;
			Input.keys.Clear();
			Input.acceleration = Vector3.zero;
			strScene = null;
			strPendingScene = null;
			bQuit = false;
		}

		// Application.LoadLevel's work, at the end of a frame: the old scene goes, the new one is
		// built and woken.
		public static bool LoadScene(string name)
		{
			strPendingScene = null;
			// the old scene stays when there is no such scene
			List<GameObject> oldRoots = new List<GameObject>(roots);
			roots.Clear();
			bTrace = false;
			bBuilding = true;
			bool bFound;
			try {
				bFound = sceneLoader != null && sceneLoader(name);
			}
			finally {
				bBuilding = false;
				bTrace = true;
			}
			if (!bFound) {
				roots.AddRange(oldRoots);
				log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return false;
			}
			foreach (GameObject go in oldRoots) destroyNow(go);
			coroutines.Clear();
			pendingDestroy.Clear();
			bTrace = false;
			strScene = name;
			bFreshScene = true;
			log("scene " + name);
			// every object of the scene exists before the first Awake, as in Unity
			foreach (GameObject go in roots.ToArray()) wake(go);
			bTrace = true;
			return true;
		}

		// One frame: Start for new scripts, Update for all, then coroutines; then the destroyed
		// objects go and a requested scene is loaded.
		public static void Step()
		{
			Time.time += Time.deltaTime;
			bFreshScene = false;
			foreach (MonoBehaviour mb in liveBehaviours()) {
				if (!mb.bStarted) {
					mb.bStarted = true;
					call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in liveBehaviours()) {
				if (mb.bStarted && isLive(mb)) call(mb, "Update");
			}
			foreach (Coroutine co in coroutines.ToArray()) {
				if (coroutines.Contains(co) && co.fResumeTime <= Time.time + 0.0001f) advance(co);
			}
			flushDestroy();
			Input.keys.Clear();
			if (strPendingScene != null && !bQuit) LoadScene(strPendingScene);
		}

		static bool isLive(MonoBehaviour mb) { return !mb.bDestroyed && mb.enabled && mb.bAwoken && mb.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> liveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in roots.ToArray()) collect(go, list);
			return list;
		}

		static void collect(GameObject go, List<MonoBehaviour> list)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component comp in go.components) {
				if (comp is MonoBehaviour mb && isLive(mb)) list.Add(mb);
			}
			foreach (Transform child in go.transform.children.ToArray()) collect(child.gameObject, list);
		}

		// Awake for every script under go that is now active in the hierarchy and has not woken.
		internal static void wake(GameObject go)
		{
			if (bBuilding || !go.activeInHierarchy) return;
			foreach (Component comp in go.components.ToArray()) awake(comp as MonoBehaviour);
			foreach (Transform child in go.transform.children.ToArray()) wake(child.gameObject);
		}

		internal static void awake(MonoBehaviour mb)
		{
			if (mb == null || mb.bAwoken || mb.bDestroyed) return;
			mb.bAwoken = true;
			call(mb, "Awake");
		}

		internal static bool isInScene(GameObject go)
		{
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			return go.bInScene && !bBuilding;
		}

		public static string pathOf(GameObject go)
		{
			string path = go.name;
			for (Transform tr = go.transform.parent; tr != null; tr = tr.parent) path = tr.name + "/" + path;
			return path;
		}

		internal static MethodInfo findMethod(System.Type type, string name, int iParams)
		{
			for (System.Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (method.Name == name && method.GetParameters().Length == iParams) return method;
				}
			}
			return null;
		}

		static void call(MonoBehaviour mb, string name)
		{
			MethodInfo method = findMethod(mb.GetType(), name, 0);
			if (method != null) guard(() => method.Invoke(mb, null));
		}

		// Runs a callback; an exception is printed, as Unity logs it, and the game goes on.
		internal static void guard(System.Action action)
		{
			try {
				action();
			}
			catch (System.Exception ex) {
				while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
				string strAt = ex.StackTrace == null ? string.Empty : ex.StackTrace.Split('\n')[0].Trim();
				log(ex.GetType().Name + ": " + ex.Message + " " + strAt);
			}
		}

		// Every component of the object whose method of that name takes the value (or nothing).
		internal static void sendMessage(GameObject go, string name, object value, bool bValue, bool bRequire)
		{
			bool bReceived = false;
			if (go.activeInHierarchy) {
				foreach (Component comp in go.components.ToArray()) {
					if (!(comp is MonoBehaviour) || comp.bDestroyed) continue;
					MethodInfo method = findMethod(comp.GetType(), name, bValue ? 1 : 0);
					if (method == null) continue;
					if (bValue && value != null && !method.GetParameters()[0].ParameterType.IsInstanceOfType(value)) continue;
					bReceived = true;
					guard(() => method.Invoke(comp, bValue ? new[] { value } : null));
				}
			}
			if (!bReceived && bRequire) log("SendMessage " + name + " has no receiver!");
		}

		// Sends a message to every script of the scene (OnApplicationPause and the like); a null
		// value sends it with no argument.
		public static void broadcast(string name, object value)
		{
			foreach (GameObject go in roots.ToArray()) broadcastTo(go, name, value);
		}

		static void broadcastTo(GameObject go, string name, object value)
		{
			sendMessage(go, name, value, value != null, false);
			foreach (Transform child in go.transform.children.ToArray()) broadcastTo(child.gameObject, name, value);
		}

		internal static void quit()
		{
			if (bQuit) return;
			bQuit = true;
			broadcast("OnApplicationQuit", null);
		}

		internal static GameObject find(string path)
		{
			if (path.Contains("/")) {
				string[] names = path.Trim('/').Split('/');
				GameObject go = null;
				foreach (GameObject root in roots) {
					if (root.name == names[0] && root.activeInHierarchy) { go = root; break; }
				}
				for (int i = 1; go != null && i < names.Length; i++) {
					GameObject next = null;
					foreach (Transform child in go.transform.children) {
						if (child.name == names[i] && !child.bDestroyed) { next = child.gameObject; break; }
					}
					go = next;
				}
				return go != null && go.activeInHierarchy ? go : null;
			}
			foreach (GameObject root in roots.ToArray()) {
				GameObject found = findByName(root, path);
				if (found != null) return found;
			}
			return null;
		}

		static GameObject findByName(GameObject go, string name)
		{
			if (!go.activeInHierarchy) return null;
			if (go.name == name) return go;
			foreach (Transform child in go.transform.children) {
				GameObject found = findByName(child.gameObject, name);
				if (found != null) return found;
			}
			return null;
		}

		internal static GameObject[] findWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) collectTag(root, tag, list);
			return list.ToArray();
		}

		static void collectTag(GameObject go, string tag, List<GameObject> list)
		{
			if (!go.activeInHierarchy) return;
			if (go.tag == tag) list.Add(go);
			foreach (Transform child in go.transform.children) collectTag(child.gameObject, tag, list);
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			if (!owner.gameObject.activeInHierarchy) {
				log("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return co;
			}
			coroutines.Add(co);
			advance(co);
			return co;
		}

		// Runs a coroutine to its next yield; WaitForSeconds waits in scaled time.
		static void advance(Coroutine co)
		{
			bool bMore = false;
			guard(() => bMore = co.routine.MoveNext());
			if (!bMore) {
				coroutines.Remove(co);
				return;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.fResumeTime = Time.time + (wait == null ? Time.fFrameTime / 2 : wait.fSeconds);
		}

		internal static void stopCoroutines(GameObject go)
		{
			coroutines.RemoveAll(co => co.owner.bDestroyed || !co.owner.gameObject.activeInHierarchy);
		}

		internal static void destroy(Object obj)
		{
			if (!Object.isNull(obj) && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		static void flushDestroy()
		{
			foreach (Object obj in pendingDestroy.ToArray()) destroyNow(obj);
			pendingDestroy.Clear();
		}

		static void destroyNow(Object obj)
		{
			if (obj is GameObject go) {
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				roots.Remove(go);
				markDestroyed(go);
			}
			else if (obj is Component comp) {
				comp.go.components.Remove(comp);
				comp.bDestroyed = true;
			}
			else if (obj != null) {
				obj.bDestroyed = true;
			}
			coroutines.RemoveAll(co => co.owner.bDestroyed);
		}

		static void markDestroyed(GameObject go)
		{
			go.bDestroyed = true;
			foreach (Component comp in go.components) comp.bDestroyed = true;
			foreach (Transform child in go.transform.children) markDestroyed(child.gameObject);
		}

		// A deep copy of a GameObject (children and components, references inside the copied tree
		// pointing at the copies), named "name(Clone)", placed in the scene and woken; a
		// TextAsset copies its text.
		internal static Object instantiate(Object original)
		{
			if (original is TextAsset text) return new TextAsset(text.text) { name = text.name };
			GameObject goOriginal = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool bWasBuilding = bBuilding;
			bBuilding = true;
			GameObject goCopy;
			try {
				goCopy = copyTree(goOriginal, null, map);
			}
			finally {
				bBuilding = bWasBuilding;
			}
			goCopy.name = goOriginal.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component compFrom && !(pair.Key is Transform)) copyFields(compFrom, (Component)pair.Value, map);
			}
			wake(goCopy);
			return goCopy;
		}

		static GameObject copyTree(GameObject go, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(go.name, parent == null);
			copy.tag = go.tag;
			copy.bActiveSelf = go.bActiveSelf;
			map[go] = copy;
			map[go.transform] = copy.transform;
			if (parent != null) copy.transform.parent = parent;
			copy.transform.localPosition = go.transform.localPosition;
			copy.transform.localScale = go.transform.localScale;
			copy.transform.rotation = go.transform.rotation;
			foreach (Component comp in go.components) {
				if (comp is Transform) continue;
				map[comp] = copy.AddComponent(comp.GetType());
			}
			foreach (Transform child in go.transform.children) copyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (System.Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = field.GetValue(from);
					Object mapped;
					if (value is Object obj && map.TryGetValue(obj, out mapped)) value = mapped;
					else if (value is System.Array array) value = array.Clone();
					else if (value is IList list && value.GetType().IsGenericType) value = System.Activator.CreateInstance(value.GetType(), list);
					field.SetValue(to, value);
				}
			}
			if (from is Behaviour bFrom) ((Behaviour)to).enabled = bFrom.enabled;
		}
	}
}
