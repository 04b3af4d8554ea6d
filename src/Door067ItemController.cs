/*
 * Tracks how many bag items have been taken and opens the door once all five are gone, saving
 * progress toward room 68.
 */
using UnityEngine;

public class Door067ItemController : MonoBehaviour
{
	public GameObject[] item;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject switchLevelRegion;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void CheckItem()
	{
		// Only the leading run of inactive items counts, in index order. With items 0 and 1 gone
		// but 2 still shown, the tutorial state ends at 5; if item 0 is still shown it is 3
		// whatever the rest are. The item array needs at least five entries.
		if (!item[0].activeSelf)
		{
			controller.tutorialAnimator.SetInteger("State", 4);
			if (!item[1].activeSelf)
			{
				controller.tutorialAnimator.SetInteger("State", 5);
				if (!item[2].activeSelf)
				{
					controller.tutorialAnimator.SetInteger("State", 6);
					if (!item[3].activeSelf)
					{
						controller.tutorialAnimator.SetInteger("State", 7);
						if (!item[4].activeSelf)
						{
							controller.tutorialAnimator.SetInteger("State", 0);
							OpenThisDoor();
						}
					}
				}
			}
		}
		else
		{
			controller.tutorialAnimator.SetInteger("State", 3);
		}
	}

	void OpenThisDoor()
    {
		switchLevelRegion.transform.localPosition = new Vector3(-0.1f, -0.3f, 0f);
        controller.OpenDoor();

        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 68)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 68);
        }

        PlayerPrefs.SetInt("Room068State", 1);
        PlayerPrefs.Save();
		enabled = false;
    }
}
