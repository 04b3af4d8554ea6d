/*
 * Using the Scrap item while the door is static consumes it, hides this object and shows the
 * bottom car door. Half a second later the door opens, which moves the level switch region and
 * saves room 59 progress.
 */
using UnityEngine;

public class Door058OpenCarDoor : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;
	public GameObject bottomCarDoor;
	public GameObject switchLevelRegion;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OpenCarDoor () {
		if( gameManager.GetDoorState() == GameManager.DoorState.Static ) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if( activeItem != null ) {
				if( activeItem.name.Equals( "Scrap" ) ) {
					controller.tutorialAnimator.SetInteger("State", 0);
					gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
					AudioSource.PlayClipAtPoint( gameManager.sndBlow, Vector3.zero);
					gameObject.SetActive( false );
					bottomCarDoor.SetActive( true );
					Invoke( "OpenThisDoor", 0.5f );
				}
			}
		}
	}

	void OpenThisDoor () {
		switchLevelRegion.transform.localPosition = new Vector3( 0.47f, 0.7f, -2 );
		controller.OpenDoor();
		// Raises the saved last-opened room only if it is below 59, with 1 assumed when the key is
		// absent.
		if( PlayerPrefs.GetInt( "LastOpenedRoomID", 1 ) < 59 ) {
			PlayerPrefs.SetInt( "LastOpenedRoomID", 59 );
		}
		PlayerPrefs.SetInt( "Room059State", 1 );
		PlayerPrefs.Save();
		enabled = false;
	}
}
