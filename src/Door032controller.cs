/*
 * Tracks the three boards of room 32. After each removal it sets hint 7, 8 or 9 according to how
 * many leading boards are gone, and it opens the door once boards 0, 1 and 2 are all inactive.
 */
using UnityEngine;

public class Door032controller : MonoBehaviour {

    public GameObject[] board;

    public RoomController controller;
    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CheckBoard()
    {
        // The boards are checked in order, so if a later board is gone while board 0 remains, the
        // hint is still 7.
        if (!board[0].activeSelf)
        {
            controller.tutorialAnimator.SetInteger("State", 8);
            if (!board[1].activeSelf)
            {
                controller.tutorialAnimator.SetInteger("State", 9);
                if (!board[2].activeSelf)
                {
                    OpenThisDoor();
                }
            }
        }
        else
        {
            controller.tutorialAnimator.SetInteger("State", 7);
        }
    }

    void OpenThisDoor()
    {

        if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            // Removes the item in the active inventory cell before opening. The door opens only if
            // the state is Static at this moment.
            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
            controller.tutorialAnimator.SetInteger("State", 0);
            controller.OpenDoor();

            if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 33)
            {
                PlayerPrefs.SetInt("LastOpenedRoomID", 33);
            }
            PlayerPrefs.SetInt("Room033State", 1);
            PlayerPrefs.Save();

            enabled = false;
        }
    }
}
