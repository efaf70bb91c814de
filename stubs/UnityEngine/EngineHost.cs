// Stand-in for Unity's player loop: the host-facing EngineHost and the life cycle of scene objects (Awake, OnEnable, Start, Update, coroutines, Invoke, Destroy, scene loads).
//
// Host-facing API:
//   EngineHost.RegisterScene(index, loader)  loader creates a scene's root objects; Application.LoadLevel(index) runs it at the end of a frame.
//   EngineHost.LoadScene(index)              loads a scene now (root objects not kept by DontDestroyOnLoad are destroyed, then the loader runs).
//   EngineHost.Step(deltaTime)               one frame: Time advances (deltaTime = step * timeScale); Start for new components;
//                                            FixedUpdate (once a frame, while deltaTime > 0) and trigger/collision messages; Update;
//                                            due Invokes and coroutines; animations advance; LateUpdate; WaitForEndOfFrame coroutines;
//                                            one-frame input cleared; end of frame: Destroy queue, then a pending LoadLevel, then a
//                                            requested quit (OnApplicationQuit to the live objects, then every object destroyed).
//   EngineHost.LeaveGame() / ReturnToGame()   the player leaves the game (home key) / comes back: OnApplicationFocus(false) and
//                                            OnApplicationPause(true) / OnApplicationPause(false) and OnApplicationFocus(true) to the live objects.
//   EngineHost.Reset()                       destroys every object (scene and kept ones), keeps registered loaders; resets Time, Input,
//                                            Screen (960x640, dpi 160), pending load, quit flag, Errors, Resources cache; reloads PlayerPrefs.
//   EngineHost.SceneObjects                  live scene objects (roots and children; not Resources templates).
//   EngineHost.QuitRequested                 set by Application.Quit.
//   EngineHost.Errors                        exceptions thrown by game code called from the engine (also printed, as Unity logs them).
//   EngineHost.Log                           where Debug output goes (Console.Out by default; null silences it).
//   EngineHost.ResourcesPath                 folder Resources.Load reads (default: "Resources" beside the running assembly).
// Input for the next frame is set through InputHost (Input.cs): KeyDown/KeyUp/TapKey, MouseDown/MouseUp/ClickMouse, mousePosition,
// SetTouches, SetAxis, acceleration. Touches and axes last one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly Dictionary<int, Action> loaders = new Dictionary<int, Action>();
		public static readonly List<Exception> Errors = new List<Exception>();
		public static TextWriter Log = Console.Out;
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static void RegisterScene(int index, Action loader) { loaders[index] = loader; }
		public static bool QuitRequested { get { return Application.quitRequested; } }
		public static IEnumerable<GameObject> SceneObjects
		{
			get { foreach (GameObject go in Engine.objects.ToArray()) if (!go.destroyed) yield return go; }
		}

		public static void LoadScene(int index) { Engine.LoadNow(index); }

		public static void LeaveGame() { Engine.Broadcast("OnApplicationFocus", false); Engine.Broadcast("OnApplicationPause", true); }
		public static void ReturnToGame() { Engine.Broadcast("OnApplicationPause", false); Engine.Broadcast("OnApplicationFocus", true); }

		public static void Reset()
		{
			Engine.DestroyAll();
			Engine.objects.Clear();
			Engine.behaviours.Clear();
			Engine.coroutines.Clear();
			Engine.invokes.Clear();
			Engine.destroyQueue.Clear();
			Engine.pendingLevel = -1;
			Engine.detachedDepth = 0;
			Time.Reset();
			InputHost.Reset();
			Screen.Reset();
			Application.Reset();
			Physics.Reset();
			LightmapSettings.Reset();
			Resources.cache.Clear();
			PlayerPrefs.Reload();
			Errors.Clear();
		}

		public static void Step(float deltaTime)
		{
			Time.Advance(deltaTime);
			InputHost.BeginFrame();
			Engine.RunStarts();
			// FixedUpdate, Physics.Step and the WaitForFixedUpdate coroutines run once in every
			// Step whose scaled deltaTime is positive, whatever Time.fixedDeltaTime is. Unity
			// instead runs as many fixed steps in a frame as fixedDeltaTime calls for, sometimes
			// none.
			if (Time.deltaTime > 0f)
			{
				Engine.RunPhase("FixedUpdate");
				Physics.Step();
				Engine.RunCoroutines(2);
			}
			Engine.RunStarts();
			Engine.RunPhase("Update");
			Engine.RunInvokes();
			Engine.RunCoroutines(0);
			Engine.AdvanceAnimations();
			Engine.RunPhase("LateUpdate");
			Engine.RunCoroutines(1);
			InputHost.EndFrame();
			Engine.ProcessDestroyQueue();
			if (Engine.pendingLevel >= 0)
			{
				int level = Engine.pendingLevel;
				Engine.pendingLevel = -1;
				Engine.LoadNow(level);
				Engine.ProcessDestroyQueue();
			}
			if (Application.quitRequested)
			{
				Engine.Broadcast("OnApplicationQuit", null);
				Engine.DestroyAll();
			}
			Engine.Cleanup();
		}
	}

	internal static class Engine
	{
		internal static int detachedDepth;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static int pendingLevel = -1;

		internal class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
			public int frame;
		}

		// ---- magic methods: found on the runtime type, most-derived declaration first, any access level
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methodCache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static MethodInfo FindMethod(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(AnyInstance))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) { found = m; break; }
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		internal static object Call(object target, string name, object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), name);
			if (m == null) return null;
			return Invoke(target, m, args);
		}

		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] a = null;
			if (ps.Length == 1)
			{
				object v = args != null && args.Length > 0 ? args[0] : null;
				if (v != null && !ps[0].ParameterType.IsInstanceOfType(v)) return null;
				if (v == null && ps[0].ParameterType.IsValueType) v = Activator.CreateInstance(ps[0].ParameterType);
				a = new object[] { v };
			}
			try { return m.Invoke(target, a); }
			catch (TargetInvocationException ex) { Report(ex.InnerException ?? ex); }
			return null;
		}

		internal static void Report(Exception ex)
		{
			EngineHost.Errors.Add(ex);
			Debug.LogException(ex);
		}

		// ---- components
		internal static Component AddRaw(GameObject go, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.comps.Add(c);
			return c;
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (type == typeof(Transform)) return go.transform;
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				Debug.LogError("AddComponent asking for invalid type " + type);
				return null;
			}
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && !req.IsAbstract && (object)go.GetComponent(req) == null) AddComponent(go, req);
			Component c = AddRaw(go, type);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null && go.inScene)
			{
				behaviours.Add(mb);
				if (go.activeInHierarchy) ActivateBehaviour(mb);
			}
			return c;
		}

		internal static void AttachToScene(GameObject root)
		{
			var all = new List<GameObject> { root };
			foreach (Transform t in root.transform.Descendants()) all.Add(t.gameObject);
			foreach (GameObject go in all)
			{
				go.inScene = true;
				objects.Add(go);
				foreach (Component c in go.comps) if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			}
			if (root.activeInHierarchy) Activate(root);
		}

		internal static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.comps.ToArray())
					if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- activation
		internal static void ActiveChanged(GameObject go, bool was)
		{
			if (!go.inScene || go.destroyed) return;
			bool now = go.activeInHierarchy;
			if (was == now) return;
			if (now) Activate(go);
			else Deactivate(go);
		}

		internal static void Activate(GameObject go)
		{
			foreach (Component c in go.comps.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) return;
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && !mb.destroyed) ActivateBehaviour(mb);
			}
			foreach (Transform t in go.transform.kids.ToArray())
				if (t.gameObject.selfActive && go.activeInHierarchy && !t.destroyed) Activate(t.gameObject);
		}

		static void ActivateBehaviour(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.m_Enabled && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy)
			{
				mb.enableCalled = true;
				Call(mb, "OnEnable", null);
			}
		}

		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.comps.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null) continue;
				if (mb.enableCalled)
				{
					mb.enableCalled = false;
					Call(mb, "OnDisable", null);
				}
				StopCoroutines(mb, co => true);
			}
			foreach (Transform t in go.transform.kids.ToArray()) Deactivate(t.gameObject);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.go.inScene || !mb.awoken || mb.destroyed || !mb.go.activeInHierarchy) return;
			if (mb.m_Enabled && !mb.enableCalled)
			{
				mb.enableCalled = true;
				Call(mb, "OnEnable", null);
			}
			else if (!mb.m_Enabled && mb.enableCalled)
			{
				mb.enableCalled = false;
				Call(mb, "OnDisable", null);
			}
		}

		// ---- messages
		internal static bool SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool found = false;
			if (!go.destroyed && go.activeInHierarchy)
			{
				foreach (Component c in go.comps.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					MethodInfo m = FindMethod(c.GetType(), name);
					if (m == null) continue;
					found = true;
					Invoke(c, m, hasValue ? new object[] { value } : null);
				}
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
			return found;
		}

		// a message sent to every live object, as the engine sends the application's events
		internal static void Broadcast(string name, object value)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.go.activeInHierarchy) Call(mb, name, new object[] { value });
		}

		// ---- frame phases
		internal static void RunStarts()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.destroyed || !mb.awoken || mb.started || !mb.m_Enabled || !mb.go.activeInHierarchy) continue;
				mb.started = true;
				IEnumerator r = Call(mb, "Start", null) as IEnumerator;
				if (r != null) StartCoroutine(mb, r, "Start");
			}
		}

		internal static void RunPhase(string name)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.destroyed && mb.started && mb.m_Enabled && mb.go.activeInHierarchy) Call(mb, name, null);
		}

		internal static void AdvanceAnimations()
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.comps.ToArray())
				{
					Animation a = c as Animation;
					if ((object)a != null && a.enabled) a.Advance(Time.deltaTime);
				}
			}
		}

		// ---- coroutines (phase 0: after Update, 1: end of frame, 2: after FixedUpdate)
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (mb.destroyed || !mb.go.inScene || !mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.go.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb, routine = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> match)
		{
			foreach (Coroutine co in coroutines)
				if (ReferenceEquals(co.owner, mb) && match(co)) co.done = true;
		}

		static void Advance(Coroutine co)
		{
			co.lastFrame = Time.frameCount;
			co.wait = null;
			while (!co.done)
			{
				if (co.stack.Count == 0) { co.done = true; break; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Report(ex); co.done = true; break; }
				if (co.done) break;
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				co.wait = y;
				if (y is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				break;
			}
		}

		internal static void RunCoroutines(int phase)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; continue; }
				object w = co.wait;
				bool ready;
				// Any other yielded value resumes on the next frame after Update, the same as
				// null. So an AsyncOperation is not waited on here, although Unity waits for it to
				// finish.
				if (w is WaitForEndOfFrame) ready = phase == 1;
				else if (w is WaitForFixedUpdate) ready = phase == 2;
				else if (phase != 0 || co.lastFrame == Time.frameCount) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= co.waitUntil;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else ready = true;
				if (ready) Advance(co);
			}
		}

		// ---- Invoke
		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = mb, method = method, due = Time.time + time, rate = rate, frame = Time.frameCount });
		}

		internal static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e)) continue;
				if (e.owner.destroyed) { invokes.Remove(e); continue; }
				if (e.frame == Time.frameCount || Time.time < e.due) continue;
				if (e.rate < 0f) invokes.Remove(e);
				else { e.due = e.rate > 0f ? e.due + e.rate : Time.time; e.frame = Time.frameCount; }
				MethodInfo m = FindMethod(e.owner.GetType(), e.method);
				if (m == null) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
				else Invoke(e.owner, m, null);
			}
		}

		// ---- Destroy
		internal static void QueueDestroy(Object o, float t)
		{
			if ((object)o == null || o.destroyed) return;
			destroyQueue.Add(new KeyValuePair<Object, float>(o, Time.time + t));
		}

		internal static void ProcessDestroyQueue()
		{
			while (true)
			{
				var due = destroyQueue.FindAll(d => Time.time >= d.Value);
				if (due.Count == 0) return;
				destroyQueue.RemoveAll(d => Time.time >= d.Value);
				foreach (var d in due) DestroyNow(d.Key);
			}
		}

		internal static void DestroyAll()
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && (object)go.transform.par == null) DestroyNow(go);
		}

		internal static void DestroyNow(Object o)
		{
			if ((object)o == null || o.destroyed) return;
			if (o is GameObject) DestroyObject((GameObject)o);
			else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
			else if (o is Component) DestroyComponent((Component)o);
			else o.destroyed = true;
		}

		static void DestroyObject(GameObject go)
		{
			if (go.inScene)
			{
				Deactivate(go);
				CallOnDestroy(go);
			}
			MarkDestroyed(go);
			Transform t = go.transform;
			if ((object)t.par != null) t.par.kids.Remove(t);
			t.par = null;
		}

		static void CallOnDestroy(GameObject go)
		{
			foreach (Component c in go.comps.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null && mb.awoken && !mb.destroyed) Call(mb, "OnDestroy", null);
			}
			foreach (Transform t in go.transform.kids.ToArray()) CallOnDestroy(t.gameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.comps)
			{
				c.destroyed = true;
				if (c is MonoBehaviour) RemoveRuntime((MonoBehaviour)c);
			}
			foreach (Transform t in go.transform.kids.ToArray()) MarkDestroyed(t.gameObject);
		}

		static void RemoveRuntime(MonoBehaviour mb)
		{
			StopCoroutines(mb, co => true);
			invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
		}

		static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null && c.go.inScene)
			{
				if (mb.enableCalled)
				{
					mb.enableCalled = false;
					Call(mb, "OnDisable", null);
				}
				if (mb.awoken) Call(mb, "OnDestroy", null);
				RemoveRuntime(mb);
			}
			c.go.comps.Remove(c);
			c.destroyed = true;
		}

		// ---- scenes
		internal static void LoadNow(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && (object)go.transform.par == null && !go.kept) DestroyNow(go);
			Cleanup();
			Application.loadedLevelIndex = index;
			Time.LevelLoaded();
			Action loader;
			// No OnLevelWasLoaded message is sent after the loader runs, unlike Unity's
			// Application.LoadLevel, which sends it with the level index to the active behaviours
			// once the level has loaded.
			if (EngineHost.loaders.TryGetValue(index, out loader))
			{
				try { loader(); }
				catch (Exception ex) { Report(ex); }
			}
			else Debug.LogError("Level " + index + " couldn't be loaded because it has not been registered.");
		}

		internal static void Cleanup()
		{
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
			coroutines.RemoveAll(c => c.done);
		}
	}
}
