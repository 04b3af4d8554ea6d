// Stand-in for the Unity engine (UnityEngine), written for this project, not Unity's code:
// position, z rotation and scale in a hierarchy. A child's position is its local position scaled and
// turned by its parent, plus its parent's position; angles read back in [0, 360) as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[SerializeField] private Vector3 position3;
		[SerializeField] private Vector3 angles;
		[SerializeField] private Vector3 scale3 = new Vector3(1f, 1f, 1f);
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return position3; }
			set { position3 = value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? position3 : parentTransform.TransformPoint(position3); }
			set { position3 = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		// A point of this transform's space in the world: scaled, turned about z and moved by this
		// transform, then by each parent, as in Unity.
		private Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = position3 + Turned(new Vector3(point.x * scale3.x, point.y * scale3.y, point.z * scale3.z), angles.z);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		private Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Turned((parentTransform == null ? point : parentTransform.InverseTransformPoint(point)) - position3, -angles.z);
			return new Vector3(local.x / scale3.x, local.y / scale3.y, local.z / scale3.z);
		}

		public Vector3 localScale
		{
			get { return scale3; }
			set { scale3 = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return Wrapped(angles); }
			set { angles = value; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEulerAngles : Wrapped(parentTransform.eulerAngles + angles); }
			set { angles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		// The rotation about z as a quaternion: its z is sin(angle / 2).
		public Quaternion localRotation
		{
			get
			{
				double half = localEulerAngles.z * Math.PI / 360.0;
				return new Quaternion(0f, 0f, (float)Math.Sin(half), (float)Math.Cos(half));
			}
		}

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				Engine.ChangeActivity(gameObject, () => SetParent(value));
				position = world;
			}
		}

		internal void SetParent(Transform newParent)
		{
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
			}
		}

		public Transform FindChild(string name)
		{
			return children.Find(child => child.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		private static Vector3 Turned(Vector3 value, float degrees)
		{
			double radians = degrees * Math.PI / 180.0;
			float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
			return new Vector3(value.x * cos - value.y * sin, value.x * sin + value.y * cos, value.z);
		}

		private static Vector3 Wrapped(Vector3 value)
		{
			return new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
		}

		private static float Wrap(float angle)
		{
			angle %= 360f;
			if (angle < 0f)
			{
				angle += 360f;
			}
			return angle >= 360f ? 0f : angle;
		}
	}
}
