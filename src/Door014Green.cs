/*
 * Opening the door from the green object plays a beep, clears the tutorial state and raises the
 * saved room ID to at least 15. Room 15 is then marked open.
 */
using UnityEngine;

public class Door014Green : MonoBehaviour
{
	public RoomController controller;
	private GameManager gameManager;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor()
	{
		this.controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint(this.gameManager.sndBeep2, Vector3.zero);
		this.controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 15)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 15);
		}
		PlayerPrefs.SetInt("Room015State", 1);
		PlayerPrefs.Save();
		base.enabled = false;
	}
}
