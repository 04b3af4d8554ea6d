/*
 * Takes the cork only once. It enables its PickedItem and the nozzle collider, then rotates the
 * cork 90 degrees over half a second. Only when that tween completes is its own collider
 * re-enabled and the PickedItem clicked.
 */
using UnityEngine;

public class Door056Cork : MonoBehaviour {

	public GameObject nozzle;
	public RoomController controller;
	GameManager gameManager;
	
	private bool isUsed;
	
	void Start () {
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}
	
	public void TakeCork () {
		if( !isUsed ) {
			isUsed = true;
			gameObject.GetComponent<PickedItem> ().enabled = true;
			nozzle.collider.enabled = true;
			collider.enabled = false;
			AudioSource.PlayClipAtPoint( gameManager.sndPushToInventory, Vector3.zero );
			LeanTween.rotateZ( gameObject, 90, 0.5f )
					 .setOnComplete( () => { collider.enabled = true; gameObject.GetComponent<PickedItem>().Click(); } );
			enabled = false;
		}
	}
}
