/*
 * Works in two phases. The first call only opens the cover and disables its collider, so the
 * collider must be re-enabled elsewhere. Later calls, while the door is static, insert the cork
 * item if the light's red channel is zero. Once the cork is showing, a further call closes the
 * cover and opens the door, saving room 57 progress.
 */
using UnityEngine;

public class Door056Cover : MonoBehaviour {

	public GameObject cork;
	public GameObject light;
	public GameObject switchLevelRegion;
	public RoomController controller;
	GameManager gameManager;

	private bool isOpen;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void Cover () {
		if( !isOpen ) {
			isOpen = true;
			gameObject.GetComponent<tk2dSprite>().SetSprite( "open" );
			collider.enabled = false;
			AudioSource.PlayClipAtPoint( gameManager.sndTouch, Vector3.zero );
			return;
		}

		if( gameManager.GetDoorState() == GameManager.DoorState.Static ) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			// A red channel of zero is what Door056Nozzle.Delay produces when it colours the light
			// pure green.
			if( activeItem != null && activeItem.name.Equals( "CorkItem" ) && light.GetComponent<tk2dSprite>().color.r == 0 ) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
				AudioSource.PlayClipAtPoint( gameManager.sndClick2, Vector3.zero );
				cork.SetActive( true );
			}
			else if( cork.activeSelf ) {
				gameObject.GetComponent<tk2dSprite>().SetSprite( "close" );
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint( gameManager.sndTouch, Vector3.zero );
				collider.enabled = false;
				OpenThisDoor();
				enabled = false;
			}
		}
	}

	void OpenThisDoor (){
		switchLevelRegion.transform.localPosition = Vector3.zero;
		controller.OpenDoor();
		if( PlayerPrefs.GetInt( "LastOpenedRoomID", 1 ) < 57 ) {
			PlayerPrefs.SetInt( "LastOpenedRoomID", 57 );
		}
		PlayerPrefs.SetInt( "Room057State", 1 );
		PlayerPrefs.Save();
		enabled = false;
	}
}
