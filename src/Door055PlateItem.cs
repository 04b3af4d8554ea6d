/*
 * On release, sets the plain plate sprite and disables itself.
 */
using UnityEngine;

public class Door055PlateItem : MonoBehaviour {

	public void OnUp(){
		gameObject.GetComponent<tk2dSprite>().SetSprite( "plate" );
		enabled = false;
	}
}
