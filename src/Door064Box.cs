/*
 * Opens the box with an "AxeItem" while the door is static. The axe is consumed, the box sprite
 * changes, and the box cover and tools are revealed. The collider and this component are then
 * disabled so it runs once.
 */
using UnityEngine;

public class Door064Box : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;

    public GameObject boxCover;
    public GameObject tools;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenBox() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("AxeItem")) {
                AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<tk2dSprite>().SetSprite("box_2");
                boxCover.SetActive(true);
                tools.SetActive(true);
                collider.enabled = false;
                enabled = false;
            }
        }
    }
}
