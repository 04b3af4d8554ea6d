/*
 * Shows and hides the map over 0.5-second tweens. ShowMap moves the map to (0, 0, -3) and scales
 * it to 1, enabling the collider only when the scale tween ends. HideMap moves it to (1.26, -0.23,
 * -3) and scales it to zero. After that it deactivates the map and calls OpenThisDoor, which opens
 * the door and saves progress.
 */
using UnityEngine;

public class Door063Map : MonoBehaviour {

    public GameObject mapItem;
    public RoomController controller;

    private GameManager gameManager;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ShowMap() {
        controller.tutorialAnimator.SetInteger("State", 0);
        gameObject.SetActive(true);
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
        LeanTween.moveLocal(gameObject, new Vector3(0, 0, -3), 0.5f);
        LeanTween.scale(gameObject, new Vector3(1, 1, 1), 0.5f).setOnComplete(() => {
            // The map becomes clickable only after it is fully shown.
            collider.enabled = true;
            controller.tutorialAnimator.SetInteger("State", 7);
        });
    }

    public void HideMap() {
        controller.tutorialAnimator.SetInteger("State", 0);
        LeanTween.moveLocal(gameObject, new Vector3(1.26f, -0.23f, -3), 0.5f);
        AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
        LeanTween.scale(gameObject, Vector3.zero, 0.5f).setOnComplete(() => {
            gameObject.SetActive(false);
            OpenThisDoor();
        });
        // mapItem is hidden immediately, while the map itself is deactivated only after its tween.
        mapItem.SetActive(false);
    }

    /// <summary>
    /// Raises LastOpenedRoomID to at least 64 without lowering it, marks Room064State, saves and
    /// disables this component.
    /// </summary>
    private void OpenThisDoor() {
        controller.OpenDoor();
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 64) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 64);
        }
        PlayerPrefs.SetInt("Room064State", 1);
        PlayerPrefs.Save();
        enabled = false;
    }
}
