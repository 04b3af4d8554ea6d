/*
 * Room root: OpenDoor passes to its door; HideObjects deactivates each direct child.
 */
using UnityEngine;

public class RoomController : MonoBehaviour
{
	public Animator tutorialAnimator;
	public DoorBaseControl door;

	public void OpenDoor()
	{
		door.OpenDoor();
	}

	public void HideObjects()
	{
		foreach (Transform child in transform)
		{
			child.gameObject.SetActive(false);
		}
	}
}
