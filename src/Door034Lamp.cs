/*
 * Lights an oiled torch at a lamp. If the active item is TorchOil, it is renamed TorchFlamed,
 * given sprite torch_flamed and stateOnSelect 3, and then deselected. The rename matters because
 * Door034Oil matches items by name.
 */
using UnityEngine;

public class Door034Lamp : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void TouchLamp()
    {

        PickedItem item = gameManager.GetInventoryController().GetActiveItem();
        if (item != null && item.name.Equals("TorchOil"))
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
            item.stateOnSelect = 3;
            item.GetComponent<tk2dSprite>().SetSprite("torch_flamed");
            item.name = "TorchFlamed";
            item.Deselect();
        }
    }
}
