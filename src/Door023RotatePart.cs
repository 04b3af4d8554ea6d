/*
 * A single rotating piece. Each Rotate call turns it by -90 degrees over 0.5 s and ignores further
 * taps until the turn ends. It then stores the rounded angle and, if isWorking is set, snaps the
 * angle and checks it against rightPos1 or rightPos2, reporting a match to the door controller.
 */
using UnityEngine;

public class Door023RotatePart : MonoBehaviour
{
	bool isUsed;
	public float posZ;
	public int rightPos1;
	public int rightPos2;
	public bool isRight;
	public bool isWorking;
	public Door023Controller doorController;
	public RoomController controller;

	GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();

		posZ = transform.localEulerAngles.z;
	}

	public void Rotate ()
	{
		if (!isUsed) {
			AudioSource.PlayClipAtPoint (gameManager.sndClick2, Vector3.zero);
			isUsed = true;
			LeanTween.rotateZ (gameObject, posZ - 90, 0.5f).setOnComplete (() => {
				posZ = Mathf.RoundToInt (transform.localEulerAngles.z);
				if (isWorking) {
					CheckPosition ();
				}
				isUsed = false;
			});
		}
	}

	public void CheckPosition ()
	{
		if (isWorking) {
			// Snaps angles from 350 to 10 to exactly 0 and angles from 85 to 105 to exactly 90;
			// e.g. 359 becomes 0. Other angles are left as stored.
			if (posZ >= 350 || posZ <= 10) {
				transform.localEulerAngles = Vector3.zero;
				posZ = 0;
			} else if (posZ >= 85 && posZ <= 105) {
				transform.localEulerAngles = new Vector3 (0, 0, 90);
				posZ = 90;
			}
			if (posZ == rightPos1 || posZ == rightPos2) {
				isRight = true;
				doorController.CheckParts ();
			} else {
				isRight = false;
			}
		}
	}
}
