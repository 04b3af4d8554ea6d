/*
 * Opens the door when touched with the active item named Card while the door is Static. It
 * consumes the card, opens the door, raises LastOpenedRoomID to at least 29, marks Room029State
 * and disables this component.
 */
using UnityEngine;

public class Door028OpenThisDoor : MonoBehaviour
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
			if (item != null && item.name.Equals ("Card")) {
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				controller.OpenDoor ();
				if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 29) {
					PlayerPrefs.SetInt ("LastOpenedRoomID", 29);
				}
				PlayerPrefs.SetInt ("Room029State", 1);
				PlayerPrefs.Save ();
				enabled = false;	
			}
		}
	}
}
