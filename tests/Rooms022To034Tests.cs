/*
 * Plays rooms 022 to 034 through to their open door. Each test builds and wires a room prefab,
 * loads it and takes the loaded copies with Live. It then plays the steps in order before
 * AssertDoorOpened. Items that start inactive, or whose collider is off, must be made tappable by
 * the steps before them, since Tap asserts an active object with an enabled collider. Items are
 * taken either by Use, or by a Tap with their own OnUp then Click, after which Use runs with take
 * false.
 */
using UnityEngine;
using Xunit;

public class Rooms022To034Tests : GameTest
{
	[Fact]
	public void Room022_TheHammerBreaksTheBoxAndTheLeverOpens()
	{
		Room("Door022");
		PickedItem hammer = Item("Hummer");
		Door022Hummer hammerUp = hammer.gameObject.AddComponent<Door022Hummer>();
		Door022Box box = Part<Door022Box>("Box");
		PickedItem lever = Item("Lever");
		// The lever's collider is off, so the two hammer hits on the box must enable it before Use
		// taps it.
		lever.collider.enabled = false;
		box.leverItem = lever.gameObject;
		Door022Lever slot = Part<Door022Lever>("LeverSlot");
		slot.renderer.enabled = false;
		Load();
		hammer = Live(hammer);
		hammerUp = Live(hammerUp);
		box = Live(box);
		lever = Live(lever);
		slot = Live(slot);

		Tap(hammer, hammerUp.OnUp, hammer.Click);
		// With take false, Use only selects the hammer already taken and taps the box; the Tap
		// after it hits the box a second time.
		Use(hammer, box, box.TouchBox, false);
		Tap(box, box.TouchBox);
		Use(lever, slot, slot.TouchLever);
		Tap(slot, slot.TouchLever);

		AssertDoorOpened(23);
	}

	// Room 023's eight pipes: pipe i stands at i * 90 degrees and is right after one turn.
	private Door023Field Room023()
	{
		Room("Door023");
		Door023Controller check = Part<Door023Controller>("Controller");
		check.icons = new[] { Child(check.gameObject, "Rocket"), Child(check.gameObject, "Power"), Child(check.gameObject, "Radar") };
		Door023Field field = Part<Door023Field>("Field");
		// Place is a child of Field and starts inactive, so the pipes under it take taps only
		// after Show.
		field.plase = Child(field.gameObject, "Place", false);
		field.doorController = check;
		check.fieldController = field;
		field.parts = new Door023RotatePart[8];
		for (int i = 0; i < 8; i++)
		{
			Door023RotatePart part = field.parts[i] = Part<Door023RotatePart>("Pipe" + i, field.plase);
			// Worked values: pipe 1 is set to 90 with its right angle at 0, pipe 2 to 180 with 90,
			// and pipe 4 to 360 with 270.
			part.transform.localEulerAngles = new Vector3(0f, 0f, i * 90f);
			part.rightPos1 = part.rightPos2 = (i + 3) % 4 * 90;
			part.isWorking = true;
			part.doorController = check;
		}
		return field;
	}

	[Fact]
	public void Room023_EveryPipeTurnedRightOpensTheDoor()
	{
		Door023Field field = Room023();
		Load();
		field = Live(field);

		Tap(field, field.Show);
		Wait(0.5f);
		// Eight taps in all, one per pipe, each followed by 0.5 s.
		foreach (Door023RotatePart part in field.parts)
		{
			Tap(part, part.Rotate);
			Wait(0.5f);
		}

		AssertDoorOpened(24);
	}

	// The scene sets every pipe a hair below zero, read back as 359.5: each stands right at once.
	[Fact]
	public void Room023_PipesSetJustBelowZeroAreRight()
	{
		Door023Field field = Room023();
		foreach (Door023RotatePart part in field.parts)
		{
			part.transform.localEulerAngles = new Vector3(0f, 0f, -0.5f);
			part.rightPos1 = part.rightPos2 = 0;
		}
		Load();
		field = Live(field);

		Tap(field, field.Show);

		AssertDoorOpened(24);
	}

	[Fact]
	public void Room024_TheEarthOilsAndMoonLightTheWay()
	{
		Room("Door024");
		Door024Points earth = Part<Door024Points>("Earth");
		Door024Controller points = Part<Door024Controller>("Points");
		Door024Oil left = Part<Door024Oil>("LeftOil");
		Door024Oil right = Part<Door024Oil>("RightOil");
		Door024OilCenter center = Part<Door024OilCenter>("CenterOil");
		Door024Moon moon = Part<Door024Moon>("Moon");
		left.nextPoint = right.gameObject;
		right.nextPoint = left.gameObject;
		left.earthController = right.earthController = center.earthController = moon.earth = earth;
		left.pointController = right.pointController = center.pointController = moon.pointController = points;
		// The controller and the centre oil are given one shared array of the three oil sprites,
		// in left, right, centre order.
		points.oil = center.oilController = new[] { left.GetComponent<tk2dSprite>(), right.GetComponent<tk2dSprite>(), center.GetComponent<tk2dSprite>() };
		moon.oil = new[] { left.gameObject, right.gameObject, center.gameObject };
		// Earth, the three oils and the moon start dimmed to alpha 0.5, and the lamp starts with
		// its renderer off.
		foreach (Component dim in new Component[] { earth, left, right, center, moon })
		{
			dim.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
		}
		moon.panel = Child(room.gameObject, "Panel");
		moon.sky = Child(room.gameObject, "Sky");
		moon.lamp = Child(room.gameObject, "Lamp");
		moon.lamp.renderer.enabled = false;
		Load();
		earth = Live(earth);
		left = Live(left);
		right = Live(right);
		center = Live(center);
		moon = Live(moon);

		Tap(earth, earth.ClickEarth);
		Tap(left, left.ClickOil);
		Wait(0.5f);
		Tap(center, center.ClickOil);
		Wait(0.5f);
		Tap(right, right.ClickOil);
		Wait(0.5f);
		Tap(moon, moon.ClickMoon);

		AssertDoorOpened(25);
	}

	[Fact]
	public void Room025_TheDressedStandOpensTheDoor()
	{
		Room("Door025");
		// The names pair by index with tors.obj: part i of the stand goes with body item i.
		string[] names = { "LeftFootItem", "RightFootItem", "LeftHandItem", "RightHandItem", "HelmItem" };
		// The stand is a PickedItem built disabled; after the five items are used on the torso, it
		// is taken with its own OnUp and Click and used on the doorway.
		PickedItem stand = Item("Stand", false);
		Door025Tors tors = Wire(stand.gameObject.AddComponent<Door025Tors>());
		Door025ClickTorce standUp = stand.gameObject.AddComponent<Door025ClickTorce>();
		tors.obj = new GameObject[5];
		tors.items = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			tors.obj[i] = Child(stand.gameObject, "Part" + i, false);
			tors.items[i] = Item(names[i]).gameObject;
		}
		Door025OpenThisDoor doorway = Part<Door025OpenThisDoor>("Doorway");
		Load();
		stand = Live(stand);
		tors = Live(tors);
		standUp = Live(standUp);
		doorway = Live(doorway);

		foreach (GameObject body in tors.items)
		{
			PickedItem item = body.GetComponent<PickedItem>();
			Use(item, tors, tors.AddedItems);
		}
		Tap(stand, standUp.OnUp, stand.Click);
		Use(stand, doorway, doorway.OpenThisDoor, false);

		AssertDoorOpened(26);
	}

	[Fact]
	public void Room026_TheButtonHeldWithNoBoxLeftOpensTheDoor()
	{
		Room("Door026");
		Door026DoorButton button = Part<Door026DoorButton>("Button");
		button.box = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			Door026Box box = Part<Door026Box>("Box" + i);
			// Boxes stack from y -2 in steps of 0.5, so box 0 is at -2 and box 5 at 0.5, all at z
			// -1.
			box.transform.localPosition = new Vector3(0f, i * 0.5f - 2f, -1f);
			// A tk2dUIDragItem makes each box follow the finger while pressed; Wire gives it the
			// box's own tk2dUIItem.
			Wire(box.gameObject.AddComponent<tk2dUIDragItem>());
			button.box[i] = box.gameObject;
		}
		Load();
		button = Live(button);

		foreach (GameObject box in button.box)
		{
			Door026Box script = box.GetComponent<Door026Box>();
			tk2dUIItem item = box.GetComponent<tk2dUIItem>();
			// the item sends its OnDown and OnRelease messages to the box
			item.OnDown += script.OnDown;
			item.OnRelease += script.OnRelease;
			// Each box is moved 150 then 300 pixels right of where it was pressed, one frame each,
			// then let go.
			Drag(item, new Vector2(1.5f, 0f), new Vector2(3f, 0f));
			Wait(0.3f);
		}
		Tap(button, button.OnDown);
		// 1.5 s of frames pass after the press before the door is checked.
		Wait(1.5f);

		AssertDoorOpened(27);
	}

	[Fact]
	public void Room027_TheSteamButtonsCodeOpensTheDoorAndAWrongButtonStartsOver()
	{
		Room("Door027");
		Door027BtnController code = Part<Door027BtnController>("Buttons");
		code.validValue = "3142";
		// All four buttons share the three steam sprites and the button array.
		tk2dSprite[] steams = { Child(code.gameObject, "Steam0").GetComponent<tk2dSprite>(), Child(code.gameObject, "Steam1").GetComponent<tk2dSprite>(), Child(code.gameObject, "Steam2").GetComponent<tk2dSprite>() };
		Door027Button[] buttons = new Door027Button[4];
		for (int i = 0; i < 4; i++)
		{
			buttons[i] = Part<Door027Button>("Button" + (i + 1), code.gameObject);
			buttons[i].value = (i + 1).ToString();
			buttons[i].steams = steams;
			// Every button holds the one prefab array, so after Load the array read from the
			// loaded first button refers to the loaded buttons.
			buttons[i].btnControlelrs = buttons;
			buttons[i].controller = code;
		}
		Load();
		code = Live(code);
		buttons = Live(buttons[0]).btnControlelrs;

		// Pressing button 4 first is wrong for 3142, so the entry must be empty again and the door
		// Static.
		Tap(buttons[3], buttons[3].PressButton);
		Wait(2f);
		Assert.Equal(string.Empty, code.currentValue);
		Assert.Equal(GameManager.DoorState.Static, gameManager.GetDoorState());
		foreach (char key in "3142")
		{
			// key - '1' turns the character into an index: '3' gives 2, the button whose value is
			// 3.
			Door027Button button = buttons[key - '1'];
			Tap(button, button.PressButton);
			Wait(2f);
		}

		AssertDoorOpened(28);
	}

	[Fact]
	public void Room028_TheKeypadCodeOpensTheBoxAndTheCardTheDoor()
	{
		Room("Door028");
		KeyboardController keys = Part<KeyboardController>("KeyboardController");
		keys.keyboard = Child(keys.gameObject, "Keyboard", false);
		keys.validValue = "2867";
		Door028KeyboardButton button = Part<Door028KeyboardButton>("KeyboardButton");
		button.keyboardController = keys;
		Door028KeyboardEventsHandler box = Part<Door028KeyboardEventsHandler>("Box");
		box.keyboardController = keys;
		box.boxPart1 = Child(box.gameObject, "Closed");
		box.boxPart2 = Child(box.gameObject, "Opened", false);
		PickedItem card = Item("Card");
		// The card starts inactive, so the code typed on the keypad must show it before Use taps
		// it.
		card.gameObject.SetActive(false);
		box.card = card.gameObject;
		Door028OpenThisDoor reader = Part<Door028OpenThisDoor>("CardReader");
		Load();
		keys = Live(keys);
		button = Live(button);
		card = Live(card);
		reader = Live(reader);

		Tap(button, button.uiItem.Release);
		foreach (char key in "2867")
		{
			Tap(keys.keyboard.transform, () => keys.PutValue(key.ToString()));
		}
		Use(card, reader, reader.OpenThisDoor);

		AssertDoorOpened(29);
	}

	[Fact]
	public void Room029_TheWallOpensWhenTheSliderIsInTheMiddle()
	{
		Room("Door029");
		Door029Box box = Part<Door029Box>("Box");
		PickedItem tool = Item("Tool");
		// The tool starts inactive until the box is opened, and the slider starts at local y 0.1.
		tool.gameObject.SetActive(false);
		box.tool = tool.gameObject;
		Door029Wall wall = Part<Door029Wall>("Wall");
		wall.wall2 = Child(wall.gameObject, "Wall2", false);
		wall.warning = Child(wall.gameObject, "Warning");
		wall.slider = Part<Door029Slider>("Slider", wall.gameObject).gameObject;
		wall.slider.transform.localPosition = new Vector3(0f, 0.1f, 0f);
		Load();
		box = Live(box);
		tool = Live(tool);
		wall = Live(wall);

		Tap(box, box.OpenBox);
		Use(tool, wall, wall.OpenWall);
		Tap(wall, wall.OpenWall);
		// Between the two wall taps, the slider must rise to local y 0.9 or more within 20 s of
		// frames.
		RunUntil(() => wall.slider.transform.localPosition.y >= 0.9f);
		Tap(wall, wall.OpenWall);

		AssertDoorOpened(30);
	}

	[Fact]
	public void Room030_TheHandleTurnedRoundSlidesTheDoorsApart()
	{
		Room("Door030");
		Door030Box box = Part<Door030Box>("Box");
		box.transform.localPosition = new Vector3(1.6f, -2.4f, -3f);
		PickedItem handle = Item("HandlerItem");
		Door030HandlerItem handleUp = handle.gameObject.AddComponent<Door030HandlerItem>();
		handle.collider.enabled = false;
		// The handle item starts invisible at alpha 0 with its collider off, and the cap's
		// collider is off too; the steps from the box drag to the cap tap must free them before
		// the handle is tapped.
		handle.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		Door030Cap cap = Part<Door030Cap>("Cap");
		cap.collider.enabled = false;
		cap.handlerItem = handle.gameObject;
		Door030Helmet helmet = Part<Door030Helmet>("Helmet");
		helmet.cap = cap.gameObject;
		Door030Handler handler = Part<Door030Handler>("Handler");
		handler.renderer.enabled = false;
		Door030MoveHandler turn = Wire(handler.gameObject.AddComponent<Door030MoveHandler>());
		turn.enabled = false;
		// Both door leaves are children of the room's door, so they come with the loaded room;
		// each leaf's border is its starting x, -1 for the left and 1 for the right.
		turn.leftDoor = Part<Door030Door>("LeftDoor", room.door.gameObject).gameObject;
		turn.rightDoor = Part<Door030Door>("RightDoor", room.door.gameObject).gameObject;
		turn.leftDoor.transform.localPosition = new Vector3(-1f, 0f, 0f);
		turn.rightDoor.transform.localPosition = new Vector3(1f, 0f, 11f);
		foreach (GameObject leaf in new[] { turn.leftDoor, turn.rightDoor })
		{
			leaf.GetComponent<Door030Door>().border = leaf.transform.localPosition.x;
			leaf.GetComponent<Door030Door>().handlerController = turn;
		}
		Load();
		box = Live(box);
		handle = Live(handle);
		handleUp = Live(handleUp);
		cap = Live(cap);
		helmet = Live(helmet);
		handler = Live(handler);
		turn = Live(turn);

		// The box is dragged 30 pixels left.
		Drag(box, new Vector2(-0.3f, 0f));
		Wait(1f);
		Tap(helmet, helmet.TakeHelmet);
		Wait(0.5f);
		Tap(cap, cap.OpenCap);
		Wait(0.6f);
		Tap(handle, handleUp.OnUp, handle.Click);
		Use(handle, handler, handler.AddedHandler, false);
		Tap(handler, turn.OnDown);
		// The turn starts with OnDown on the Door030MoveHandler, not on the Door030Handler, and
		// lasts 35 frames, about 2.7 circles.
		Turn(handler, 35);

		AssertDoorOpened(31);
	}

	[Fact]
	public void Room031_TheButtonsThatPutEveryLampOutOpenThePortal()
	{
		Room("Door031");
		Door031Controller lights = Wire(room.gameObject.AddComponent<Door031Controller>());
		lights.portal = Child(room.gameObject, "Portal");
		lights.portal.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		lights.swithLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		lights.lamps = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			lights.lamps[i] = Part<Door031Button>("Lamp" + i).gameObject;
			lights.lamps[i].GetComponent<tk2dSprite>().spriteId = i == 1 || i == 5 ? 0 : 1;
		}
		// each button switches its own lamp and the next one
		for (int i = 0; i < 6; i++)
		{
			Door031Button button = lights.lamps[i].GetComponent<Door031Button>();
			button.lamps = new[] { lights.lamps[i], lights.lamps[(i + 1) % 6] };
			button.controller = lights;
		}
		Load();
		lights = Live(lights);

		// Buttons 0, 1 and 3 switch lamps 0 and 1, 1 and 2, and 3 and 4. Lamp 1 is switched twice,
		// lamps 0, 2, 3 and 4 once, and lamp 5 never. If a switch flips the sprite between 0 and
		// 1, every lamp ends at 0.
		foreach (int i in new[] { 0, 1, 3 })
		{
			Door031Button button = lights.lamps[i].GetComponent<Door031Button>();
			Tap(button, button.ActivityLamp);
		}

		AssertDoorOpened(32);
	}

	[Fact]
	public void Room032_TheShakenStickWithTheRopeKnocksTheBoardsDown()
	{
		Room("Door032");
		// The stick's PickedItem starts disabled, and Door032ShakePhone shares its object.
		PickedItem stick = Item("StickItem", false);
		Door032ShakePhone shake = Wire(stick.gameObject.AddComponent<Door032ShakePhone>());
		PickedItem rope = Item("Rope");
		PickedItem fullStick = Item("StickFullItem");
		fullStick.gameObject.SetActive(false);
		Door032Rope hook = Part<Door032Rope>("Hook");
		// The hook's collider is off, so using the stick on the metal must enable it before the
		// rope is used on the hook.
		hook.collider.enabled = false;
		hook.stickFullItem = fullStick.gameObject;
		Door032Metal metal = Part<Door032Metal>("Metal");
		metal.stickMetalItem = Child(room.gameObject, "StickMetal", false);
		metal.rope = hook.gameObject;
		Door032controller boards = Part<Door032controller>("Boards");
		boards.board = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			Door032Board board = Part<Door032Board>("Board" + i, boards.gameObject);
			board.doorController = boards;
			boards.board[i] = board.gameObject;
		}
		Load();
		stick = Live(stick);
		rope = Live(rope);
		fullStick = Live(fullStick);
		hook = Live(hook);
		metal = Live(metal);
		boards = Live(boards);

		// One frame with an acceleration of 2.5 on y, then zero and 0.5 s of frames, shakes the
		// device before the stick is used.
		Input.acceleration = new Vector3(0f, 2.5f, 0f);
		Engine.Frame(Step);
		Input.acceleration = Vector3.zero;
		Wait(0.5f);
		Use(stick, metal, metal.AddedMetalStick);
		Use(rope, hook, hook.AddedRope);
		// The full stick starts inactive, so the rope on the hook must show it; the first click
		// then takes it and the second selects it.
		Click(fullStick);
		Click(fullStick);
		foreach (GameObject board in boards.board)
		{
			// The boards are tapped in order through their transforms, with 0.5 s after each.
			Tap(board.transform, board.GetComponent<Door032Board>().DeleteBoard);
			Wait(0.5f);
		}

		AssertDoorOpened(33);
	}

	[Fact]
	public void Room033_TheHaySlidOffShowsTheHatchForTheStairs()
	{
		Room("Door033");
		Door033SlideDoor hatch = Part<Door033SlideDoor>("Hatch");
		// The hatch's collider is off and its stairs child inactive, so sliding the hay away must
		// enable the hatch before it is tapped.
		hatch.collider.enabled = false;
		hatch.stairs = Child(hatch.gameObject, "Stairs", false);
		hatch.swithLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Door033SlideHay hay = Part<Door033SlideHay>("Hay");
		hay.transform.localPosition = new Vector3(0f, -2f, -2f);
		hay.door = hatch.gameObject;
		PickedItem stairs = Item("StairsItem");
		// The stairs item's collider is off, so the hatch tap must free it before it is taken.
		stairs.collider.enabled = false;
		hatch.stairsItem = stairs.gameObject;
		Door033Stairs stairsUp = stairs.gameObject.AddComponent<Door033Stairs>();
		Load();
		hatch = Live(hatch);
		hay = Live(hay);
		stairs = Live(stairs);
		stairsUp = Live(stairsUp);

		// The hay at y -2 is moved 50 then 110 pixels right, one frame each.
		Drag(hay, new Vector2(0.5f, 0f), new Vector2(1.1f, 0f));
		Wait(0.5f);
		Tap(hatch, hatch.OpenHatch);
		Wait(0.5f);
		Tap(stairs, stairsUp.OnUp, stairs.Click);
		Use(stairs, hatch, hatch.OpenHatch, false);

		AssertDoorOpened(34);
	}

	[Fact]
	public void Room034_TheOiledTorchLitAtTheLampLightsTheOil()
	{
		Room("Door034");
		PickedItem torch = Item("TorchItem");
		Door034Oil oil = Part<Door034Oil>("Oil");
		oil.room2 = Child(room.gameObject, "Room2");
		oil.room2.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		oil.swithLevelRegion = Child(room.gameObject, "SwitchLevelRegion");
		Door034Lamp lamp = Part<Door034Lamp>("Lamp");
		Load();
		torch = Live(torch);
		oil = Live(oil);
		lamp = Live(lamp);

		// The same torch is used three times: it is taken and used on the oil, then used on the
		// lamp, then on the oil again, with take false after the first use.
		Use(torch, oil, oil.TouchOil);
		Use(torch, lamp, lamp.TouchLamp, false);
		Use(torch, oil, oil.TouchOil, false);

		AssertDoorOpened(35);
	}
}
