/*
 * Toggles a two-position switch on each press. Case 1 turns it off and case 2 turns it on. Each
 * press plays a click and picks a tutorial state from the lamp's visibility and sprite id, the
 * cable's Y scale and the box and knife state. In the on position, with lamp sprite id 6, the
 * indicator turns green, the switch locks, and the door opens after one second. isActive is read
 * by Door062Lamp and Door062Cabel to block their actions while the switch is on.
 */
using UnityEngine;

public class Door062Switcher : MonoBehaviour {
    public GameObject light;
    public GameObject sparkle;
    public GameObject lamp;
    public GameObject red;
    public GameObject box;
    public GameObject knife;
    public GameObject cable;

    /// <summary>
    /// The switch is on after a case 2 press and off after a case 1 press.
    /// </summary>
    public bool isActive;
    public RoomController controller;

    /// <summary>
    /// Selects the case for the next press, starting at 1. Case 1 sets it to 2 and case 2 resets it
    /// to 1.
    /// </summary>
    private int i = 1;
    private GameManager gameManager;
    void Start(){
         gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    public void Switch() {
        AudioSource.PlayClipAtPoint(gameManager.sndClick2, Vector3.zero);
        switch (i) {
            case 1:
                if (!lamp.renderer.enabled) {
                    controller.tutorialAnimator.SetInteger("State", 4);
                } else if (lamp.GetComponent<tk2dSprite>().spriteId == 5) {
                    sparkle.SetActive(false);
                    // A cable whose Y scale is exactly 1 selects state 6, and any other scale
                    // selects 4.
                    if (cable.transform.localScale.y == 1) {
                        controller.tutorialAnimator.SetInteger("State", 6);
                    } else {
                        controller.tutorialAnimator.SetInteger("State", 4);
                    }
                } else {
                    light.SetActive(false);
                    // These three tests can all be false, for example with the box hidden and a
                    // knife Y scale of 1 handled by the first test. In that case the tutorial
                    // state is left unchanged.
                    if ((!box.activeSelf && knife.transform.localScale.y == 1)) {
                        controller.tutorialAnimator.SetInteger("State", 3);
                    } else if (box.activeSelf) {
                        controller.tutorialAnimator.SetInteger("State", 1);
                    } else if (knife.transform.localScale.y != 1) {
                        controller.tutorialAnimator.SetInteger("State", 4);
                    }
                }
                isActive = false;
                i++;
                break;
            case 2:
                if (!lamp.renderer.enabled) {
                    controller.tutorialAnimator.SetInteger("State", 2);
                } else if (lamp.GetComponent<tk2dSprite>().spriteId == 5) {
                    sparkle.SetActive(true);
                    controller.tutorialAnimator.SetInteger("State", 2);
                } else if (lamp.GetComponent<tk2dSprite>().spriteId == 6) {
                    red.GetComponent<tk2dSprite>().SetSprite("green");
                    // The collider and component are disabled, so further presses cannot reach
                    // Switch through this object.
                    collider.enabled = false;
                    controller.tutorialAnimator.SetInteger("State", 0);
                    Invoke("OpenThisDoor", 1);
                    enabled = false;
                } else {
                    light.SetActive(true);
                    controller.tutorialAnimator.SetInteger("State", 2);
                }
                isActive = true;
                i = 1;
                break;
        }
    }

    /// <summary>
    /// Opens the door, raises LastOpenedRoomID to at least 63 without lowering it, marks
    /// Room063State and saves.
    /// </summary>
    private void OpenThisDoor() {
        controller.OpenDoor();
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 63) {
            PlayerPrefs.SetInt("LastOpenedRoomID", 63);
        }
        PlayerPrefs.SetInt("Room063State", 1);
        PlayerPrefs.Save();
    }
}
