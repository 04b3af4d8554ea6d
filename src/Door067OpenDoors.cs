/*
 * Two taps drive this script. OpenDoors shows the opened sprite, sets tutorial state 2 and turns
 * off the collider. ShowBag swaps the bag item for the bag itself and sets state 3.
 */
using UnityEngine;

public class Door067OpenDoors : MonoBehaviour
{
	public GameObject bag, bagItem;
	private GameManager gameManager;
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OpenDoors()
	{
		gameObject.GetComponent<tk2dSprite>().SetSprite("open_doors");
		AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
		controller.tutorialAnimator.SetInteger("State", 2);
		collider.enabled = false;
	}

	public void ShowBag()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
		controller.tutorialAnimator.SetInteger("State", 3);
		bagItem.SetActive(false);
		bag.SetActive(true);
		enabled = false;
	}
}
