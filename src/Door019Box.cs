/*
 * Breaks a box when the player uses the Axe item on it, revealing rocks that then become
 * clickable.
 */
using UnityEngine;

public class Door019Box : MonoBehaviour 
{
	public RoomController	controller;

	private GameManager		gameManager;

	public GameObject		rocks;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CrashBox()
	{
		// Clicks count only while the door state is Static and the active inventory item is named
		// Axe.
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.name.Equals("Axe"))
			{
				controller.tutorialAnimator.SetInteger("State", 0);

				AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// The rocks collider and tutorial state 4 are set only after the half-second fade
				// finishes.
				LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(()=>{

					controller.tutorialAnimator.SetInteger("State", 4);

					rocks.collider.enabled = true;
					this.gameObject.SetActive(false);
				});
				this.enabled = false;
			}
		}
	}
}
