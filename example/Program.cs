using System;
using UnityEngine;

// The start: a short program that does the engine's part. Unity's scenes and prefabs are data that is
// not here, so it builds in code the main scene and room 012 (the rope, its cargo and the knife), starts
// the room through the game's own code, passes on the taps that solve it, runs the frames, and prints
// what the game did. The progress it saves is read back at the next run.
public static class Program
{
	private static readonly string[] doorStates = { "Static", "Moving", "Opened" };

	public static void Main()
	{
		Console.WriteLine("Progress read back from the saved file: " + Progress());

		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		GameObject manager = new GameObject("GameManager") { tag = "GameManager" };
		manager.SetActive(false);
		GameManager gameManager = manager.AddComponent<GameManager>();
		InventoryController inventory = manager.AddComponent<InventoryController>();
		inventory.cells = new[] { Child(manager, "Cell0").AddComponent<InventoryCell>(), Child(manager, "Cell1").AddComponent<InventoryCell>() };
		gameManager.menuController = Child(manager, "Menu").AddComponent<MenuController>();
		gameManager.menuController.mainMenuGroup = Child(gameManager.menuController.gameObject, "MainMenu");
		gameManager.menuController.levelsMenuGroup = Child(gameManager.menuController.gameObject, "LevelsMenu");
		BalanceController balance = Child(gameManager.menuController.mainMenuGroup, "Balance").AddComponent<BalanceController>();
		balance.label = balance.gameObject.AddComponent<tk2dTextMesh>();
		manager.SetActive(true);

		GameObject prefab = new GameObject("Door012") { tag = "Room" };
		Resources.Add("Doors/Door012", prefab);
		RoomController room = prefab.AddComponent<RoomController>();
		room.tutorialAnimator = prefab.AddComponent<Animator>();
		room.door = Child(prefab, "Door").AddComponent<DoorBaseControl>();
		Door012Rope rope = Child(prefab, "Rope").AddComponent<Door012Rope>();
		rope.controller = room;
		rope.cargo = Child(prefab, "Cargo");
		Child(prefab, "Knife").AddComponent<PickedItem>().controller = room;

		gameManager.ContinueGame("Doors/Door012");
		Run(1f);
		Transform live = GameObject.FindGameObjectWithTag("Room").transform;
		PickedItem knife = live.FindChild("Knife").GetComponent<PickedItem>();
		Console.WriteLine("Room " + gameManager.GetActiveRoomId() + " loaded, door " + doorStates[gameManager.GetDoorState()] + ", coins on the balance label: " + balance.label.text);

		knife.Click();
		Run(0.1f);
		Console.WriteLine("Tap on the knife: cell 0 holds " + inventory.cells[0].item.name);
		knife.Click();
		Run(0.1f);
		Console.WriteLine("Tap on it in the inventory: the active item is " + inventory.GetActiveItem().name);

		live.FindChild("Rope").GetComponent<Door012Rope>().Cut();
		Console.WriteLine("Tap on the rope: the knife is used up, active item " + (inventory.GetActiveItem() == null ? "none" : inventory.GetActiveItem().name));
		Run(3f);
		Console.WriteLine("The cargo fell, the door is " + doorStates[gameManager.GetDoorState()] + ", faded out: " + !live.FindChild("Door").gameObject.activeSelf);
		Console.WriteLine("Progress saved: " + Progress());
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.AddComponent<tk2dSprite>();
		return child;
	}

	private static void Run(float seconds)
	{
		for (float passed = 0f; passed < seconds; passed += 0.1f)
		{
			Engine.Frame(0.1f);
		}
	}

	private static string Progress()
	{
		int lastRoom = PlayerPrefs.GetInt("LastOpenedRoomID", 0);
		return lastRoom == 0 ? "none yet" : string.Format("LastOpenedRoomID = {0}, Room{0:D3}State = {1}", lastRoom, PlayerPrefs.GetInt(string.Format("Room{0:D3}State", lastRoom)));
	}
}
