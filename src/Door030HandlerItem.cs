/*
 * OnUp switches the sprite to hand_invent and then disables this component.
 */
using UnityEngine;

public class Door030HandlerItem : MonoBehaviour {

    public void OnUp()
    {
        gameObject.GetComponent<tk2dSprite>().SetSprite("hand_invent");
        enabled = false;
    }
}
