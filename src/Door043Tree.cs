/*
 * Shakes the tree on each tap and drops a stick after the second shake. The collider is off during
 * a shake, so taps cannot stack, and i counts only finished shakes. After the second shake the
 * stick falls to local y 0 and becomes clickable, and the tree stops taking taps.
 */
using UnityEngine;

public class Door043Tree : MonoBehaviour
{
	
	GameManager gameManager;
	public RoomController controller;
	int i;
	public GameObject stick;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	public void TouchTree(){
		if(i<2){
			this.collider.enabled = false;
			AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
			LeanTween.rotateZ(this.gameObject,-3f,0.1f).setOnComplete(()=>{
				LeanTween.rotateZ(this.gameObject,3f,0.1f).setOnComplete(()=>{
					LeanTween.rotateZ(this.gameObject,0f,0.1f).setOnComplete(()=>{
						this.collider.enabled = true;
						i++;
						if(i==2){
							LeanTween.moveLocalY(stick,0f,0.1f).setOnComplete(()=>{
								AudioSource.PlayClipAtPoint(gameManager.sndTick,Vector3.zero);
								controller.tutorialAnimator.SetInteger("State",2);
								stick.collider.enabled = true;
								this.collider.enabled = false;
							});
						}
					});
				});
			});
		}
	}
}
