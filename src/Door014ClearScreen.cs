/*
 * After a press, the time that touches spend moving is added up. Once one second of movement is
 * reached, the screen fades, the button item's collider is enabled, and this object deactivates.
 */
using UnityEngine;

public class Door014ClearScreen : MonoBehaviour
{
	public float timer;
	public bool isBegan;
	private GameManager gameManager;
	public RoomController controller;
	public GameObject buttonItem;

	private void Start()
	{
		this.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDownButton()
	{
		this.isBegan = true;
	}

	private void Update()
	{
		if (this.isBegan)
		{
			// Time is added once per moving touch, so two moving fingers count double. A touch
			// that ends stops counting until the next press, but the timer keeps its total.
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Moved)
				{
					this.timer += 1f * Time.deltaTime;
				}
				else if (touch.phase == TouchPhase.Ended)
				{
					this.isBegan = false;
				}
			}
			if (this.timer >= 1f)
			{
				this.controller.tutorialAnimator.SetInteger("State", 0);
				AudioSource.PlayClipAtPoint(this.gameManager.sndMagic, Vector3.zero);
				LeanTween.alpha(base.gameObject, 0f, 0.5f).setOnComplete(delegate
				{
					this.buttonItem.collider.enabled = true;
					base.gameObject.SetActive(false);
					this.controller.tutorialAnimator.SetInteger("State", 2);
				});
				// Disabling right after the fade starts keeps the check from restarting the fade
				// on every frame.
				base.enabled = false;
			}
		}
	}
}
