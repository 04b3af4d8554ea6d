/*
 * Loads rooms one at a time and tracks the door state that PickedItem reads through GetDoorState.
 * ContinueGame clears the inventory, replaces the current room with a copy of the prefab at a path
 * and slides it in from x = 10; the door counts as Moving until that tween ends. GoToNextRoom
 * loads the next id, or past MAX_ROOM shows the main menu. CallOnDoorOpened and CallOnDoorClosed
 * set Opened and Static.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static class DoorState
	{
		public const int Static = 0;
		public const int Moving = 1;
		public const int Opened = 2;
	}

	public int MAX_ROOM = 69;

	public MenuController menuController;
	public Animator inventoryAnimator;

	public AudioClip sndBeep;
	public AudioClip sndBeep2;
	public AudioClip sndBlow;
	public AudioClip sndClick;
	public AudioClip sndClick2;
	public AudioClip sndCoins;
	public AudioClip sndDz;
	public AudioClip sndGlass;
	public AudioClip sndGun;
	public AudioClip sndHelicopter;
	public AudioClip sndMachineOpen;
	public AudioClip sndMagic;
	public AudioClip sndMatches;
	public AudioClip sndMenHmm;
	public AudioClip sndPushToInventory;
	public AudioClip sndRoar;
	public AudioClip sndSnake;
	public AudioClip sndTick;
	public AudioClip sndTouch;
	public AudioClip sndTouch2;

	private int doorState = DoorState.Static;
	private int activeRoomId;
	private GameObject activeRoom;

	public int GetDoorState()
	{
		return doorState;
	}

	public InventoryController GetInventoryController()
	{
		return GetComponent<InventoryController>();
	}

	public int GetActiveRoomId()
	{
		return activeRoomId;
	}

	public void ContinueGame()
	{
		// With no saved room the game starts at room 1.
		ContinueGame(RoomPath(PlayerPrefs.GetInt("LastOpenedRoomID", 1)));
	}

	public void ContinueGame(string roomPath)
	{
		if (activeRoom)
		{
			Destroy(activeRoom);
		}
		GetInventoryController().CleanUp();

		doorState = DoorState.Moving;
		// The id is the path's last three characters: "Doors/Door012" gives 12.
		activeRoomId = int.Parse(roomPath.Substring(roomPath.Length - 3));
		activeRoom = Instantiate(Resources.Load(roomPath)) as GameObject;
		activeRoom.transform.localPosition = new Vector3(10.0f, 0f, 0f);
		LeanTween.moveLocalX(activeRoom, 0f, 0.7f).setEase(LeanTweenType.easeSpring).setOnComplete(() =>
		{
			doorState = DoorState.Static;
		});
	}

	public void GoToNextRoom()
	{
		// With MAX_ROOM at 69, finishing room 69 returns to the menu.
		if (activeRoomId + 1 > MAX_ROOM)
		{
			Destroy(activeRoom);
			GetInventoryController().CleanUp();
			doorState = DoorState.Static;
			menuController.ShowMainMenu();
		}
		else
		{
			ContinueGame(RoomPath(activeRoomId + 1));
		}
	}

	public void CallOnDoorOpened()
	{
		doorState = DoorState.Opened;
	}

	public void CallOnDoorClosed()
	{
		doorState = DoorState.Static;
	}

	private string RoomPath(int roomId)
	{
		// D3 pads with zeros, so 12 gives "Doors/Door012", the form ContinueGame parses back.
		return "Doors/Door" + string.Format("{0, 3:D3}", roomId);
	}
}
