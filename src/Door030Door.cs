/*
 * Clamps a sliding door each frame: the object named LeftDoor stays at or below border on X, and
 * any other door stays at or above it. Once past X 2.0, the other door calls
 * handlerController.OnRelease and then disables itself, so that call happens only once.
 */
using UnityEngine;

public class Door030Door : MonoBehaviour {

    public float border;
    public Door030MoveHandler handlerController;

    void Update()
    {
        if (name.Equals("LeftDoor"))
        {
            if (transform.localPosition.x > border)
            {
                transform.localPosition = new Vector3(border, transform.localPosition.y, 0);
            }
        }
        else
        {
            if (transform.localPosition.x < border)
            {
                transform.localPosition = new Vector3(border, transform.localPosition.y, 11);
            }

            if (transform.localPosition.x > 2.0f)
            {
                handlerController.OnRelease();
                enabled = false;
            }

        }
    }

}
