/*
 * Using ButtonItem here consumes it, shows the button and enables its Door014SlideButton, then
 * disables this component.
 */
using UnityEngine;

public class Door014Button : MonoBehaviour
{
	public RoomController controller;
	private GameManager gameManager;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void AddedButton()
	{
		if (this.gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem activeItem = this.gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null && activeItem.name.Equals("ButtonItem"))
			{
				this.controller.tutorialAnimator.SetInteger("State", 5);
				AudioSource.PlayClipAtPoint(this.gameManager.sndTouch, Vector3.zero);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				base.gameObject.renderer.enabled = true;
				// Enabling the slide handler runs its OnEnable, which hooks the drag events, so
				// the button cannot be slid before this point.
				base.gameObject.GetComponent<Door014SlideButton>().enabled = true;
				base.enabled = false;
			}
		}
	}
}
