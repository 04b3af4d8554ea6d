// Stand-in for the Unity engine (UnityEngine), written for this project, not Unity's code:
// a scene object with its components. Every object carries an enabled Renderer and Collider,
// as every object of these rooms is a sprite that takes taps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal bool isAsset;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = Attach<Transform>();
			renderer = Attach<Renderer>();
			collider = Attach<Collider>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public Renderer renderer { get; private set; }
		public Collider collider { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// In the scene: neither destroyed nor part of an asset given to Resources.Add.
		internal bool inScene
		{
			get { return !destroyed && (transform.parent == null ? !isAsset : transform.parent.gameObject.inScene); }
		}

		public void SetActive(bool value)
		{
			Engine.ChangeActivity(this, () => active = value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = Attach<T>();
			Behaviour behaviour = component as Behaviour;
			if (behaviour != null && behaviour.isLive)
			{
				Engine.Send(behaviour, "OnEnable");
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(gameObject => gameObject.tag == tag && gameObject.inScene && gameObject.activeInHierarchy);
		}

		// Adds a component without messages: AddComponent and Instantiate send them.
		internal T Attach<T>() where T : Component, new()
		{
			return (T)Attach(typeof(T));
		}

		internal Component Attach(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}
}
