// Stand-in for the Unity engine (UnityEngine), written for this project, not Unity's code:
// components, and the scripts' base classes with their messages and Invoke.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public Collider collider
		{
			get { return gameObject.collider; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool isEnabled = true;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool wasLive = isLive;
				isEnabled = value;
				if (isLive != wasLive)
				{
					Engine.Send(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		// Gets messages: enabled, on an active object in the scene.
		internal bool isLive
		{
			get { return isEnabled && gameObject.activeInHierarchy && gameObject.inScene; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.AddInvoke(this, methodName, time);
		}
	}
}
