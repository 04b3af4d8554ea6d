/*
 * Watches for the mop's tip to touch this chain while the mop is out. On the first contact the
 * chain rises and fades out over half a second, then deactivates, and one stair object is swapped
 * for another.
 */
using UnityEngine;

public class Door065Chain : MonoBehaviour
{
	public GameObject mopPoint;
	public GameObject mop;
	public GameObject stair;
	public GameObject stair1;
	private bool isUsed;

	private GameManager gameManager;
	public RoomController controller;

	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	void Update()
	{
		// isUsed makes this fire once, and the mop must be active, so a hidden mop never counts.
		if (mop.activeSelf && !isUsed)
		{
			if (Vector2.Distance(mopPoint.transform.position, gameObject.transform.position) < 0.3f)
			{
				isUsed = true;

				LeanTween.moveLocalY(gameObject, 1.5f, 0.5f);
				LeanTween.alpha(gameObject, 0f, 0.5f).setOnComplete(() =>
                {
                    gameObject.SetActive(false);
                });
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);

				stair.SetActive(false);
				stair1.SetActive(true);
			}
		}
	}
}
