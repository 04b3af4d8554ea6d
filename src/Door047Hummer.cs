/*
 * On release, switches the sprite to "hamer" and disables this component.
 */
using UnityEngine;

public class Door047Hummer : MonoBehaviour
{
	public void OnUp(){
		this.gameObject.GetComponent<tk2dSprite>().SetSprite("hamer");
		this.enabled = false;
	}
}
