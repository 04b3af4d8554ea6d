/*
 * Lighting the tiger with a TorchFire item consumes the item and shows a torch. Each time the
 * torch comes within one unit of this object, the heads swap and a roar counts once. After three
 * counted approaches, the tiger, torch and heads fade out, and the next room is unlocked in saved
 * preferences.
 */
using UnityEngine;

public class Door010Tiger : MonoBehaviour
{
	public RoomController controller;
	private GameManager gameManager;
	public GameObject torch;
	public GameObject head1;
	public GameObject head2;
	/// <summary>
	/// i counts torch approaches; isUsed keeps one approach from being counted on every frame while
	/// the torch stays close.
	/// </summary>
	public int i;
	private bool isUsed;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Tiger()
	{
		if (this.gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem activeItem = this.gameManager.GetInventoryController().GetActiveItem();
			if (activeItem != null && activeItem.name.Equals("TorchFire"))
			{
				this.torch.SetActive(true);
				AudioSource.PlayClipAtPoint(this.gameManager.sndTouch, Vector3.zero);
				this.gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				this.controller.tutorialAnimator.SetInteger("State", 6);
			}
		}
	}

	private void Update()
	{
		// Both values are local positions, so they compare as a real distance only when the torch
		// and this object share a parent.
		if (Vector2.Distance(this.torch.transform.localPosition, base.transform.localPosition) < 1f)
		{
			if (!this.isUsed)
			{
				this.isUsed = true;
				AudioSource.PlayClipAtPoint(this.gameManager.sndRoar, Vector3.zero);
				this.i++;
			}
			this.head1.SetActive(false);
			this.head2.SetActive(true);
		}
		else
		{
			this.head1.SetActive(true);
			this.head2.SetActive(false);
			// Clearing isUsed re-arms the count, so the torch must leave and return to score
			// again; three separate approaches take i from 0 to 3.
			this.isUsed = false;
		}
		if (this.i >= 3)
		{
			this.controller.tutorialAnimator.SetInteger("State", 0);
			this.torch.SetActive(false);
			LeanTween.alpha(base.gameObject, 0f, 0.5f).setOnComplete(delegate
			{
				base.gameObject.SetActive(false);
				this.OpenThisDoor();
			});
			LeanTween.alpha(this.head1, 0f, 0.5f);
			LeanTween.alpha(this.head2, 0f, 0.5f);
			// Disabling stops Update, so the fades and the door opening start once rather than on
			// every frame while i stays at 3 or more.
			base.enabled = false;
		}
	}

	private void OpenThisDoor()
	{
		this.controller.OpenDoor();
		// LastOpenedRoomID only rises: a stored 15 stays 15, while a stored 10 (or a missing key,
		// read as 1) becomes 11.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 11)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 11);
		}
		PlayerPrefs.SetInt("Room011State", 1);
		PlayerPrefs.Save();
	}
}
