/*
 * Breaks the glass when the Bug item is used on it while the door is static. The item is consumed,
 * the sprite changes and the tutorial moves to state 4. The collider and component are then
 * disabled so this happens once; other items do nothing.
 */
using UnityEngine;

public class Door058Glass : MonoBehaviour {
	
	public RoomController controller;
	GameManager gameManager;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void CrashGlass () {
		if( gameManager.GetDoorState() == GameManager.DoorState.Static ) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if( activeItem != null ) {
				if( activeItem.name.Equals( "Bug" ) ) {
					gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
					gameObject.GetComponent<tk2dSprite>().SetSprite( "broken_glass" );
					controller.tutorialAnimator.SetInteger("State", 4);
					AudioSource.PlayClipAtPoint( gameManager.sndTick, Vector3.zero);
					AudioSource.PlayClipAtPoint( gameManager.sndGlass, Vector3.zero);
					collider.enabled = false;
					enabled = false;
				}
			}
		}
	}
}
