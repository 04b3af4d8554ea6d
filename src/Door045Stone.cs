/*
 * Lets the player drag a stone against a chain; two strikes knock the chain down and open the
 * door. OnDown and OnRelease toggle isActive, and while it is set, Update checks the stone's
 * distance to the chain every frame.
 */
using UnityEngine;

public class Door045Stone : MonoBehaviour
{
	Vector2 startPos;
	GameManager gameManager;
	public RoomController controller;
	bool isActive, isUsed;
	public GameObject chain;
	int i;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
		startPos = gameObject.transform.localPosition;
	}
	
	public void OnDown(){
		AudioSource.PlayClipAtPoint(gameManager.sndClick,Vector3.zero);
		isActive = true;
	}
	
	public void OnRelease(){
		isActive = false;
		
		this.collider.enabled = false;
		// The return time scales with distance, so a stone 2 units away takes 0.4 seconds. Only y
		// is tweened, and the collider stays off until the stone is back.
		LeanTween.moveLocalY(this.gameObject,startPos.y,Vector2.Distance(startPos,this.gameObject.transform.localPosition)/5f).setOnComplete(()=>{
			AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
			this.collider.enabled = true;
		});
	}
	
	void Update(){
		if(isActive){
			if(Vector2.Distance(chain.transform.localPosition,this.gameObject.transform.localPosition)<1f){
				// isUsed allows one strike per approach, so the stone must move at least 1 unit
				// away before another strike counts.
				if(!isUsed){
					isUsed = true;
					AudioSource.PlayClipAtPoint(gameManager.sndBlow,Vector3.zero);
					LeanTween.rotateZ(chain,2f,0.1f).setOnComplete(()=>{
						LeanTween.rotateZ(chain,-2f,0.1f).setOnComplete(()=>{
							LeanTween.rotateZ(chain,0f,0.1f).setOnComplete(()=>{
								i++;
								// After the second finished wobble, the drag ends, any stone tween
								// stops, the stone hides, and the chain drops and fades before the
								// door opens.
								if(i>=2){
									this.gameObject.GetComponent<tk2dUIDragItem>().ButtonRelease();
									LeanTween.cancel(this.gameObject);
									this.gameObject.SetActive(false);
									LeanTween.moveLocalY(chain,-1f,0.5f).setOnComplete(()=>{
										chain.SetActive(false);
										OpenThisDoor();
									});
									LeanTween.alpha(chain,0f,0.4f);
								}
							});
						});
					});
				}
			}else{
				isUsed = false;
			}
		}
	}

	void OpenThisDoor(){
		controller.OpenDoor();
		if(PlayerPrefs.GetInt("LastOpenedRoomID",1) < 46)
			PlayerPrefs.SetInt("LastOpenedRoomID",46);
		
		PlayerPrefs.SetInt("Room046State",1);
		PlayerPrefs.Save();	
	}
}
