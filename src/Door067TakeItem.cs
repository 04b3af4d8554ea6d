/*
 * Lets an item be dragged onto the bag. Start records the resting local position. A press,
 * accepted only while the bag's object is active, attaches UpdateBtnPosition to the UI manager's
 * input update, and a release always snaps the item back. Dropping it within 0.5 units of the bag
 * consumes it and asks the bag controller to check its items again.
 */
using UnityEngine;

public class Door067TakeItem : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	
	private bool isBtnActive;
	private bool isActiveTop, isActiveBottom;
	private GameManager gameManager;
	public RoomController controller;
	
	private Vector3 offset = Vector3.zero, pos;
	public Door067ItemController bag;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		pos = transform.localPosition;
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
		
		screenPos.z = transform.position.z;
		transform.position = screenPos;
		
		// The clamp keeps the item within ±2.1 local units on x and ±2.4 on y.
		if (transform.localPosition.x > 2.1f)
		{
			transform.localPosition = new Vector3(2.1f, transform.localPosition.y, transform.localPosition.z);
		}
		else if (transform.localPosition.x < -2.1f)
		{
			transform.localPosition = new Vector3(-2.1f, transform.localPosition.y, transform.localPosition.z);
		}

		if (transform.localPosition.y > 2.4f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 2.4f, transform.localPosition.z);
        }
        else if (transform.localPosition.y < -2.4f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -2.4f, transform.localPosition.z);
        }

        if (Vector2.Distance(transform.position, bag.transform.position) < 0.5f)
        {
            // Release runs first, so the handler is detached and isBtnActive is cleared before
            // deactivation, leaving OnDisable nothing to undo. Removing the handler from within
            // its own call does not stop the call in progress.
            ButtonRelease();
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
            gameObject.SetActive(false);
            // The item is deactivated before CheckItem so that, if it is one of the bag's tracked
            // items, it already counts as taken.
            bag.CheckItem();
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
		if (bag.gameObject.activeSelf)
		{
			if (!isBtnActive)
			{
				tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
			}
		
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
		
			isBtnActive = true;
			
			// record how far from the finger we were when we first touch it
			offset = Vector3.zero;
			Vector3 currPos = CalculateNewPos();
			offset = transform.position - currPos;
			// Z is set to -4 after the offset is taken, moving the item forward in depth while it
			// is dragged; UpdateBtnPosition keeps that z.
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -4f);
		}
	}
	
	public void ButtonRelease()
	{
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		
		isBtnActive = false;
		// Restoring the position saved in Start also undoes the -4 depth.
		transform.localPosition = pos;
	}
}
