/*
 * Chops the tree with the axe: the first two hits only shake it, and the third fells it and hands
 * the drag over to Door044SlideTree.
 */
using UnityEngine;

public class Door044Tree : MonoBehaviour
{
	public RoomController controller;
	GameManager gameManager;
	public int i;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void HitTree(){
		if(gameManager.GetDoorState()==GameManager.DoorState.Static)
		{
			PickedItem item = gameManager.GetInventoryController().GetActiveItem();
			if(item!=null && item.name.Equals("Axe")){
				// The collider stays off while a shake plays, so i counts only completed shakes.
				// Because i is public, a starting value other than 0 changes how many hits are
				// needed.
				this.collider.enabled = false;
				if(i<2){
					AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
					LeanTween.rotateZ(this.gameObject,3f,0.1f).setOnComplete(()=>{
						LeanTween.rotateZ(this.gameObject,0f,0.1f).setOnComplete(()=>{
							this.collider.enabled = true;
							i++;
						});
					});
				}else{
					this.collider.enabled = true;
					controller.tutorialAnimator.SetInteger("State",0);
					LeanTween.rotateZ(this.gameObject,60f,0.5f).setOnComplete(()=>{
						AudioSource.PlayClipAtPoint(gameManager.sndTouch,Vector3.zero);
						controller.tutorialAnimator.SetInteger("State",4);
						// The axe is not consumed; only its select state changes, and it is
						// deselected.
						item.stateOnSelect = 5;
						item.Deselect();
						this.gameObject.GetComponent<Door044SlideTree>().enabled = true;
						this.enabled = false;
					});
					
				}
			}
		}
	}
}
