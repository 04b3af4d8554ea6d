/*
 * Checks a code typed key by key: PutValue appends to currentValue, a wrong prefix plays sndDz and
 * restarts, and a full match clears input and raises OnValidValueEntered.
 */
using System;
using UnityEngine;

public class KeyboardController : MonoBehaviour
{
	public event Action OnValidValueEntered;

	public GameObject keyboard;
	public string validValue;
	public string currentValue;

	private GameManager gameManager;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		currentValue = string.Empty;
	}

	public void ToggleKeyboard()
	{
		currentValue = string.Empty;
		keyboard.SetActive(!keyboard.activeSelf);
	}

	public void PutValue(string value)
	{
		currentValue += value;
		// With validValue "123", input "12" goes on, but "13" plays the sound and resets.
		if (!validValue.StartsWith(currentValue, StringComparison.Ordinal))
		{
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			currentValue = string.Empty;
		}
		else if (validValue.Equals(currentValue))
		{
			currentValue = string.Empty;
			if (OnValidValueEntered != null)
			{
				OnValidValueEntered();
			}
		}
	}
}
