/*
 * Checks the inventory on room 012. Items fill cells in tap order, and a second click selects one.
 * Using the knife on the rope consumes it. A disabled item, a door that is not Static, or CleanUp
 * each leave nothing taken or active.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
	[Fact]
	public void ItemsArePickedSelectedUsedAndDeselected()
	{
		Room("Door012");
		PickedItem knife = Item("Knife");
		PickedItem stone = Item("Stone");
		stone.stateOnSelect = 3;
		stone.stateOnDeselect = 4;
		Door012Rope rope = Part<Door012Rope>("Rope");
		rope.cargo = Child(room.gameObject, "Cargo");
		Load();
		knife = Live(knife);
		stone = Live(stone);
		InventoryController inventory = gameManager.GetInventoryController();

		Click(knife);
		Click(stone);
		Assert.Same(knife, inventory.cells[0].item);
		Assert.Same(stone, inventory.cells[1].item);

		Click(knife);
		Assert.Same(knife, inventory.GetActiveItem());
		Tap(Live(rope), Live(rope).Cut);
		Assert.Null(inventory.GetActiveItem());
		Assert.Null(inventory.cells[0].item);
		// Assert.False on a UnityEngine.Object holds once the object is destroyed, so the used
		// knife must be gone, not just out of its cell.
		Assert.False(knife);

		Click(stone);
		Assert.Same(inventory.cells[1], inventory.GetActiveCell());
		Assert.Equal(3, Live(room).tutorialAnimator.GetInteger("State"));
		Click(stone);
		Assert.Null(inventory.GetActiveItem());
		Assert.Same(stone, inventory.cells[1].item);
		Assert.Equal(4, Live(room).tutorialAnimator.GetInteger("State"));
	}

	[Fact]
	public void NothingIsTakenWhileDisabledOrUnlessTheDoorIsStatic()
	{
		Room("Door012");
		PickedItem knife = Item("Knife", false);
		Load();
		knife = Live(knife);
		InventoryController inventory = gameManager.GetInventoryController();

		Click(knife);
		Assert.Null(inventory.GetCell(knife));

		knife.enabled = true;
		Live(room).OpenDoor();
		// One frame after OpenDoor the door state is no longer Static, as DoorTests checks, so
		// this click must not put the knife in a cell.
		Wait(0.1f);
		Click(knife);
		Assert.Null(inventory.GetCell(knife));
	}

	[Fact]
	public void CleanUpLeavesNoActiveItem()
	{
		Room("Door012");
		PickedItem knife = Item("Knife");
		Load();
		knife = Live(knife);
		Click(knife);
		Click(knife);

		gameManager.GetInventoryController().CleanUp();

		Assert.Null(gameManager.GetInventoryController().GetActiveItem());
		Assert.False(knife);
	}
}
