/*
 * Checks the lamp puzzle after each button press. Tutorial picks a hint state from the buttons'
 * isActive flags and then calls OpenDoor, which opens the room only when lamps[0..5] all show
 * sprite id 0 and the door is Static. lamps needs at least six entries, and entries 0 to 4 must
 * carry a Door031Button.
 */
using UnityEngine;

public class Door031Controller : MonoBehaviour {

    public GameObject[] lamps;

    private GameManager gameManager;
    public RoomController controller;
    public GameObject portal;
    public GameObject swithLevelRegion;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenDoor()
    {
        if (lamps[0].GetComponent<tk2dSprite>().spriteId == 0 && lamps[1].GetComponent<tk2dSprite>().spriteId == 0 && lamps[2].GetComponent<tk2dSprite>().spriteId == 0 && lamps[3].GetComponent<tk2dSprite>().spriteId == 0 && lamps[4].GetComponent<tk2dSprite>().spriteId == 0 && lamps[5].GetComponent<tk2dSprite>().spriteId == 0 && gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            // Opens through the RoomController on this same object, not through the controller
            // field.
            GetComponent<RoomController>().OpenDoor();
            // The exit region is moved and progress for room 32 saved only after the portal has
            // faded in; the saved furthest room is never lowered.
            LeanTween.alpha(portal, 1, 0.5f).setOnComplete(() => {
                swithLevelRegion.transform.localPosition = new Vector3(0f, -0.2f, -2f);

                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 32)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 32);
                }
                PlayerPrefs.SetInt("Room032State", 1);
                PlayerPrefs.Save();
            });
            // The lamp colliders turn off at once, so no further press can change a solved board.
            lamps[0].collider.enabled = false;
            lamps[1].collider.enabled = false;
            lamps[2].collider.enabled = false;
            lamps[3].collider.enabled = false;
            lamps[4].collider.enabled = false;
            lamps[5].collider.enabled = false;
        }
    }

    /// <summary>
    /// Each step that matches the pattern active, active, inactive, active, inactive overwrites the
    /// hint with the next state, 2 through 6. For example, buttons 0, 1 and 2 all active stop at 3.
    /// If button 0 is inactive, the hint is 1.
    /// </summary>
    public void Tutorial()
    {
        if (lamps[0].GetComponent<Door031Button>().isActive)
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            if (lamps[1].GetComponent<Door031Button>().isActive)
            {
                controller.tutorialAnimator.SetInteger("State", 3);
                if (!lamps[2].GetComponent<Door031Button>().isActive)
                {
                    controller.tutorialAnimator.SetInteger("State", 4);
                    if (lamps[3].GetComponent<Door031Button>().isActive)
                    {
                        controller.tutorialAnimator.SetInteger("State", 5);
                        if (!lamps[4].GetComponent<Door031Button>().isActive)
                        {
                            controller.tutorialAnimator.SetInteger("State", 6);
                        }
                    }
                }
            }
        }
        else
        {
            controller.tutorialAnimator.SetInteger("State", 1);
        }
        OpenDoor();
    }
}
