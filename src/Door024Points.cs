/*
 * The earth point. Clicking it sets earthUsed, which gates the oil points and the moon's reset. It
 * also disables the collider, fades the earth opaque and sets tutorial state 2.
 */
using UnityEngine;

public class Door024Points : MonoBehaviour
{
	public bool earthUsed;
	GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickEarth ()
	{
		earthUsed = true;
		GetComponent<Collider> ().enabled = false;
		LeanTween.alpha (gameObject, 1f, 0.5f);
		AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
		controller.tutorialAnimator.SetInteger ("State", 2);
	}
}
