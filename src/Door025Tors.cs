/*
 * Assembles a figure from five inventory items. While the door is Static, touching with
 * LeftFootItem, RightFootItem, LeftHandItem, RightHandItem or HelmItem consumes that item and
 * activates the matching obj entry, 0 to 4. After every touch, whether or not an item fitted, the
 * tutorial state is updated. Once all five entries are active, this object's PickedItem is enabled
 * and this component turns off.
 */
using UnityEngine;

public class Door025Tors : MonoBehaviour
{
	public RoomController controller;
	
	GameManager gameManager;
	public GameObject[] obj;
	public GameObject[] items;
	public GameObject men;
	public GameObject stand;

	// Use this for initialization
	void Start ()
	{
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	public void AddedItems ()
	{
		if (gameManager.GetDoorState () == GameManager.DoorState.Static) {
			PickedItem item = gameManager.GetInventoryController ().GetActiveItem ();
			if (item != null && item.name.Equals ("LeftFootItem")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				obj [0].SetActive (true);
			} else if (item != null && item.name.Equals ("RightFootItem")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				obj [1].SetActive (true);
			} else if (item != null && item.name.Equals ("LeftHandItem")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				obj [2].SetActive (true);
			} else if (item != null && item.name.Equals ("RightHandItem")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				obj [3].SetActive (true);
			} else if (item != null && item.name.Equals ("HelmItem")) {
				AudioSource.PlayClipAtPoint (gameManager.sndTick, Vector3.zero);
				gameManager.GetInventoryController ().GetActiveCell ().ExtractItem (true);
				obj [4].SetActive (true);
			}
			CheckMen ();
		}
	}

	void CheckMen ()
	{
		Tutorial ();
		if (obj [0].activeSelf && obj [1].activeSelf && obj [2].activeSelf && obj [3].activeSelf && obj [4].activeSelf) {
			gameObject.GetComponent<PickedItem> ().enabled = true;
			enabled = false;
		}
	}

	/// <summary>
	/// Points the tutorial at the first items entry that is still present and active, using states
	/// 2 to 6 for indices 0 to 4. Destroyed entries compare equal to null and are skipped. If no
	/// entry qualifies, the state is left unchanged.
	/// </summary>
	void Tutorial ()
	{
		if (items [0] != null && items [0].activeSelf) {
			controller.tutorialAnimator.SetInteger ("State", 2);
		} else if (items [1] != null && items [1].activeSelf) {
			controller.tutorialAnimator.SetInteger ("State", 3);
		} else if (items [2] != null && items [2].activeSelf) {
			controller.tutorialAnimator.SetInteger ("State", 4);
		} else if (items [3] != null && items [3].activeSelf) {
			controller.tutorialAnimator.SetInteger ("State", 5);
		} else if (items [4] != null && items [4].activeSelf) {
			controller.tutorialAnimator.SetInteger ("State", 6);
		}
	}
}
