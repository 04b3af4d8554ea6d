/*
 * Final step of the oil-and-earth puzzle. Clicking the moon when all three oil sprites are opaque
 * plays a sequence that lowers the panel, sways and moves the sky, then opens the door and records
 * room 25. Clicking it earlier, after the earth was clicked, resets the puzzle: the earth, the oil
 * and the moon become half-transparent and clickable again, and the lamp flashes red for half a
 * second.
 */
using UnityEngine;

public class Door024Moon : MonoBehaviour
{
	public GameObject[] oil;
	public Door024Points earth;
	public Door024Controller pointController;
	GameManager gameManager;
	public GameObject panel;
	public GameObject sky;
	public GameObject lamp;
	public RoomController controller;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void ClickMoon ()
	{
		if (oil [0].GetComponent<tk2dSprite> ().color.a >= 1 && oil [1].GetComponent<tk2dSprite> ().color.a >= 1 && oil [2].GetComponent<tk2dSprite> ().color.a >= 1) {
			controller.tutorialAnimator.SetInteger ("State", 0);
			LeanTween.alpha (gameObject, 1f, 0.5f);
			AudioSource.PlayClipAtPoint (gameManager.sndBeep2, Vector3.zero);
			lamp.GetComponent<tk2dSprite> ().SetSprite ("button_green");
			lamp.GetComponent<Renderer> ().enabled = true;
			// Panel goes down over 1 s. The sky then starts its sideways sway and moves to y 6, -2
			// and -7.5 over 1.5, 2 and 2.5 s. Cancelling the sky's tweens at the end stops the
			// endless sway before the door opens.
			LeanTween.moveLocalY (panel, -6f, 1f).setOnComplete (() => {
				MoveSky ();
				LeanTween.moveLocalY (sky, 6f, 1.5f).setOnComplete (() => {
					LeanTween.moveLocalY (sky, -2f, 2f).setOnComplete (() => {
						LeanTween.moveLocalY (sky, -7.5f, 2.5f).setOnComplete (() => {
							LeanTween.cancel (sky);
							OpenThisDoor ();
						});
					});
				});
			});
			gameObject.GetComponent<Collider> ().enabled = false;
		} else {
			if (earth.earthUsed) {
				AudioSource.PlayClipAtPoint (gameManager.sndDz, Vector3.zero);
				earth.earthUsed = false;
				earth.GetComponent<Collider> ().enabled = true;
				foreach (var item in oil) {
					item.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, .5f);
					item.GetComponent<Collider> ().enabled = true;
				}
				gameObject.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, .5f);
				earth.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, .5f);
				GetComponent<Collider> ().enabled = true;
				lamp.GetComponent<tk2dSprite> ().SetSprite ("button_red");
				lamp.GetComponent<Renderer> ().enabled = true;
				Invoke ("Timer", 0.5f);
				controller.tutorialAnimator.SetInteger ("State", 1);
			}
		}
	}

	/// <summary>
	/// MoveSky and RepeatMoveSky call each other through tween callbacks, swaying the sky between x
	/// -0.05 and 0.05 until its tweens are cancelled.
	/// </summary>
	void MoveSky () 
	{
		LeanTween.moveLocalX (sky, -.05f, 1f).setOnComplete (() => {
			LeanTween.moveLocalX (sky, .05f, 1f).setOnComplete (() => {
				RepeatMoveSky ();
			});
		});
	}

	void RepeatMoveSky ()
	{
		MoveSky ();
	}

	void Timer ()
	{
		lamp.GetComponent<Renderer> ().enabled = false;
	}

	void OpenThisDoor ()
	{
		controller.OpenDoor ();
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 25) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 25);
		}
		PlayerPrefs.SetInt ("Room025State", 1);
		PlayerPrefs.Save ();
		enabled = false;
	}
}
