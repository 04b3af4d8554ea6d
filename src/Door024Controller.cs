/*
 * Sets tutorial state 5 once all three oil sprites are fully opaque, otherwise state 3.
 */
using UnityEngine;

public class Door024Controller : MonoBehaviour
{
	public tk2dSprite[] oil;
	public RoomController controller;
	
	public void Tutorial ()
	{
		if (oil [0].color.a >= 1 && oil [1].color.a >= 1 && oil [2].color.a >= 1) {
			controller.tutorialAnimator.SetInteger ("State", 5);  
		} else {
			controller.tutorialAnimator.SetInteger ("State", 3);
		}
	}
}
