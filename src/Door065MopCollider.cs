/*
 * Turns the selected mop inventory item into the draggable mop in the scene. When the door is idle
 * and the active item is named MopItem, the item is consumed, the mop object is shown and this
 * clickable area is hidden.
 */
using UnityEngine;

public class Door065MopCollider : MonoBehaviour 
{
	public GameObject mop;
	private GameManager gameManager;
	public RoomController controller;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void ShowMop ()
    {
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (pickedItem != null)
            {
                if (pickedItem.name.Equals("MopItem"))
                {
					AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);

					mop.SetActive(true);
					gameObject.SetActive(false);
                }
            }
        }
	}
}
