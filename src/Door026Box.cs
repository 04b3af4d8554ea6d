/*
 * When released, this box tweens back to its starting y at 5 units per second and re-enables its
 * collider on arrival. If it was dropped beyond x -2.5 or 2.5, the return is cancelled instead,
 * and the box fades out over 0.3 s and deactivates with its collider left off.
 */
using UnityEngine;

public class Door026Box : MonoBehaviour
{
	Vector2 startPos;
	GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		startPos = gameObject.transform.localPosition;
	}

	public void OnDown ()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndClick, Vector3.zero);
	}

	public void OnRelease ()
	{
		GetComponent<Collider> ().enabled = false;
		LeanTween.moveLocalY (gameObject, 
			startPos.y,
			Vector2.Distance (startPos, gameObject.transform.localPosition) / 5f
		).setOnComplete (() => {
			AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
			GetComponent<Collider> ().enabled = true;
		});
		if (transform.localPosition.x < -2.5f || transform.localPosition.x > 2.5f) {
			LeanTween.cancel (gameObject);
			LeanTween.alpha (gameObject, 0f, 0.3f).setOnComplete (() => {
				gameObject.SetActive (false);
			});
		}
	}
}
