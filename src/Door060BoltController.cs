/*
 * Opens the door once both bolts are deactivated. The gas drag is released and hidden, then the
 * door opens, room 61 progress is saved and this component is disabled.
 */
using UnityEngine;

public class Door060BoltController : MonoBehaviour {

	public GameObject topBolt;
	public GameObject bottomBolt;
	public GameObject gas;
	GameManager gameManager;
	public RoomController controller;

	// Use this for initialization
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void CheckBolts() {
		if( !bottomBolt.activeSelf && !topBolt.activeSelf ) {
			// ButtonRelease unsubscribes the drag and hides the flame before the gas object goes
			// inactive.
			gas.GetComponent<Door060Gas>().ButtonRelease();
			gas.SetActive( false );
			OpenThisDoor();
		}
	}

	public void OpenThisDoor(){
		controller.OpenDoor();
		if( PlayerPrefs.GetInt( "LastOpenedRoomID", 1 ) < 61 ) {
			PlayerPrefs.SetInt( "LastOpenedRoomID", 61 );
		}
		PlayerPrefs.SetInt( "Room061State", 1 );
		PlayerPrefs.Save();
		enabled = false;
	}
}
