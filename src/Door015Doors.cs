/*
 * Each frame this sprite copies the door sprite's alpha, and its colour is forced to white.
 */
using UnityEngine;

public class Door015Doors : MonoBehaviour
{
	public tk2dSprite door;

	private void Update()
	{
		base.gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, this.door.color.a);
	}
}
