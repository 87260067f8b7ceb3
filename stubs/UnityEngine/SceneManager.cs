// Stand-in for Unity's scene and player loop: the objects of the one scene, Start, OnEnable and
// Update called as Unity calls them, coroutines resumed each frame, callbacks queued for the next
// frame, and game time that only passes when a frame is run with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		private static readonly List<GameObject> roots = new List<GameObject>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static List<Coroutine> coroutines = new List<Coroutine>();
		private static List<Action> deferred = new List<Action>();
		private static bool loaded;

		public static double time { get; private set; }
		public static int frameCount { get; private set; }

		public static GameObject CreateObject(string name, GameObject parent, params Type[] components)
		{
			GameObject gameObject = new GameObject(name, parent);
			foreach (Type type in components)
				gameObject.AddComponent(type);
			return gameObject;
		}

		public static IReadOnlyList<GameObject> GetRootGameObjects()
		{
			return roots;
		}

		// Removes every object, coroutine and queued callback; the next scene starts anew.
		public static void Clear()
		{
			roots.Clear();
			behaviours.Clear();
			started.Clear();
			coroutines = new List<Coroutine>();
			deferred = new List<Action>();
			loaded = false;
		}

		// Calls OnEnable on every active behaviour, as a scene load does; Start follows on the first frame.
		public static void Load()
		{
			loaded = true;
			foreach (MonoBehaviour behaviour in behaviours.ToList())
				if (behaviour.gameObject.activeInHierarchy)
					Call(behaviour, "OnEnable");
		}

		public static void Defer(Action callback)
		{
			deferred.Add(callback);
		}

		public static void RunFrame(double deltaTime)
		{
			time += deltaTime;
			frameCount++;
			List<Action> callbacks = deferred;
			deferred = new List<Action>();
			foreach (Action callback in callbacks)
				Guard(callback);
			foreach (MonoBehaviour behaviour in behaviours.ToList())
				if (behaviour.gameObject.activeInHierarchy && started.Add(behaviour))
					Call(behaviour, "Start");
			foreach (MonoBehaviour behaviour in behaviours.ToList())
				if (behaviour.gameObject.activeInHierarchy && started.Contains(behaviour))
					Call(behaviour, "Update");
			foreach (Coroutine coroutine in coroutines.ToList())
				if (!coroutine.finished && coroutine.waitingFor())
					coroutine.Step();
			coroutines.RemoveAll(c => c.finished);
		}

		// Runs frames of at most step seconds until exactly that much game time has passed.
		public static void Run(double seconds, double step = 0.1)
		{
			double end = time + seconds;
			while (time < end)
				RunFrame(Math.Min(step, end - time));
		}

		// Every object of the scene, active or not, parents before their children.
		public static IEnumerable<GameObject> AllObjects()
		{
			Stack<GameObject> stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
			while (stack.Count > 0) {
				GameObject gameObject = stack.Pop();
				yield return gameObject;
				for (int i = gameObject.children.Count - 1; i >= 0; i--)
					stack.Push(gameObject.children[i]);
			}
		}

		internal static IEnumerable<Component> AllComponents()
		{
			return AllObjects().SelectMany(o => o.Components);
		}

		internal static void AddRoot(GameObject gameObject)
		{
			roots.Add(gameObject);
		}

		internal static void ComponentAdded(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null)
				return;
			behaviours.Add(behaviour);
			if (loaded && behaviour.gameObject.activeInHierarchy)
				Call(behaviour, "OnEnable");
		}

		internal static void ActivationChanged(GameObject gameObject, bool nowActive)
		{
			foreach (GameObject affected in Subtree(gameObject)) {
				if (affected != gameObject && !affected.activeSelf)
					continue;
				foreach (MonoBehaviour behaviour in affected.Components.OfType<MonoBehaviour>().ToList()) {
					if (!nowActive)
						StopCoroutines(c => c.owner == behaviour);
					else if (loaded)
						Call(behaviour, "OnEnable");
				}
			}
		}

		internal static void AddCoroutine(Coroutine coroutine)
		{
			coroutines.Add(coroutine);
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine coroutine in coroutines.Where(c => match(c)))
				coroutine.finished = true;
		}

		private static IEnumerable<GameObject> Subtree(GameObject gameObject)
		{
			yield return gameObject;
			foreach (GameObject child in gameObject.children)
				if (child.activeSelf)
					foreach (GameObject inner in Subtree(child))
						yield return inner;
		}

		private static void Call(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = FindMessage(behaviour.GetType(), message);
			if (method == null)
				return;
			Guard(() => {
				object result = method.Invoke(behaviour, null);
				if (result is IEnumerator routine)
					behaviour.StartCoroutine(routine);
			});
		}

		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		private static MethodInfo FindMessage(Type type, string message)
		{
			if (!messages.TryGetValue((type, message), out MethodInfo method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(type, message)] = method;
			}
			return method;
		}

		// An exception thrown by an engine callback is logged with its stack and the frame goes on, as in Unity.
		private static void Guard(Action action)
		{
			try {
				action();
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			} catch (Exception e) {
				Debug.LogError(e);
			}
		}
	}
}
