/*
 * When released, the object shows the "Handler" sprite and disables this component.
 */
using UnityEngine;

public class Door011TakeHandlerItem : MonoBehaviour
{
	public void OnUp()
	{
		base.gameObject.GetComponent<tk2dSprite>().SetSprite("Handler");
		base.enabled = false;
	}
}
