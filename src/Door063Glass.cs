/*
 * Fills the glass when "Water" is used on it while the door is static. The water item is consumed,
 * the sprite becomes "glass_full" and the glass's PickedItem is enabled so it can be picked up.
 * This component is then disabled so the fill happens once.
 */
using UnityEngine;

public class Door063Glass : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void PressGlass() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Water")) {
                AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<tk2dSprite>().SetSprite("glass_full");
                gameObject.GetComponent<PickedItem>().enabled = true;
                enabled = false;
            }
        }
    }
}
