// Stand-in for the Unity engine's player loop. Not a Unity API: the host calls Engine.Load to build
// a scene, Engine.Step to run one frame, and Engine.Reset to clear every object and the clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public float due;
			public IEnumerator body;
			public int frame;
			public bool stopped;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> invokes = new List<Routine>();
		internal static List<Routine> coroutines = new List<Routine>();
		internal static int quiet;
		static int frameCount;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			Time.time = 0;
			Time.deltaTime = 0;
			frameCount = 0;
			Input.touches = new Touch[0];
		}

		/// <summary>
		/// Drops every object not kept with DontDestroyOnLoad, runs build, then wakes the new
		/// scene: Awake and OnEnable on each active object, as Unity does on loading a scene.
		/// </summary>
		public static void Load(Action build)
		{
			objects.RemoveAll(o => !o.keepOnLoad);
			int first = objects.Count;
			quiet++;
			build();
			quiet--;
			foreach (GameObject o in objects.GetRange(first, objects.Count - first))
				if (o.transform.parent == null && o.activeSelf)
					Activate(o, true);
		}

		/// <summary>Runs one frame: Starts, Updates, due Invokes, then coroutines resume.</summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			frameCount++;
			var live = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour m && m.awake)
							live.Add(m);
			foreach (MonoBehaviour m in live)
				if (!m.started && m.enabled && m.gameObject.activeInHierarchy)
				{
					m.started = true;
					Call(m, "Start");
				}
			foreach (MonoBehaviour m in live)
				if (m.started && m.enabled && m.gameObject.activeInHierarchy)
					Call(m, "Update");
			foreach (Routine r in invokes.ToArray())
				if (r.due <= Time.time)
				{
					invokes.Remove(r);
					Call(r.owner, r.name);
				}
			foreach (Routine r in coroutines.ToArray())
				if (r.frame < frameCount && (r.stopped || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()))
					coroutines.Remove(r);
			Input.touches = new Touch[0];
		}

		internal static void Run(MonoBehaviour owner, string name, IEnumerator body)
		{
			var r = new Routine { owner = owner, name = name, body = body, frame = frameCount };
			if (body.MoveNext() && !r.stopped)
				coroutines.Add(r);
		}

		/// <summary>Runs change; when it turns the object on or off in the hierarchy, the life cycle follows.</summary>
		internal static void WhileActiveChanges(GameObject o, Action change)
		{
			bool was = o.activeInHierarchy;
			change();
			if (quiet == 0 && was != o.activeInHierarchy)
				Activate(o, !was);
		}

		internal static void Activate(GameObject o, bool active)
		{
			foreach (Component c in o.components.ToArray())
				if (c is MonoBehaviour m)
				{
					if (active)
						m.Wake();
					else if (m.awake && m.enabled)
						Call(m, "OnDisable");
				}
			foreach (Transform child in o.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Activate(child.gameObject, active);
		}

		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			if (!methods.TryGetValue((type, name, parameters), out MethodInfo found))
			{
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == name && mi.GetParameters().Length == parameters)
							found = mi;
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		/// <summary>Calls the named method if the behaviour has it, as Unity calls its messages.</summary>
		internal static object Call(MonoBehaviour m, string name, params object[] args)
		{
			MethodInfo mi = Find(m.GetType(), name, args.Length);
			if (mi == null)
				return null;
			try
			{
				return mi.Invoke(m, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
