/*
 * Runs the room's closing sequence as a timed chain of Invoke calls. ClosedDoor swaps the cap
 * sprite and hides this object. 0.5 s later HideFuel slides the fuel away, and 0.5 s after that
 * Engine starts the rotor animation. 1.5 s later TakeOff opens the door, flies the helicopter up
 * while halving its scale, and changes room when the game manager reports the door opened.
 */
using UnityEngine;

public class Door066Door : MonoBehaviour
{
	public GameObject petrolCap, fuel;
	public GameObject helicopter;
	public Door066Helicopter airCrew;
	private GameManager gameManager;
	public RoomController controller;
	
	void Start()
	{
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

	public void ClosedDoor()
	{
		controller.tutorialAnimator.SetInteger("State", 0);
		// Turning the collider off first keeps a second tap from starting the chain again.
		collider.enabled = false;
		AudioSource.PlayClipAtPoint(gameManager.sndTouch, Vector3.zero);
		petrolCap.GetComponent<tk2dSprite>().SetSprite("petrol_cap1");
		gameObject.SetActive(false);
		Invoke("HideFuel", 0.5f);
	}

	void HideFuel()
	{
		fuel.GetComponent<tk2dSprite>().SetSprite("fuel1");
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Vector3.zero);
		petrolCap.SetActive(false);
		LeanTween.moveLocalX(fuel, -3f, 0.5f);
		Invoke("Engine", 0.5f);
	}

	void Engine()
	{
		AudioSource.PlayClipAtPoint(gameManager.sndHelicopter, Vector3.zero);
		airCrew.StartEngine();
		Invoke("TakeOff", 1.5f);
	}
	
	void TakeOff()
	{
		OpenThisDoor();
		LeanTween.moveLocalY(helicopter, 5.2f, 1.5f).setOnComplete(() =>
        {
            helicopter.SetActive(false);
        });
		LeanTween.scale(helicopter, new Vector3(0.5f, 0.5f, 0.5f), 1.5f);
		gameManager.CallOnDoorOpened();
		// The room change happens only if the game manager's state reads Opened after
		// CallOnDoorOpened.
		if (gameManager.GetDoorState() == GameManager.DoorState.Opened)
		{
			gameManager.GoToNextRoom();
			controller.HideObjects();
		}
	}

	void OpenThisDoor()
    {
		controller.OpenDoor();

        if (PlayerPrefs.GetInt("LastOpenedRoomID", 1) < 67)
        {
            PlayerPrefs.SetInt("LastOpenedRoomID", 67);
        }

        PlayerPrefs.SetInt("Room067State", 1);
        PlayerPrefs.Save();
		enabled = false;
    }
}
