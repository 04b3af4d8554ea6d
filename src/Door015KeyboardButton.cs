/*
 * Clicking this tk2d item toggles the keyboard with a beep, but only while the door state is
 * Static. The click handler follows the enabled state through OnEnable and OnDisable.
 */
using UnityEngine;

public class Door015KeyboardButton : tk2dUIBaseItemControl
{
	public KeyboardController keyboardController;
	private GameManager gameManager;
	public RoomController controller;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void OnEnable()
	{
		if (this.uiItem)
		{
			this.uiItem.OnClick += this.Clicked;
		}
	}

	private void OnDisable()
	{
		if (this.uiItem)
		{
			this.uiItem.OnClick -= this.Clicked;
		}
	}

	public void Clicked()
	{
		if (this.gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			AudioSource.PlayClipAtPoint(this.gameManager.sndBeep2, Vector3.zero);
			this.keyboardController.ToggleKeyboard();
		}
	}
}
