/*
 * Releasing the scrap closes the box and hides the button.
 */
using UnityEngine;

public class Door021Scrap : MonoBehaviour 
{
	public Door021Box			boxController;

	public GameObject			button;

	public void OnUp()
	{
		boxController.isShowTutorial = true;
		boxController.ClickBox();
		// Set after ClickBox, because ClickBox does nothing while isUsed is true.
		boxController.isUsed = true;
		button.SetActive(false);
		boxController.enabled = false;
		this.enabled = false;
	}
}
