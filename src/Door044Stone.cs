/*
 * Breaks the stone with the axe, and opens the door once both the stone and the tree are gone.
 */
using UnityEngine;

public class Door044Stone : MonoBehaviour
{	
	public RoomController controller;
	GameManager gameManager;
	public GameObject car, tree, switchLevelRegion;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void HitStone(){
		if(gameManager.GetDoorState()==GameManager.DoorState.Static)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if(activeItem!=null && activeItem.name.Equals("Axe")){
				controller.tutorialAnimator.SetInteger("State",0);
				AudioSource.PlayClipAtPoint(gameManager.sndBlow,Vector3.zero);
				this.collider.enabled = false;
				LeanTween.alpha(this.gameObject,0f,0.5f).setOnComplete(()=>{				
					this.gameObject.SetActive(false);
					// Check is called both here and from Door044SlideTree, so whichever obstacle
					// goes last opens the door.
					Check();
				});
			}
		}
	}

	public void Check(){
		// This object being inactive means the stone is broken. The car then rolls out, the
		// inventory is cleaned up and the next room id is saved only if it is higher than the
		// stored one.
		if((tree.activeSelf==false)&&(gameObject.activeSelf==false)){
			LeanTween.moveLocal(car,new Vector3(-1.8f,-1.8f,0f),1f);
			gameManager.GetInventoryController().CleanUp();
			OpenThisDoor();
			switchLevelRegion.transform.localPosition = new Vector3(0.6f,0.8f,0f);
		}
	}

		void OpenThisDoor(){
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 45)
			PlayerPrefs.SetInt("LastOpenedRoomID",45);
		
		PlayerPrefs.SetInt("Room045State",1);
		PlayerPrefs.Save();		
		
		this.enabled = false;
	}
}
