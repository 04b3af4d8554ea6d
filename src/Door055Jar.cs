/*
 * Lets the knife open the jar. OnDown enables the jar's PickedItem when the knife is the active
 * item. OpenJar, while the door is static, consumes the knife, shows the open sprite, calls the
 * PickedItem's Click and then disables this component.
 */
using UnityEngine;

public class Door055Jar : MonoBehaviour {

	GameManager gameManager;
	public RoomController controller;

	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void OpenJar () {
		if( gameManager.GetDoorState() == GameManager.DoorState.Static ) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if( activeItem == null ) return;
			if( activeItem.name.Equals( "Knife" ) ) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
				gameObject.GetComponent<tk2dSprite>().SetSprite( "jar_open" );
				AudioSource.PlayClipAtPoint( gameManager.sndBeep, Vector3.zero);
				gameObject.GetComponent<PickedItem>().Click();
				enabled = false;
			}
		}
	}

	public void OnDown(){
		PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
		if( activeItem != null ) {
			if( activeItem.name.Equals( "Knife" ) ) {
				gameObject.GetComponent<PickedItem>().enabled = true;
			}
		} 
	}
}
