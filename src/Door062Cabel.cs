/*
 * Connects a cable by dragging a wire. When the active item is "Cabel" and the switcher is off,
 * the renderer hides. If the Door062Lamp on this object is already disabled, wire1 is shown and
 * Update starts stretching and rotating it toward the pointer every frame. When dot comes within
 * 0.5 world units of red, the connection completes and the sprite becomes "cabel_1". OnRelease
 * hides the wire if it was in use.
 */
using UnityEngine;

public class Door062Cabel : MonoBehaviour {

    public GameObject wire1;
    public GameObject red;
    public GameObject dot;

    private GameManager gameManager;
    public RoomController controller;

    private float angle;
    private Vector3 mousePosition;

    /// <summary>
    /// True while wire1 tracks the pointer in Update. It is set by OnDown and cleared by OnRelease.
    /// </summary>
    private bool isUsed = false;
    public Door062Switcher switcher;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OnDown() {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();

            if (item != null && item.name.Equals("Cabel")) {
                if (!switcher.isActive) {
                    renderer.enabled = false;
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                    item.Deselect();
                    // The wire only starts once Door062Lamp on this object is disabled, which its
                    // second knife branch does.
                    if (!gameObject.GetComponent<Door062Lamp>().enabled) {
                        controller.tutorialAnimator.SetInteger("State", 7);
                        wire1.SetActive(true);
                        isUsed = true;
                    }
                }
            }
        }
    }

    public void OnRelease() {
        if (isUsed) {
            wire1.SetActive(false);
            isUsed = false;
            // The tutorial returns to state 4 unless the sprite id is 6.
            if (gameObject.GetComponent<tk2dSprite>().spriteId != 6) {
                controller.tutorialAnimator.SetInteger("State", 4);
            }
        }
    }

    void Update() {
        if (isUsed) {
            mousePosition = Input.mousePosition;
            mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
            // Vector2.Angle is unsigned (0–180), so the sign depends on whether the pointer is
            // above the wire's origin. For example, a pointer directly right gives 0 and Z = 90,
            // and one up-left at 135 gives 225.
            angle = Vector2.Angle(Vector2.right, mousePosition - wire1.transform.position);
            wire1.transform.eulerAngles = new Vector3(0, 0,
                wire1.transform.position.y < mousePosition.y ? angle + 90 : -angle + 90);

            float distance = Vector2.Distance(mousePosition, wire1.transform.position);
            // The wire's length follows the pointer through its Y scale, so a distance of 2.5
            // gives a Y scale of 2.5.
            wire1.transform.localScale = new Vector3(1, distance, 1);
            // On connection, OnRelease hides the wire and the inventory is cleaned up. The
            // collider is then disabled, so this runs once.
            if (Vector2.Distance(dot.transform.position, red.transform.position) < 0.5f) {
                OnRelease();
                gameManager.GetInventoryController().CleanUp();
                controller.tutorialAnimator.SetInteger("State", 2);
                collider.enabled = false;
                gameObject.GetComponent<tk2dSprite>().SetSprite("cabel_1");
                gameObject.renderer.enabled = true;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
            }
        }
    }
}
