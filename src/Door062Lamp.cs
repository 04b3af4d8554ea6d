/*
 * Handles knife use on the lamp in two stages while the door is static. In the first, with the
 * light off, the switcher off and the lamp visible, the knife is deselected and the lamp renderer
 * hidden. In the second, with the switcher still off, the knife is consumed and the sprite becomes
 * "provod_1". This stage also enables the cable collider and Door062Cabel, then disables this
 * component. Any other item plays sndDz.
 */
using UnityEngine;

public class Door062Lamp : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;

    public Door062Switcher switcher;
    public GameObject cabel;
    public GameObject wire1;
    public GameObject light;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickLamp() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();

            if (item != null && item.name.Equals("Knife") && !light.activeSelf && !switcher.isActive && gameObject.renderer.enabled) {
                item.Deselect();
                controller.tutorialAnimator.SetInteger("State", 4);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                gameObject.renderer.enabled = false;
            } else if (item != null && item.name.Equals("Knife") && !switcher.isActive) {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                gameObject.GetComponent<tk2dSprite>().SetSprite("provod_1");
                controller.tutorialAnimator.SetInteger("State", 6);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                gameObject.renderer.enabled = true;
                cabel.collider.enabled = true;
                gameObject.GetComponent<Door062Cabel>().enabled = true;
                enabled = false;
            } else if (item != null) {
                AudioSource.PlayClipAtPoint(gameManager.sndDz, Vector3.zero);
            }
        }
    }
}
