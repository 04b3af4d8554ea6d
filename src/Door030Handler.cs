/*
 * Accepts the HandlerItem from the inventory and mounts a handle on the door.
 */
using UnityEngine;

public class Door030Handler : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedHandler()
    {
        // Needs the Static door state and HandlerItem as the active item. It then consumes the
        // item, shows the handle, enables Door030MoveHandler so the handle can be turned, and
        // disables itself.
        if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("HandlerItem"))
            {
                controller.tutorialAnimator.SetInteger("State", 6);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.renderer.enabled = true;
                gameObject.GetComponent<Door030MoveHandler>().enabled = true;
                enabled = false;
            }
        }
    }
}
