/*
 * OnUp switches the sprite to stairs_2 and then disables this component.
 */
using UnityEngine;

public class Door033Stairs : MonoBehaviour {

    public void OnUp()
    {
        gameObject.GetComponent<tk2dSprite>().SetSprite("stairs_2");
        enabled = false;
    }
}
