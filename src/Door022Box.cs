/*
 * Counts touches made with the active item named Hummer while the door state is Static; the first
 * such touch swaps in the broken-door sprite, and the second consumes the item, slides this object
 * down, enables the lever object's collider and disables this component.
 */
using UnityEngine;

public class Door022Box : MonoBehaviour
{
	public RoomController controller;

	GameManager gameManager;
	/// <summary>
	/// Number of qualifying touches so far; 1 shows the broken sprite, and 2 or more finishes the
	/// box.
	/// </summary>
	int i;
	public GameObject leverItem;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void TouchBox ()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Static) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("Hummer")) {
				AudioSource.PlayClipAtPoint (gameManager.sndBlow, Vector3.zero);
				i++;
				if (i == 1) {
					gameObject.GetComponent<tk2dSprite> ().SetSprite ("broken-door");
				} else if (i >= 2) {
					controller.tutorialAnimator.SetInteger ("State", 0);
					gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
					GetComponent<Collider> ().enabled = false;
					// Tutorial state 4 is set only after the 0.5 s slide has finished.
					LeanTween.moveLocalY (gameObject, -1.2f, 0.5f).setOnComplete (() => {
						controller.tutorialAnimator.SetInteger ("State", 4);
					});
					leverItem.GetComponent<Collider> ().enabled = true;
					enabled = false;
				}
			}
		}
	}
}
