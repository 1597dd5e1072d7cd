// Stand-in for the Unity engine (not Unity): the host's part, the scene and its frame loop.
// The example and the tests build a scene with new GameObject / AddComponent, call StartScene,
// then Frame once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		class Pending
		{
			public Object target;
			public float due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Pending> destroys = new List<Pending>();
		static readonly HashSet<Component> awoken = new HashSet<Component>();
		static readonly HashSet<Component> begun = new HashSet<Component>();
		internal static bool started;
		// Scaled seconds and frames since the scene started; what is due runs when these reach it.
		internal static float time;
		internal static int frame;

		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		/// <summary>Empties the scene and the device state, for a new scene.</summary>
		public static void Reset()
		{
			objects.Clear();
			timers.Clear();
			coroutines.Clear();
			destroys.Clear();
			awoken.Clear();
			begun.Clear();
			started = false;
			time = 0f;
			frame = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			Input.Clear();
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.platform = RuntimePlatform.Android;
			Application.quitAsked = false;
			AudioListener.volume = 1f;
		}

		/// <summary>
		/// Takes an object out of the scene to serve as a prefab asset: it is never updated, and
		/// Instantiate makes scene objects of it.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			return go;
		}

		/// <summary>Runs Awake on every component of the scene built so far, as a scene load does.</summary>
		public static void StartScene()
		{
			started = true;
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					Awake(c);
		}

		internal static void Awake(Component c)
		{
			if (awoken.Add(c))
				Call(c, "Awake");
		}

		/// <summary>One frame of deltaTime seconds (scaled by Time.timeScale).</summary>
		public static void Frame(float deltaTime)
		{
			if (!started)
				StartScene();
			Time.deltaTime = deltaTime * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			foreach (MonoBehaviour b in Live())
				if (begun.Add(b))
					Call(b, "Start");
			foreach (MonoBehaviour b in Live())
				if (begun.Contains(b))
					Call(b, "Update");
			foreach (MonoBehaviour b in Live())
				if (begun.Contains(b))
					Call(b, "LateUpdate");
			foreach (Timer t in timers.ToArray())
				if (Due(t.due) && timers.Remove(t) && !t.owner.destroyed)
					Call(t.owner, t.method);
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.owner.destroyed || !co.owner.gameObject.activeSelf)
					coroutines.Remove(co);
				else if (co.frame < frame && Due(co.due) && !Step(co))
					coroutines.Remove(co);
			}
			foreach (Pending p in destroys.ToArray())
				if (Due(p.due) && destroys.Remove(p))
					Remove(p.target);
			objects.RemoveAll(go => go.destroyed);
		}

		// Runs a coroutine to its next yield; false when it has ended.
		internal static bool Step(Coroutine co)
		{
			if (!co.routine.MoveNext())
				return false;
			co.due = time + (co.routine.Current is WaitForSeconds w ? w.seconds : 0f);
			co.frame = frame;
			return true;
		}

		static bool Due(float due)
		{
			return time >= due - 1e-4f;
		}

		internal static void DestroyLater(Object obj, float t)
		{
			if (obj is object)
				destroys.Add(new Pending { target = obj, due = time + t });
		}

		// Destroys an object or a component; each component gets OnDestroy when it goes.
		static void Remove(Object target)
		{
			if (target is GameObject go)
			{
				foreach (Component c in go.components)
				{
					if (!c.destroyed)
						Call(c, "OnDestroy");
					c.destroyed = true;
				}
				go.destroyed = true;
			}
			else if (target is Component c)
			{
				if (!c.destroyed)
					Call(c, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		static List<MonoBehaviour> Live()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeSelf && !go.destroyed)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour b && b.enabled && !b.destroyed)
							list.Add(b);
			return list;
		}

		static void Call(Component c, string method)
		{
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
			{
				MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
				{
					object result;
					try
					{
						result = m.Invoke(c, null);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
						throw;
					}
					if (result is IEnumerator routine && c is MonoBehaviour b)
						b.StartCoroutine(routine);
					return;
				}
			}
		}
	}
}
