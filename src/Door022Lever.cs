/*
 * Works in two steps while the door is Static. Touching with the active item named Lever makes the
 * renderer visible and consumes the item. Any later touch, once the renderer is visible, switches
 * the sprite to on, opens the door, records room 23 in PlayerPrefs and disables the collider.
 */
using UnityEngine;

public class Door022Lever : MonoBehaviour
{
	public RoomController controller;

	GameManager gameManager;
	
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void TouchLever ()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Static) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("Lever")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTouch, Vector3.zero);
				gameObject.GetComponent<Renderer> ().enabled = true;
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
			} else if (gameObject.GetComponent<Renderer> ().enabled) {
				AudioSource.PlayClipAtPoint (gameManager.sndTouch2, Vector3.zero);
				gameObject.GetComponent<tk2dSprite> ().SetSprite ("on");
				OpenThisDoor ();
				GetComponent<Collider> ().enabled = false;
			} 
		}
	}

	void OpenThisDoor ()
	{
		controller.tutorialAnimator.SetInteger ("State", 0);
		controller.OpenDoor ();
		// LastOpenedRoomID only rises, so a stored value of 23 or more is kept.
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 23) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 23);
		}
		PlayerPrefs.SetInt ("Room023State", 1);
		PlayerPrefs.Save ();
		enabled = true;
	}
}
