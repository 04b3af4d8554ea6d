/*
 * Checks a button sequence one character at a time against validValue. Any wrong prefix or
 * overlong entry buzzes and clears the input. A full match deactivates this object, clears the
 * tutorial and opens the door a second later, recording room 28.
 */
using UnityEngine;

public class Door027BtnController : MonoBehaviour
{
	public string validValue;
	public string currentValue;
	GameManager gameManager;
	public RoomController controller;

	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		currentValue = string.Empty;
	}

	public void PutValue (string value)
	{
		currentValue += value;
		if (currentValue.Length > validValue.Length) {
			AudioSource.PlayClipAtPoint (gameManager.sndDz, Vector3.zero);
			currentValue = string.Empty;
			controller.tutorialAnimator.SetInteger ("State", 2);
		} else {
			if (!validValue.Substring (0, currentValue.Length).Equals (currentValue)) {
				AudioSource.PlayClipAtPoint (gameManager.sndDz, Vector3.zero);
				currentValue = string.Empty;
				controller.tutorialAnimator.SetInteger ("State", 2);
			} else {
				if (validValue.Equals (currentValue)) {
					gameObject.SetActive (false);
					controller.tutorialAnimator.SetInteger ("State", 0);
					Invoke ("OpenThisDoor", 1f);
					return;
				}
			}
		}    
		// The hint state is the next expected character parsed as a digit; e.g. validValue "312"
		// with input "3" sets state 1. After a reset this overwrites state 2 with the first
		// character's digit. Every character must be a digit, or int.Parse throws.
		controller.tutorialAnimator.SetInteger ("State", int.Parse (validValue.Substring (currentValue.Length, 1)));
	}

	void OpenThisDoor ()
	{
		controller.OpenDoor ();
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 28) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 28);
		}
		PlayerPrefs.SetInt ("Room028State", 1);
		PlayerPrefs.Save ();
	}
}
