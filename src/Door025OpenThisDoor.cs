/*
 * Opens the door when touched with the active item named Stand while the door is Static. It
 * consumes the item, opens the door, raises LastOpenedRoomID to at least 26, marks Room026State
 * and disables this component.
 */
using UnityEngine;

public class Door025OpenThisDoor : MonoBehaviour
{
	public RoomController controller;
	
	GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OpenThisDoor ()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Static) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("Stand")) {
				controller.tutorialAnimator.SetInteger ("State", 0);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.OpenDoor ();
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 26) {
					PlayerPrefs.SetInt ("LastOpenedRoomID", 26);
				}
				PlayerPrefs.SetInt ("Room026State", 1);
				PlayerPrefs.Save ();
				enabled = false;	
			}
		}
	}
}
