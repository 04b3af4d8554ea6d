/*
 * Plays rooms 42 to 58 through their puzzles, one test per room. Every test first calls Room with
 * the room's scene name, builds the parts it needs with Part, Child and Item, and links their
 * fields by hand before calling Load. After Load it swaps its references for Live ones and plays
 * the solution on those through Use, Tap, Click, Drag and Wait, with waits where an animation has
 * to finish first. Each test ends by asserting that the door to the next room opened.
 */
using System;
using UnityEngine;
using Xunit;

public class Rooms042To058Tests : GameTest
{
	[Fact]
	public void Room042_SticksLeavesAndFlameLightTheBonfire()
	{
		Room("Door042");
		Door042Bonfire fire = Part<Door042Bonfire>("Bonfire");
		fire.swithLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		string[] names = { "Stick1Item", "Stick2Item", "LeaftsItem", "Stick3Item", "Flamebaau" };
		// Five items match five sticks by index. Only the first item starts with its collider on,
		// and the loop below uses the items in array order.
		fire.items = new GameObject[5];
		fire.sticks = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			fire.items[i] = Item(names[i]).gameObject;
			fire.items[i].collider.enabled = i == 0;
			// The bool is true only for index 4, the flame stick, whose sprite is then made fully
			// transparent.
			fire.sticks[i] = Child(fire.gameObject, "Stick" + i, i == 4);
		}
		fire.sticks[4].GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		Load();
		fire = Live(fire);
		// The items are read from the live fire after Load, so these components belong to the
		// loaded objects.
		PickedItem[] items = Array.ConvertAll(fire.items, item => item.GetComponent<PickedItem>());

		foreach (PickedItem item in items)
		{
			Use(item, fire, fire.AddedStick);
		}

		AssertDoorOpened(43);
	}

	[Fact]
	public void Room043_TheShakenTreeDropsTheStickThatLevelsBothLogs()
	{
		Room("Door043");
		Door043Controller logs = Wire(room.gameObject.AddComponent<Door043Controller>());
		logs.swithLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		logs.log = new[] { Child(room.gameObject, "Log1"), Child(room.gameObject, "Log2") };
		PickedItem stickItem = Item("StickItem");
		// The stick starts 2 units up with its collider off, and the tree holds it in tree.stick.
		stickItem.transform.localPosition = new Vector3(0f, 2f, 0f);
		stickItem.collider.enabled = false;
		Door043Tree tree = Part<Door043Tree>("Tree");
		tree.stick = stickItem.gameObject;
		Door043Stick[] sticks = { Part<Door043Stick>("StickWrapper"), Part<Door043Stick>("Stick2Wrapper") };
		for (int i = 0; i < 2; i++)
		{
			sticks[i].log = logs.log[i];
			sticks[i].stick = Child(sticks[i].gameObject, "Stick", false);
			sticks[i].stickItem = stickItem.gameObject;
		}
		logs.stick2 = sticks[1].gameObject;
		logs.stick2.collider.enabled = false;
		Load();
		tree = Live(tree);
		stickItem = Live(stickItem);

		// The tree is tapped twice, with a 0.4 second wait between the taps and 0.5 seconds after
		// them, before the stick is clicked.
		Tap(tree, tree.TouchTree);
		Wait(0.4f);
		Tap(tree, tree.TouchTree);
		Wait(0.5f);
		// The sticks turn by half the finger's move in screen y: to 20 degrees, then to 335.
		Click(stickItem);
		Click(stickItem);
		Drag(Live(sticks[0]), new Vector2(0f, -0.4f));
		// The one-second wait lets the first log settle before the stick is clicked again for the
		// second log.
		Wait(1f);
		Click(stickItem);
		Drag(Live(sticks[1]), new Vector2(0f, -0.5f));

		AssertDoorOpened(44);
	}

	[Fact]
	public void Room044_TheAxeFellsTheTreeAndBreaksTheStone()
	{
		Room("Door044");
		PickedItem axe = Item("Axe");
		Door044Stone stone = Part<Door044Stone>("Stone");
		stone.car = Child(room.gameObject, "Car");
		stone.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Door044Tree tree = Part<Door044Tree>("Tree");
		// The tree starts at x -1.1 and, after three hits, is dragged 0.7 further left.
		tree.transform.localPosition = new Vector3(-1.1f, 0f, 0f);
		Door044SlideTree slide = Wire(tree.gameObject.AddComponent<Door044SlideTree>());
		slide.enabled = false;
		slide.stoneController = stone;
		stone.tree = tree.gameObject;
		Load();
		axe = Live(axe);
		tree = Live(tree);
		stone = Live(stone);

		Click(axe);
		Click(axe);
		// Three hits 0.6 seconds apart come before the tree can be slid.
		for (int i = 0; i < 3; i++)
		{
			Tap(tree, tree.HitTree);
			Wait(0.6f);
		}
		Drag(tree, new Vector2(-0.7f, 0f));
		Wait(0.6f);
		// The axe is used on the stone only after the tree has been slid and has settled.
		Use(axe, stone, stone.HitStone, false);

		AssertDoorOpened(45);
	}

	[Fact]
	public void Room045_TheStoneStrikesTheChainTwice()
	{
		Room("Door045");
		Door045Stone stone = Part<Door045Stone>("Stone");
		// The stone starts at x -2 and the chain at x 2, four units apart.
		stone.transform.localPosition = new Vector3(-2f, 0f, 0f);
		Wire(stone.gameObject.AddComponent<tk2dUIDragItem>());
		stone.chain = Child(room.gameObject, "Chain");
		stone.chain.transform.localPosition = new Vector3(2f, 0f, 0f);
		Load();
		stone = Live(stone);
		tk2dUIItem finger = stone.GetComponent<tk2dUIItem>();
		// Start is the stone's screen position, so the drag offsets below are in screen pixels.
		Vector2 start = Screen(stone.transform.position);

		Tap(stone, () => finger.Press(start), stone.OnDown);
		// The finger goes right 400 pixels, back to the start, then right again, so the stone
		// swings at the chain twice.
		foreach (float x in new[] { 400f, 0f, 400f })
		{
			finger.Drag(start + new Vector2(x, 0f));
			Wait(0.4f);
		}

		AssertDoorOpened(46);
	}

	[Fact]
	public void Room046_TheBoxesHideTheClothThatCoversTheDog()
	{
		Room("Door046");
		PickedItem cloth = Item("ClothItem");
		cloth.collider.enabled = false;
		Door046SlideBoxes boxes = Part<Door046SlideBoxes>("Boxes");
		// The boxes start at x -1.4 and are slid 1.7 further left. The cloth is linked to them and
		// starts with its collider off.
		boxes.transform.localPosition = new Vector3(-1.4f, 0f, 0f);
		boxes.cloth = cloth.gameObject;
		Door046Dog dog = Part<Door046Dog>("Dog");
		dog.clothDog = Child(room.gameObject, "ClothDog", false);
		dog.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Load();
		cloth = Live(cloth);
		dog = Live(dog);

		Drag(Live(boxes), new Vector2(-1.7f, 0f));
		Wait(0.6f);
		Use(cloth, dog, dog.HideDog);

		AssertDoorOpened(47);
	}

	[Fact]
	public void Room047_TheHammerBreaksTheHole()
	{
		Room("Door047");
		PickedItem hammer = Item("HummerItem");
		Door047Hummer hammerUp = hammer.gameObject.AddComponent<Door047Hummer>();
		Door047Hole hole = Part<Door047Hole>("Hole");
		// The hole sprite starts fully transparent.
		hole.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		hole.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Load();
		hammer = Live(hammer);
		hole = Live(hole);

		Tap(hammer, Live(hammerUp).OnUp, hammer.Click);
		Use(hammer, hole, hole.HitHole, false);

		AssertDoorOpened(48);
	}

	[Fact]
	public void Room055_TheDogsEatFromTheJarTheKnifeOpensAndRoarAtTheKnife()
	{
		Room("Door055");
		PickedItem plate = Item("PlateItem");
		Door055PlateItem plateUp = plate.gameObject.AddComponent<Door055PlateItem>();
		PickedItem knife = Item("Knife");
		Door055Jar jar = Part<Door055Jar>("Jar");
		Wire(jar.gameObject.AddComponent<PickedItem>()).enabled = false;
		Door055Dogs dogs = Part<Door055Dogs>("Dogs");
		dogs.plate = Child(dogs.gameObject, "Plate", false);
		dogs.knife = knife.gameObject;
		dogs.jar = jar.gameObject;
		dogs.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		// The knife and the jar start with their colliders off, and the plate is used first.
		knife.collider.enabled = jar.collider.enabled = false;
		Load();
		plate = Live(plate);
		knife = Live(knife);
		jar = Live(jar);
		dogs = Live(dogs);

		Tap(plate, Live(plateUp).OnUp, plate.Click);
		Use(plate, dogs, dogs.AddedPlate, false);
		// Using the knife on the dogs is a wrong move: the asserts below check that the knife
		// stays the active item and the door stays static.
		Use(knife, dogs, dogs.AddedPlate);
		Assert.Same(knife, gameManager.GetInventoryController().GetActiveItem());
		Assert.Equal(GameManager.DoorState.Static, gameManager.GetDoorState());
		// The jar is pressed and then opened before its own PickedItem is used on the dogs.
		Tap(jar, jar.OnDown);
		Tap(jar, jar.OpenJar);
		Use(jar.GetComponent<PickedItem>(), dogs, dogs.AddedPlate, false);

		AssertDoorOpened(56);
	}

	[Fact]
	public void Room056_TheNozzleFillsTheHoleAndTheCorkClosesIt()
	{
		Room("Door056");
		Door056Cover cover = Part<Door056Cover>("Cover");
		cover.cork = Child(room.gameObject, "Cork", false);
		cover.cork.transform.localPosition = new Vector3(1.55f, 0.7f, 0f);
		cover.light = Child(room.gameObject, "Light");
		cover.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Door056Cork cork = Part<Door056Cork>("CorkItem");
		Wire(cork.gameObject.AddComponent<PickedItem>()).enabled = false;
		Door056Nozzle nozzle = Part<Door056Nozzle>("Nozzle");
		nozzle.transform.localPosition = new Vector3(-1.2f, -1.5f, 0f);
		nozzle.collider.enabled = false;
		nozzle.cork = cover.cork;
		nozzle.light = cover.light;
		nozzle.cover = cover.gameObject;
		nozzle.corkItem = cork.gameObject;
		cork.nozzle = nozzle.gameObject;
		Load();
		cover = Live(cover);
		cork = Live(cork);
		nozzle = Live(nozzle);

		Tap(cover, cover.Cover);
		Tap(cork, cork.TakeCork);
		Wait(0.6f);
		// The nozzle starts at (-1.2, -1.5), so this offset of (2.75, 2.2) brings it to (1.55,
		// 0.7), the cork's position.
		Drag(nozzle, new Vector2(2.75f, 2.2f));
		// The three-second wait comes before the cork item is used on the cover and the cover is
		// tapped a last time.
		Wait(3f);
		Use(cork.GetComponent<PickedItem>(), cover, cover.Cover, false);
		Tap(cover, cover.Cover);

		AssertDoorOpened(57);
	}

	[Fact]
	public void Room057_TheJackLiftsTheCarToChangeTheWheel()
	{
		Room("Door057");
		PickedItem jackItem = Item("JackItem");
		PickedItem key = Item("KeyItem");
		PickedItem wheelItem = Item("WheelItem");
		key.collider.enabled = wheelItem.collider.enabled = false;
		Door057Jack jack = Part<Door057Jack>("Jack");
		jack.renderer.enabled = false;
		jack.carWrapper = Child(room.gameObject, "CarWrapper");
		jack.keyItem = key.gameObject;
		jack.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Door057Wheel wheel = Part<Door057Wheel>("Wheel");
		// Four sprite names the wheel can switch between.
		wheel.GetComponent<tk2dSprite>().collection = new[] { "wheel_bolts", "wheel_loose", "wheel_off", "wheel" };
		wheel.jack = jack.gameObject;
		wheel.wheelItem = wheelItem.gameObject;
		wheel.cover = Child(room.gameObject, "Cover", false);
		Load();
		jackItem = Live(jackItem);
		key = Live(key);
		wheelItem = Live(wheelItem);
		jack = Live(jack);
		wheel = Live(wheel);

		Use(jackItem, jack, jack.PressJack);
		Tap(jack, jack.PressJack);
		Wait(0.3f);
		// The key is used on the wheel twice, before and after the new wheel. The jack is pressed
		// once before this and once more at the end.
		Use(key, wheel, wheel.PressWhell);
		Use(wheelItem, wheel, wheel.PressWhell);
		Use(key, wheel, wheel.PressWhell, false);
		Tap(jack, jack.PressJack);

		AssertDoorOpened(58);
	}

	[Fact]
	public void Room058_TheBugBreaksTheGlassAndTheScrapOpensTheCar()
	{
		Room("Door058");
		PickedItem bug = Item("Bug");
		PickedItem scrap = Item("Scrap");
		Door058Glass glass = Part<Door058Glass>("Glass");
		Door058OpenCarDoor carDoor = Part<Door058OpenCarDoor>("CarDoor");
		carDoor.bottomCarDoor = Child(room.gameObject, "BottomCarDoor", false);
		carDoor.switchLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Load();
		glass = Live(glass);
		carDoor = Live(carDoor);

		Use(Live(bug), glass, glass.CrashGlass);
		Use(Live(scrap), carDoor, carDoor.OpenCarDoor);

		AssertDoorOpened(59);
	}
}
