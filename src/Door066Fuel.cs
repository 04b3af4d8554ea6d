/*
 * Handles a tap on the fuel only once it sits at a negative local x; the slide ends at -0.08. A
 * counted tap shows the cap, enables the handler's collider, sets tutorial state 3 and disables
 * this script.
 */
using UnityEngine;

public class Door066Fuel : MonoBehaviour
{
	public GameObject petrolCap;
	public GameObject handler;
	private GameManager gameManager;
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickFuel()
	{
		if (transform.localPosition.x < 0f)
		{
			gameObject.GetComponent<tk2dSprite>().SetSprite("fuel2");
			AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
			petrolCap.SetActive(true);
			handler.collider.enabled = true;
			collider.enabled = false;
			controller.tutorialAnimator.SetInteger("State", 3);
			enabled = false;
		}
	}
}
