/*
 * Breaks the glass with a "Bit" item while the door is static. The bit is consumed, the glass
 * object deactivated and the axe item's collider enabled so the axe can be picked up. This
 * component is then disabled so it runs once.
 */
using UnityEngine;

public class Door064Glass : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;

    public GameObject axeItem;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void CrashGlass() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Bit")) {
                AudioSource.PlayClipAtPoint(gameManager.sndGlass, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.SetActive(false);
                axeItem.collider.enabled = true;
                enabled = false;
            }
        }
    }
}
