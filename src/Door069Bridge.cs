/*
 * Counts boards placed on the bridge. Each Board item used is consumed and adds one, and the fifth
 * raises the puzzle to local y 0.25 over 1 s, with a beep on arrival.
 */
using UnityEngine;

public class Door069Bridge : MonoBehaviour
{
	private GameManager gameManager;
	public RoomController controller;
	private int i;
	public GameObject puzzle;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClickBridge()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
        {
            PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();
            if (pickedItem != null)
            {
                if (pickedItem.name.Equals("Board"))
                {
					AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
					i++;
					// i starts at 0, so boards 1 to 4 only play the touch sound. At i = 5 the
					// collider and script turn off, so no further boards are taken.
					if (i >= 5)
					{
						AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
						LeanTween.moveLocalY(puzzle, 0.25f, 1f).setOnComplete(() =>
                        {
                            AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
                        });
						collider.enabled = false;
						enabled = false;
					}
                }
            }
        }
	}
}
