/*
 * Turns a handle to follow the pointer and fades in a second background while it turns. After
 * enough turning, the door opens and progress is saved.
 */
using UnityEngine;

public class Door017Handler : MonoBehaviour 
{
	private float					angle;
	private Vector3					mousePosition;

	private bool					isUsed;

	public float					i;

	public GameObject				bg2;

	public RoomController			controller;

	private GameManager				gameManager;

	private float 					prePos;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDown()
	{
		isUsed = true;
	}

	public void OnRelease()
	{
		isUsed = false;
		// Letting go discards all progress; the background is hidden again only when the door
		// state is Static.
		i = 0f;
		
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			bg2.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		}
	}

	void Update()
	{
		if (isUsed)
		{
			prePos = transform.localEulerAngles.z;
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
			// Vector2.Angle gives 0 to 180 degrees, so the pointer's side picks the sign, and then
			// 85 degrees is added.
			angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);
		    transform.eulerAngles = new Vector3(0f, 0f, 
				transform.position.y < mousePosition.y ? angle + 85f : -angle + 85f);

		    // Progress grows only on frames where the angle changed, at 0.5 per second, so about 3
		    // seconds of turning reaches 1.5.
		    if(prePos != transform.localEulerAngles.z)
		    {
		    	i += 0.5f * Time.deltaTime;
		    	bg2.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, i);
		    }
		}

		if (i >= 1.5f)
		{
			gameObject.collider.enabled = false;
			isUsed = false;
			OpenThisDoor();
		}
	}

	private void OpenThisDoor()
	{
		if (gameManager.GetDoorState() == GameManager.DoorState.Static)
		{
			controller.tutorialAnimator.SetInteger("State", 0);

			controller.OpenDoor();

			// The saved room index only increases, starting from a default of 1.
			if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 18)
			{
				PlayerPrefs.SetInt("LastOpenedRoomID", 18);
			}
			PlayerPrefs.SetInt("Room018State", 1);
			PlayerPrefs.Save();
		}
	}
}
