/*
 * An outer oil point. Once the earth has been clicked, clicking this point fades it to opaque and
 * disables its own collider and the next point's collider. When the fade ends, it asks the
 * controller to update the tutorial state.
 */
using UnityEngine;

public class Door024Oil : MonoBehaviour
{
	public Door024Points earthController;
	public Door024Controller pointController;
	GameManager gameManager;
	public GameObject nextPoint;
	public RoomController controller;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickOil ()
	{
		if (earthController.earthUsed) {
			controller.tutorialAnimator.SetInteger ("State", 0);
			AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
			LeanTween.alpha (gameObject, 1f, 0.5f).setOnComplete (() => {
				pointController.Tutorial ();
			});	
			GetComponent<Collider> ().enabled = false;
			nextPoint.GetComponent<Collider> ().enabled = false;
		}
	}
}
