/*
 * Toggles an enlarged view of the rotating-part panel. Show tweens the panel to the local origin
 * at full scale and, once it arrives, has every part recheck its angle. Hide shrinks the panel to
 * 0.17 scale while moving it back to this object's starting local position, then deactivates it
 * and re-enables this collider.
 */
using UnityEngine;

public class Door023Field : MonoBehaviour
{
	bool isShow;
	Vector3 startPos;
	public GameObject plase;
	GameManager gameManager;
	public RoomController controller;
	public Door023RotatePart[] parts;
	public Door023Controller doorController;
	
	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		startPos = gameObject.transform.localPosition;
	}

	public void Show ()
	{
		// isShow is cleared by Hide only after its tween ends, so Show is ignored while the panel
		// is still shrinking.
		if (!isShow) {
			GetComponent<Collider> ().enabled = false;
			isShow = true;
			controller.tutorialAnimator.SetInteger ("State", 0);
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocal (plase, Vector3.zero, 0.5f);
			LeanTween.scale (plase, new Vector2 (1f, 1f), 0.5f).setOnComplete (() => {
				foreach (Door023RotatePart item in parts) {
					item.CheckPosition ();
				}
			});
			plase.SetActive (true);
		}
	}

	public void Hide ()
	{
		if (isShow) {
			controller.tutorialAnimator.SetInteger ("State", 0);
			AudioSource.PlayClipAtPoint (gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.scale (plase, new Vector2 (0.17f, 0.17f), 0.5f);
			LeanTween.moveLocal (plase, startPos, 0.5f).setOnComplete (() => {
				plase.SetActive (false);
				isShow = false;
				GetComponent<Collider> ().enabled = true;
				if (!doorController.isEnd) {
					controller.tutorialAnimator.SetInteger ("State", 9);
				}
			});
		}
	}
}
