// Stand-in for the Unity engine (UnityEngine), written for this project, not Unity's code:
// the engine's own part, which the host drives. Frame runs the scripts' messages (found by name,
// private ones too) and their invokes; Reset empties everything for the next run.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		private class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Invocation> invocations = new List<Invocation>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static double time;

		// One frame: Start once before a script's first Update, Update, then the invokes that are due.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds;
			time += seconds;
			foreach (Behaviour behaviour in LiveBehaviours())
			{
				Start(behaviour);
			}
			foreach (Behaviour behaviour in LiveBehaviours())
			{
				if (behaviour.isLive)
				{
					Start(behaviour);
					Send(behaviour, "Update");
				}
			}
			for (Invocation next = NextDue(); next != null; next = NextDue())
			{
				invocations.Remove(next);
				if (next.target)
				{
					Send(next.target, next.method);
				}
			}
		}

		// Empties the scene, the resources, the invokes, the input and PlayerPrefs with its file.
		public static void Reset()
		{
			foreach (GameObject gameObject in objects)
			{
				MarkDestroyed(gameObject);
			}
			objects.Clear();
			invocations.Clear();
			time = 0.0;
			Time.deltaTime = 0f;
			Resources.Clear();
			PlayerPrefs.Clear();
			Input.touches = new Touch[0];
			Input.mousePosition = Vector3.zero;
			Input.acceleration = Vector3.zero;
			AudioSource.lastPlayedClip = null;
			Application.lastOpenedURL = null;
		}

		internal static void Send(Component target, string message)
		{
			MethodInfo method = FindMethod(target.GetType(), message);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			invocations.Add(new Invocation { target = target, method = method, due = time + delay });
		}

		// Runs a change of activity or parent, then sends OnEnable or OnDisable to each script of the
		// object and its children that it started or stopped.
		internal static void ChangeActivity(GameObject root, Action change)
		{
			List<Behaviour> behaviours = new List<Behaviour>();
			Collect(root, behaviours);
			List<bool> wasLive = behaviours.ConvertAll(behaviour => behaviour.isLive);
			change();
			for (int i = 0; i < behaviours.Count; i++)
			{
				if (behaviours[i].isLive != wasLive[i])
				{
					Send(behaviours[i], wasLive[i] ? "OnDisable" : "OnEnable");
				}
			}
		}

		// The object and its children leave the scene: OnDisable, then no more messages, invokes or tweens.
		internal static void Destroy(GameObject gameObject)
		{
			if (gameObject)
			{
				ChangeActivity(gameObject, () => gameObject.active = false);
				gameObject.transform.SetParent(null);
				MarkDestroyed(gameObject);
				objects.RemoveAll(item => !item);
			}
		}

		// Instantiate: copies the tree with the fields a scene saves; references into the tree point at
		// the copies. OnEnable comes once every field is copied.
		internal static Object Copy(Object original)
		{
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, copies);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component)
				{
					CopyFields(pair.Key, pair.Value, copies);
				}
			}
			List<Behaviour> behaviours = new List<Behaviour>();
			Collect(copy, behaviours);
			foreach (Behaviour behaviour in behaviours)
			{
				if (behaviour.isLive)
				{
					Send(behaviour, "OnEnable");
				}
			}
			return copy;
		}

		private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.SetParent(parent);
			copies[source] = copy;
			// The first components are the Transform, Renderer and Collider that every object carries.
			for (int i = 0; i < source.components.Count; i++)
			{
				copies[source.components[i]] = i < copy.components.Count ? copy.components[i] : copy.Attach(source.components[i].GetType());
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		private static void CopyFields(Object source, Object copy, Dictionary<Object, Object> copies)
		{
			for (Type type = source.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsInitOnly)
					{
						field.SetValue(copy, Mapped(field.GetValue(source), copies));
					}
				}
			}
		}

		private static object Mapped(object value, Dictionary<Object, Object> copies)
		{
			Object reference = value as Object;
			Object copy;
			if (reference != null && copies.TryGetValue(reference, out copy))
			{
				return copy;
			}
			Array array = value as Array;
			if (array == null)
			{
				return value;
			}
			Array arrayCopy = (Array)array.Clone();
			for (int i = 0; i < array.Length; i++)
			{
				arrayCopy.SetValue(Mapped(array.GetValue(i), copies), i);
			}
			return arrayCopy;
		}

		private static void Start(Behaviour behaviour)
		{
			if (behaviour.isLive && !behaviour.started)
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
		}

		private static List<Behaviour> LiveBehaviours()
		{
			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject gameObject in objects)
			{
				foreach (Component component in gameObject.components)
				{
					Behaviour behaviour = component as Behaviour;
					if (behaviour != null && behaviour.isLive)
					{
						live.Add(behaviour);
					}
				}
			}
			return live;
		}

		private static void Collect(GameObject gameObject, List<Behaviour> behaviours)
		{
			foreach (Component component in gameObject.components)
			{
				Behaviour behaviour = component as Behaviour;
				if (behaviour != null)
				{
					behaviours.Add(behaviour);
				}
			}
			foreach (Transform child in gameObject.transform.children)
			{
				Collect(child.gameObject, behaviours);
			}
		}

		private static void MarkDestroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components)
			{
				component.destroyed = true;
			}
			foreach (Transform child in gameObject.transform.children)
			{
				MarkDestroyed(child.gameObject);
			}
		}

		private static Invocation NextDue()
		{
			Invocation next = null;
			foreach (Invocation invocation in invocations)
			{
				if (invocation.due <= time && (next == null || invocation.due < next.due))
				{
					next = invocation;
				}
			}
			return next;
		}

		private static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type owner = type; method == null && owner != null; owner = owner.BaseType)
				{
					method = owner.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = method;
			}
			return method;
		}
	}
}
