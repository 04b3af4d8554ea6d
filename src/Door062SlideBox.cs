/*
 * Runs a horizontal drag that slides a box aside. Pressing subscribes UpdateBtnPosition to the UI
 * manager's per-input update, with the same guarded subscribe and unsubscribe as the other drag
 * controls. Only X follows the touch, and it is capped at a local X of -2.4. Dragging past -2.7
 * tweens the box to -3.2, deactivates it and enables the knife's collider.
 */
using UnityEngine;

public class Door062SlideBox : tk2dUIBaseItemControl {
    public tk2dUIManager uiManager;
    private bool isBtnActive;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject knife;

    /// <summary>
    /// The touch-to-object gap from ButtonDown, added in CalculateNewPos so the box does not jump.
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
            if (tk2dUIManager.Instance__NoCreate != null) {
                tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
            }
            isBtnActive = false;
        }
    }

    void UpdateBtnPosition() {
        Vector3 newPos = CalculateNewPos();
        // Y and Z are restored from the transform, so only X moves.
        newPos.y = transform.position.y;
        newPos.z = transform.position.z;
        transform.position = newPos;
        // For example, -2.3 snaps to -2.4, -2.5 stays as dragged, and -2.8 triggers the slide-out.
        if (transform.localPosition.x > -2.4f) {
            transform.localPosition = new Vector3(-2.4f, transform.localPosition.y, transform.localPosition.z);
        } else {
            if (transform.localPosition.x < -2.7f) {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
                // The object is deactivated only after the 0.5-second slide, when the tutorial is
                // also set to state 2.
                LeanTween.moveLocalX(gameObject, -3.2f, 0.5f).setOnComplete(() => {
                    controller.tutorialAnimator.SetInteger("State", 2);
                    gameObject.SetActive(false);
                });
                knife.collider.enabled = true;
                // Disabling the component runs OnDisable, which removes the per-input handler
                // because isBtnActive is still true.
                enabled = false;
            }
        }
    }

    Vector3 CalculateNewPos() {
        Vector2 touchPos = uiItem.Touch.position;
        Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        Vector3 pos = uiCamera.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y,
            transform.position.z - uiCamera.transform.position.z));
        pos.z = transform.position.z;
        pos += offset;
        return pos;
    }

    public void ButtonDown() {
        if (!isBtnActive) {
            tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
        }
        isBtnActive = true;
        offset = Vector3.zero;
        Vector3 pos = CalculateNewPos();
        offset = transform.position - pos;
    }

    public void ButtonRelease() {
        if (isBtnActive) {
            tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
        }
        isBtnActive = false;
    }
}
