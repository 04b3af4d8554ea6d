/*
 * Runs a timing puzzle on a wall panel, acting only while the door state is Static. A click with
 * the Tool item consumes it, hides this sprite and shows wall2. The next click starts the
 * Door029Slider loop and turns the warning sprite green. The click after that stops the slider: it
 * opens the room if the slider stopped between local Y 0.9 and 1.1, and otherwise buzzes and
 * rearms. Update drives the tutorial hint while the slider runs.
 */
using UnityEngine;

public class Door029Wall : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;
    public GameObject wall2;
    public GameObject warning;
    public GameObject slider;
    /// <summary>
    /// True while the slider is running after a start click; cleared on a missed stop so that the
    /// next click restarts the loop.
    /// </summary>
    private bool isUsed;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenWall()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {

            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Tool"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Vector3.zero);
                renderer.enabled = false;
                wall2.SetActive(true);
                return;
            }

            // A hidden sprite means the Tool step is done, and with isUsed false this click starts
            // the slider instead of stopping it.
            if (!renderer.enabled && !isUsed)
            {
                isUsed = true;
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndBeep2, Vector3.zero);
                warning.GetComponent<tk2dSprite>().SetSprite("warning_green");
                slider.GetComponent<Door029Slider>().MoveSlider();
                return;
            }
            // Stops the slider where it is; a stop at 1.0 opens the door, a stop at 0.85 or 1.2
            // misses.
            LeanTween.cancel(slider);
            if (slider.transform.localPosition.y >= 0.9f)
            {
                if (slider.transform.localPosition.y <= 1.1f)
                {
                    OpenThisDoor();
                    collider.enabled = false;
                    return;
                }
            }
            AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
            // With isUsed cleared, the next click restarts the slider from the point where it was
            // stopped.
            isUsed = false;
            controller.tutorialAnimator.SetInteger("State", 3);
        }
    }

    void OpenThisDoor()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        controller.OpenDoor();
        // Only raises the saved furthest room. A stored 12 becomes 30, and so does a missing key,
        // which reads as 1; a stored 34 stays.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 30)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 30);
        }
        PlayerPrefs.SetInt("Room030State", 1);
        PlayerPrefs.Save();
        // Disabling stops Update from changing the hint again.
        enabled = false;
    }

    void Update()
    {
        if (isUsed)
        {
            // This hint window, 0.8 to 1.1, reaches lower than the 0.9 to 1.1 window that OpenWall
            // accepts.
            if (slider.transform.localPosition.y >= 0.8f)
            {
                if (slider.transform.localPosition.y <= 1.1f)
                {
                    controller.tutorialAnimator.SetInteger("State", 3);
                    return;
                }
            }
            controller.tutorialAnimator.SetInteger("State", 0);
        }
    }
}
