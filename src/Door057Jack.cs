/*
 * Handles the jack, only while the door is static. Using the jack item consumes it and shows the
 * jack. Later presses on the visible jack first lift the car, then lower it. Lifting tilts the car
 * wrapper to 355 degrees and enables the key item's collider. Lowering returns the wrapper to 0,
 * fades the jack out and then opens the door, saving room 58 progress.
 */
using UnityEngine;

public class Door057Jack : MonoBehaviour {

	public RoomController controller;
	GameManager gameManager;

	public GameObject carWrapper;
	public GameObject keyItem;
	public GameObject switchLevelRegion;
	/// <summary>
	/// Door057Wheel reads this to check that the car is lifted. It stays true after lowering.
	/// </summary>
	public bool isLift;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void PressJack () {
		if( gameManager.GetDoorState() == GameManager.DoorState.Static ) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if( activeItem != null && activeItem.name.Equals( "JackItem" ) ) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
				AudioSource.PlayClipAtPoint( gameManager.sndTick, Vector3.zero);
				gameObject.renderer.enabled = true;
			}
			else if( gameObject.renderer.enabled ){
				if( !isLift ) {
					isLift = true;
					LiftCar();
				}
				else {
					DownCar();
				}
			}
		}
	}

	void LiftCar () {
		controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint( gameManager.sndClick2, Vector3.zero );
		LeanTween.rotateZ( carWrapper, 355, 0.2f ).setOnComplete( () => { controller.tutorialAnimator.SetInteger("State", 4); } );
		keyItem.collider.enabled = true;
		// LiftCar disables the jack's collider, so the lowering press needs it turned back on.
		// Door057Wheel does this after the key tightens the wheel.
		collider.enabled = false;
	}

	void DownCar () {
		controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint( gameManager.sndClick2, Vector3.zero);
		LeanTween.rotateZ( carWrapper, 0, 0.2f ).setOnComplete( () => {
			LeanTween.alpha( gameObject, 0, 0.5f ).setOnComplete( () => {
				OpenThisDoor();
			});
		});
		collider.enabled = false;
		enabled = false;
	}

	void OpenThisDoor (){
		switchLevelRegion.transform.localPosition = new Vector3( 0, 0, -5 );
		controller.OpenDoor();
		if( PlayerPrefs.GetInt( "LastOpenedRoomID", 1 ) < 58 ) {
			PlayerPrefs.SetInt( "LastOpenedRoomID", 58 );
		}
		PlayerPrefs.SetInt( "Room058State", 1 );
		PlayerPrefs.Save();
		enabled = false;
	}
}
