/*
 * Lets the player drag an object to the right. Once it is far enough, every object in items fades
 * out and is hidden, a sound plays and the scrap becomes clickable. ButtonDown stores the grab
 * offset and subscribes UpdateBtnPosition to the UI manager's input update; ButtonRelease or
 * OnDisable unsubscribes. Door021RotateItem enables this component when its own step is done.
 */
using UnityEngine;

/// <summary>
/// Door021 slide.
/// </summary>
public class Door021Slide : tk2dUIBaseItemControl
{ 	
    //-----------------------------------------------------------------
    public tk2dUIManager uiManager;
    /// <summary>
    /// True while subscribed to input updates, so each add is paired with one remove.
    /// </summary>
    private bool isBtnActive = false;

    private GameManager	gameManager;

    public RoomController controller;

    public GameObject[]		items;
    public GameObject		scrap;

    /// <summary>
    /// The grab offset from ButtonDown, added to every projected touch.
    /// </summary>
    private Vector3 offset = Vector3.zero;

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

        // If the component is disabled mid-drag, it removes the subscription, but only when a
        // manager instance still exists.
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

        // Only x follows the touch.
        touchPos.y = transform.position.y;
        touchPos.z = transform.position.z;
        transform.position = touchPos;

        // Dragging left of -1.66 snaps uiItem back to local (-1.66, 0, -1).
        if (uiItem.transform.localPosition.x < -1.66f)
        {
            uiItem.transform.localPosition = 
				new Vector3(-1.66f, 0f, -1f);
        }   
        
        // Reaching -1, two thirds of a unit right of the clamp, finishes the slide.
        if (uiItem.transform.localPosition.x >= -1f)
        {
        //_________________________________________
        	AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
        	controller.tutorialAnimator.SetInteger("State", 4);
        	foreach (GameObject item in items)
        	{
        		// The local copy gives each completion callback its own item to deactivate.
        		GameObject fadedItem = item;
				LeanTween.alpha(fadedItem, 0f, 0.5f).setOnComplete(()=>{
					fadedItem.SetActive(false);
				});
        	}
        	// The scrap collider is enabled right away, not after the fades.
        	scrap.collider.enabled = true;
            // Disabling runs OnDisable, which ends input tracking so this block runs once.
            this.enabled = false;
        //_________________________________________
        }
    }

    //-----------------------------------------------------------------
    private Vector3 CalculateNewPos()
    {
        Vector2 touchPos = uiItem.Touch.position;
        Camera cam = tk2dUIManager.Instance.GetUICameraForControl(this.gameObject);
        // The depth is the object's distance from the camera, so the point lands on its plane.
        Vector3 newPos = 
			cam.ScreenToWorldPoint(new Vector3(touchPos.x, 
			touchPos.y, transform.position.z - cam.transform.position.z));

        newPos.z = transform.position.z;
        newPos += offset;
        return newPos;
    }

    //-----------------------------------------------------------------
    public void ButtonDown()
    {

        if (!isBtnActive)
        {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }

        isBtnActive = true;

        // The offset is cleared first so the raw touch is measured.
        offset = Vector3.zero;
        Vector3 touchPos = CalculateNewPos();
        offset = transform.position - touchPos;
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
