/*
 * On release, sets the sprite to "taburet_2" and disables this component.
 */
using UnityEngine;

public class Door061StoolItem : MonoBehaviour {

    public void OnUp() {
        gameObject.GetComponent<tk2dSprite>().SetSprite("taburet_2");
        enabled = false;
    }
}
