/*
 * Each valve calls CheckValves after it turns. The code 2, 5, 1, 3 is checked across valves 0 to 3
 * in order, and each matched prefix sets tutorial state 3, 4 or 5. A full match opens the door,
 * unlocks room 14 and disables the lever's collider.
 */
using UnityEngine;

public class Door013Controller : MonoBehaviour
{
	public Door013Valve[] valve;
	public RoomController controller;
	private GameManager gameManager;
	public GameObject lever;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CheckValves()
	{
		if (this.valve[0].value == 2)
		{
			this.controller.tutorialAnimator.SetInteger("State", 3);
			if (this.valve[1].value == 5)
			{
				this.controller.tutorialAnimator.SetInteger("State", 4);
				if (this.valve[2].value == 1)
				{
					this.controller.tutorialAnimator.SetInteger("State", 5);
					if (this.valve[3].value == 3)
					{
						this.controller.tutorialAnimator.SetInteger("State", 0);
						this.OpenThisDoor();
						this.lever.collider.enabled = false;
					}
				}
			}
		}
		else
		{
			// Only a wrong first valve resets the state to 2. A wrong later valve keeps the last
			// state set: valve 0 at 2 and valve 1 at 4 leave state 3.
			this.controller.tutorialAnimator.SetInteger("State", 2);
		}
	}

	private void OpenThisDoor()
	{
		this.controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 14)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 14);
		}
		PlayerPrefs.SetInt("Room014State", 1);
		PlayerPrefs.Save();
	}
}
