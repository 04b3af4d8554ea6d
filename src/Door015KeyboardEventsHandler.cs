/*
 * When the keyboard reports a valid value, the door is opened, the keyboard is closed and the
 * saved room ID is raised to at least 16. Room 16 is then marked open.
 */
using UnityEngine;

public class Door015KeyboardEventsHandler : MonoBehaviour
{
	public KeyboardController keyboardController;
	private GameManager gameManager;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void OnEnable()
	{
		if (this.keyboardController)
		{
			// The subscription is tied to the enabled state, so a disabled handler does not react
			// to entries.
			this.keyboardController.OnValidValueEntered += this.ValidValueEntered;
		}
	}

	private void OnDisable()
	{
		if (this.keyboardController)
		{
			this.keyboardController.OnValidValueEntered -= this.ValidValueEntered;
		}
	}

	public void ValidValueEntered()
	{
		// This uses the RoomController on this same GameObject, not a serialized reference.
		base.gameObject.GetComponent<RoomController>().OpenDoor();
		this.keyboardController.ToggleKeyboard();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 16)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 16);
		}
		PlayerPrefs.SetInt("Room016State", 1);
		PlayerPrefs.Save();
	}
}
