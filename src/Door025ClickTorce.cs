/*
 * On release, once PickedItem is enabled, hides the renderer and disables itself.
 */
using UnityEngine;

public class Door025ClickTorce : MonoBehaviour
{
	public void OnUp ()
	{
		if (gameObject.GetComponent<PickedItem> ().enabled) {
			gameObject.GetComponent<Renderer> ().enabled = false;
			enabled = false;
		}
	}
}
