/*
 * Removes the chains with a "Tools" item while the door is static. The item is consumed and the
 * chains fade over 0.5 seconds. The fade's callback opens the door, moves the level-switch region,
 * raises LastOpenedRoomID to at least 65 and saves. Any other item plays sndDz.
 */
using UnityEngine;

public class Door064Chains : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject switchLevelRegion;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void RemoveChaines() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Tools")) {
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 0);
                // The collider and component are disabled right away, so the fade cannot be
                // started twice. The door opens only when the fade ends.
                LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() => {
                    OpenThisDoor();
                });
                collider.enabled = false;
                enabled = false;
            } else if (item != null) {
                AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
            }
        }
    }

    private void OpenThisDoor() {
        // The level-switch region is repositioned before the door opens.
        switchLevelRegion.transform.localPosition = new Vector3(0.85f, 0.72f, 0);
        controller.OpenDoor();
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 65) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 65);
        }
        PlayerPrefs.SetInt("Room065State", 1);
        PlayerPrefs.Save();
        enabled = false;
    }
}
