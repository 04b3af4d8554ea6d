/*
 * Runs the scrap-and-chain step as a rotation control. AddedScrap uses the "ScrapItem" from the
 * inventory to make the scrap object visible. Once the scrap is shown, pressing the control
 * subscribes UpdateBtnPosition to the UI manager's per-input update, so dragging turns this object
 * around Z. ButtonRelease and OnDisable remove that handler, and isBtnActive guards against
 * subscribing it twice. When the local Z angle enters the 355–360 band, the scrap and chain fade
 * out, the ceiling door sprite changes and the stair item appears.
 */
using UnityEngine;

public class Door061Scrap : tk2dUIBaseItemControl {
    public tk2dUIManager uiManager;
    /// <summary>
    /// True while UpdateBtnPosition is subscribed to OnInputUpdate. Both unsubscribe paths check it
    /// first.
    /// </summary>
    private bool isBtnActive;
    private GameManager gameManager;
    public RoomController controller;

    private bool isUsed = false;
    public GameObject scrap;
    public GameObject chain;
    public GameObject ceilingDoor;
    public GameObject stairItem;

    /// <summary>
    /// The gap between the object's Euler angles and the touch-derived vector at press time. It is
    /// added back in CalculateNewPos so that dragging continues from the current angle.
    /// </summary>
    private Vector3 offset = Vector3.zero;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    void OnEnable() {
        if (uiItem) {
            uiItem.OnDown += ButtonDown;
            uiItem.OnRelease += ButtonRelease;
        }
    }

    void OnDisable() {
        if (uiItem) {
            uiItem.OnDown -= ButtonDown;
            uiItem.OnRelease -= ButtonRelease;
        }
        if (isBtnActive) {
            // Instance is read only after Instance__NoCreate is non-null, so the handler is
            // removed only from a manager that already exists.
            if (tk2dUIManager.Instance__NoCreate != null) {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition() {
        // Only the Z component of the computed vector is applied. The X and Y Euler angles are
        // copied back from the transform unchanged.
        Vector3 newPos = CalculateNewPos();
        newPos.y = transform.eulerAngles.y;
        newPos.x = transform.eulerAngles.x;
        transform.eulerAngles = newPos;
        // Unity reports local Euler angles in the range 0–360. Angles above 7 and up to 350 snap
        // back to 7, 0–7 and 350–355 pass unchanged, and 355–360 completes the step. For example,
        // z = 12 becomes 7, while z = 357 finishes.
        if (uiItem.transform.localEulerAngles.z <= 350f) {
            if (uiItem.transform.localEulerAngles.z > 7f) {
                uiItem.transform.localEulerAngles = new Vector3(0, 0, 7);
            }
        } else if (uiItem.transform.localEulerAngles.z >= 355f) {
            if (uiItem.transform.localEulerAngles.z <= 360f) {
                // The drag ends and the collider is disabled first, so the fade cannot be
                // interrupted by another press.
                ButtonRelease();
                collider.enabled=false;
                AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
                LeanTween.alpha(scrap, 0, 0.5f);
                // The tutorial moves to state 0 right away, and the chain fade's callback later
                // sets state 7 after hiding this object and revealing the stair.
                LeanTween.alpha(chain, 0, 0.5f).setOnComplete(() => {
                    gameObject.SetActive(false);
                    ceilingDoor.GetComponent<tk2dSprite>().SetSprite("door_2");
                    stairItem.SetActive(true);
                    controller.tutorialAnimator.SetInteger("State", 7);
                });
                controller.tutorialAnimator.SetInteger("State", 0);
            }
        }
    }

    Vector3 CalculateNewPos() {
        Vector3 touchPos = uiItem.Touch.position;
        Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 pos = uiCamera.ScreenToWorldPoint(
            new Vector3(touchPos.z, touchPos.x, touchPos.y)) / 2;
        pos += offset;
        return pos;
    }

    public void ButtonDown() {
        // A press starts a drag only after AddedScrap has activated the scrap.
        if (scrap.activeSelf) {
            if (!isBtnActive) {
                tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
            }
            isBtnActive = true;
            offset = Vector3.zero;
            Vector3 pos = CalculateNewPos();
            offset = transform.eulerAngles - pos;
        }
    }

    public void ButtonRelease() {
        if (isBtnActive) {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }

    public void AddedScrap() {
        // The scrap is accepted only while the door is static and not already placed.
        // ExtractItem(true) removes it from the active inventory cell.
        if (gameManager.GetDoorState() == GameManager.DoorState.Static && !scrap.activeSelf) {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("ScrapItem")) {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                controller.tutorialAnimator.SetInteger("State", 6);
                AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                scrap.SetActive(true);
            }
        }
    }
}
