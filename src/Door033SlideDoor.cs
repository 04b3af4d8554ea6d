/*
 * Handles clicks on the hatch in two phases. While its sprite is visible, a click fades it out,
 * then hides it, enables the collider on stairsItem and sets hint 3. After that, clicking with
 * StairsItem while the door is Static consumes the item, shows the stairs, moves the exit region,
 * opens the room and saves progress for room 34.
 */
using UnityEngine;

public class Door033SlideDoor : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;
    public GameObject stairs;
    public GameObject swithLevelRegion;
    public GameObject stairsItem;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenHatch()
    {

        // The first phase ignores the door state and always returns, so the item branch can be
        // reached only once the renderer is off.
        if (renderer.enabled)
        {
            controller.tutorialAnimator.SetInteger("State", 0);
            AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
            LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() =>
            {
                renderer.enabled = false;
                stairsItem.collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 3);
            });
            return;
        }

        if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {

            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("StairsItem"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                stairs.SetActive(true);
                swithLevelRegion.transform.localPosition = new Vector3(-0.1f, -0.92f, -1f);
                controller.OpenDoor();
                if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 34)
                {
                    PlayerPrefs.SetInt("LastOpenedRoomID", 34);
                }
                PlayerPrefs.SetInt("Room034State", 1);
                PlayerPrefs.Save();
                enabled = false;
                return;
            }
        }
    }
}
