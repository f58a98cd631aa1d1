// Stand-in for the Unity player's engine loop, not rebuilt: it keeps the live objects, clones prefabs,
// destroys objects, loads scenes through builders that the host registers, and runs frames the way the
// scripts rely on (Start, physics with trigger enter, mouse events, Update, coroutines, animators with their
// events, delayed destroys, a pending scene load). Exceptions from scripts are logged, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> objects = new List<GameObject>();
		static long nextOrder;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<string> sceneOrder = new List<string>();
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> delayed = new List<KeyValuePair<Object, float>>();
		static List<Object> pendingDestroy = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static float physicsDue;
		static string pendingLevel;
		static bool building;

		public static string SceneName { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static event Action<string> Output;

		// Forgets every object, scene load, routine, input and setting, so that a test starts clean.
		public static void Reset()
		{
			objects = new List<GameObject>();
			routines = new List<Routine>();
			delayed = new List<KeyValuePair<Object, float>>();
			pendingDestroy = new List<Object>();
			touching = new HashSet<(Collider, Collider)>();
			physicsDue = 0;
			pendingLevel = null;
			SceneName = null;
			QuitRequested = false;
			Log.Clear();
			Errors.Clear();
			Output = null;
			Time.Reset();
			Input.Reset();
			Application.platform = RuntimePlatform.LinuxPlayer;
			AudioSource.Played.Clear();
			Resources.Clear();
			scenes.Clear();
			sceneOrder.Clear();
		}

		public static void RegisterScene(string name, Action builder)
		{
			if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
			scenes[name] = builder;
		}

		// Builds objects and prefabs outside the frame loop: no OnEnable until the build is done.
		public static void Build(Action builder)
		{
			bool was = building;
			building = true;
			int from = objects.Count;
			try { builder(); }
			finally { building = was; }
			// Awake is never sent here, neither at build nor when an object is cloned; Unity calls
			// it before OnEnable.
			if (!was) foreach (GameObject go in objects.GetRange(from, objects.Count - from).ToArray()) if (IsLive(go) && go.activeInHierarchy) foreach (Component c in go.components.ToArray()) if (c is Behaviour b && b.enabledValue) SendEnable(b, true);
		}

		// Takes an object out of the scene and keeps it as an asset (a prefab), as Unity's project holds them.
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			go.isAsset = true;
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void LoadLevel(string name)
		{
			if (!scenes.ContainsKey(name)) throw new ArgumentException("scene not registered: " + name);
			pendingLevel = name;
		}

		public static void Write(string line)
		{
			Log.Add(line);
			Output?.Invoke(line);
		}

		internal static void Register(GameObject go)
		{
			go.order = nextOrder++;
			objects.Add(go);
		}
		internal static bool IsLive(GameObject go) { return go != null && !go.destroyed && !go.isAsset; }
		public static GameObject[] Objects() { return objects.ToArray(); }

		// ---- frames ----

		public static void Frame(float dt)
		{
			Time.BeginFrame(dt);
			Input.BeginFrame();
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour m in Behaviours<MonoBehaviour>()) if (!m.started && Runs(m)) { m.started = any = true; Send(m, "Start"); }
			}
			// Physics runs in fixed steps of scaled time, as Unity's does.
			for (physicsDue += Time.deltaTime; physicsDue >= Time.fixedDeltaTime; physicsDue -= Time.fixedDeltaTime) StepPhysics();
			Input.SendMouseEvents();
			// No FixedUpdate or LateUpdate is ever sent in this loop, unlike Unity's.
			foreach (MonoBehaviour m in Behaviours<MonoBehaviour>()) if (m.started && Runs(m)) Send(m, "Update");
			foreach (Routine r in routines.ToArray()) r.Step();
			routines.RemoveAll(r => r.Done);
			foreach (Animator a in Behaviours<Animator>()) if (Runs(a)) a.Advance(Time.deltaTime);
			StepDelayed();
			FlushDestroy();
			Input.EndFrame();
			if (pendingLevel != null) LoadPending();
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.enabledValue && IsLive(b.gameObject) && b.gameObject.activeInHierarchy; }

		internal static List<T> Behaviours<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (GameObject go in objects.ToArray()) foreach (Component c in go.components.ToArray()) if (c is T t) list.Add(t);
			return list;
		}

		static void LoadPending()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null && !go.persistent) DestroyNow(go);
			routines.RemoveAll(r => r.Done);
			touching.Clear();
			SceneName = name;
			Write("[scene] " + name);
			Build(scenes[name]);
			int index = sceneOrder.IndexOf(name);
			foreach (MonoBehaviour m in Behaviours<MonoBehaviour>()) if (Runs(m)) Send(m, "OnLevelWasLoaded", index);
			FlushDestroy();
		}

		// ---- messages ----

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name) { m = candidate; break; }
				methods[(type, name)] = m;
			}
			return m;
		}

		// Calls a message on a script if it has it; an IEnumerator result runs as a coroutine.
		internal static void Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), message);
			if (m == null) return;
			object result;
			try { result = m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Error(e.InnerException); return; }
			if (result is IEnumerator routine) StartCoroutine(target, routine);
		}

		internal static void SendToObject(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour m && !m.destroyed) Send(m, message, args);
		}

		internal static void Error(Exception e)
		{
			string text = "Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
			Errors.Add(text);
			Write(text);
		}

		internal static void SendEnable(Behaviour b, bool on)
		{
			if (building || !(b is MonoBehaviour m)) return;
			Send(m, on ? "OnEnable" : "OnDisable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (go.isAsset || building) return;
			foreach (Component c in go.components.ToArray()) if (c is Behaviour b && b.enabledValue) SendEnable(b, active);
			foreach (Transform child in go.transform.children.ToArray()) if (child.gameObject.activeSelfValue) ActivationChanged(child.gameObject, active);
			if (!active) routines.RemoveAll(r => r.Owner.gameObject == go);
		}

		// ---- instantiate ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (copy.activeInHierarchy && !building) ActivationChanged(copy, true);
			return original is GameObject ? copy : map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.activeSelfValue = source.activeSelfValue;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		// Engine components copy all their state; scripts copy what Unity serializes: public fields of values,
		// strings, objects and arrays. References into the cloned hierarchy point at the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engine && !f.IsPublic) continue;
					Type ft = f.FieldType;
					object value = f.GetValue(from);
					if (value is Object o) value = map.TryGetValue(o, out Object m) ? m : o;
					else if (value is Array array && typeof(Object).IsAssignableFrom(ft.GetElementType()))
					{
						Array copy = Array.CreateInstance(ft.GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++) { object e = array.GetValue(i); copy.SetValue(e is Object eo && map.TryGetValue(eo, out Object em) ? em : e, i); }
						value = copy;
					}
					else if (!engine && !(ft.IsValueType || ft == typeof(string) || ft.IsArray || typeof(Object).IsAssignableFrom(ft))) continue;
					f.SetValue(to, value);
				}
			}
			if (to is MonoBehaviour mb) mb.started = false;
		}

		// ---- destroy ----

		internal static void Destroy(Object obj, float delay)
		{
			if (obj == null) return;
			if (delay > 0) delayed.Add(new KeyValuePair<Object, float>(obj, delay));
			else if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		static void StepDelayed()
		{
			List<KeyValuePair<Object, float>> still = new List<KeyValuePair<Object, float>>();
			foreach (KeyValuePair<Object, float> d in delayed)
			{
				float left = d.Value - Time.deltaTime;
				if (left <= 0) Destroy(d.Key, 0);
				else still.Add(new KeyValuePair<Object, float>(d.Key, left));
			}
			delayed = still;
		}

		static void FlushDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				Object[] now = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in now) DestroyNow(o);
			}
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				// OnDisable is sent, but OnDestroy never is, which Unity also calls when an object
				// is destroyed.
				if (go.activeInHierarchy && !go.isAsset) foreach (Component c in go.components.ToArray()) if (c is Behaviour b && b.enabledValue) SendEnable(b, false);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				DestroyTree(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static void DestroyTree(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine(owner, body);
			r.Advance();
			if (!r.Done) routines.Add(r);
			return r.Handle;
		}

		class Routine
		{
			public readonly MonoBehaviour Owner;
			public readonly Coroutine Handle = new Coroutine();
			readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			readonly int startFrame = Time.frameCount;
			float waitLeft;
			Coroutine waitFor;
			public bool Done { get { return Handle.done; } }

			public Routine(MonoBehaviour owner, IEnumerator body) { Owner = owner; stack.Push(body); }

			public void Step()
			{
				if (Done) return;
				if (Owner.destroyed || !IsLive(Owner.gameObject) || !Owner.gameObject.activeInHierarchy) { Handle.done = true; return; }
				if (startFrame == Time.frameCount) return;
				if (waitLeft > 0) { waitLeft -= Time.deltaTime; if (waitLeft > 0) return; }
				if (waitFor != null && !waitFor.done) return;
				Advance();
			}

			public void Advance()
			{
				waitFor = null;
				while (stack.Count > 0)
				{
					IEnumerator top = stack.Peek();
					bool more;
					try { more = top.MoveNext(); }
					catch (Exception e) { Error(e); Handle.done = true; return; }
					if (!more) { stack.Pop(); continue; }
					object current = top.Current;
					if (current is WaitForSeconds w) { waitLeft = w.seconds; return; }
					if (current is WWW www) { www.Wait(); return; }
					if (current is Coroutine c) { waitFor = c; return; }
					if (current is IEnumerator nested) { stack.Push(nested); continue; }
					return;
				}
				Handle.done = true;
			}
		}

		// ---- physics ----

		internal static void StepPhysics()
		{
			foreach (Rigidbody body in Behaviours<Rigidbody>())
			{
				if (!IsLive(body.gameObject) || !body.gameObject.activeInHierarchy) continue;
				if (body.velocity != Vector3.zero) body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
				if (body.drag > 0) body.velocity = body.velocity * Mathf.Clamp01(1 - body.drag * Time.fixedDeltaTime);
			}
			List<Collider> colliders = new List<Collider>();
			foreach (Collider c in Behaviours<Collider>()) if (c.enabled && IsLive(c.gameObject) && c.gameObject.activeInHierarchy) colliders.Add(c);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || (a.attachedRigidbody == null && b.attachedRigidbody == null)) continue;
					if (!a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					// Only OnTriggerEnter is sent here, with no OnTriggerStay, OnTriggerExit or
					// collision messages, and bodies pass through each other, unlike in Unity.
					SendToObject(a.gameObject, "OnTriggerEnter", b);
					SendToObject(b.gameObject, "OnTriggerEnter", a);
				}
			touching = now;
		}
	}
}
