/*
 * Cycles the rotor sprite through airscrew1 to airscrew5, one step every 0.1 s, with StartEngine
 * and Delay rescheduling each other.
 */
using UnityEngine;

public class Door066Helicopter : MonoBehaviour
{
	private tk2dSprite s;

	public void StartEngine()
	{
		switch (switcher)
		{
		case 1:
			gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew1");
			break;
		case 2:
			gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew2");
			break;
		case 3:
			gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew3");
			break;
		case 4:
			gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew4");
			break;
		case 5:
			gameObject.GetComponent<tk2dSprite>().SetSprite("airscrew5");
			break;
		}
		Invoke("Delay", 0.1f);
	}

	public int switcher = 1;
	void Delay()
	{
		switcher += 1;
		StartEngine();
		if (switcher >= 5)
		{
			// This resets to 0 so that the next Delay increments it to 1; case 0 is never drawn.
			switcher = 0;
		}
	}
}
