/*
 * Plays rooms 010 to 021 through to their open door. Each test builds the room's parts under a
 * prefab with Part, Item and Child, and wires the fields the room scripts use. It then loads the
 * room and swaps each handle for its loaded copy with Live. It taps, drags, turns and swipes in
 * order before AssertDoorOpened checks the faded door and the saved next room. Parts built
 * inactive or with a collider turned off must be freed by earlier steps, since Tap asserts an
 * active object with an enabled collider.
 */
using UnityEngine;
using Xunit;

public class Rooms010To021Tests : GameTest
{
	[Fact]
	public void Room010_TheBurningTorchScaresTheTigerThreeTimes()
	{
		Room("Door010");
		PickedItem fire = Item("TorchFire");
		Door010Tiger tiger = Part<Door010Tiger>("Tiger");
		tiger.head1 = Child(tiger.gameObject, "Head1");
		tiger.head2 = Child(tiger.gameObject, "Head2", false);
		// The torch starts inactive; Drag begins with a Tap on it, so using the burning torch on
		// the tiger must have shown it first.
		tk2dUIDragItem torch = Part<tk2dUIDragItem>("Torch", null, false);
		torch.transform.localPosition = new Vector3(3f, 0f, 0f);
		tiger.torch = torch.gameObject;
		Load();
		fire = Live(fire);
		tiger = Live(tiger);
		torch = Live(torch);

		Use(fire, tiger, tiger.Tiger);
		Vector2 near = new Vector2(-3f, 0f), away = new Vector2();
		// Drag offsets are world units from the torch's start at 100 pixels each: near puts the
		// finger 300 pixels left, away brings it back, and near comes three times.
		Drag(torch, near, away, near, away, near);

		AssertDoorOpened(11);
	}

	[Fact]
	public void Room011_TheTurnedHandlerFreesTheScrapThatForcesTheDoor()
	{
		Room("Door011");
		Door011SlideMetal metal = Part<Door011SlideMetal>("Metal");
		metal.transform.localPosition = new Vector3(-0.3f, -1.8f, -1f);
		PickedItem item = Item("HandlerItem");
		item.gameObject.AddComponent<Door011TakeHandlerItem>();
		Door011Handler handler = Part<Door011Handler>("Handler");
		handler.renderer.enabled = false;
		PickedItem scrap = Item("Scrap");
		// The scrap's collider is off, so the Use at the end passes only once the earlier steps
		// have enabled it.
		scrap.collider.enabled = false;
		handler.scrap = scrap.gameObject;
		Load();
		metal = Live(metal);
		item = Live(item);
		handler = Live(handler);
		scrap = Live(scrap);

		Drag(metal, new Vector2(-0.6f, 0f));
		RunUntil(() => !metal.gameObject.activeSelf);
		// The handler item is taken with its own OnUp before PickedItem.Click, then used with take
		// false so Use only selects it.
		Tap(item, item.GetComponent<Door011TakeHandlerItem>().OnUp, item.Click);
		Use(item, handler, handler.TouchHandler, false);
		Tap(handler, handler.TouchHandler);
		Wait(0.6f);
		Use(scrap, handler, handler.TouchHandler);

		AssertDoorOpened(12);
	}

	[Fact]
	public void Room012_TheKnifeCutsTheRope()
	{
		Room("Door012");
		PickedItem knife = Item("Knife");
		Door012Rope rope = Part<Door012Rope>("Rope");
		rope.cargo = Child(room.gameObject, "Cargo");
		Load();
		knife = Live(knife);
		rope = Live(rope);

		Use(knife, rope, rope.Cut);

		AssertDoorOpened(13);
		Assert.Null(gameManager.GetInventoryController().GetActiveItem());
	}

	[Fact]
	public void Room013_TheValvesTurnedAsTheHandlerShowsOpenTheDoor()
	{
		Room("Door013");
		Door013Handler handler = Part<Door013Handler>("Handler");
		handler.bg2 = Child(room.gameObject, "Bg2");
		handler.door2 = Child(room.gameObject, "Door2");
		Door013Controller valves = Part<Door013Controller>("Valves");
		valves.lever = handler.gameObject;
		valves.valve = new Door013Valve[4];
		for (int i = 0; i < 4; i++)
		{
			valves.valve[i] = Part<Door013Valve>("Valve" + i);
			valves.valve[i].doorController = valves;
		}
		Load();
		handler = Live(handler);
		valves = Live(valves);

		Tap(handler, handler.OnDown);
		// Ten frames of Turn carry the finger from 0 to 4.5 radians, about 0.72 of a circle round
		// the handler.
		Turn(handler, 10);
		Tap(handler, handler.OnRelease);
		// Each valve gets its own number of taps: valve 0 two, valve 1 five, valve 2 one and valve
		// 3 three.
		int[] turns = { 2, 5, 1, 3 };
		for (int i = 0; i < 4; i++)
		{
			for (int turn = 0; turn < turns[i]; turn++)
			{
				Tap(valves.valve[i], valves.valve[i].RotateValve);
			}
		}

		AssertDoorOpened(14);
	}

	[Fact]
	public void Room014_TheTapedFuseLightsTheGreenButton()
	{
		Room("Door014");
		Door014ClearScreen screen = Part<Door014ClearScreen>("Screen");
		PickedItem buttonItem = Item("ButtonItem");
		// The button item's collider is off, and the button is inactive with its renderer off, so
		// the swipe and the taps before each Use must free them in turn.
		buttonItem.collider.enabled = false;
		screen.buttonItem = buttonItem.gameObject;
		Door014Button button = Part<Door014Button>("Button", null, false);
		button.renderer.enabled = false;
		button.transform.localPosition = new Vector3(1.48f, -1.8f, 0f);
		buttonItem.gameObject.AddComponent<Door014ButtonItem>().button = button.gameObject;
		// Door014SlideButton shares the button's object and starts disabled; Wire fills its
		// RoomController and tk2dUIItem fields, reusing any item already there.
		Door014SlideButton slide = Wire(button.gameObject.AddComponent<Door014SlideButton>());
		slide.enabled = false;
		slide.lowPower = Child(room.gameObject, "LowPower");
		slide.particles = Child(room.gameObject, "Particles", false);
		slide.type = Child(room.gameObject, "Type", false);
		PickedItem tape = Item("Tape");
		tape.renderer.enabled = false;
		tape.gameObject.AddComponent<Door014Tape>();
		Door014Fuse fuse = Part<Door014Fuse>("Fuse");
		fuse.particles = slide.particles;
		fuse.green = Part<Door014Green>("Green", null, false).gameObject;
		Load();
		screen = Live(screen);
		buttonItem = Live(buttonItem);
		button = Live(button);
		tape = Live(tape);
		fuse = Live(fuse);
		Door014Green green = fuse.green.GetComponent<Door014Green>();

		Tap(screen, screen.OnDownButton);
		// Swipe keeps one moved touch through 1.2 s, then ends it for one frame.
		Swipe(1.2f);
		Wait(0.6f);
		Tap(buttonItem, buttonItem.GetComponent<Door014ButtonItem>().OnUp, buttonItem.Click);
		Use(buttonItem, button, button.AddedButton, false);
		Drag(button, new Vector2(0f, 0.3f));
		Wait(1.1f);
		Tap(tape, tape.GetComponent<Door014Tape>().OnUp, tape.Click);
		Use(tape, fuse, fuse.MakeFuse, false);
		Tap(green, green.OpenThisDoor);

		AssertDoorOpened(15);
	}

	[Fact]
	public void Room015_TheKeypadCodeOpensTheDoorAndAWrongCodeStartsOver()
	{
		Room("Door015");
		KeyboardController keys = Part<KeyboardController>("KeyboardController");
		keys.keyboard = Child(keys.gameObject, "Keyboard", false);
		keys.validValue = "4312";
		Door015KeyboardButton button = Part<Door015KeyboardButton>("KeyboardButton");
		button.keyboardController = keys;
		Wire(room.gameObject.AddComponent<Door015KeyboardEventsHandler>()).keyboardController = keys;
		Door015Tip tip = Part<Door015Tip>("TipFrame");
		tip.tip = Child(tip.gameObject, "Tip");
		tip.tip.renderer.enabled = false;
		tip.closedBtn = Child(tip.gameObject, "CloseButton");
		tip.closedBtn.collider.enabled = false;
		Door015Doors doors = Part<Door015Doors>("Doors");
		// The doors script is given the room's door sprite; the last check expects the loaded
		// copy's alpha at 0.
		doors.door = room.door.GetComponent<tk2dSprite>();
		Load();
		tip = Live(tip);
		keys = Live(keys);

		Tap(tip.tip.transform, tip.ShowTip);
		Wait(0.5f);
		Assert.True(tip.tip.renderer.enabled);
		Tap(tip.closedBtn.transform, tip.HideTip);
		Wait(0.5f);
		Tap(Live(button), Live(button).uiItem.Release);

		// With the valid code 4312, typing 44 must reset the entry to empty and leave the door
		// Static.
		foreach (char key in "44")
		{
			Tap(keys.keyboard.transform, () => keys.PutValue(key.ToString()));
		}
		Assert.Equal(string.Empty, keys.currentValue);
		Assert.Equal(GameManager.DoorState.Static, gameManager.GetDoorState());
		foreach (char key in "4312")
		{
			Tap(keys.keyboard.transform, () => keys.PutValue(key.ToString()));
		}

		AssertDoorOpened(16);
		Assert.False(keys.keyboard.activeSelf);
		Wait(0.1f);
		Assert.Equal(0f, Live(doors).GetComponent<tk2dSprite>().color.a);
	}

	// Room 016's six pipes: pipe i is right after i % 3 + 1 turns from zero.
	private Door016Field Room016()
	{
		Room("Door016");
		Door016Controller pipes = Part<Door016Controller>("Pipes");
		Door016Field field = Part<Door016Field>("Field");
		field.plase = Child(room.gameObject, "Place", false);
		pipes.fieldController = field;
		pipes.parts = field.parts = new Door016RotatePart[6];
		for (int i = 0; i < 6; i++)
		{
			// The pipes are children of the inactive Place object, so Show must activate it before
			// any tap can reach them.
			Door016RotatePart part = pipes.parts[i] = Part<Door016RotatePart>("Part" + i, field.plase);
			part.doorController = pipes;
			part.isWorking = true;
			// Worked values: i = 0 gives 270, i = 1 gives 180, i = 2 gives 90, and i = 4 repeats
			// 180.
			part.rightPos1 = part.rightPos2 = 270 - 90 * (i % 3);
		}
		return field;
	}

	[Fact]
	public void Room016_ThePipesTurnedRightCloseTheCircuit()
	{
		Door016Field field = Room016();
		Load();
		field = Live(field);

		Tap(field, field.Show);
		Wait(0.6f);
		for (int i = 0; i < 6; i++)
		{
			// turn runs from 0 to i % 3, giving 1, 2, 3, 1, 2, 3 taps for the six pipes, 12 in
			// all, with 0.6 s after each.
			for (int turn = 0; turn <= i % 3; turn++)
			{
				Tap(field.parts[i], field.parts[i].Rotate);
				Wait(0.6f);
			}
		}

		AssertDoorOpened(17);
	}

	// The scene sets every pipe a hair below zero, read back as 359.5: each stands right at once.
	[Fact]
	public void Room016_PipesSetJustBelowZeroAreRight()
	{
		Door016Field field = Room016();
		foreach (Door016RotatePart part in field.parts)
		{
			part.transform.localEulerAngles = new Vector3(0f, 0f, -0.5f);
			part.rightPos1 = part.rightPos2 = 0;
		}
		Load();
		field = Live(field);

		Tap(field, field.Show);

		AssertDoorOpened(17);
	}

	[Fact]
	public void Room017_TheBatteryPowersTheTurnedHandler()
	{
		Room("Door017");
		Door017Handler handler = Part<Door017Handler>("Handler");
		// The handler's collider is off, so the Tap on it below passes only after the battery,
		// dragged 15 pixels left, has enabled it.
		handler.collider.enabled = false;
		handler.bg2 = Child(room.gameObject, "Bg2");
		Door017Battary battery = Part<Door017Battary>("Battery");
		battery.transform.localPosition = new Vector3(0.85f, -1.67f, 0f);
		battery.handler = handler.gameObject;
		Load();
		handler = Live(handler);

		Drag(Live(battery), new Vector2(-0.15f, 0f));
		Wait(0.6f);
		Tap(handler, handler.OnDown);
		// Thirty-five frames at 0.5 radian apart move the finger through 17 radians, about 2.7
		// circles round the handler.
		Turn(handler, 35);

		AssertDoorOpened(18);
	}

	[Fact]
	public void Room018_TheMeltedIceFreesTheLever()
	{
		Room("Door018");
		Dooe018Ice ice = Part<Dooe018Ice>("Ice");
		Door018lever lever = Part<Door018lever>("Lever");
		Load();
		ice = Live(ice);
		lever = Live(lever);

		Tap(ice, ice.OnDown);
		// The ice must go inactive by itself within RunUntil's 20 s before the lever is pulled.
		RunUntil(() => !ice.gameObject.activeSelf);
		Tap(lever, lever.ClickLever);

		AssertDoorOpened(19);
	}

	[Fact]
	public void Room019_TheDynamiteUnderTheBoxBlowsTheRocks()
	{
		Room("Door019");
		Door019Snow snow = Part<Door019Snow>("Snow");
		PickedItem axe = Item("Axe");
		PickedItem dynamite = Item("DynamiteItem");
		dynamite.gameObject.AddComponent<Door019DynamiteItem>();
		Door019Rocks rocks = Part<Door019Rocks>("Rocks");
		// The rocks' collider is off, so the dynamite can be used on them only after the earlier
		// steps have enabled it; MakeDynamite is then tapped a second time.
		rocks.collider.enabled = false;
		rocks.dynamite = Child(rocks.gameObject, "Dynamite", false);
		rocks.swithLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Door019Box box = Part<Door019Box>("Box");
		box.rocks = rocks.gameObject;
		Load();
		snow = Live(snow);
		axe = Live(axe);
		dynamite = Live(dynamite);
		rocks = Live(rocks);
		box = Live(box);

		Tap(snow, snow.OnDownButton);
		Swipe(1.2f);
		Wait(0.6f);
		Use(axe, box, box.CrashBox);
		Wait(0.6f);
		Tap(dynamite, dynamite.GetComponent<Door019DynamiteItem>().OnUp, dynamite.Click);
		Use(dynamite, rocks, rocks.MakeDynamite, false);
		Tap(rocks, rocks.MakeDynamite);

		AssertDoorOpened(20);
	}

	[Fact]
	public void Room020_TheRocketShootsTheBarsWhereTheStoneDoesNothing()
	{
		Room("Door020");
		Door020SlideBackpack backpack = Part<Door020SlideBackpack>("Backpack");
		backpack.transform.localPosition = new Vector3(1.3f, -1.6f, -2f);
		PickedItem stone = Item("Stone");
		PickedItem rocket = Item("Rocket");
		// The rocket starts inactive, and Use taps it before using it on the bars, so OpenBox must
		// show it.
		rocket.gameObject.SetActive(false);
		Door020OpenBox box = Part<Door020OpenBox>("Box");
		box.rocket = rocket.gameObject;
		Door020ShotBars bars = Part<Door020ShotBars>("Bars");
		bars.flash = Child(room.gameObject, "Flash");
		bars.swithLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Load();
		stone = Live(stone);
		rocket = Live(rocket);
		box = Live(box);
		bars = Live(bars);

		Drag(Live(backpack), new Vector2(0.3f, 0f));
		Wait(0.6f);
		Use(stone, bars, bars.ShotForBars);
		// The stone is expected to stay selected after doing nothing to the bars.
		Assert.Same(stone, gameManager.GetInventoryController().GetActiveItem());
		Tap(box, box.OpenBox);
		Use(rocket, bars, bars.ShotForBars);

		AssertDoorOpened(21);
	}

	[Fact]
	public void Room021_TheScrapBehindTheTurnedCupboardOpensTheDoor()
	{
		Room("Door021");
		Door021Button button = Part<Door021Button>("Button");
		button.light = Child(button.gameObject, "Light");
		GameObject back = Child(room.gameObject, "BackBox");
		Door021Box box = Part<Door021Box>("Box");
		// The box and the cupboard start with colliders off; the steps before the first Drag must
		// enable the cupboard's, because Drag begins with a Tap.
		box.collider.enabled = false;
		box.backBox = back;
		Door021RotateItem cupboard = Part<Door021RotateItem>("Cupboard3", box.gameObject);
		cupboard.collider.enabled = false;
		cupboard.transform.localPosition = new Vector3(-1.66f, 0f, -1f);
		box.cupBoard3 = cupboard.gameObject;
		// Door021Slide shares the cupboard's object and starts disabled; Wire reuses any
		// tk2dUIItem already there, so both scripts use one item.
		Door021Slide slide = Wire(cupboard.gameObject.AddComponent<Door021Slide>());
		slide.enabled = false;
		slide.items = new[] { Child(box.gameObject, "Cups") };
		PickedItem scrap = Item("Scrap", true, box.gameObject);
		scrap.collider.enabled = false;
		slide.scrap = scrap.gameObject;
		Door021Scrap take = scrap.gameObject.AddComponent<Door021Scrap>();
		take.boxController = box;
		take.button = button.gameObject;
		Door021OpenThisDoor door = Wire(room.door.gameObject.AddComponent<Door021OpenThisDoor>());
		Load();
		button = Live(button);
		box = Live(box);
		cupboard = Live(cupboard);
		scrap = Live(scrap);
		door = Live(door);

		Tap(button, button.PressButton);
		// The tap lands on BackBox, whose state Tap checks, but calls the box's ClickBox.
		Tap(Live(back).transform, box.ClickBox);
		Wait(0.6f);
		// The z angle follows the touch's screen y / 5: 110 pixels down turn it to 338.
		Drag(cupboard, new Vector2(0f, -1.1f));
		// The second drag moves the finger 70 pixels right.
		Drag(cupboard, new Vector2(0.7f, 0f));
		Tap(scrap, scrap.GetComponent<Door021Scrap>().OnUp, scrap.Click);
		Use(scrap, door, door.OpenThisDoor, false);

		AssertDoorOpened(22);
	}

	/// <summary>
	/// Input.touches holds one touch in the Moved phase through the wait, then one in the Ended
	/// phase for a single frame, so the motion and the end fall on separate frames.
	/// </summary>
	private static void Swipe(float seconds)
	{
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
		Wait(seconds);
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
		Engine.Frame(Step);
	}
}
