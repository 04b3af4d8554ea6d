/*
 * Drops this object when the device is shaken while room 32 is active, then makes it pickable.
 */
using UnityEngine;

public class Door032ShakePhone : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    private bool isUse;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void DropStick()
    {

        // isUse makes the drop happen only once, even though Update keeps firing until the tween
        // ends and disables the component.
        if (!isUse)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            isUse = true;
            LeanTween.moveLocalY(gameObject, -1.85f, 0.5f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                gameObject.GetComponent<PickedItem>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 2);
                enabled = false;
            });
        }
    }

    void Update()
    {

        if (gameManager.GetActiveRoomId() == 32)
        {

            // Input.acceleration is in g, so a still device reads about 1 from gravity. For
            // example, (1.5, 1, 1) has a magnitude of about 2.06 and triggers the drop, while
            // (1.2, 1, 1.2) at about 1.97 does not.
            double shakeThreshold = 2f;

            Vector3 accelerator = Input.acceleration;
            float x = accelerator.x;
            float y = accelerator.y;
            float z = accelerator.z;

            float acceleration = Mathf.Sqrt(x * x + y * y + z * z);

            if (acceleration >= shakeThreshold)
            {

                DropStick();
            }
        }
    }

}
