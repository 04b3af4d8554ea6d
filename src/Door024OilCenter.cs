/*
 * The centre oil point fades to opaque when clicked and re-enables one outer point's collider: the
 * first entry if it is not yet opaque (tutorial state 2), otherwise the second (state 4).
 */
using UnityEngine;

public class Door024OilCenter : MonoBehaviour
{
	public Door024Points earthController;
	public Door024Controller pointController;
	GameManager gameManager;
	public tk2dSprite[] oilController;
	public RoomController controller;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickOil ()
	{
		// Because && binds before ||, this passes when the earth was clicked and the first entry
		// is opaque, or whenever the second entry is opaque.
		if (earthController.earthUsed && oilController [0].color.a >= 1 || oilController [1].color.a >= 1) {
			AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
			LeanTween.alpha (gameObject, 1f, 0.5f);
			GetComponent<Collider> ().enabled = false;
			if (oilController [0].color.a < 1f) {
				oilController [0].GetComponent<Collider> ().enabled = true;
				controller.tutorialAnimator.SetInteger ("State", 2);
			} else {
				oilController [1].GetComponent<Collider> ().enabled = true;
				controller.tutorialAnimator.SetInteger ("State", 4);
			}
		}
	}
}
