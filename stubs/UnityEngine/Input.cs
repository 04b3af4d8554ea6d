// Stand-in for the Unity engine (UnityEngine), written for this project, not Unity's code:
// the input that the host sets, the frame time, and the camera that turns screen points into world points.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Set by the host: the scripts read them.
	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public class Camera : Behaviour
	{
		// The first live camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in Engine.objects)
				{
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.isLive && gameObject.tag == "MainCamera")
					{
						return camera;
					}
				}
				return null;
			}
		}

		// 100 screen pixels a world unit from the camera's x and y; z is the camera's z plus the point's.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + position.x / 100f, eye.y + position.y / 100f, eye.z + position.z);
		}
	}
}
