/*
 * Tapping the field zooms plase to the local origin at full scale, and every part checks its
 * position once the zoom ends. Hiding shrinks plase to 0.2 by 0.15 back at its start position. The
 * field's own collider is off while it is shown and returns only after the hide finishes.
 */
using UnityEngine;

public class Door016Field : MonoBehaviour
{
	private bool isShow;
	private Vector3 startPos;
	public GameObject plase;
	public RoomController controller;
	private GameManager gameManager;
	public Door016RotatePart[] parts;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		// plase returns to this object's starting local position when hidden.
		this.startPos = base.gameObject.transform.localPosition;
	}

	public void Show()
	{
		if (!this.isShow)
		{
			this.isShow = true;
			base.collider.enabled = false;
			this.controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(this.gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocal(this.plase, Vector3.zero, 0.5f);
			LeanTween.scale(this.plase, new Vector2(1f, 1f), 0.5f).setOnComplete(delegate
			{
				foreach (Door016RotatePart part in this.parts)
				{
					part.CheckPosition();
				}
			});
			// plase is activated after its tweens are queued; the part checks still wait for the
			// scale tween to finish.
			this.plase.SetActive(true);
		}
	}

	public void Hide()
	{
		if (this.isShow)
		{
			this.controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(this.gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.scale(this.plase, new Vector2(0.2f, 0.15f), 0.5f);
			LeanTween.moveLocal(this.plase, this.startPos, 0.5f).setOnComplete(delegate
			{
				this.plase.SetActive(false);
				// isShow is cleared only at the end of the hide, so Show ignores taps during it.
				this.isShow = false;
				this.controller.tutorialAnimator.SetInteger("State", 7);
				base.collider.enabled = true;
			});
		}
	}
}
