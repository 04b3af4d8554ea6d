using UnityEngine;

public class Door011SlideMetal : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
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
			if (tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= this.UpdateBtnPosition;
			}
			this.isBtnActive = false;
		}
	}

	private void UpdateBtnPosition()
	{
		Vector3 a = this.CalculateNewPos();
		a.y = base.transform.position.y;
		a.z = base.transform.position.z;
		base.transform.position = a;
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
			base.enabled = false;
		}
	}

	private Vector3 CalculateNewPos()
	{
		Vector2 position = this.uiItem.Touch.position;
		Camera uICameraForControl = tk2dUIManager.Instance.GetUICameraForControl(base.gameObject);
		Vector3 result = uICameraForControl.ScreenToWorldPoint(new Vector3(position.x, position.y, base.transform.position.z - uICameraForControl.transform.position.z));
		result.z = base.transform.position.z;
		return result + this.offset;
	}

	public void ButtonDown()
	{
		if (!this.isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += this.UpdateBtnPosition;
		}
		this.isBtnActive = true;
		this.offset = Vector3.zero;
		Vector3 a = this.CalculateNewPos();
		this.offset = base.transform.position - a;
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
