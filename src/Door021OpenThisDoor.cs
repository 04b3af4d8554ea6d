/*
 * Opens the door when the Scrap item is used on it, spending the item and recording room 22 as
 * reached.
 */
using UnityEngine;

public class Door021OpenThisDoor : MonoBehaviour 
{
	public RoomController	controller;

	private GameManager		gameManager;

	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenThisDoor()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.name.Equals("Scrap"))
			{
				controller.tutorialAnimator.SetInteger("State", 0);

				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				controller.OpenDoor();
				// LastOpenedRoomID only rises, here to 22; Room022State is set to 1 and both are
				// saved.
				if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 22)
				{
					PlayerPrefs.SetInt("LastOpenedRoomID", 22);
				}
				PlayerPrefs.SetInt("Room022State", 1);
				PlayerPrefs.Save();

				this.enabled = false;
			}
		}
	}
}
