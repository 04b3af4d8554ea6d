/*
 * A coloured button that feeds its value to the sequence controller. Pressing it locks every
 * listed button via isWork, sends the value, tints the steam sprites and fades them in. Half a
 * second after a fade ends, Timer fades the sprites out and then unlocks the buttons and this
 * collider.
 */
using UnityEngine;

public class Door027Button : MonoBehaviour
{
	public tk2dSprite[] steams;
	public Color color;
	public bool isWork;
	public Door027Button[] btnControlelrs;
	public string value;
	public Door027BtnController controller;

	GameManager gameManager;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void PressButton ()
	{
		if (!isWork) {
			foreach (var item in btnControlelrs) {
				item.isWork = true;
			}
			AudioSource.PlayClipAtPoint (gameManager.sndClick, Vector3.zero);
			controller.PutValue (value);	
			GetComponent<Collider> ().enabled = false;
			AudioSource.PlayClipAtPoint (gameManager.sndSnake, Vector3.zero);
			foreach (var item in steams) {
				item.color = color;
				// Each steam sprite schedules its own Timer call, so Timer runs once per sprite.
				LeanTween.alpha (item.gameObject, 1f, .5f).setOnComplete (() => {
					Invoke ("Timer", 0.5f);	
				});
			}
		}
	}

	void Timer ()
	{
		LeanTween.alpha (steams [0].gameObject, 0f, .5f).setOnComplete (() => {
			GetComponent<Collider> ().enabled = true;
			foreach (var item in btnControlelrs) {
				item.isWork = false;
			}
		});
		LeanTween.alpha (steams [1].gameObject, 0f, .5f);
		LeanTween.alpha (steams [2].gameObject, 0f, .5f);
	}
}
