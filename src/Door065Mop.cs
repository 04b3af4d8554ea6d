/*
 * Lets the player drag the mop with a finger or pointer inside a fixed box. A press subscribes
 * UpdateBtnPosition to the UI manager's per-input update and records the grab offset. Each update
 * moves the object under the pointer and clamps it. Release or disable removes the subscription,
 * and isBtnActive tracks whether the handler is attached.
 */
using UnityEngine;

public class Door065Mop : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	
	private bool isBtnActive;
	private bool isActiveTop, isActiveBottom;
	private GameManager gameManager;
	public RoomController controller;
	
	private Vector3 offset = Vector3.zero;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void OnEnable()
	{
		// uiItem may be unset, so the events are wired only when it exists.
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
		// World position follows the pointer, but the clamp works in local space, keeping the mop
		// within x -1.8..2 and y -2.5..2.5 of its parent.
		transform.position = screenPos;
		
		if (transform.localPosition.x > 2f)
		{
			transform.localPosition = new Vector3(2f, transform.localPosition.y, transform.localPosition.z);
		}
		else if (transform.localPosition.x < -1.8f)
		{
			transform.localPosition = new Vector3(-1.8f, transform.localPosition.y, transform.localPosition.z);
		}

		if (transform.localPosition.y > 2.5f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, 2.5f, transform.localPosition.z);
        }
        else if (transform.localPosition.y < -2.5f)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -2.5f, transform.localPosition.z);
        }
	}
	
	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		// The depth passed is the distance from the camera to the object's plane, so the screen
		// point converts to a world point at the object's z.
		Vector3 xformPos = uiCam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, transform.position.z - uiCam.transform.position.z));
		xformPos.z = transform.position.z;
		xformPos += offset;
		return xformPos;
	}
	
	public void ButtonDown()
	{
		// This guard keeps a repeated press from adding the handler twice.
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}

		AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);

		isBtnActive = true;
		
		// record how far from the finger we were when we first touch it
		offset = Vector3.zero;
		Vector3 currPos = CalculateNewPos();
		// The offset is cleared first because CalculateNewPos adds it. Example: the object is at x
		// 1.0 and the pointer maps to 1.2, so the offset is -0.2; a later pointer at 1.5 puts the
		// object at 1.3.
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
