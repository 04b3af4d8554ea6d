/*
 * Using Tape on the fuse consumes it, stops the particles, shows the "fuse2" sprite and activates
 * the green object, which handles the door opening.
 */
using UnityEngine;

public class Door014Fuse : MonoBehaviour
{
	public RoomController controller;
	private GameManager gameManager;
	public GameObject particles;
	public GameObject green;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void MakeFuse()
	{
		// Taps are ignored unless the game manager reports DoorState.Static.
		if (this.gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem activeItem = this.gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null && activeItem.name.Equals("Tape"))
			{
				this.controller.tutorialAnimator.SetInteger("State", 8);
				AudioSource.PlayClipAtPoint(this.gameManager.sndMagic, Vector3.zero);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				this.particles.SetActive(false);
				base.gameObject.GetComponent<tk2dSprite>().SetSprite("fuse2");
				this.green.SetActive(true);
				base.enabled = false;
			}
		}
	}
}
