/*
 * Finishes this room once the visible mop comes within 0.5 units of this object. The stair art
 * changes and appears, the mop drag is released and the mop is hidden. Half a second later the
 * beggar animation is triggered and progress is saved.
 */
using UnityEngine;

public class Door065Stair : MonoBehaviour
{
	public GameObject mopPoint;
	public GameObject mop;
	public GameObject switchLevelRegion;
	public GameObject stair;

	private bool isUsed;
	private GameManager gameManager;
	public RoomController controller;
	public Animator beggar;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void Update()
	{
		if (mop.activeSelf && !isUsed)
		{
			if (Vector2.Distance(mopPoint.transform.position, gameObject.transform.position) < 0.5f)
			{
				isUsed = true;
				
				AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
                stair.GetComponent<tk2dSprite>().SetSprite("stair_3");
                stair.SetActive(true);

				// Releasing before hiding detaches the mop's input handler.
				mop.GetComponent<Door065Mop>().ButtonRelease();
                mop.SetActive(false);

                Invoke("OpenThisDoor", 0.5f);
				gameObject.SetActive(false);
				enabled = false;
			}
		}
	}

	 private void OpenThisDoor()
    {
        beggar.SetTrigger("Show");

        // Progress only moves forward: a stored 70 stays 70, while a missing key reads as 1 and
        // becomes 66.
        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 66)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 66);
        }

        PlayerPrefs.SetInt("Room066State", 1);
        PlayerPrefs.Save();
		enabled = false;
    }
}
