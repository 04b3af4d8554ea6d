/*
 * Lets the fuel be dragged sideways only. Dragging it left past local x 2 ends the slide: it
 * animates to -0.08 and then enables the Door066Fuel component on the same object. Press and
 * release attach and detach UpdateBtnPosition on the UI manager's input update, and the grab
 * offset keeps the touched point under the pointer.
 */
using UnityEngine;

public class Door066SlideFuel : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	
	private bool isBtnActive;
	
	private GameManager gameManager;
	public RoomController controller;
	
	private Vector3 offset = Vector3.zero;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	{
		if (uiItem)
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable()
	{
		if (uiItem)
		{
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		
		if (isBtnActive)
		{
			if (tk2dUIManager.Instance__NoCreate != null)
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			
			isBtnActive = false;
		}
	}

	void UpdateBtnPosition()
	{
		Vector3 screenPos = CalculateNewPos();
		
		// Y and z are pinned, so only x follows the pointer.
		screenPos.y = transform.position.y;
		screenPos.z = transform.position.z;
		transform.position = screenPos;

		// Rightward motion stops at 2.6; anything left of 2 counts as success rather than being
		// clamped.
		if (transform.localPosition.x > 2.6f)
		{
			transform.localPosition = new Vector3(2.6f, transform.localPosition.y, transform.localPosition.z);
		}
		else if (transform.localPosition.x < 2f)
		{
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocalX(gameObject, -0.08f, 0.5f).setOnComplete(() =>
	        {
				controller.tutorialAnimator.SetInteger("State", 2);
				// The tween ends at -0.08, which meets Door066Fuel's requirement of a negative
				// local x.
				gameObject.GetComponent<Door066Fuel>().enabled = true;
	        });
			// Disabling this component runs OnDisable, which drops the input handler even while
			// the finger is still down.
			enabled = false;
		}
	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 xformPos = uiCam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - uiCam.transform.position.z));
		xformPos.z = transform.position.z;
		xformPos += offset;
		return xformPos;
	}
	
	public void ButtonDown()
	{
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		
		isBtnActive = true;
		
		// record how far from the finger we were when we first touch it
		offset = Vector3.zero;
		Vector3 currPos = CalculateNewPos();
		offset = transform.position - currPos;
	}
	
	public void ButtonRelease()
	{
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		
		isBtnActive = false;
	}
}
