/*
 * Ties the Rope item on while the door is Static. It consumes the item, shows stickFullItem in
 * place of this object, sets hint 6 and disables itself. Door032Board later looks for an active
 * item named StickFullItem.
 */
using UnityEngine;

public class Door032Rope : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;
    public GameObject stickFullItem;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedRope()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("Rope"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                stickFullItem.SetActive(true);
                gameObject.SetActive(false);
                controller.tutorialAnimator.SetInteger("State", 6);
                enabled = false;
            }
        }
    }
}
