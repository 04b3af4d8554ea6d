/*
 * Fits the StickItem onto a metal piece while the door is Static. The item is consumed,
 * stickMetalItem is shown in place of this object, and the rope's collider is enabled so that
 * Door032Rope becomes the next step, with hint 5.
 */
using UnityEngine;

public class Door032Metal : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;
    public GameObject stickMetalItem;
    public GameObject rope;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void AddedMetalStick()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            PickedItem item = gameManager.GetInventoryController().GetActiveItem();
            if (item != null && item.name.Equals("StickItem"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
                stickMetalItem.SetActive(true);
                gameObject.SetActive(false);
                rope.collider.enabled = true;
                controller.tutorialAnimator.SetInteger("State", 5);
                enabled = false;
            }
        }
    }
}
