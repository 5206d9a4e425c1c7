// The host-facing side of the Unity stand-in, not part of Unity's API: the host hands it a scene
// builder, runs frames in Unity's order, presses keys and sends a message to every object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static int levelToLoad = -1;
		internal static int frame;
		internal static KeyCode? keyDown;
		static KeyCode? keyPressed;
		static List<MonoBehaviour> sleeping;
		static Action<int> builder;
		static double fixedTime;
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		// Drops everything of an earlier run, then builds scene 0.
		public static void Start(Action<int> sceneBuilder, int levelCount)
		{
			foreach (GameObject o in objects.ToArray()) {
				DestroyNow(o);
			}
			destroyQueue.Clear();
			levelToLoad = -1;
			keyPressed = null;
			fixedTime = 0;
			Time.timeScale = 1;
			Time.clock = 0;
			Application.platform = RuntimePlatform.Android;
			// Cleared on every Start, unlike Unity, where saved preferences outlast the run.
			PlayerPrefs.values.Clear();
			UnityEngine.Advertisements.Advertisement.Reset();
			AndroidInAppPurchaseManager.Reset();
			GooglePlayConnection.Reset();
			builder = sceneBuilder;
			Application.levelCount = levelCount;
			Load(0);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--) {
				Frame(1f / 60);
			}
		}

		public static void Frame(float dt)
		{
			frame++;
			keyDown = keyPressed;
			keyPressed = null;
			float scaled = dt * Time.timeScale;
			Time.clock += scaled;
			Time.deltaTime = scaled;
			List<MonoBehaviour> live = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			live.ForEach(b => Ready(b));
			for (fixedTime += scaled; fixedTime >= Time.fixedDeltaTime - 1e-6; fixedTime -= Time.fixedDeltaTime) {
				Time.deltaTime = Time.fixedDeltaTime;
				live.Where(Ready).ToList().ForEach(b => Call(b, "FixedUpdate", null));
			}
			Time.deltaTime = scaled;
			live.Where(Ready).ToList().ForEach(b => Call(b, "Update", null));
			foreach (MonoBehaviour b in live) {
				foreach (var invoke in b.invokes.OrderBy(i => i.due).ToList()) {
					if (!b.destroyed && invoke.due <= Time.clock + 1e-6) {
						b.invokes.Remove(invoke);
						Call(b, invoke.method, null);
					}
				}
				foreach (var coroutine in b.coroutines.ToList()) {
					// Coroutines of inactive objects keep running here; in Unity, deactivating a
					// GameObject stops its coroutines.
					if (!b.destroyed && coroutine.frame < frame && !coroutine.routine.MoveNext()) {
						b.coroutines.Remove(coroutine);
					}
				}
			}
			Flush();
			if (levelToLoad >= 0) {
				int level = levelToLoad;
				levelToLoad = -1;
				Load(level);
			}
			keyDown = null;
		}

		public static void PressKey(KeyCode key)
		{
			keyPressed = key;
		}

		public static void Broadcast(string methodName, object value)
		{
			foreach (GameObject o in objects.Where(o => o.activeSelf).ToList()) {
				o.SendMessage(methodName, value);
			}
		}

		internal static void Awaken(MonoBehaviour behaviour)
		{
			if (sleeping != null) {
				sleeping.Add(behaviour);
			} else {
				Call(behaviour, "Awake", null);
			}
		}

		// Calls a method of any access by name; one without parameters is called without the value.
		internal static void Call(object target, string name, object value)
		{
			if (target is Object o && o.destroyed) {
				return;
			}
			var key = (target.GetType(), name, value != null);
			if (!methods.TryGetValue(key, out MethodInfo method)) {
				for (Type t = key.Item1; t != null && method == null; t = t.BaseType) {
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1)
						.OrderBy(m => m.GetParameters().Length == (key.Item3 ? 1 : 0) ? 0 : 1).FirstOrDefault();
				}
				methods[key] = method;
			}
			method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		static bool Ready(MonoBehaviour behaviour)
		{
			if (behaviour.destroyed || !behaviour.gameObject.activeSelf) {
				return false;
			}
			if (!behaviour.started) {
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			return true;
		}

		static void Load(int level)
		{
			foreach (GameObject o in objects.Where(o => !o.kept).ToList()) {
				DestroyNow(o);
			}
			Application.loadedLevel = level;
			sleeping = new List<MonoBehaviour>();
			builder(level);
			List<MonoBehaviour> woken = sleeping;
			sleeping = null;
			woken.ForEach(Awaken);
			Flush();
		}

		static void Flush()
		{
			List<Object> queue = destroyQueue.ToList();
			destroyQueue.Clear();
			queue.ForEach(DestroyNow);
		}

		static void DestroyNow(Object target)
		{
			if (target is GameObject gameObject) {
				objects.Remove(gameObject);
				gameObject.components.ForEach(c => c.destroyed = true);
			} else if (target is Component component) {
				component.gameObject.components.Remove(component);
			}
			target.destroyed = true;
		}
	}
}
