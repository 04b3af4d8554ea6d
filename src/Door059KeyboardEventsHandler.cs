/*
 * When the keyboard controller reports a valid value, opens the door through the RoomController on
 * this same GameObject. It then closes the keyboard by toggling it and saves room 60 progress.
 */
using UnityEngine;

public class Door059KeyboardEventsHandler : MonoBehaviour
{
    public KeyboardController keyboardController;

    GameManager gameManager;

    // Use this for initialization
    void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
    }

    void  OnEnable()
    {
        // The subscription is skipped if no keyboard controller is assigned, and the handler then
        // never fires.
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered += ValidValueEntered;
        }
    }
    void  OnDisable()
    {
        if (keyboardController)
        {
            keyboardController.OnValidValueEntered -= ValidValueEntered;
        }
    }

    public void ValidValueEntered() {
        gameObject.GetComponent<RoomController>().OpenDoor( );
        keyboardController.ToggleKeyboard( );
		if( PlayerPrefs.GetInt( "LastOpenedRoomID", 1 ) < 60 ) {
			PlayerPrefs.SetInt( "LastOpenedRoomID", 60 );
		}
		PlayerPrefs.SetInt( "Room060State", 1 );
		PlayerPrefs.Save();
    }
}
