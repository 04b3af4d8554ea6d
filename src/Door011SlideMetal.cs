/*
 * A metal plate is dragged horizontally by touch. Pressing subscribes UpdateBtnPosition to the
 * tk2d manager's per-input update, and releasing or disabling unsubscribes it. While dragging,
 * only x follows the finger, and the plate is held at local x -0.3 on the right. Once it is pulled
 * to -0.8 or further, it slides to -4 and deactivates.
 */
using UnityEngine;

public class Door011SlideMetal : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	/// <summary>
	/// Guards against subscribing twice and tells OnDisable whether an unsubscribe is still owed.
	/// </summary>
	private bool isBtnActive;
	private GameManager gameManager;
	public RoomController controller;
	private Vector3 offset = Vector3.zero;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	private void OnEnable()
	{
		if (this.uiItem)
		{
			this.uiItem.OnDown += this.ButtonDown;
			this.uiItem.OnRelease += this.ButtonRelease;
		}
	}

	private void OnDisable()
	{
		if (this.uiItem)
		{
			this.uiItem.OnDown -= this.ButtonDown;
			this.uiItem.OnRelease -= this.ButtonRelease;
		}
		if (this.isBtnActive)
		{
			// The unsubscribe goes through Instance only when Instance__NoCreate reports a
			// manager.
			if (tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
			}
			this.isBtnActive = false;
		}
	}

	private void UpdateBtnPosition()
	{
		Vector3 touchPos = this.CalculateNewPos();
		touchPos.y = base.transform.position.y;
		touchPos.z = base.transform.position.z;
		base.transform.position = touchPos;
		// The clamp resets the whole local position, so y returns to -1.8 and z to -1.
		if (this.uiItem.transform.localPosition.x > -0.3f)
		{
			this.uiItem.transform.localPosition = new Vector3(-0.3f, -1.8f, -1f);
		}
		if (this.uiItem.transform.localPosition.x <= -0.8f)
		{
			AudioSource.PlayClipAtPoint(this.gameManager.sndPushToInventory, Vector3.zero);
			this.controller.tutorialAnimator.SetInteger("State", 0);
			LeanTween.moveLocalX(base.gameObject, -4f, 1f).setOnComplete(delegate
			{
				this.controller.tutorialAnimator.SetInteger("State", 2);
				base.gameObject.SetActive(false);
			});
			// Disabling runs OnDisable, which unsubscribes from input, so further touches cannot
			// move the plate while it tweens away.
			base.enabled = false;
		}
	}

	private Vector3 CalculateNewPos()
	{
		Vector2 touchPos = this.uiItem.Touch.position;
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(base.gameObject);
		// The depth passed in is the camera-to-plate z distance, so the converted point lies on
		// the plate's plane.
		Vector3 newPos = cam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, base.transform.position.z - cam.transform.position.z));
		newPos.z = base.transform.position.z;
		return newPos + this.offset;
	}

	public void ButtonDown()
	{
		if (!this.isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += this.UpdateBtnPosition;
		}
		this.isBtnActive = true;
		// The offset is zeroed first so CalculateNewPos yields the raw touch point. The stored
		// difference keeps the plate from jumping under the finger: a plate at x 1 and a touch at
		// 1.2 give an offset of -0.2.
		this.offset = Vector3.zero;
		Vector3 touchPos = this.CalculateNewPos();
		this.offset = base.transform.position - touchPos;
	}

	public void ButtonRelease()
	{
		if (this.isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
		}
		this.isBtnActive = false;
	}
}
