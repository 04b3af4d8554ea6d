/*
 * Opens the door when the hammer item is used on the hole.
 */
using UnityEngine;

public class Door047Hole : MonoBehaviour
{
	public RoomController controller;
	GameManager gameManager;
	public GameObject switchLevelRegion;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void HitHole(){
		if(gameManager.GetDoorState()==GameManager.DoorState.Static)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			// The hammer is consumed; the door opens and the level switch region moves only after
			// the half-second fade finishes.
			if(activeItem!=null && activeItem.name.Equals("HummerItem")){
				controller.tutorialAnimator.SetInteger("State",0);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				AudioSource.PlayClipAtPoint(gameManager.sndBlow,Vector3.zero);
				LeanTween.alpha(this.gameObject,1f,0.5f).setOnComplete(()=>{				
					OpenThisDoor();
					switchLevelRegion.transform.localPosition = new Vector3(-1.8f,0f,0f);
				});
				// The collider turns off at once, so taps during the fade are ignored.
				this.collider.enabled = false;
			}
		}
	}
	
	void OpenThisDoor(){
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 48)
			PlayerPrefs.SetInt("LastOpenedRoomID",48);
		
		PlayerPrefs.SetInt("Room048State",1);
		PlayerPrefs.Save();		
		
		this.enabled = false;
	}
}
