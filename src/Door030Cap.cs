/*
 * Removes a cap with a click: the cap fades out while handlerItem fades in, and the handle item's
 * collider is enabled and hint 3 set only after its fade ends.
 */
using UnityEngine;

public class Door030Cap : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject handlerItem;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OpenCap()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
        // Disabled at once so that further clicks cannot restart the fades.
        collider.enabled = false;
        LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() => { gameObject.SetActive(false); });
        LeanTween.alpha(handlerItem, 1, 0.6f).setOnComplete(() => {
            handlerItem.collider.enabled = true;
            controller.tutorialAnimator.SetInteger("State", 3);
        });
    }

}
