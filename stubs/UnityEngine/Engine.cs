// The stand-in engine's host side: the scene, the frame loop and level loading that Unity does for the scripts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 0.02f;
		public static Action<int> levelBuilder;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> calls = new List<Call>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object target, float time)> destroys = new List<(Object, float)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public float due, repeat;
		}

		public static IEnumerable<GameObject> Scene() => objects.ToArray();

		public static void Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
				Prefab(child.gameObject);
		}

		public static void Load(int level)
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear();
			calls.Clear();
			coroutines.Clear();
			destroys.Clear();
			levelBuilder?.Invoke(level);
		}

		/// <summary>
		/// Each call is one fixed 0.02 s frame with physics run once, after Update and coroutines,
		/// and FixedUpdate is never sent. Unity steps physics at its own fixed rate before Update.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.time = (float)(Time.frameCount * (double)step);
			Time.deltaTime = step;
			foreach (MonoBehaviour s in Scripts())
				if (!s.started && !s.gone)
				{
					s.started = true;
					Send(s, "Start");
				}
			Send("Update");
			RunCalls();
			foreach (Coroutine c in coroutines.ToArray())
				if (c.wake <= Time.time)
					Resume(c);
			Physics.Simulate();
			Send("LateUpdate");
			GUI.drawn.Clear();
			Send("OnGUI");
			foreach (GameObject o in Scene())
				if (o.activeInHierarchy && o.GetComponent<Animation>() is Animation a && a.enabled)
					a.Advance(step);
			foreach (var d in destroys.ToArray())
				if (d.time <= Time.time)
				{
					destroys.Remove(d);
					Remove(d.target);
				}
		}

		static List<MonoBehaviour> Scripts()
		{
			var scripts = new List<MonoBehaviour>();
			foreach (GameObject o in Scene())
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour m && m.enabled)
							scripts.Add(m);
			return scripts;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour s in Scripts())
				if (s.started && !s.gone && s.enabled)
					Send(s, message);
		}

		/// <summary>
		/// Methods are found by name alone and invoked with exactly these arguments. A
		/// parameterless OnCollisionEnter therefore throws here, while Unity calls message methods
		/// with or without their parameter.
		/// </summary>
		internal static void Send(Component target, string message, params object[] args)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
				methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(target, args);
		}

		static void RunCalls()
		{
			while (true)
			{
				Call next = null;
				foreach (Call c in calls)
					if (c.due <= Time.time + 1e-4f && (next == null || c.due < next.due))
						next = c;
				if (next == null)
					return;
				if (next.owner.gone || next.repeat <= 0)
					calls.Remove(next);
				else
					next.due += next.repeat;
				if (!next.owner.gone)
					Send(next.owner, next.method);
			}
		}

		internal static void Resume(Coroutine c)
		{
			coroutines.Remove(c);
			if (c.owner.gone || !c.routine.MoveNext())
				return;
			c.wake = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : step / 2);
			coroutines.Add(c);
		}

		static void Remove(Object target)
		{
			if (target is GameObject o)
			{
				o.transform.parent?.children.Remove(o.transform);
				Destroy(o);
			}
			else if (target is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void Destroy(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			foreach (Transform child in o.transform.children)
				Destroy(child.gameObject);
		}

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				if (c != source.transform)
				{
					Component clone = c.Clone();
					copy.Attach(clone);
					map[c] = clone;
				}
			foreach (Transform child in source.transform.children.ToArray())
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}
	}
}
