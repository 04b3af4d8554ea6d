/*
 * Fades a door and each of its direct children out or in over one second with LeanTween, plays a
 * sound and notifies GameManager that the door opened or closed.
 */
using UnityEngine;

public class DoorBaseControl : MonoBehaviour
{
    public event System.Action OnDoorOpened;

    private GameManager gameManager;

	// Use this for initialization
	void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void OpenDoor()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndMachineOpen, Vector3.zero);
        // The door is deactivated only when its fade completes, so the fade stays visible while it
        // runs.
        LeanTween.alpha(gameObject, 0.0f, 1.0f).setOnComplete(() =>
        {
            gameObject.SetActive(false);
        });

        // Each direct child gets its own fade and is deactivated when that fade ends.
        foreach (Transform child in transform)
        {
            LeanTween.alpha(child.gameObject, 0.0f, 1.0f).setOnComplete(() =>
            {
                child.gameObject.SetActive(false);
            });
        }

        gameManager.CallOnDoorOpened();
    }

    public void CloseDoor()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndMachineOpen, Vector3.zero);

        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(true);
        }

        // The door's alpha rises to 1 over one second, and the door is set active again when that
        // completes.
        LeanTween.alpha(gameObject, 1.0f, 1.0f).setOnComplete(() =>
        {
            gameObject.SetActive(true);
        });

        gameManager.CallOnDoorClosed();
    }
}
