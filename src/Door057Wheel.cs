/*
 * Runs the wheel swap while the jack is shown and the car is lifted. The key item removes the
 * wheel, reveals the cover and enables the wheel item's collider. The wheel item puts the wheel
 * back and hides the cover. The key on the visible wheel with sprite id 3 consumes the key and
 * re-enables the jack's collider so the car can be lowered.
 */
using UnityEngine;

public class Door057Wheel : MonoBehaviour {
	
	public GameObject jack;
	public GameObject wheelItem;
	public GameObject cover;
	public RoomController controller;
	GameManager gameManager;

	private bool wheelIsOff;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void PressWhell () {
		if( jack.renderer.enabled && jack.GetComponent<Door057Jack>().isLift ) {
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if( !wheelIsOff && activeItem != null && activeItem.name.Equals( "KeyItem" ) ) {

				// Here the key is only deselected, not extracted, so it remains available for the
				// final tightening step.
				activeItem.Deselect();
				AudioSource.PlayClipAtPoint( gameManager.sndMagic, Vector3.zero);
				cover.SetActive( true );
				wheelIsOff = true;
				controller.tutorialAnimator.SetInteger("State", 6);
				gameObject.renderer.enabled = false;
				gameObject.GetComponent<tk2dSprite>().SetSprite( "wheel" );
				wheelItem.collider.enabled = true;
			}
			else if( activeItem != null && activeItem.name.Equals( "WheelItem" ) ) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
				AudioSource.PlayClipAtPoint( gameManager.sndTouch, Vector3.zero);
				controller.tutorialAnimator.SetInteger("State", 2);
				gameObject.renderer.enabled = true;
				cover.SetActive( false );
			}
			else if( renderer.enabled && gameObject.GetComponent<tk2dSprite>().spriteId == 3 && activeItem != null && activeItem.name.Equals( "KeyItem" ) ) {
				gameManager.GetInventoryController().GetActiveCell().ExtractItem( true );
				AudioSource.PlayClipAtPoint( gameManager.sndMagic, Vector3.zero);
				controller.tutorialAnimator.SetInteger("State", 3);
				jack.collider.enabled = true;
				collider.enabled = false;
				enabled = false;
			}
		}
	}
}
