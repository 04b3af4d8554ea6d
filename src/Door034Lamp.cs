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

        PickedItem itemName = gameManager.GetInventoryController().GetActiveItem();
        if (itemName != null && itemName.name.Equals("TorchOil"))
        {
            controller.tutorialAnimator.SetInteger("State", 2);
            AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
            itemName.stateOnSelect = 3;
            itemName.GetComponent<tk2dSprite>().SetSprite("torch_flamed");
            itemName.name = "TorchFlamed";
            itemName.Deselect();
        }
    }
}
