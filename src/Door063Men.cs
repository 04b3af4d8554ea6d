/*
 * Accepts a "Glass" item while the door is static. The glass is consumed, the sprite becomes "2"
 * and the map is shown. The dialog is hidden and the collider disabled, so the exchange happens
 * once.
 */
using UnityEngine;

public class Door063Men : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;

    public GameObject map;
    public GameObject dialog;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void TakeWater() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Glass")) {
                AudioSource.PlayClipAtPoint(gameManager.sndMenHmm, Vector3.zero);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<tk2dSprite>().SetSprite("2");
                controller.tutorialAnimator.SetInteger("State", 6);
                map.SetActive(true);
                dialog.SetActive(false);
                collider.enabled = false;
            }
        }
    }
}
