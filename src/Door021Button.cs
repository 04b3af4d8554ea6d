/*
 * Blinks a light on each press and ignores new presses until the blink ends.
 */
using UnityEngine;

public class Door021Button : MonoBehaviour 
{
	public GameObject			light;

	private bool				isPressed;

	public RoomController		controller;

	private GameManager			gameManager;

	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void PressButton()
	{
		if (!isPressed)
		{
			isPressed = true;
			AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
			// The light rises in 0.5 s, dips to half in 0.3 s, rises in 0.3 s and fades in 0.5 s,
			// so the button is locked for 1.6 s.
			LeanTween.alpha(light, 1f, 0.5f).setOnComplete(()=>{
				LeanTween.alpha(light, 0.5f, 0.3f).setOnComplete(()=>{
					LeanTween.alpha(light, 1f, 0.3f).setOnComplete(()=>{
						LeanTween.alpha(light, 0f, 0.5f).setOnComplete(()=>{
							isPressed = false;
						});
					});	
				});			
			});			
		}
	}
}
