/*
 * Opens a box with the Stone item: the item is used up, the sprite is enlarged and swapped, and
 * the rocket inside is shown.
 */
using UnityEngine;

public class Door020OpenBox : MonoBehaviour 
{
	public RoomController	controller;

	private GameManager		gameManager;

	public GameObject		rocket;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenBox()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			// Acts only while the door state is Static and the active item is named Stone; other
			// clicks do nothing.
			if (item != null && item.name.Equals("Stone"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				gameObject.GetComponent<tk2dSprite>().scale = new Vector2(1.2f, 1.2f);
				gameObject.GetComponent<tk2dSprite>().SetSprite("3");
				rocket.SetActive(true);
				this.enabled = false;
			}
		}
	}
}
