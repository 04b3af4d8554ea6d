/*
 * Turns the handler around its pivot to follow the pointer while it is pressed. After two seconds
 * of actual turning it locks itself, enables the door's collider and sets tutorial state 4.
 */
using UnityEngine;

public class Door066Handler : MonoBehaviour
{
	private GameManager gameManager;
	public RoomController controller;
	private float angle, prePos;
	private Vector3 mousePosition;
	private bool isUsed;
	public GameObject door;
	private float timer = 2f;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDown()
    {
        isUsed = true;
		AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
    }

    public void OnRelease()
    {
        isUsed = false;
    }

	void Update()
	{
		if (isUsed)
		{
			prePos = transform.localEulerAngles.z;
			
			mousePosition = Input.mousePosition;
			mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
			angle = Vector2.Angle(Vector2.right, mousePosition - transform.position);
			// Vector2.Angle is unsigned (0 to 180), so the sign comes from whether the pointer is
			// above the pivot, plus a 120 degree offset. A pointer straight right gives 120,
			// straight up gives 210 and straight down gives 30.
			transform.eulerAngles = new Vector3(0f, 0f, transform.position.y < mousePosition.y ? angle + 120f : -angle + 120f);

			if (prePos != transform.localEulerAngles.z)
			{
				// Time is counted only on frames where the angle changed, so holding still does
				// not advance the timer.
				timer -= 1f * Time.deltaTime;
			}
		}

		if (timer <= 0f)
		{
			OnRelease();
			collider.enabled = false;
			door.collider.enabled = true;
			AudioSource.PlayClipAtPoint(gameManager.sndTouch2, Vector3.zero);
			
			controller.tutorialAnimator.SetInteger("State", 4);
			enabled = false;
		}
	}
}
