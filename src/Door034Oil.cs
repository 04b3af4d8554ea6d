/*
 * Handles the oil in a torch chain with Door034Lamp. A TorchItem dipped here becomes TorchOil, the
 * lamp turns that into TorchFlamed, and bringing TorchFlamed back here consumes it and opens the
 * room. Neither branch checks the door state.
 */
using UnityEngine;

public class Door034Oil : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;
    public GameObject room2;
    public GameObject swithLevelRegion;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void TouchOil()
    {

        PickedItem item = gameManager.GetInventoryController().GetActiveItem();
        if (item != null && item.name.Equals("TorchItem"))
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
            item.stateOnSelect = 4;
            item.GetComponent<tk2dSprite>().SetSprite("torch_oil");
            item.name = "TorchOil";
            item.Deselect();
        }
        else if (item != null && item.name.Equals("TorchFlamed"))
        {
            gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
            AudioSource.PlayClipAtPoint(gameManager.sndMatches, Vector3.zero);
            controller.tutorialAnimator.SetInteger("State", 0);
            // Opening the room, moving the exit region and saving progress for room 35 all wait
            // until room2 has faded in; the saved furthest room is only ever raised.
            LeanTween.alpha(room2, 1, 0.5f).setOnComplete(() => {
                controller.OpenDoor();
                swithLevelRegion.transform.localPosition = new Vector3(-0.4f, -0.8f, -1);
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 35)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 35);
                }
                PlayerPrefs.SetInt("Room035State", 1);
                PlayerPrefs.Save();
                enabled = false;
            });
        }
    }
}
