/*
 * Opens the door once puzzles 0 to 4 all have their renderers enabled. This object then rises to
 * local y 6.5 over 1 s, and on arrival the level switch region is moved into place and the room
 * controller opens the door.
 */
using UnityEngine;

public class Door069CheckPuzzles : MonoBehaviour
{
	public GameObject[] puzzles;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject switchLevelRegion;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void Check()
	{
		if (puzzles[0].renderer.enabled && puzzles[1].renderer.enabled && puzzles[2].renderer.enabled && puzzles[3].renderer.enabled && puzzles[4].renderer.enabled)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
			LeanTween.moveLocalY(gameObject, 6.5f, 1f).setOnComplete(() =>
            {
                OpenThisDoor();
            });
		}
	}

	void OpenThisDoor()
    {
		switchLevelRegion.transform.localPosition = new Vector3(-0.19f, 0f, 0f);
        controller.OpenDoor();
    }
}
