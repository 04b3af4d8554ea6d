/*
 * Tracks which logs are gone and opens the next door once both are.
 */
using UnityEngine;

public class Door043Controller : MonoBehaviour
{
	public GameObject[] log;
	public GameObject stick2;
	GameManager gameManager;
	public GameObject swithLevelRegion;
	public RoomController controller;
	/// <summary>
	/// Tutorial state that Door043Stick shows on press; it changes from 4 to 6 once the first log
	/// is gone.
	/// </summary>
	public int i = 4;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	

	public void CheckLogs(){

		// The door opens only when log[0] and log[1] are both inactive.
		if(!log[0].activeSelf){
			stick2.collider.enabled = true;
			i = 6;
			if(!log[1].activeSelf){
				Delay();
				gameManager.GetInventoryController().CleanUp();
			}
		}
	}
	
	void Delay(){
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 44)
			PlayerPrefs.SetInt("LastOpenedRoomID",44);
		PlayerPrefs.SetInt("Room044State",1);
		PlayerPrefs.Save();		
		swithLevelRegion.transform.localPosition = new Vector3(-0.2f,0.4f,-2f);
		
		this.enabled = false;
	}
}
