/*
 * Makes the nozzle a draggable tk2d control. Pressing subscribes UpdateBtnPosition to the UI
 * manager's input update, and each update moves the nozzle under the touch, clamped to a local
 * box. Within 0.3 of the cork the drag ends and the nozzle snaps into place. Two seconds later,
 * Delay enables the cover, turns the light green, changes the cork item's PickedItem states and
 * moves the nozzle away.
 */
using UnityEngine;

public class Door056Nozzle : tk2dUIBaseItemControl {

	public tk2dUIManager uiManager;
	
	/// <summary>
	/// True while UpdateBtnPosition is subscribed, which guards against subscribing or
	/// unsubscribing twice.
	/// </summary>
	private bool isBtnActive = false;
	private Vector3 offset = Vector3.zero;
	
	GameManager gameManager;
	public RoomController controller;

	public GameObject cork;
	public GameObject light;
	public GameObject cover;
	public GameObject corkItem;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	void  OnEnable() {
		if( uiItem ) {
			uiItem.OnDown += ButtonDown; 
			uiItem.OnRelease += ButtonRelease; 
		}
	}
	
	void  OnDisable() {
		if( uiItem ) {
			uiItem.OnDown -= ButtonDown; 
			uiItem.OnRelease -= ButtonRelease; 
		}
		
		if( isBtnActive )
		{
			// Unsubscribes only if a UI manager instance exists.
			if( tk2dUIManager.Instance__NoCreate != null )
			{
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition() {
		Vector3 pos = CalculateNewPos();
		pos.z = transform.position.z;
		transform.position = pos;
		// Clamps local x to [-1.2, 1.8] and y to [-2, 2.5]; for example, a drag to x 2.0 is held
		// at 1.8.
		if (transform.localPosition.x > 1.8f) {
			transform.localPosition = new Vector3( 1.8f, transform.localPosition.y, transform.localPosition.z );
		}
		else if (transform.localPosition.x < -1.2f) {
			transform.localPosition = new Vector3( -1.2f, transform.localPosition.y, transform.localPosition.z );
		}
		if (transform.localPosition.y > 2.5f) {
			transform.localPosition = new Vector3( transform.localPosition.x, 2.5f, transform.localPosition.z );
		}
		else if (transform.localPosition.y < -2f) {
			transform.localPosition = new Vector3( transform.localPosition.x, -2f, transform.localPosition.z );
		}

		// The distance uses only x and y of the local positions, since the Vector2 conversion
		// drops z.
		if( Vector2.Distance(cork.transform.localPosition, gameObject.transform.localPosition) < 0.3f ) {
			ButtonRelease();
			controller.tutorialAnimator.SetInteger("State", 0);
			AudioSource.PlayClipAtPoint( gameManager.sndSnake, Vector3.zero );
			transform.localPosition = new Vector3( 1.55f, 0.7f, -2 );
			// Disabling the collider and the component stops further drags; the invoked Delay
			// still runs.
			Invoke( "Delay" , 2f );
			collider.enabled = false;
			enabled = false;
		}
	}

	void Delay () {
		AudioSource.PlayClipAtPoint( gameManager.sndBeep2, Vector3.zero );
		cover.collider.enabled = true;
		light.GetComponent<tk2dSprite> ().color = new Color ( 0, 255, 0 );
		corkItem.GetComponent<PickedItem>().stateOnSelect = 1;
		corkItem.GetComponent<PickedItem>().stateOnDeselect = 2;
		corkItem.GetComponent<PickedItem>().stateOnPickup = 2;
		LeanTween.moveLocal( gameObject, new Vector2(-2.5f, -1.5f), 1f )
				 .setOnComplete( () => {  
									controller.tutorialAnimator.SetInteger("State", 2);
									} );
	}

	Vector3 CalculateNewPos()
	{
		Vector2 touchPos = uiItem.Touch.position;
		Camera uiCam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector3 pos = uiCam.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, 
		                                                   transform.position.z - uiCam.transform.position.z));
		pos.z = transform.position.z;
		pos += offset;
		return pos;
	}
	
	public void ButtonDown() {
		if( !isBtnActive )
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}
		AudioSource.PlayClipAtPoint( gameManager.sndClick, Vector3.zero);
		isBtnActive = true;
		
		offset = Vector3.zero;
		Vector3 nominalPos = CalculateNewPos();
		// The offset is reset first so CalculateNewPos returns the raw touch point. The stored
		// difference then keeps the nozzle at the same distance from the finger instead of jumping
		// its centre to it.
		offset = transform.position - nominalPos;
	}
	
	public void ButtonRelease() {
		if( isBtnActive )
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
