/*
 * Uses a "StoolItem" from the inventory while the door is static. It makes the stool visible and
 * enables the scrap item's collider so it can be clicked. It then disables its own collider and
 * this component, so it runs only once.
 */
using UnityEngine;

public class Door061Stool : MonoBehaviour {
    public RoomController controller;

    private GameManager gameManager;
    public GameObject scrapItem;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedStool() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("StoolItem")) {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 4);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                scrapItem.collider.enabled = true;
                renderer.enabled = true;
                collider.enabled = false;
                enabled = false;
            }
        }
    }
}
