// Stand-in for the Unity engine: objects, components and transforms, only what the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool keepOnLoad;

		/// <summary>Kept when Engine.Load builds a scene again, as Unity keeps it across scene loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			target.keepOnLoad = true;
		}

		/// <summary>
		/// Clones a GameObject with its components and children. Serialized fields are copied, and
		/// references inside the clone point at the clone's own parts.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<object, object>();
			Engine.quiet++;
			GameObject clone = CloneTree((GameObject)(Object)original, map);
			foreach (KeyValuePair<object, object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
			Engine.quiet--;
			if (clone.activeInHierarchy)
				Engine.Activate(clone, true);
			return (T)(Object)clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
		{
			var clone = new GameObject(source.name);
			clone.activeSelf = source.activeSelf;
			map[source] = clone;
			map[source.transform] = clone.transform;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localScale = source.transform.localScale;
			clone.transform.eulerAngles = source.transform.eulerAngles;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = clone.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.parent = clone.transform;
			return clone;
		}

		static void CopyFields(object source, object target, Type type, Dictionary<object, object> map)
		{
			// Public fields marked NonSerialized are copied too, whereas Unity's Instantiate
			// leaves them at their initial values.
			for (Type t = type; t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
						f.SetValue(target, Copy(f.GetValue(source), map));
		}

		static object Copy(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			if (map.TryGetValue(value, out object mapped))
				return mapped;
			if (value is IList list && !(value is Array))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Copy(item, map));
				return copy;
			}
			// A field holding a plain class without Serializable, such as this stub's
			// AnimationCurve, keeps the original's instance, so clone and original share it. Unity
			// gives the clone its own copy of a serialized curve and leaves an unserializable
			// field at its initial value.
			if (value is Object || !value.GetType().IsDefined(typeof(SerializableAttribute)))
				return value;
			object result = Activator.CreateInstance(value.GetType());
			CopyFields(value, result, value.GetType(), map);
			return result;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			Engine.WhileActiveChanges(this, () => activeSelf = value);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m && Engine.quiet == 0 && activeInHierarchy)
				m.Wake();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		/// <summary>Calls the method on each component of this object that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			// When no component has the method, nothing happens; Unity's SendMessage logs an error
			// by default.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour m && Engine.Find(m.GetType(), methodName, 1) != null)
					Engine.Call(m, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;
		internal bool started;

		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				Engine.Call(this, "Awake");
			}
			if (enabled)
				Engine.Call(this, "OnEnable");
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Routine { owner = this, name = methodName, due = Time.time + time });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, null, routine);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.Run(this, methodName, (IEnumerator)Engine.Call(this, methodName));
		}

		/// <summary>Stops only the coroutines that were started by this name.</summary>
		public void StopCoroutine(string methodName)
		{
			foreach (Engine.Routine r in Engine.coroutines)
				if (r.owner == this && r.name == methodName)
					r.stopped = true;
		}
	}

	/// <summary>Children follow their parent's position; there is no rotation or scale maths.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Engine.WhileActiveChanges(gameObject, () =>
				{
					if (parentTransform != null)
						parentTransform.children.Remove(this);
					parentTransform = value;
					if (value != null)
						value.children.Add(this);
				});
				position = world;
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Translate(Vector3 translation)
		{
			position += translation;
		}
	}
}
