/*
 * Covers the dog with the cloth item to open the door; any other item, or no item at all, makes it
 * roar.
 */
using UnityEngine;

public class Door046Dog : MonoBehaviour
{
	public RoomController controller;
	GameManager gameManager;
	public GameObject clothDog;
	public GameObject switchLevelRegion;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	
	public void HideDog(){
		if(gameManager.GetDoorState()==GameManager.DoorState.Static)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if(activeItem!=null && activeItem.name.Equals("ClothItem")){
				controller.tutorialAnimator.SetInteger("State",0);
				// The cloth is consumed and the dog is swapped for the clothDog object. The next
				// room id is saved only if it is higher than the stored one.
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);		
				this.gameObject.SetActive(false);
				clothDog.SetActive(true);		
				OpenThisDoor();
				switchLevelRegion.transform.localPosition = new Vector3(0.65f,0f,0f);
			}else{
				AudioSource.PlayClipAtPoint(gameManager.sndRoar,Vector3.zero);
			}
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 47)
			PlayerPrefs.SetInt("LastOpenedRoomID",47);
		
		PlayerPrefs.SetInt("Room047State",1);
		PlayerPrefs.Save();		
		
		this.enabled = false;
	}
}
