/*
 * Clears snow once the player has swiped over it for one second in total, then fades it out and
 * advances the tutorial.
 */
using UnityEngine;

public class Door019Snow : MonoBehaviour 
{
	public float			timer;
	public bool				isBegan;

	private GameManager		gameManager;
	public RoomController	controller;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDownButton()
	{
		isBegan = true;
	}

	void Update()
	{
		if (isBegan)
		{
			// Each moving touch adds the frame time, so two fingers fill the timer twice as fast;
			// an ended touch stops counting but keeps the time already gathered.
			foreach (Touch touch in Input.touches)
	        {
	        	if (touch.phase == TouchPhase.Moved)
	        	{
					timer += 1f * Time.deltaTime;
				}
				else
				if (touch.phase == TouchPhase.Ended)
				{
					isBegan = false;
				} 
	    	}

			if (timer >= 1f)
			{
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
				LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(()=>{
					this.gameObject.SetActive(false);

					controller.tutorialAnimator.SetInteger("State", 2);
				});
				this.enabled = false;
			}
		}
	}
}
