/*
 * Two inventory items used in order on the can open the door. CanItem shows the can, reveals the
 * knife and sets tutorial state 1. Knife then switches to the can2 sprite and fades smoke in over
 * 1 s, then fades the bear out over 0.5 s before opening the door and saving progress. Nothing
 * happens unless the door state is Static, and any other item is left in the inventory.
 */
using UnityEngine;

public class Door068Can : MonoBehaviour
{
	private GameManager gameManager;
	public RoomController controller;
	public GameObject smoke, bear, knife;
	public GameObject switchLevelRegion;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickCan()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (pickedItem != null)
            {
                if (pickedItem.name.Equals("CanItem"))
                {
					AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					controller.tutorialAnimator.SetInteger("State", 1);
					renderer.enabled = true;
					knife.SetActive(true);
                }
                else if (pickedItem.name.Equals("Knife"))
                {
					AudioSource.PlayClipAtPoint(gameManager.sndClick, Vector3.zero);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					gameObject.GetComponent<tk2dSprite>().SetSprite("can2");
					controller.tutorialAnimator.SetInteger("State", 0);
					// Because the completions are nested, the door opens only after both fades
					// finish.
					LeanTween.alpha(smoke, 1f, 1f).setOnComplete(() =>
                    {
                        LeanTween.alpha(bear, 0f, 0.5f).setOnComplete(() =>
                        {
                            OpenThisDoor();
                        });
                    });
                }
            }
        }
	}
	
	private void OpenThisDoor()
    {
        switchLevelRegion.transform.localPosition = Vector3.zero;
        controller.OpenDoor();

        // Progress only rises: the stored room ID becomes 69 only if it was lower, and a missing
        // key counts as 1.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 69)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 69);
        }

        PlayerPrefs.SetInt("Room069State", 1);
        PlayerPrefs.Save();
		enabled = false;
    }

    public void BearRoar()
    {
    	AudioSource.PlayClipAtPoint(gameManager.sndRoar, Vector3.zero);
    }
}
