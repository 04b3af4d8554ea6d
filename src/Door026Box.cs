using UnityEngine;

public class Door026Box : MonoBehaviour
{
	Vector2 transforms;
	GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		transforms = gameObject.transform.localPosition;
	}

	public void OnDown ()
	{
		AudioSource.PlayClipAtPoint (gameManager.sndClick, Vector3.zero);
	}

	public void OnRelease ()
	{
		GetComponent<Collider> ().enabled = false;
		LeanTween.moveLocalY (gameObject, 
			transforms.y,
			Vector2.Distance (transforms, gameObject.transform.localPosition) / 5f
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
