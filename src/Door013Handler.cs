/*
 * While the handle is pressed, it turns each frame to face the pointer. Whenever the angle
 * changes, the second background and door gain alpha at 1 per second. On release both fade back to
 * zero in 0.5 seconds, so the player must keep turning to reveal them.
 */
using UnityEngine;

public class Door013Handler : MonoBehaviour
{
	private GameManager gameManager;
	public RoomController controller;
	private float angle;
	private Vector3 mousePosition;
	private bool isUsed;
	private float prePos;
	public GameObject door2;
	public GameObject bg2;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDown()
	{
		this.isUsed = true;
	}

	public void OnRelease()
	{
		this.isUsed = false;
		AudioSource.PlayClipAtPoint(this.gameManager.sndTouch2, Vector3.zero);
		LeanTween.alpha(this.bg2, 0f, 0.5f);
		LeanTween.alpha(this.door2, 0f, 0.5f);
		this.controller.tutorialAnimator.SetInteger("State", 2);
	}

	private void Update()
	{
		if (this.isUsed)
		{
			this.prePos = base.transform.localEulerAngles.z;
			this.mousePosition = Input.mousePosition;
			this.mousePosition = Camera.main.ScreenToWorldPoint(this.mousePosition);
			// Vector2.Angle is unsigned, from 0 to 180, so the pointer's side picks the formula. A
			// pointer to the right gives 90 degrees, one straight up gives 180, and one straight
			// down gives 0.
			this.angle = Vector2.Angle(Vector2.right, this.mousePosition - base.transform.position);
			base.transform.eulerAngles = new Vector3(0f, 0f, (base.transform.position.y >= this.mousePosition.y) ? (-this.angle + 90f) : (this.angle + 90f));
			// The alpha grows only on frames where the handle actually turned, by about 0.5 after
			// half a second of turning.
			if (this.prePos != base.transform.localEulerAngles.z)
			{
				this.bg2.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, this.bg2.GetComponent<tk2dSprite>().color.a + 1f * Time.deltaTime);
				this.door2.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, this.door2.GetComponent<tk2dSprite>().color.a + 1f * Time.deltaTime);
			}
		}
	}
}
