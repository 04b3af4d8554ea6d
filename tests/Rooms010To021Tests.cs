using UnityEngine;
using Xunit;

public class Rooms010To021Tests : GameTest
{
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

		Click(knife);
		Click(knife);
		Tap(rope, rope.Cut);

		AssertDoorOpened(13);
		Assert.Null(gameManager.GetInventoryController().GetActiveItem());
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
}
