/*
 * Tapping the socket reacts to the active inventory item. HandlerItem is consumed and the handle
 * becomes visible; Scrap is consumed and opens the door, unlocking room 12. With neither item, a
 * visible handle in its unrotated pose turns -90 degrees and then enables the scrap's collider so
 * the scrap can be picked up.
 */
using UnityEngine;

public class Door011Handler : MonoBehaviour
{
	public RoomController controller;
	private GameManager gameManager;
	public GameObject scrap;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void TouchHandler()
	{
		if (this.gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem activeItem = this.gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null && activeItem.name.Equals("HandlerItem"))
			{
				AudioSource.PlayClipAtPoint(this.gameManager.sndTouch, Vector3.zero);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				base.gameObject.renderer.enabled = true;
			}
			else if (activeItem != null && activeItem.name.Equals("Scrap"))
			{
				AudioSource.PlayClipAtPoint(this.gameManager.sndBlow, Vector3.zero);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				this.controller.tutorialAnimator.SetInteger("State", 0);
				this.OpenThisDoor();
			}
			else if (base.gameObject.renderer.enabled && base.gameObject.transform.localRotation.z == 0f)
			{
				this.controller.tutorialAnimator.SetInteger("State", 0);
				LeanTween.rotateZ(base.gameObject, -90f, 0.5f).setOnComplete(delegate
				{
					this.controller.tutorialAnimator.SetInteger("State", 5);
					AudioSource.PlayClipAtPoint(this.gameManager.sndDz, Vector3.zero);
					this.scrap.collider.enabled = true;
				});
			}
		}
	}

	private void OpenThisDoor()
	{
		this.controller.OpenDoor();
		// The stored room ID is raised to 12 but never lowered.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 12)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 12);
		}
		PlayerPrefs.SetInt("Room012State", 1);
		PlayerPrefs.Save();
	}
}
