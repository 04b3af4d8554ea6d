/*
 * Handles a tap on a room item: outside the inventory it goes into the first free cell, but only
 * while the door is Static; in a cell, a tap selects it or, if already selected, deselects it.
 * Each step sets the tutorial animator's State to the matching field.
 */
using UnityEngine;

public class PickedItem : MonoBehaviour
{
	public RoomController controller;

	public int stateOnPickup;
	public int stateOnSelect;
	public int stateOnDeselect;

	private GameManager gameManager;

	void Start()
	{
		// Click needs Start to have run, as gameManager is set only here.
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Click()
	{
		if (enabled)
		{
			InventoryController inventoryController = gameManager.GetInventoryController();
			InventoryCell cell = inventoryController.GetCell(this);

			if (cell == null)
			{
				InventoryCell freeCell = inventoryController.GetCell(null);
				if (freeCell != null && gameManager.GetDoorState() == GameManager.DoorState.Static)
				{
					AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
					freeCell.PutItem(this);
					controller.tutorialAnimator.SetInteger("State", stateOnPickup);
				}
			}
			else if (cell.isSelected)
			{
				Deselect();
			}
			else
			{
				inventoryController.SelectCell(cell);
				controller.tutorialAnimator.SetInteger("State", stateOnSelect);
			}
		}
	}

	public void Deselect()
	{
		gameManager.GetInventoryController().SelectCell(null);
		controller.tutorialAnimator.SetInteger("State", stateOnDeselect);
	}
}
