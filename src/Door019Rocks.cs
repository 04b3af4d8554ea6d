/*
 * Two-step puzzle on the rocks. Using DynamiteItem on them shows the dynamite; a later click with
 * any other item, or none, lights it. After a second, the rocks are blown, the door opens and room
 * 20 is recorded.
 */
using UnityEngine;

public class Door019Rocks : MonoBehaviour 
{
	public RoomController		controller;

	private GameManager			gameManager;

	public GameObject			dynamite;
	public GameObject			swithLevelRegion;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void MakeDynamite()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.name.Equals("DynamiteItem"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				dynamite.SetActive(true);
				this.enabled = false;
			}
			else
			if (dynamite.activeSelf)
			{
				// The collider is turned off so repeat clicks cannot start another fuse during the
				// one-second delay.
				controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(gameManager.sndMatches, Vector3.zero);
				gameObject.collider.enabled = false;
				// Invoke finds the method by its name string, so renaming OpenThisDoor breaks this
				// call.
				Invoke("OpenThisDoor", 1f);
			}
		}
	}

	private void OpenThisDoor()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndBlow, Vector3.zero);
		dynamite.SetActive(false);
		gameObject.GetComponent<tk2dSprite>().SetSprite("rocks2");
		gameObject.collider.enabled = false;
		swithLevelRegion.transform.localPosition = new Vector3(-0.18f, 0.9f, 9f);

		controller.OpenDoor();

		// LastOpenedRoomID only rises, here to 20, and Room020State is set before saving.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 20)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 20);
		}
		PlayerPrefs.SetInt("Room020State", 1);
		PlayerPrefs.Save();
	}
}
