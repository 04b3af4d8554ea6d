/*
 * Removes a helmet with a click: it fades out over 0.5 seconds, and only then deactivates and
 * enables the cap's collider, so Door030Cap can be clicked only after the helmet is gone.
 */
using UnityEngine;

public class Door030Helmet : MonoBehaviour {

    private GameManager gameManager;
    public RoomController controller;
    public GameObject cap;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void TakeHelmet()
    {
        controller.tutorialAnimator.SetInteger("State", 0);
        AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
        collider.enabled = false;
        LeanTween.alpha(gameObject, 0, 0.5f).setOnComplete(() =>
        {
            gameObject.SetActive(false);
            cap.collider.enabled = true;
            controller.tutorialAnimator.SetInteger("State", 3);
        });
    }
}
