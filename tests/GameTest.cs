using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in holds one scene: tests run one at a time, each from Engine.Reset().
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds, in code, what the game's main scene holds and what a room's scripts reference, loads rooms
// through GameManager as the game does, and plays them as the player does.
public abstract class GameTest
{
	protected const float Step = 0.1f;

	protected readonly GameManager gameManager;
	protected readonly MenuController menu;
	protected RoomController room;

	protected GameTest()
	{
		Engine.Reset();
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);

		GameObject manager = new GameObject("GameManager") { tag = "GameManager" };
		// The manager stays inactive until every field below is set. Unity runs no Awake or
		// OnEnable on an inactive object's components until it is activated.
		manager.SetActive(false);
		gameManager = manager.AddComponent<GameManager>();
		foreach (FieldInfo field in typeof(GameManager).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(gameManager, new AudioClip(field.Name));
			}
		}
		gameManager.inventoryAnimator = manager.AddComponent<Animator>();
		InventoryController inventory = manager.AddComponent<InventoryController>();
		inventory.cells = new InventoryCell[5];
		for (int i = 0; i < inventory.cells.Length; i++)
		{
			inventory.cells[i] = Child(manager, "Cell" + i).AddComponent<InventoryCell>();
		}
		menu = Child(manager, "Menu").AddComponent<MenuController>();
		menu.mainMenuGroup = Child(menu.gameObject, "MainMenu");
		menu.levelsMenuGroup = Child(menu.gameObject, "LevelsMenu");
		menu.levelsMenuGroup.transform.localPosition = new Vector3(10f, 0f, 0f);
		gameManager.menuController = menu;
		manager.SetActive(true);
	}

	// Every object of these rooms is a sprite that takes taps.
	protected static GameObject Child(GameObject parent, string name, bool active = true)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		child.AddComponent<tk2dSprite>();
		return child;
	}

	// A room prefab, handed to Resources.Add: the root DoorNNN with its RoomController,
	// tutorial animator and door.
	protected RoomController Room(string name)
	{
		GameObject root = new GameObject(name) { tag = "Room" };
		Resources.Add("Doors/" + name, root);
		room = root.AddComponent<RoomController>();
		room.tutorialAnimator = root.AddComponent<Animator>();
		room.door = Part<DoorBaseControl>("Door");
		return room;
	}

	// A room object carrying T; its controller and uiItem are wired as the scene wires them.
	protected T Part<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		// Needs Room() first: with no parent, the part hangs on room, the last room built.
		return Wire(Child(parent ?? room.gameObject, name, active).AddComponent<T>());
	}

	protected T Wire<T>(T part) where T : Component
	{
		// GetFields sees only public fields, matched by exact type. Each RoomController field gets
		// room, and each tk2dUIItem field gets the object's one item, shared by every part wired
		// there.
		foreach (FieldInfo field in part.GetType().GetFields())
		{
			if (field.FieldType == typeof(RoomController))
			{
				field.SetValue(part, room);
			}
			else if (field.FieldType == typeof(tk2dUIItem))
			{
				field.SetValue(part, part.GetComponent<tk2dUIItem>() ?? part.gameObject.AddComponent<tk2dUIItem>());
			}
		}
		return part;
	}

	protected PickedItem Item(string name, bool enabled = true, GameObject parent = null)
	{
		PickedItem item = Part<PickedItem>(name, parent);
		item.enabled = enabled;
		return item;
	}

	// Loads the room built last through the game's own code and waits until it stands still.
	protected void Load()
	{
		gameManager.ContinueGame("Doors/" + room.name);
		RunUntil(() => gameManager.GetDoorState() == GameManager.DoorState.Static);
	}

	// The loaded room's copy of a part of the prefab.
	protected T Live<T>(T part) where T : Component
	{
		return Live(part.gameObject).GetComponent<T>();
	}

	protected GameObject Live(GameObject part)
	{
		// Walks up to the prefab root, then back down by name in the loaded room, so sibling names
		// must differ.
		if (part.transform.parent == null)
		{
			return GameObject.FindGameObjectWithTag("Room");
		}
		return Live(part.transform.parent.gameObject).transform.FindChild(part.name).gameObject;
	}

	protected static void Wait(float seconds)
	{
		// Runs whole frames of Step: Wait(1f) runs 10 frames, and Wait(0.05f) still runs one.
		for (float passed = 0f; passed < seconds; passed += Step)
		{
			Engine.Frame(Step);
		}
	}

	protected static void RunUntil(Func<bool> done, float seconds = 20f)
	{
		// The condition is checked before each frame, so one that is already true runs no frame.
		// After 20 s, about 200 frames, the test fails.
		for (float passed = 0f; !done() && passed < seconds; passed += Step)
		{
			Engine.Frame(Step);
		}
		Assert.True(done(), "still waiting after " + seconds + " s");
	}

	// A tap reaches only an active object whose collider is enabled.
	protected static void Tap(Component part, params Action[] handlers)
	{
		Assert.True(part.gameObject.activeInHierarchy && part.collider.enabled, part.name + " takes no tap");
		// The handlers stand in for the tap's events and run in the order given, as Room 011
		// passes OnUp before Click.
		foreach (Action handler in handlers)
		{
			handler();
		}
		Engine.Frame(Step);
	}

	protected static void Click(PickedItem item)
	{
		Tap(item, item.Click);
	}

	// Takes the item (unless it is in the inventory already), selects it and uses it on the part.
	protected static void Use(PickedItem item, Component part, Action handler, bool take = true)
	{
		// Pass take false for an item already held: its first click would select it and the next
		// would deselect it.
		if (take)
		{
			Click(item);
		}
		Click(item);
		Tap(part, handler);
	}

	// The finger goes round the part anticlockwise through Input.mousePosition, a frame each step.
	protected static void Turn(Component part, int frames)
	{
		Vector2 center = Screen(part.transform.position);
		for (int i = 0; i < frames; i++)
		{
			// The finger moves 0.5 rad a frame on a 100-pixel circle. 10 frames sweep 4.5 rad,
			// under one turn; 35 frames sweep 17 rad, about 2.7 turns.
			Input.mousePosition = new Vector3(center.x + 100f * (float)Math.Cos(i * 0.5), center.y + 100f * (float)Math.Sin(i * 0.5), 0f);
			Engine.Frame(Step);
		}
	}

	protected static Vector2 Screen(Vector3 world)
	{
		Vector3 eye = Camera.main.transform.position;
		// 100 pixels per world unit, measured from the camera: world (1, 2) under a camera at (0,
		// 0) gives (100, 200).
		return new Vector2((world.x - eye.x) * 100f, (world.y - eye.y) * 100f);
	}

	// Presses the part's tk2dUIItem on the part, moves the finger by each world offset, a frame each,
	// and lets go.
	protected static void Drag(Component part, params Vector2[] offsets)
	{
		// The part must already have a tk2dUIItem, which Wire adds only to types with such a
		// field. Offsets count from the start, not from the last point.
		tk2dUIItem item = part.GetComponent<tk2dUIItem>();
		Vector2 start = Screen(part.transform.position);
		Tap(item, () => item.Press(start));
		foreach (Vector2 offset in offsets)
		{
			item.Drag(start + new Vector2(offset.x * 100f, offset.y * 100f));
			Engine.Frame(Step);
		}
		item.Release();
		Engine.Frame(Step);
	}

	// The end of a room: the door faded out, the state is Opened, the next room is saved.
	protected void AssertDoorOpened(int nextRoom)
	{
		AssertDoorOpened();
		AssertSaved(nextRoom);
	}

	protected void AssertDoorOpened()
	{
		GameObject door = Live(room.door.gameObject);
		RunUntil(() => !door.activeSelf);
		Assert.Equal(0f, door.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(GameManager.DoorState.Opened, gameManager.GetDoorState());
	}

	protected static void AssertSaved(int nextRoom)
	{
		Assert.Equal(nextRoom, PlayerPrefs.GetInt("LastOpenedRoomID"));
		Assert.Equal(1, PlayerPrefs.GetInt(string.Format("Room{0:D3}State", nextRoom)));
	}
}
