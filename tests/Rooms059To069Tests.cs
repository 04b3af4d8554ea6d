/*
 * Plays rooms 59 to 69 through their puzzles. Each test names its scene with Room, builds and
 * links the parts it needs, calls Load, swaps in Live references and then plays the solution.
 * Positions set before Load are chosen so that the drag offsets used later land on their targets.
 * Most tests end by asserting that the next door opened. Rooms 65 and 66 instead run until a
 * condition holds and then assert a save. Room 69 asserts an opened door with no room number and
 * checks the last-opened id in PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

public class Rooms059To069Tests : GameTest
{
	[Fact]
	public void Room059_TheKeypadCodeOpensTheDoor()
	{
		Room("Door059");
		KeyboardController keys = Part<KeyboardController>("KeyboardController");
		keys.keyboard = Child(keys.gameObject, "Keyboard", false);
		// This is the code the keypad accepts, and the loop below types the same four digits.
		keys.validValue = "5917";
		Door059KeyboardButton button = Part<Door059KeyboardButton>("KeyboardButton");
		button.keyboardController = keys;
		Wire(room.gameObject.AddComponent<Door059KeyboardEventsHandler>()).keyboardController = keys;
		Load();
		keys = Live(keys);
		button = Live(button);

		// The keyboard starts inactive. The button is released before the digits are typed, and
		// the last assert checks that the keyboard is inactive again.
		Tap(button, button.uiItem.Release);
		foreach (char key in "5917")
		{
			// Each digit is passed to PutValue as a one-character string.
			Tap(keys.keyboard.transform, () => keys.PutValue(key.ToString()));
		}

		AssertDoorOpened(60);
		Assert.False(keys.keyboard.activeSelf);
	}

	[Fact]
	public void Room060_TheFlameBurnsBothBoltsThreeTimes()
	{
		Room("Door060");
		Door060BoltController bolts = Part<Door060BoltController>("Bolts");
		Door060Gas gas = Part<Door060Gas>("Gas");
		gas.flame = Child(gas.gameObject, "Flame", false);
		gas.bolt1 = bolts.topBolt = Child(bolts.gameObject, "TopBolt");
		// TopBolt at y 2 and BottomBolt at y -1.5 match the up and down offsets used in the drag
		// below.
		gas.bolt1.transform.localPosition = new Vector3(0f, 2f, 0f);
		gas.bolt2 = bolts.bottomBolt = Child(bolts.gameObject, "BottomBolt");
		gas.bolt2.transform.localPosition = new Vector3(0f, -1.5f, 0f);
		gas.boltController = bolts;
		bolts.gas = gas.gameObject;
		Load();

		Vector2 up = new Vector2(0f, 2f), down = new Vector2(0f, -1.5f), zero = new Vector2();
		// The flame visits each bolt three times, going back to zero between visits: first up
		// three times, then down three times.
		Drag(Live(gas), up, zero, up, zero, up, down, zero, down, zero, down);

		AssertDoorOpened(61);
	}

	[Fact]
	public void Room061_TheScrapBreaksTheChainAndTheStairComesDown()
	{
		Room("Door061");
		PickedItem stoolItem = Item("StoolItem");
		stoolItem.gameObject.AddComponent<Door061StoolItem>();
		PickedItem scrapItem = Item("ScrapItem");
		scrapItem.collider.enabled = false;
		Door061Stool stool = Part<Door061Stool>("Stool");
		stool.renderer.enabled = false;
		stool.scrapItem = scrapItem.gameObject;
		// The stair item starts at y 1, and the -0.2 drag below pulls it down.
		Door061Stair stair = Part<Door061Stair>("StairItem", null, false);
		stair.transform.localPosition = new Vector3(0f, 1f, 0f);
		stair.stair = Child(room.gameObject, "Stair", false);
		stair.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Door061Scrap scrap = Part<Door061Scrap>("Chain");
		scrap.scrap = Child(scrap.gameObject, "Scrap", false);
		scrap.chain = scrap.gameObject;
		scrap.ceilingDoor = Child(room.gameObject, "CeilingDoor");
		scrap.stairItem = stair.gameObject;
		Load();
		stoolItem = Live(stoolItem);
		scrapItem = Live(scrapItem);
		scrap = Live(scrap);

		// The stool item is picked up with OnUp then Click and placed on the stool, and then the
		// scrap is used on the chain.
		Tap(stoolItem, stoolItem.GetComponent<Door061StoolItem>().OnUp, stoolItem.Click);
		Use(stoolItem, Live(stool), Live(stool).AddedStool, false);
		Use(scrapItem, scrap, scrap.AddedScrap);
		// the scrap turns the chain by -3 degrees
		Drag(scrap, new Vector2(0f, -0.06f));
		Wait(0.6f);
		Drag(Live(stair), new Vector2(0f, -0.2f));

		AssertDoorOpened(62);
	}

	[Fact]
	public void Room062_TheCableJoinsTheRedLampAndTheSwitchOpens()
	{
		Room("Door062");
		Door062SlideBox box = Part<Door062SlideBox>("Box");
		// The box starts at x -2.4 and is slid 0.4 further left before the knife is used.
		box.transform.localPosition = new Vector3(-2.4f, 0f, 0f);
		PickedItem knife = Item("Knife");
		knife.collider.enabled = false;
		box.knife = knife.gameObject;
		PickedItem cabel = Item("Cabel");
		cabel.collider.enabled = false;
		Door062Switcher switcher = Part<Door062Switcher>("Switcher");
		Door062Lamp lamp = Part<Door062Lamp>("Lamp");
		lamp.transform.localPosition = new Vector3(0f, 1.5f, 0f);
		// The split gives seven names: lamp, four empty entries, provod_1 and cabel_1.
		lamp.GetComponent<tk2dSprite>().collection = "lamp,,,,,provod_1,cabel_1".Split(',');
		Door062Cabel wire = Wire(lamp.gameObject.AddComponent<Door062Cabel>());
		wire.enabled = false;
		lamp.switcher = wire.switcher = switcher;
		lamp.cabel = cabel.gameObject;
		lamp.wire1 = wire.wire1 = switcher.cable = Child(lamp.gameObject, "Wire", false);
		// Dot sits 1 unit below the wire, and Red sits at (1.5, -1).
		wire.dot = Child(wire.wire1, "Dot");
		wire.dot.transform.localPosition = new Vector3(0f, -1f, 0f);
		wire.red = switcher.red = Child(room.gameObject, "Red");
		wire.red.transform.localPosition = new Vector3(1.5f, -1f, 0f);
		lamp.light = switcher.light = Child(room.gameObject, "Light");
		switcher.isActive = true;
		switcher.sparkle = Child(room.gameObject, "Sparkle");
		switcher.lamp = lamp.gameObject;
		switcher.box = box.gameObject;
		switcher.knife = knife.gameObject;
		Load();
		knife = Live(knife);
		cabel = Live(cabel);
		lamp = Live(lamp);
		wire = Live(wire);
		switcher = Live(switcher);

		// The switch is tapped once before the cable is joined and once after it.
		Tap(switcher, switcher.Switch);
		Drag(Live(box), new Vector2(-0.4f, 0f));
		Wait(0.6f);
		Use(knife, lamp, lamp.ClickLamp);
		// The knife is used on the lamp twice.
		Use(knife, lamp, lamp.ClickLamp, false);
		Use(cabel, lamp, wire.OnDown);
		// After the cable's OnDown, the mouse is put on Red's screen position and one engine frame
		// is stepped with it there.
		Input.mousePosition = Screen(wire.red.transform.position);
		Engine.Frame(Step);
		Tap(switcher, switcher.Switch);

		AssertDoorOpened(63);
	}

	[Fact]
	public void Room063_TheManTradesTheMapForAGlassOfWater()
	{
		Room("Door063");
		Door063WaterMachine machine = Part<Door063WaterMachine>("WaterMachine");
		PickedItem water = Item("Water");
		water.gameObject.SetActive(false);
		machine.water = water.gameObject;
		PickedItem glass = Item("Glass", false);
		Wire(glass.gameObject.AddComponent<Door063Glass>());
		Door063Map map = Part<Door063Map>("Map", null, false);
		// The map is small, at scale 0.2, sits at z -3 and starts inactive with its collider off.
		map.transform.localPosition = new Vector3(1.26f, -0.23f, -3f);
		map.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
		map.collider.enabled = false;
		map.mapItem = Child(map.gameObject, "MapItem");
		Door063Men men = Part<Door063Men>("Men");
		men.map = map.gameObject;
		men.dialog = Child(men.gameObject, "Dialog");
		Load();
		machine = Live(machine);
		water = Live(water);
		glass = Live(glass);
		map = Live(map);

		// The machine is shaken twice. Each shake presses it at its screen position, moves the
		// mouse 100 pixels right and waits 0.6 seconds.
		for (int shake = 0; shake < 2; shake++)
		{
			Input.mousePosition = Screen(machine.transform.position);
			Tap(machine, machine.OnDown);
			Input.mousePosition += new Vector3(100f, 0f, 0f);
			Wait(0.6f);
		}
		// The water is used on the glass, and the glass is then given to the man.
		Use(water, glass, glass.GetComponent<Door063Glass>().PressGlass);
		Use(glass, Live(men), Live(men).TakeWater);
		// The map is shown through its MapItem child and hidden again after 0.6 seconds.
		Tap(map.mapItem.transform, map.ShowMap);
		Wait(0.6f);
		Tap(map, map.HideMap);

		AssertDoorOpened(64);
	}

	[Fact]
	public void Room064_TheToolsCutTheChainsAndTheAxeDoesNot()
	{
		Room("Door064");
		PickedItem bit = Item("Bit");
		PickedItem axe = Item("AxeItem");
		axe.collider.enabled = false;
		PickedItem tools = Item("Tools");
		tools.gameObject.SetActive(false);
		Door064Glass glass = Part<Door064Glass>("Glass");
		glass.axeItem = axe.gameObject;
		Door064Box box = Part<Door064Box>("Box");
		box.boxCover = Child(box.gameObject, "BoxCover", false);
		box.tools = tools.gameObject;
		Door064Chains chains = Part<Door064Chains>("Chains");
		chains.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Load();
		bit = Live(bit);
		axe = Live(axe);
		tools = Live(tools);
		chains = Live(chains);

		Use(bit, Live(glass), Live(glass).CrashGlass);
		// Using the axe on the chains is a wrong move: the asserts check that the door is still
		// static and the axe is still the active item.
		Use(axe, chains, chains.RemoveChaines);
		Assert.Equal(GameManager.DoorState.Static, gameManager.GetDoorState());
		Assert.Equal(axe, gameManager.GetInventoryController().GetActiveItem());
		// The tools start inactive and are linked to the box, so they are used only after the box
		// is opened.
		Tap(Live(box), Live(box).OpenBox);
		Use(tools, chains, chains.RemoveChaines);

		AssertDoorOpened(65);
	}

	[Fact]
	public void Room065_TheMopPullsTheChainAndTheStairShowsTheBeggar()
	{
		Room("Door065");
		PickedItem mopItem = Item("MopItem");
		Door065Mop mop = Part<Door065Mop>("Mop", null, false);
		mop.transform.localPosition = new Vector3(0f, -2f, 0f);
		GameObject mopPoint = Child(mop.gameObject, "MopPoint");
		mopPoint.transform.localPosition = new Vector3(0f, 1f, 0f);
		Door065MopCollider holder = Part<Door065MopCollider>("MopCollider");
		holder.mop = mop.gameObject;
		Door065Stair stair = Part<Door065Stair>("Stair1", null, false);
		stair.transform.localPosition = new Vector3(-1f, 1f, 0f);
		stair.mop = mop.gameObject;
		stair.mopPoint = mopPoint;
		stair.stair = Child(room.gameObject, "Stair");
		stair.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		stair.beggar = Child(room.gameObject, "Beggar").AddComponent<Animator>();
		Door065Chain chain = Part<Door065Chain>("Chain");
		chain.transform.localPosition = new Vector3(1f, 1.5f, 0f);
		chain.mop = mop.gameObject;
		chain.mopPoint = mopPoint;
		chain.stair = stair.stair;
		chain.stair1 = stair.gameObject;
		Load();
		mopItem = Live(mopItem);
		mop = Live(mop);
		Animator beggar = Live(stair).beggar;

		Use(mopItem, Live(holder), Live(holder).ShowMop);
		// MopPoint sits 1 above the mop, which is at y -2, so it starts at (0, -1) in room-local
		// terms. From there, toChain reaches the chain at (1, 1.5) and toStair reaches Stair1 at
		// (-1, 1).
		Vector2 toChain = new Vector2(1f, 2.5f), toStair = new Vector2(-1f, 2f);
		Drag(mop, toChain, toChain, toStair, toStair);

		// No door opens in this room: the test runs until the beggar animator's Show flag is true,
		// and AssertSaved then checks 66.
		RunUntil(() => beggar.GetBool("Show"));
		AssertSaved(66);
	}

	[Fact]
	public void Room066_TheFuelledHelicopterFliesOnToRoom067()
	{
		// Door067 is loaded before Door066, so room 67 is present for the run to move into.
		Room("Door067");
		Room("Door066");
		Door066SlideFuel fuel = Part<Door066SlideFuel>("Fuel");
		fuel.transform.localPosition = new Vector3(2.6f, 0f, 0f);
		Door066Fuel fuelCap = Wire(fuel.gameObject.AddComponent<Door066Fuel>());
		fuelCap.enabled = false;
		fuelCap.petrolCap = Child(room.gameObject, "PetrolCap", false);
		Door066Handler handler = Part<Door066Handler>("Handler");
		handler.collider.enabled = false;
		fuelCap.handler = handler.gameObject;
		Door066Door hatch = Part<Door066Door>("Hatch");
		hatch.collider.enabled = false;
		handler.door = hatch.gameObject;
		hatch.petrolCap = fuelCap.petrolCap;
		hatch.fuel = fuel.gameObject;
		hatch.helicopter = Child(room.gameObject, "Helicopter");
		hatch.airCrew = Part<Door066Helicopter>("AirCrew", hatch.helicopter);
		Load();
		fuelCap = Live(fuelCap);
		handler = Live(handler);

		// The fuel starts at x 2.6 and is slid 0.7 left before it is clicked.
		Drag(fuelCap, new Vector2(-0.7f, 0f));
		Wait(0.6f);
		Tap(fuelCap, fuelCap.ClickFuel);
		Tap(handler, handler.OnDown);
		// The handler is pressed and turned by 30 before the hatch is closed.
		Turn(handler, 30);
		Tap(Live(hatch), Live(hatch).ClosedDoor);

		// The test runs until room 67 is the active room, then checks the save for it.
		RunUntil(() => gameManager.GetActiveRoomId() == 67);
		AssertSaved(67);
	}

	[Fact]
	public void Room067_FiveThingsGoIntoTheBag()
	{
		Room("Door067");
		Door067ItemController bag = Part<Door067ItemController>("Bag", null, false);
		// The bag starts inactive at y -1.5, below the row of things.
		bag.transform.localPosition = new Vector3(0f, -1.5f, 0f);
		bag.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Door067OpenDoors doors = Part<Door067OpenDoors>("Wardrobe");
		doors.bag = bag.gameObject;
		doors.bagItem = Child(doors.gameObject, "BagItem");
		Door067SlideCover cover = Part<Door067SlideCover>("Cover");
		cover.transform.localPosition = new Vector3(-2f, 1.5f, 0f);
		cover.bag = bag.gameObject;
		bag.item = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			Door067TakeItem thing = Part<Door067TakeItem>("Thing" + i);
			// The things sit in a row at y 1.5, with x = i * 0.6 - 1.2, which gives -1.2, -0.6, 0,
			// 0.6 and 1.2.
			thing.transform.localPosition = new Vector3(i * 0.6f - 1.2f, 1.5f, 0f);
			thing.bag = bag;
			bag.item[i] = thing.gameObject;
		}
		Load();
		doors = Live(doors);
		bag = Live(bag);

		Tap(doors, doors.OpenDoors);
		Tap(doors.bagItem.transform, doors.ShowBag);
		Drag(Live(cover), new Vector2(-0.6f, 0f));
		Wait(0.6f);
		foreach (GameObject thing in bag.item)
		{
			// The offset is the bag's position minus the thing's position, so each thing is
			// dragged onto the bag.
			Drag(thing.transform, bag.transform.position - thing.transform.position);
		}

		AssertDoorOpened(68);
	}

	[Fact]
	public void Room068_TheKnifeFromTheCanScaresTheBear()
	{
		Room("Door068");
		PickedItem canItem = Item("CanItem");
		PickedItem knife = Item("Knife");
		knife.gameObject.SetActive(false);
		Door068Can can = Part<Door068Can>("Can");
		can.renderer.enabled = false;
		can.knife = knife.gameObject;
		can.smoke = Child(room.gameObject, "Smoke");
		// The smoke starts fully transparent, and the knife starts inactive.
		can.smoke.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		can.bear = Child(room.gameObject, "Bear");
		can.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Load();
		canItem = Live(canItem);
		knife = Live(knife);
		can = Live(can);

		Use(canItem, can, can.ClickCan);
		// The can is used twice: first with the can item, then with the knife.
		Use(knife, can, can.ClickCan);

		AssertDoorOpened(69);
	}

	[Fact]
	public void Room069_FiveBoardsBringThePuzzleThatOpensTheLastDoor()
	{
		Room("Door069");
		PickedItem[] boards = new PickedItem[5];
		Door069Bridge bridge = Part<Door069Bridge>("Bridge");
		bridge.puzzle = Child(room.gameObject, "Puzzle");
		bridge.puzzle.transform.localPosition = new Vector3(0f, -4f, 0f);
		Door069CheckPuzzles check = Part<Door069CheckPuzzles>("Picture");
		check.transform.localPosition = new Vector3(0f, 1f, 0f);
		check.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		check.puzzles = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Each board is placed under its own Pile child.
			boards[i] = Item("Board", true, Child(room.gameObject, "Pile" + i));
			check.puzzles[i] = Child(check.gameObject, "Slot" + i);
			// The slots sit at x -1, -0.5, 0, 0.5 and 1 with their renderers off. Each piece has
			// the same x as its slot, at y -2.5 inside the puzzle.
			check.puzzles[i].transform.localPosition = new Vector3(i * 0.5f - 1f, 0f, 0f);
			check.puzzles[i].renderer.enabled = false;
			Door069MoveItem piece = Part<Door069MoveItem>("Piece" + i, bridge.puzzle);
			piece.transform.localPosition = new Vector3(i * 0.5f - 1f, -2.5f, 0f);
			piece.puzzleItem = check.puzzles[i];
			piece.checkController = check;
		}
		Load();
		bridge = Live(bridge);
		boards = Array.ConvertAll(boards, board => Live(board));
		GameObject[] slots = Live(check).puzzles;
		GameObject puzzle = bridge.puzzle;

		foreach (PickedItem board in boards)
		{
			Use(board, bridge, bridge.ClickBridge);
		}
		// The 1.1 second wait comes after the fifth board, before any piece is dragged.
		Wait(1.1f);
		for (int i = 0; i < 5; i++)
		{
			// Each piece is found by name under the live puzzle and dragged by the slot's position
			// minus its own, which lands it on its slot.
			Transform piece = puzzle.transform.FindChild("Piece" + i);
			Drag(piece, slots[i].transform.position - piece.position);
		}

		AssertDoorOpened();
		// GetInt returns the -1 default when the key is missing, so this passes whether the key is
		// absent or holds -1.
		Assert.Equal(-1, PlayerPrefs.GetInt("LastOpenedRoomID", -1));
	}
}
