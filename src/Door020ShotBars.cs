/*
 * Fires the Rocket item at the bars. A flash fades in and out while the bars fade away; then the
 * bars are hidden, the door opens and room 21 is recorded.
 */
using UnityEngine;

public class Door020ShotBars : MonoBehaviour 
{
	public RoomController		controller;

	private GameManager			gameManager;

	public GameObject			flash;

	public GameObject			swithLevelRegion;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ShotForBars()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if (item != null && item.name.Equals("Rocket"))
			{

				controller.tutorialAnimator.SetInteger("State", 0);

				AudioSource.PlayClipAtPoint(gameManager.sndGun, Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// The flash rises in 0.3 s, then the bars fade over 0.5 s while the flash fades
				// over 1 s, so the door opens about 1.3 s after the shot.
				LeanTween.alpha(flash, 1f, 0.3f).setOnComplete(()=>{
					LeanTween.alpha(gameObject, 0f, 0.5f);
					LeanTween.alpha(flash, 0f, 1f).setOnComplete(()=>{
						this.gameObject.SetActive(false);
						OpenThisDoor();
					});
				});
				this.enabled = false;
			}
		}
	}

	private void OpenThisDoor()
	{
		swithLevelRegion.transform.localPosition = new Vector3(0f, -0.5f, 9f);
		controller.OpenDoor();

		// Raises the saved room index to 21 only if it is lower.
		if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 21)
		{
			PlayerPrefs.SetInt("LastOpenedRoomID", 21);
		}
		PlayerPrefs.SetInt("Room021State", 1);
		PlayerPrefs.Save();
	}
}
