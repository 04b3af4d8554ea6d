/*
 * A tk2d UI button that plays a beep and toggles the keyboard controller while the door is Static.
 * The click handler is subscribed in OnEnable and removed in OnDisable, so it does not stay
 * subscribed while the component is disabled.
 */
using UnityEngine;

public class Door028KeyboardButton : tk2dUIBaseItemControl
{
	public KeyboardController keyboardController;
	GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	void OnEnable ()
	{
		if (uiItem) {
			uiItem.OnClick += Clicked;
		}
	}
	
	void OnDisable ()
	{
		if (uiItem) {
			uiItem.OnClick -= Clicked;
		}
	}

	public void Clicked ()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Static) {
			AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Vector3.zero);
			keyboardController.ToggleKeyboard ();
		}
	}
}
