/*
 * Knocks one board off with the StickFullItem while the door is Static. The board drops to local Y
 * -1.5 and fades, then deactivates and asks Door032controller to re-check the boards.
 */
using UnityEngine;

public class Door032Board : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;
    public Door032controller doorController;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void DeleteBoard()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("StickFullItem"))
            {
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
                LeanTween.moveLocalY(gameObject, -1.5f, 0.5f).setOnComplete(() =>
                {
                    // Deactivating before CheckBoard matters, because that check reads activeSelf.
                    // The item is not consumed here; Door032controller extracts it when it opens
                    // the door.
                    gameObject.SetActive(false);
                    doorController.CheckBoard();
                });
                LeanTween.alpha(gameObject, 0, 0.4f);
                enabled = false;
            }
        }

    }
}
