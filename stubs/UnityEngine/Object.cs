// Stand-in for the Unity engine (UnityEngine), written for this project, not Unity's code:
// the base of scene objects and assets, with Instantiate and Destroy.
using System;

namespace UnityEngine
{
	// Marks a private field that a scene saves, so that Instantiate copies it.
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// "if (obj)": false for null and for a destroyed object.
		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Copy(original);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy((GameObject)obj);
		}
	}
}
