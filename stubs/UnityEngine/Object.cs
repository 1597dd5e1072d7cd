// Stand-in for the Unity engine (not Unity): scene objects and components, with only the members
// that the game's scripts call, plus what the host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject clone = source.CloneTo(position);
			if (original is GameObject)
				return clone as T;
			return clone.components[source.components.IndexOf(original as Component)] as T;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Host.DestroyLater(obj, t);
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// An object made with no name is called "GameObject" here; Unity names it "New Game
		/// Object".
		/// </summary>
		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		/// <summary>
		/// This only flips the flag; Unity also runs OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			// Unity runs Awake as soon as a script is added to an active object. In this stub,
			// Awake waits for StartScene when the scene has not started yet, and it is not checked
			// against activeSelf.
			if (Host.started)
				Host.Awake(c);
		}

		// A copy of this object with each component's serialized (public or [SerializeField])
		// fields; references to this object or its components point at the copy's.
		internal GameObject CloneTo(Vector3 position)
		{
			GameObject clone = new GameObject(name + "(Clone)");
			clone.activeSelf = activeSelf;
			clone.transform.localScale = transform.localScale;
			clone.transform.eulerAngles = transform.eulerAngles;
			clone.transform.position = position;
			var map = new Dictionary<Object, Object> { { this, clone }, { transform, clone.transform } };
			var pairs = new List<(Component from, Component to)>();
			foreach (Component c in components)
				if (!(c is Transform))
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					map[c] = copy;
					pairs.Add((c, copy));
				}
			foreach (var (from, to) in pairs)
			{
				for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
						{
							object v = f.GetValue(from);
							if (v is Object o && map.TryGetValue(o, out Object mapped))
								v = mapped;
							f.SetValue(to, v);
						}
			}
			foreach (var (from, to) in pairs)
				clone.Attach(to);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal float due;
		internal int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Host.timers.Add(new Host.Timer { owner = this, method = methodName, due = Host.time + time });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			if (Host.Step(co))
				Host.coroutines.Add(co);
			return co;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
