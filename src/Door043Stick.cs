/*
 * Lets the player turn a stick by dragging, to lever a log away. A press subscribes
 * UpdateBtnPosition to the UI input update, but only while the stick item is active or the stick
 * is already shown. Each update sets the z rotation from the touch and snaps it back to zero
 * outside the allowed range. Once the angle reaches the target band, the update releases the drag,
 * drops and fades the log, hides the stick and asks Door043Controller to check the logs. The
 * Stick2Wrapper object turns the opposite way from the other stick.
 */
using UnityEngine;

public class Door043Stick : tk2dUIBaseItemControl
{
	public tk2dUIManager uiManager;
	Vector3 offset = Vector3.zero;
	bool isBtnActive = false; // Used to fix a bug of calling ButtonRelease while button never triggers Down event (on paused for example)
	
	GameManager gameManager;
	public RoomController controller;
	bool isUsed;
	public GameObject log, stick;
	public GameObject stickItem;
	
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
		// Only z comes from the touch; x and y keep the current angles, so the stick turns in its
		// own plane.
		temp.y = transform.eulerAngles.y;
		temp.x = transform.eulerAngles.x;		
		transform.eulerAngles = temp;
		
		if(gameObject.name.Equals("Stick2Wrapper")){
			// localEulerAngles.z lies in [0,360), so turning this stick clockwise by 25 degrees
			// reads as 335, which is inside the trigger band from 330 to 340. Any angle above 0
			// and up to 320 snaps back to 0.
			if((uiItem.transform.localEulerAngles.z<=320)&&(uiItem.transform.localEulerAngles.z>0f)){
				uiItem.transform.localEulerAngles = new Vector3(0f,0f,0f);
			}else if((uiItem.transform.localEulerAngles.z>=330f)&&(uiItem.transform.localEulerAngles.z<340f)){ 
				ButtonRelease();
				controller.tutorialAnimator.SetInteger("State",0);
				LeanTween.moveLocalY(log,0f,0.2f).setOnComplete(()=>{				
					AudioSource.PlayClipAtPoint(gameManager.sndMagic,Vector3.zero);
					LeanTween.alpha(log,0f,0.5f).setOnComplete(()=>{
						log.SetActive(false);
						controller.GetComponent<Door043Controller>().CheckLogs();
					});		
					this.gameObject.SetActive(false);
					this.collider.enabled = false;
					this.enabled = false;
				});
			}			
		}
		else{
			// This stick turns the other way: 20 degrees lands in the trigger band from 15 to 25,
			// anything past 35 snaps back, and angles from 25 to 35 are left as they are.
			if((uiItem.transform.localEulerAngles.z<=360)&&(uiItem.transform.localEulerAngles.z>35f)){
				uiItem.transform.localEulerAngles = new Vector3(0f,0f,0f);
			}else if((uiItem.transform.localEulerAngles.z>=15f)&&(uiItem.transform.localEulerAngles.z<25f)){ 
				ButtonRelease();
				controller.tutorialAnimator.SetInteger("State",0);
				LeanTween.moveLocalY(log,0.2f,0.2f).setOnComplete(()=>{				
					AudioSource.PlayClipAtPoint(gameManager.sndMagic,Vector3.zero);
					LeanTween.alpha(log,0f,0.5f).setOnComplete(()=>{
						log.SetActive(false);
						controller.GetComponent<Door043Controller>().CheckLogs();
						stickItem.GetComponent<PickedItem>().stateOnSelect = 5;
						controller.tutorialAnimator.SetInteger("State",7);
					});		
					this.gameObject.SetActive(false);
					this.collider.enabled = false;
					this.enabled = false;
				});
			}
		}
	}
	
	Vector3 CalculateNewPos()
	{
		Vector3 pos = uiItem.Touch.position;
		Camera handlingCamera = tk2dUIManager.Instance.GetUICameraForControl(gameObject) ;
		
		if(gameObject.name.Equals("Stick2Wrapper")){
			// The touch coordinates are passed in a reordered order and the result is halved; only
			// the z of the result ends up used, as the angle.
			Vector3 newPos = handlingCamera.ScreenToWorldPoint(new Vector3(pos.z, pos.x, pos.y))/2f;
			newPos += offset;
			return newPos;
		}
		else{
			Vector3 newPos = -handlingCamera.ScreenToWorldPoint(new Vector3(pos.z, pos.x, pos.y))/2f;
			newPos += offset;
			return newPos;
		}		
	}
	

	public void ButtonDown()
	{
		if(gameManager.GetDoorState()==GameManager.DoorState.Static)
		{
			PickedItem activeItem = gameManager.GetInventoryController().GetActiveItem();
			if((activeItem!=null && activeItem.name.Equals("StickItem"))||(stick.activeSelf)){
				if(activeItem!=null)
					activeItem.Deselect();
				stick.SetActive(true);
				controller.tutorialAnimator.SetInteger("State",controller.GetComponent<Door043Controller>().i);
				AudioSource.PlayClipAtPoint(gameManager.sndClick,Vector3.zero);
				if (!isBtnActive)
				{
					tk2dUIManager.Instance.OnInputUpdate += UpdateBtnPosition;
				}			
				isBtnActive = true;	
				offset = Vector3.zero;
				Vector3 pos = CalculateNewPos();
				// Storing the gap between the current angle and the touch reading makes the first
				// update reproduce the current angle instead of jumping.
				offset = transform.eulerAngles - pos;
			}
		}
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
