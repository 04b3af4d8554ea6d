/*
 * Runs a vertical drag that pulls down a stair. Pressing subscribes UpdateBtnPosition to the UI
 * manager's per-input update, with the same guarded subscribe and unsubscribe as the other drag
 * controls. Only Y follows the touch, and it is capped at a local Y of 1.07. Pulling below 0.9
 * swaps this object for the stair object and plays a sound. One second later, OpenThisDoor opens
 * the door and records progress in PlayerPrefs.
 */
using UnityEngine;

public class Door061Stair : tk2dUIBaseItemControl {
    public tk2dUIManager uiManager;
    private bool isBtnActive;
    private GameManager gameManager;
    public RoomController controller;

    public GameObject stair;

    /// <summary>
    /// The touch-to-object gap captured in ButtonDown, so the object keeps its grip point instead
    /// of jumping to the finger.
    /// </summary>
    private Vector3 offset = Vector3.zero;
    public GameObject switchLevelRegion;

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
        // X and Z are restored from the transform, so only Y moves.
        newPos.x = transform.position.x;
        newPos.z = transform.position.z;
        transform.position = newPos;
        // Above 1.07 is clamped, 0.9–1.07 is left as dragged, and below 0.9 completes. For
        // example, 1.2 becomes 1.07, while 0.85 completes.
        if (transform.localPosition.y > 1.07f) {
            transform.localPosition = new Vector3(transform.localPosition.x, 1.07f, transform.localPosition.z);
        } else {
            if (transform.localPosition.y < 0.9f) {
                ButtonRelease();
                controller.tutorialAnimator.SetInteger("State", 0);
                gameObject.SetActive(false);
                stair.SetActive(true);
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
                Invoke("OpenThisDoor", 1);
                enabled = false;
            }
        }
    }

    /// <summary>
    /// Moves the level-switch region, opens the door, and raises LastOpenedRoomID to at least 62.
    /// It never lowers a higher stored value, so a stored 70 stays 70. It then marks Room062State
    /// and saves.
    /// </summary>
    private void OpenThisDoor() {
        switchLevelRegion.transform.localPosition = new Vector3(0.08f, 1, -3);
        controller.OpenDoor();
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 62) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 62);
        }
        PlayerPrefs.SetInt("Room062State", 1);
        PlayerPrefs.Save();
    }

    Vector3 CalculateNewPos() {
        Vector2 touchPos = uiItem.Touch.position;
        Camera uiCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
        // The depth is the object's distance from the UI camera, so the converted point lies in
        // the object's plane. Z is then forced to the object's own Z.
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
        // The click plays on every press, even though the handler is subscribed only once.
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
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
