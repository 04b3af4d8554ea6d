/*
 * Flips a lever sprite when it is clicked and disables its collider so it works once. It then
 * opens the door and records room 19 as reached.
 */
using UnityEngine;

public class Door018lever : MonoBehaviour 
{
	public RoomController			controller;

	private GameManager				gameManager;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickLever()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		gameObject.GetComponent<tk2dSprite>().scale = new Vector3(1f, -1f, 1f);
		gameObject.collider.enabled = false;
		OpenThisDoor();
	}

	private void OpenThisDoor()
	{
		controller.OpenDoor();

		// Raises LastOpenedRoomID to 19 only if it is lower, then saves.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 19)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 19);
		}
		PlayerPrefs.SetInt("Room019State", 1);
		PlayerPrefs.Save();
	}
}
