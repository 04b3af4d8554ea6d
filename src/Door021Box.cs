/*
 * Toggles a box between its starting spot and a close-up at the local origin with scale 1.
 * Colliders and tutorial state switch so the cupboard part can be touched only while the box is
 * shown. Start must run before the first click, because hiding returns to the position and scale
 * captured there.
 */
using UnityEngine;

public class Door021Box : MonoBehaviour 
{
	private Vector3				startPos;
	private Vector3				startScale;

	public RoomController		controller;

	private GameManager			gameManager;

	private bool				isShow;

	public GameObject			cupBoard3;
	public GameObject			backBox;

	public bool					isUsed;
	public bool					isShowTutorial;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

		startPos = transform.localPosition;
		startScale = transform.localScale;
	}

	public void ClickBox()
	{
		// isUsed, set from outside, locks the box in whatever state it is in.
		if (!isUsed)
		{
		    if (!isShow)
		    {
		    	ShowBox();
		    }
		    else
		    {
		    	HideBox();
		    }
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		}
	}

	private void ShowBox()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		// The backBox collider is off during the half-second move, so it cannot be clicked
		// mid-tween.
		backBox.collider.enabled = false;
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		LeanTween.scale(gameObject, new Vector3(1f, 1f, 1f), 0.5f);
		LeanTween.moveLocal(gameObject, Vector3.zero, 0.5f).setOnComplete(()=>{

			// The tutorial goes to state 3 if cupBoard3 has been rotated away from zero, otherwise
			// to state 2.
			if (cupBoard3.transform.eulerAngles.z != 0f)
			{
				controller.tutorialAnimator.SetInteger("State", 3);
			}
			else
			{
				controller.tutorialAnimator.SetInteger("State", 2);
			}


			isShow = true;
			cupBoard3.collider.enabled = true;
			collider.enabled = true;
			backBox.collider.enabled = true;
		});
	}

	private void HideBox()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		backBox.collider.enabled = false;
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		LeanTween.scale(gameObject, startScale, 0.5f);
		LeanTween.moveLocal(gameObject, startPos, 0.5f).setOnComplete(()=>{

			// When isShowTutorial is set, the tutorial is not reset to state 1 after hiding.
			if (!isShowTutorial)
			{
				controller.tutorialAnimator.SetInteger("State", 1);
			}

			isShow = false;
			cupBoard3.collider.enabled = false;
			collider.enabled = false;
			backBox.collider.enabled = true;
		});
	}
}
