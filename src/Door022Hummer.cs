/*
 * On release, swaps to the hummer_invetary sprite and disables this component.
 */
using UnityEngine;

public class Door022Hummer : MonoBehaviour
{
	public void OnUp ()
	{
		gameObject.GetComponent<tk2dSprite> ().SetSprite ("hummer_invetary");
		enabled = false;
	}
}
