/*
 * Makes the gas a draggable tk2d control. Pressing shows the flame, hides this sprite and
 * subscribes UpdateBtnPosition to the UI manager's input update. Each update moves the gas under
 * the touch within a clamped local box and counts each fresh entry into a 0.5 radius around either
 * bolt. On the third entry for a bolt, that bolt is deactivated and the bolt controller checks
 * whether both are gone. Releasing unsubscribes and restores the sprite.
 */
using UnityEngine;

public class Door060Gas : tk2dUIBaseItemControl {
	
	public tk2dUIManager uiManager;
	
	private bool isBtnActive = false;
	private Vector3 offset = Vector3.zero;
	
	/// <summary>
	/// True while the gas stays within range of that bolt, so one pass counts once; the flag clears
	/// when the gas leaves.
	/// </summary>
	bool isActiveTop;
	bool isActiveBottom;

	GameManager gameManager;
	public RoomController controller;
	public GameObject flame;
	public GameObject bolt1;
	public GameObject bolt2;

	/// <summary>
	/// Counts separate entries into each bolt's range; the bolt goes away when its count exceeds 2.
	/// </summary>
	int topBolt;
	int bottomBolt;

	public Door060BoltController boltController;
	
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
		// Clamps local x to [-2.3, 1.5] and y to [-1.8, 2.8]; for example, a drag to y 3.0 is held
		// at 2.8.
		if (transform.localPosition.x > 1.5f) {
			transform.localPosition = new Vector3( 1.5f, transform.localPosition.y, transform.localPosition.z );
		}
		else if (transform.localPosition.x < -2.3f) {
			transform.localPosition = new Vector3( -2.3f, transform.localPosition.y, transform.localPosition.z );
		}
		if (transform.localPosition.y > 2.8f) {
			transform.localPosition = new Vector3( transform.localPosition.x, 2.8f, transform.localPosition.z );
		}
		else if (transform.localPosition.y < -1.8f) {
			transform.localPosition = new Vector3( transform.localPosition.x, -1.8f, transform.localPosition.z );
		}
		if( bolt1.activeSelf ) {
			// Compares world positions in x and y only. Entering, leaving, entering, leaving and
			// entering again makes topBolt 3 and removes the bolt.
			if( Vector2.Distance(bolt1.transform.position, gameObject.transform.position) < 0.5f ) {
				if( !isActiveTop ) {
					isActiveTop = true;
					AudioSource.PlayClipAtPoint( gameManager.sndBeep, Vector3.zero);
					topBolt++;
					if( topBolt > 2 ) {
						bolt1.SetActive( false );
						AudioSource.PlayClipAtPoint( gameManager.sndMagic, Vector3.zero);
						boltController.CheckBolts();
					}
				}
			}
			else {
				isActiveTop = false;
			}
		}
		// Once a bolt is inactive its branch is skipped, so its counter and flag stop changing.
		if( bolt2.activeSelf ) {
			if( Vector2.Distance(bolt2.transform.position, gameObject.transform.position) < 0.5f ) {
				if( !isActiveBottom ) {
					isActiveBottom = true;
					AudioSource.PlayClipAtPoint( gameManager.sndBeep, Vector3.zero);
					bottomBolt++;
					if( bottomBolt > 2 ) {
						bolt2.SetActive( false );
						AudioSource.PlayClipAtPoint( gameManager.sndMagic, Vector3.zero);
						boltController.CheckBolts();
					}
				}
			}
			else {
				isActiveBottom = false;
			}
		}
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
		flame.SetActive( true );
		renderer.enabled = false;
		AudioSource.PlayClipAtPoint( gameManager.sndClick, Vector3.zero);
		isBtnActive = true;
		
		// The offset is cleared first so CalculateNewPos yields the bare touch point. Keeping the
		// difference stops the gas from jumping to the finger.
		offset = Vector3.zero;
		Vector3 nominalPos = CalculateNewPos();
		offset = transform.position - nominalPos;
		AudioSource.PlayClipAtPoint( gameManager.sndSnake, Vector3.zero);
	}
	
	public void ButtonRelease() {
		if( isBtnActive )
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
		flame.SetActive( false );
		renderer.enabled = true;
	}
}
