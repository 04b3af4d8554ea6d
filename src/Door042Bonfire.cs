/*
 * Builds a bonfire from inventory items and lights it to open the door. Each call to AddedStick
 * checks the active inventory item. Each of four fuel items is consumed, shows its piece in
 * sticks, enables the collider of the matching items entry and advances the tutorial animator. The
 * flame item fades sticks[4] in, and one second after that fade Delay clears the pile, opens the
 * door through controller and records progress in PlayerPrefs.
 */
using UnityEngine;

public class Door042Bonfire : MonoBehaviour
{
	public RoomController controller;
	GameManager gameManager;
	public GameObject[] items;
	public GameObject[] sticks;
	public GameObject swithLevelRegion;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void AddedStick(){
		// Items are only accepted while the door is static; in any other state a tap is ignored.
		if(gameManager.GetDoorState()==GameManager.DoorState.Static)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if(activeItem!=null && activeItem.name.Equals("Stick1Item"))
			{
				AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				items[1].collider.enabled = true;
				sticks[0].SetActive(true);
				controller.tutorialAnimator.SetInteger("State",4);
			}
			else if(activeItem!=null && activeItem.name.Equals("Stick2Item")){
				AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				items[2].collider.enabled = true;
				sticks[1].SetActive(true);
				controller.tutorialAnimator.SetInteger("State",5);
			}
			else if(activeItem!=null && activeItem.name.Equals("LeaftsItem")){
				AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				items[3].collider.enabled = true;
				sticks[2].SetActive(true);
				controller.tutorialAnimator.SetInteger("State",6);
			}
			else if(activeItem!=null && activeItem.name.Equals("Stick3Item")){
				AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				items[4].collider.enabled = true;
				sticks[3].SetActive(true);
				controller.tutorialAnimator.SetInteger("State",7);
			}
			else if(activeItem!=null && activeItem.name.Equals("Flamebaau")){
				controller.tutorialAnimator.SetInteger("State",0);
				AudioSource.PlayClipAtPoint(gameManager.sndMatches,Vector3.zero);
				gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
				// Delay is started by name through Invoke, so renaming the method would stop the
				// door from opening.
				LeanTween.alpha(sticks[4],1f,0.5f).setOnComplete(()=>{
					Invoke("Delay",1f);
				});
				
			}
		}
	}

	void Delay(){
		foreach (GameObject go in sticks) {
			LeanTween.alpha(go,0f,0.5f);
		}
		controller.OpenDoor();
		// The saved room id is only ever raised: a stored 50 stays 50, while a stored 42 or a
		// missing key (read as 1) becomes 43.
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 43)
			PlayerPrefs.SetInt("LastOpenedRoomID",43);
		PlayerPrefs.SetInt("Room043State",1);
		PlayerPrefs.Save();		
		swithLevelRegion.transform.localPosition = new Vector3(-0.9f,0.8f,0f);
		
		this.enabled = false;
	}
	
}
