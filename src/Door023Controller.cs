using UnityEngine;

/// <summary>
/// Checks eight rotating parts in order and drives the tutorial animator to show progress. The
/// state becomes one more than the number of leading correct parts, or 1 if the first part is
/// wrong; e.g. parts 0 to 2 right and part 3 wrong gives state 4. When all eight are right, it
/// marks the puzzle as ended, swaps the three icons to their second sprites, hides and deactivates
/// the field, and opens the door one second later.
/// </summary>
public class Door023Controller : MonoBehaviour
{
	public Door023Field fieldController;
	public RoomController controller;
	public GameObject[] icons;
	/// <summary>
	/// Read by the field's Hide callback, which restores tutorial state 9 only while this is false.
	/// </summary>
	public bool isEnd;

	public void CheckParts ()
	{
		if (fieldController.parts [0].isRight) {
			controller.tutorialAnimator.SetInteger ("State", 2);
			if (fieldController.parts [1].isRight) {
				controller.tutorialAnimator.SetInteger ("State", 3);
				if (fieldController.parts [2].isRight) {
					controller.tutorialAnimator.SetInteger ("State", 4);
					if (fieldController.parts [3].isRight) {
						controller.tutorialAnimator.SetInteger ("State", 5);
						if (fieldController.parts [4].isRight) {
							controller.tutorialAnimator.SetInteger ("State", 6);
							if (fieldController.parts [5].isRight) {
								controller.tutorialAnimator.SetInteger ("State", 7);
								if (fieldController.parts [6].isRight) {
									controller.tutorialAnimator.SetInteger ("State", 8);
									if (fieldController.parts [7].isRight) {
										isEnd = true;
										icons [0].GetComponent<tk2dSprite> ().SetSprite ("rocket2");
										icons [1].GetComponent<tk2dSprite> ().SetSprite ("electricity2");
										icons [2].GetComponent<tk2dSprite> ().SetSprite ("radar2");
										fieldController.Hide ();
										controller.tutorialAnimator.SetInteger ("State", 0);
										Invoke ("OpenThisDoor", 1f);
										fieldController.gameObject.SetActive (false);
									}
								}
							}
						}
					}
				}
			}
		} else {
			controller.tutorialAnimator.SetInteger ("State", 1);
		}
	}

	void OpenThisDoor ()
	{
		controller.OpenDoor ();
		// Room 24 progress: LastOpenedRoomID is raised to 24 only if it is lower.
		if (PlayerPrefs.GetInt ("LastOpenedRoomID", 1) < 24) {
			PlayerPrefs.SetInt ("LastOpenedRoomID", 24);
		}
		PlayerPrefs.SetInt ("Room024State", 1);
		PlayerPrefs.Save ();
	}
}
