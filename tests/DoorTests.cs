/*
 * Plays a room's door from opening to the next room or back to the menu. Each test builds room
 * prefabs, loads one through Load, and drives the door with OpenDoor, CloseDoor and GoToNextRoom.
 * It then checks the door's sprite alpha, the door's active flag and GameManager's door state.
 */
using UnityEngine;
using Xunit;

public class DoorTests : GameTest
{
	[Fact]
	public void AnOpenedDoorFadesAndThePlayerGoesOnToTheNextRoom()
	{
		// Door013 is registered first so that GoToNextRoom can load it; room then refers to
		// Door012, the room Load starts.
		Room("Door013");
		Room("Door012");
		Load();
		GameObject door = Live(room.door.gameObject);

		Live(room).OpenDoor();
		Assert.Equal(GameManager.DoorState.Opened, gameManager.GetDoorState());
		Wait(1.1f);
		Assert.False(door.activeSelf);
		Assert.Equal(0f, door.GetComponent<tk2dSprite>().color.a);

		gameManager.GoToNextRoom();
		Assert.Equal(GameManager.DoorState.Moving, gameManager.GetDoorState());
		RunUntil(() => gameManager.GetDoorState() == GameManager.DoorState.Static);
		Assert.Equal(13, gameManager.GetActiveRoomId());
		// The door belongs to the room left behind, so after the move it is expected to be
		// destroyed, which Assert.False on a UnityEngine.Object checks.
		Assert.False(door);
	}

	[Fact]
	public void AClosedDoorStandsAgainAndTheRoomIsStatic()
	{
		Room("Door012");
		Load();
		DoorBaseControl door = Live(room.door);
		door.OpenDoor();
		Wait(1.1f);

		door.CloseDoor();
		Wait(1.1f);

		Assert.True(door.gameObject.activeSelf);
		Assert.Equal(1f, door.GetComponent<tk2dSprite>().color.a);
		Assert.Equal(GameManager.DoorState.Static, gameManager.GetDoorState());
	}

	[Fact]
	public void PastTheLastRoomTheMainMenuComesBack()
	{
		Room("Door069");
		Load();
		Live(room).OpenDoor();

		gameManager.GoToNextRoom();
		Wait(1f);

		Assert.Null(GameObject.FindGameObjectWithTag("Room"));
		Assert.Equal(-0.8f, menu.mainMenuGroup.transform.localPosition.y);
		Assert.Equal(GameManager.DoorState.Static, gameManager.GetDoorState());
	}
}
