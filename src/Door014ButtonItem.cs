/*
 * On release, the linked button object is activated and this component is disabled.
 */
using UnityEngine;

public class Door014ButtonItem : MonoBehaviour
{
	public GameObject button;

	public void OnUp()
	{
		this.button.SetActive(true);
		base.enabled = false;
	}
}
