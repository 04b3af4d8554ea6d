/*
 * Reacts to items used on this object, but only while the door is static. The plate item places
 * the plate and turns on the knife and jar colliders. The jar item swaps the plate and own sprites
 * and opens the door. Anything else, including no item, plays a roar. Opening the door saves room
 * 56 progress to PlayerPrefs and disables the component.
 */
using UnityEngine;

public class Door055Dogs : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;

	public GameObject plate;
	public GameObject knife;
	public GameObject jar;
	public GameObject switchLevelRegion;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void AddedPlate () {
		if( gameManager.GetDoorState() == GameManager.DoorState.Static ) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if( activeItem != null && activeItem.name.Equals( "PlateItem" ) ) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
				controller.tutorialAnimator.SetInteger("State", 4);
				plate.SetActive( true );
				AudioSource.PlayClipAtPoint( gameManager.sndTouch, Vector3.zero);
				knife.collider.enabled = true;
				jar.collider.enabled = true;
			}
			else if( activeItem != null && activeItem.name.Equals( "Jar" ) ) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint( gameManager.sndTouch, Vector3.zero);
				plate.GetComponent<tk2dSprite>().SetSprite( "plate-with-food" );
				gameObject.GetComponent<tk2dSprite>().SetSprite( "dogs2" );
				collider.enabled = false;
				OpenThisDoor();
			}
			else {
				AudioSource.PlayClipAtPoint( gameManager.sndRoar, Vector3.zero);
			}
		}
	}

	void OpenThisDoor (){
		switchLevelRegion.transform.localPosition = new Vector3( 0.08f, 0.5f, 0 );
		controller.OpenDoor();
		// The saved last-opened room only ever rises, so replaying an earlier room never lowers
		// it. The default of 1 applies when nothing was saved yet.
		if( PlayerPrefs.GetInt( "LastOpenedRoomID", 1 ) < 56 ) {
			PlayerPrefs.SetInt( "LastOpenedRoomID", 56 );
		}
		PlayerPrefs.SetInt( "Room056State", 1 );
		PlayerPrefs.Save();
		enabled = false;
	}
}
