/*
 * On release, the renderer is made visible and this component is disabled.
 */
using UnityEngine;

public class Door014Tape : MonoBehaviour
{
	public void OnUp()
	{
		base.renderer.enabled = true;
		base.enabled = false;
	}
}
