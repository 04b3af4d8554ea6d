/*
 * A hold-to-open button. Pressing it arms a 1.5 s countdown only when all six boxes are inactive;
 * otherwise it buzzes. Releasing resets the timer. If it is held until the timer reaches zero,
 * Update opens the door, raises LastOpenedRoomID to at least 27, marks Room027State and disables
 * the component.
 */
using UnityEngine;

public class Door026DoorButton : MonoBehaviour
{
	bool isActive;
	public RoomController controller;
	public GameObject[] box;

	GameManager gameManager;

	public float timer = 1.5f;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OnDown ()
	{
		if (!box [0].activeSelf 
		    && !box [1].activeSelf 
		    && !box [2].activeSelf 
		    && !box [3].activeSelf 
		    && !box [4].activeSelf 
		    && !box [5].activeSelf) {
			isActive = true;
			AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Vector3.zero);
		} else {
			AudioSource.PlayClipAtPoint (gameManager.sndDz, Vector3.zero);
		}
	}

	public void OnUp ()
	{
		isActive = false;
		timer = 1.5f;
	}

	// Update is called once per frame
	void Update ()
	{
		if (isActive) {
			// Counts down in seconds via deltaTime, e.g. about 90 frames at 60 fps.
			timer -= 1 * Time.deltaTime;
			if (timer <= 0) {
				isActive = false;
				controller.OpenDoor ();
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 27) {
					PlayerPrefs.SetInt ("LastOpenedRoomID", 27);
				}
				PlayerPrefs.SetInt ("Room027State", 1);
				PlayerPrefs.Save ();
				enabled = false;
			}
		}
	}
}
