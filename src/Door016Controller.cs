/*
 * The six rotating parts are checked in order after each change, and each correct prefix sets
 * tutorial states 2 to 6. When all six are right, the field is hidden and deactivated. The door
 * opens half a second later, unlocking room 17.
 */
using UnityEngine;

public class Door016Controller : MonoBehaviour
{
	public Door016RotatePart[] parts;
	public Door016Field fieldController;
	public RoomController controller;

	public void CheckParts()
	{
		if (this.parts[0].isRight)
		{
			this.controller.tutorialAnimator.SetInteger("State", 2);
			if (this.parts[1].isRight)
			{
				this.controller.tutorialAnimator.SetInteger("State", 3);
				if (this.parts[2].isRight)
				{
					this.controller.tutorialAnimator.SetInteger("State", 4);
					if (this.parts[3].isRight)
					{
						this.controller.tutorialAnimator.SetInteger("State", 5);
						if (this.parts[4].isRight)
						{
							this.controller.tutorialAnimator.SetInteger("State", 6);
							if (this.parts[5].isRight)
							{
								this.controller.tutorialAnimator.SetInteger("State", 0);
								this.fieldController.Hide();
								this.fieldController.gameObject.SetActive(false);
								// Invoke finds OpenThisDoor by its string name, so renaming the
								// method requires changing this string.
								base.Invoke("OpenThisDoor", 0.5f);
							}
						}
					}
				}
			}
		}
		else
		{
			// Only a wrong first part sets state 1; a wrong later part keeps the last state
			// reached.
			this.controller.tutorialAnimator.SetInteger("State", 1);
		}
	}

	private void OpenThisDoor()
	{
		this.controller.OpenDoor();
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 17)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 17);
		}
		PlayerPrefs.SetInt("Room017State", 1);
		PlayerPrefs.Save();
	}
}
