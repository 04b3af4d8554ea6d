/*
 * Drags the felled tree sideways along x to clear the way. Door044Tree enables this component. A
 * press subscribes UpdateBtnPosition to the UI input update and a release unsubscribes it, with
 * isBtnActive keeping that to a single subscription. Once dragged far enough, the tree slides away
 * and hides, and Door044Stone.Check decides whether the door can open.
 */
using UnityEngine;

public class Door044SlideTree : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	Vector3 offset = Vector3.zero;
	bool isBtnActive = false; // Used to fix a bug of calling ButtonRelease while button never triggers Down event (on paused for example)
	
	public Door044Stone stoneController;
	GameManager gameManager;
	public RoomController controller;
	
	void Start(){
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
		
	void OnEnable()
	{
		if (uiItem)	
		{
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}		
	}
	
	void OnDisable()
	{
		if (uiItem)	
		{
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		if (isBtnActive)
		{
			if (tk2dUIManager.Instance__NoCreate != null) {
				tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
			}
			
			isBtnActive = false;
		}
	}
	
	void UpdateBtnPosition()
	{
		Vector3 temp = CalculateNewPos();
		temp.y = transform.position.y;
		temp.z = transform.position.z;		
		transform.position = temp;

		// Local x is held at -1.1 or further left, and dragging past -1.7 finishes the move: x =
		// -1.8 triggers, while -1.5 only follows the finger.
		if(transform.localPosition.x > -1.1f){
			transform.localPosition = new Vector3(-1.1f,transform.localPosition.y,transform.localPosition.z); 
		}
		else if(transform.localPosition.x < -1.7f){ 
			controller.tutorialAnimator.SetInteger("State",0);
			AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory,Vector3.zero);
			LeanTween.moveLocalX(this.gameObject,-2.7f,0.5f).setOnComplete(()=>{		
				this.gameObject.SetActive(false);
				stoneController.Check();
				controller.tutorialAnimator.SetInteger("State",2);
			});
			this.collider.enabled = false;
			// Disabling the component runs OnDisable, which removes the input update subscription,
			// so this branch runs once.
			this.enabled = false;
		}
	}
	
	Vector3 CalculateNewPos()
	{
		Vector3 pos = uiItem.Touch.position;
		Camera handlingCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject) ;
		
		Vector3 newPos = handlingCamera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, transform.position.z - handlingCamera.transform.position.z)); 
		newPos.z = transform.position.z;
		newPos += offset;
		return newPos;
	}
	
	public void ButtonDown()
	{
		if (!isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
		}			
		isBtnActive = true;	
		// The offset is cleared first so the reading is the raw touch point, then set so the first
		// update leaves the tree where it is.
		offset = Vector3.zero;
		Vector3 pos = CalculateNewPos();
		offset = transform.position - pos;
	}

	public void ButtonRelease()
	{
		if (isBtnActive)
		{
			tk2dUIManager.Instance.OnInputUpdate -= UpdateBtnPosition;
		}
		isBtnActive = false;
	}
}
