using UnityEngine;

public class Door033Stairs : MonoBehaviour {

    public Door033Stairs() {
    }

    public void OnUp()
    {
        gameObject.GetComponent<tk2dSprite>().SetSprite("stairs_2");
        enabled = false;
    }
}
