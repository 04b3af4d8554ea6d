/*
 * Fades this sprite out while it is held down and hides it once fully transparent, with one sound
 * on touch and another at the end.
 */
using UnityEngine;

public class Dooe018Ice : MonoBehaviour 
{
	private bool				isUsed;

	public RoomController		controller;
	public float				i = 1f;

	private GameManager			gameManager;
 
	void Start() 
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void OnDown()
	{
		isUsed = true;
		AudioSource.PlayClipAtPoint(gameManager.sndSnake, Vector3.zero);
	}

	public void OnRelease()
	{
		isUsed = false;
	}

	void Update()
	{
		if (isUsed)
		{
			// Alpha drops one unit per second of holding, so from the default 1 the ice vanishes
			// after about a second in total; releasing pauses the fade without resetting it.
			i -= 1f * Time.deltaTime;
			gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, i);
		}

		if (i <= 0f)
		{
			AudioSource.PlayClipAtPoint(gameManager.sndMagic, Vector3.zero);
			this.gameObject.SetActive(false);
		}
	}
}
