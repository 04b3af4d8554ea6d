/*
 * Cutting the rope with a Knife consumes the knife and fades the rope out. The cargo then drops to
 * local y -1.15. Next a tick plays, room 13 is unlocked, and the cargo moves to z 11 while it
 * shrinks to 0.7 and falls to -3. Nested completion callbacks fix this order.
 */
using UnityEngine;

public class Door012Rope : MonoBehaviour
{
	public RoomController controller;
	private GameManager gameManager;
	public GameObject cargo;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Cut()
	{
		if (this.gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem activeItem = this.gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null && activeItem.name.Equals("Knife"))
			{
				this.controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(this.gameManager.sndTouch, Vector3.zero);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				LeanTween.alpha(base.gameObject, 0f, 0.5f).setOnComplete(delegate
				{
					// The collider is turned off only after the 0.5 second fade ends, so the rope
					// is still tappable during the fade.
					base.collider.enabled = false;
					LeanTween.moveLocalY(this.cargo, -1.15f, 1f).setOnComplete(delegate
					{
						AudioSource.PlayClipAtPoint(this.gameManager.sndTick, Vector3.zero);
						this.OpenThisDoor();
						// Only z changes here; x and y keep their current values.
						this.cargo.transform.localPosition = new Vector3(this.cargo.transform.localPosition.x, this.cargo.transform.localPosition.y, 11f);
						LeanTween.scale(this.cargo, new Vector2(0.7f, 0.7f), 1f);
						LeanTween.moveLocalY(this.cargo, -3f, 1f);
					});
				});
			}
		}
	}

	private void OpenThisDoor()
	{
		this.controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 13)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 13);
		}
		PlayerPrefs.SetInt("Room013State", 1);
		PlayerPrefs.Save();
	}
}
