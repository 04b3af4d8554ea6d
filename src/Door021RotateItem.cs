/*
 * Lets the player rotate an object by dragging. Once its z angle falls between 335 and 342
 * degrees, it enables the Door021Slide on the same object and disables itself. ButtonDown plays a
 * beep, subscribes UpdateBtnPosition to the UI manager's input update and stores an angle offset.
 * Each update sets the z angle from the touch, and ButtonRelease or OnDisable unsubscribes.
 */
using UnityEngine;

/// <summary>
/// Door021 rotate item.
/// </summary>
public class Door021RotateItem : tk2dUIBaseItemControl
{ 	
    //-----------------------------------------------------------------
    public tk2dUIManager uiManager;
    private bool isBtnActive = false;

    private GameManager	gameManager;

    public RoomController controller;

    private bool	isUsed;

    //-----------------------------------------------------------------
    private void Start()
    {
    	gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    //-----------------------------------------------------------------
    private void OnEnable()
    {
        if (uiItem)
        {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    //-----------------------------------------------------------------
    private void OnDisable()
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

    //-----------------------------------------------------------------
    private void UpdateBtnPosition()
    {
        Vector3 touchPos = CalculateNewPos();

        // Only z comes from the touch; the x and y angles are kept.
        touchPos.y = transform.eulerAngles.y;
        touchPos.x = transform.eulerAngles.x;
        transform.eulerAngles = touchPos;
		
        // Unity reports angles from 0 up to 360, so any z below 335 resets to zero and 335 to 342
        // inclusive completes the step; above 342, nothing changes.
        if (uiItem.transform.eulerAngles.z < 0f || 
			uiItem.transform.eulerAngles.z < 335f)
        {
            uiItem.transform.eulerAngles = 
				new Vector3(0f, 0f, 0f);
        } 
		else if (uiItem.transform.eulerAngles.z <= 342f)
        {
        //_________________________________________
			controller.tutorialAnimator.SetInteger("State", 3);
			// ButtonRelease removes the subscription and clears isBtnActive, so OnDisable has
			// nothing left to remove.
			ButtonRelease();
			gameObject.GetComponent<Door021Slide>().enabled = true;
			this.enabled = false;
        //_________________________________________
        }
    }

    //-----------------------------------------------------------------
    private Vector3 CalculateNewPos()
    {
        Vector3 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(this.gameObject);
        // The touch vector is reordered as (z, x, y) before projection and the result is scaled by
        // one fifth; only its z feeds the rotation.
        Vector3 newPos = 
			cam.ScreenToWorldPoint(new Vector3(touchPos.z, 
			touchPos.x, touchPos.y)) / 5f;

        newPos += offset;
        return newPos;
    }

    private Vector3 offset = Vector3.zero;

    //-----------------------------------------------------------------
    public void ButtonDown()
    {
    	AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);

        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }

        isBtnActive = true;

        offset = Vector3.zero;
        Vector3 touchPos = CalculateNewPos();
        // The offset is the current angles minus the projected touch, so the first update
        // reproduces the current rotation instead of jumping.
        offset = transform.eulerAngles - touchPos;
    }

    //-----------------------------------------------------------------
    public void ButtonRelease()
    {
        if (isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
