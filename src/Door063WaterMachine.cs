/*
 * Works as a drag-to-shake water machine. OnDown records the world position of the press and
 * starts tracking. Once the pointer moves more than 0.5 world units from that point, the machine
 * rocks to 3 degrees and back, and the drag ends. The collider stays off until the rocking
 * finishes, so each drag counts as at most one shake. The second shake reveals the water and
 * disables the machine.
 */
using UnityEngine;

public class Door063WaterMachine : MonoBehaviour {

    private bool isUsed;
    private Vector2 prePos;
    /// <summary>
    /// Counts shakes. It is incremented before the rocking callbacks run, so the callbacks see the
    /// updated count.
    /// </summary>
    private int i;
    public GameObject water;

    private GameManager gameManager;
    public RoomController controller;

    void Start() {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OnDown() {
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
        prePos = Input.mousePosition;
        prePos = Camera.main.ScreenToWorldPoint(prePos);
        isUsed = true;
    }

    public void OnRelease() {
        isUsed = false;
    }

    void Update() {
        if (isUsed) {
            Vector2 temp = Input.mousePosition;
            temp = Camera.main.ScreenToWorldPoint(temp);
            // The distance is measured from the press point, not from the previous frame.
            if (Vector2.Distance(prePos, temp) > 0.5f) {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
                LeanTween.rotateZ(gameObject, 3, 0.2f).setOnComplete(() => {
                    AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
                    LeanTween.rotateZ(gameObject, 0, 0.2f).setOnComplete(() => {
                        // After the first shake i is 1, so the collider is re-enabled. After the
                        // second shake i is 2, so the water appears.
                        if (i >= 2) {
                            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                            water.SetActive(true);
                            controller.tutorialAnimator.SetInteger("State", 2);
                            enabled = false;
                            collider.enabled = false;
                        } else {
                            collider.enabled = true;
                            controller.tutorialAnimator.SetInteger("State", 1);
                        }
                    });
                });
                i++;
                // Tracking stops and the collider turns off until the nested tween re-enables it
                // or finishes the step.
                OnRelease();
                collider.enabled = false;
            }
        }
    }
}
