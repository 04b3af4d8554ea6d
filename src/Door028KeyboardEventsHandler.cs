/*
 * Listens for the keyboard's valid-value event while enabled. When it fires, it plays a sound,
 * toggles the keyboard, swaps boxPart1 for boxPart2 and reveals the card. The subscription pairs
 * with OnDisable, so the handler is removed whenever this component turns off.
 */
using UnityEngine;

public class Door028KeyboardEventsHandler : MonoBehaviour
{
	public KeyboardController keyboardController;
	GameManager gameManager;
	public GameObject card;
	public GameObject boxPart1;
	public GameObject boxPart2;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	void OnEnable ()
	{
		if (keyboardController) {
			keyboardController.OnValidValueEntered += ValidValueEntered;
		}
	}
	
	void OnDisable ()
	{
		if (keyboardController) {
			keyboardController.OnValidValueEntered -= ValidValueEntered;
		}
	}

	public void ValidValueEntered ()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndMagic, Vector3.zero);
		keyboardController.ToggleKeyboard ();
		boxPart1.SetActive (false);
		boxPart2.SetActive (true);
		card.SetActive (true);
	}
}
