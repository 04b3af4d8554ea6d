/*
 * Drives the menu groups and their buttons. Buttons are built under the main menu group and
 * pressed through tk2dUIItem.Release. The levels list is built from a RoomButton prefab registered
 * in Resources. The checks read the groups' local positions, the active room and the rooms saved
 * in PlayerPrefs, and the guide test captures Console output to find its logged event.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	private T Button<T>(string name) where T : tk2dUIBaseItemControl, new()
	{
		// The button is created inactive and activated only after uiItem is set, so whatever the
		// control does on enable already sees its item; Wait then runs one frame.
		GameObject button = Child(menu.mainMenuGroup, name, false);
		T control = button.AddComponent<T>();
		control.uiItem = button.AddComponent<tk2dUIItem>();
		button.SetActive(true);
		Wait(0.1f);
		return control;
	}

	// The levels list built from the RoomButton prefab; room 012 is unlocked.
	private List<Transform> LevelsList()
	{
		GameObject prefab = new GameObject("RoomButton");
		Resources.Add("RoomButton", prefab);
		MenuLevelButton button = prefab.AddComponent<MenuLevelButton>();
		button.uiItem = prefab.AddComponent<tk2dUIItem>();
		prefab.AddComponent<tk2dUIUpDownButton>();
		button.label = Child(prefab, "Label").AddComponent<tk2dTextMesh>();
		button.background = Child(prefab, "Background");
		// SetSprite by name maps these two names to ids 0 and 1, which the spriteId checks below
		// compare against.
		button.background.GetComponent<tk2dSprite>().collection = new[] { "MenuLevelButtonBackground", "MenuLevelButtonDisabledBackground" };
		PlayerPrefs.SetInt("Room012State", 1);
		Room("Door012");
		Transform list = Child(menu.levelsMenuGroup, "Content").AddComponent<MenuLevelsContentController>().transform;
		Wait(0.2f);
		// Enumerating a Transform yields its direct children, so the list holds the buttons found
		// under Content after two frames.
		return list.Cast<Transform>().ToList();
	}

	[Fact]
	public void MainAndLevelsMenusMoveInAndOut()
	{
		menu.ShowLevelsMenu();
		Wait(1f);
		Assert.Equal(6f, menu.mainMenuGroup.transform.localPosition.y);
		Assert.Equal(0f, menu.levelsMenuGroup.transform.localPosition.x);

		menu.ShowMainMenu();
		Wait(1f);
		Assert.Equal(-0.8f, menu.mainMenuGroup.transform.localPosition.y);
		Assert.Equal(10f, menu.levelsMenuGroup.transform.localPosition.x);
	}

	[Fact]
	public void ContinueLoadsTheSavedRoom()
	{
		MenuContinueButton button = Button<MenuContinueButton>("Continue");
		button.menuController = menu;
		PlayerPrefs.SetInt("LastOpenedRoomID", 12);
		Room("Door012");

		button.uiItem.Release();
		Wait(1f);

		Assert.Equal(12, gameManager.GetActiveRoomId());
		Assert.NotNull(GameObject.FindGameObjectWithTag("Room"));
		Assert.Equal(6f, menu.mainMenuGroup.transform.localPosition.y);
	}

	[Fact]
	public void ContinueDoesNothingPastTheLastRoomOrWhileARoomIsChanging()
	{
		MenuContinueButton button = Button<MenuContinueButton>("Continue");
		button.menuController = menu;
		Room("Door070");
		PlayerPrefs.SetInt("LastOpenedRoomID", 70);
		button.uiItem.Release();
		Wait(1f);
		Assert.Null(GameObject.FindGameObjectWithTag("Room"));

		Room("Door012");
		// ContinueGame is started but no frame runs, so the room is still changing when Continue
		// is released; the main menu group must stay at its starting y of 0.
		gameManager.ContinueGame("Doors/Door012");
		PlayerPrefs.SetInt("LastOpenedRoomID", 12);
		button.uiItem.Release();
		Assert.Equal(0f, menu.mainMenuGroup.transform.localPosition.y);
	}

	[Fact]
	public void LevelsListShowsUnlockedNumbersAndLockedAts()
	{
		List<Transform> buttons = LevelsList();

		Assert.Equal(100, buttons.Count);
		// Button index i stands for room i + 1: index 11 is room 012, the one unlocked above, and
		// index 12 is room 013, still locked.
		MenuLevelButton unlocked = buttons[11].GetComponent<MenuLevelButton>();
		MenuLevelButton locked = buttons[12].GetComponent<MenuLevelButton>();
		Assert.Equal("012", unlocked.label.text);
		Assert.Equal(0, unlocked.background.GetComponent<tk2dSprite>().spriteId);
		Assert.True(unlocked.GetComponent<tk2dUIUpDownButton>().enabled);
		Assert.Equal("@", locked.label.text);
		Assert.Equal(1, locked.background.GetComponent<tk2dSprite>().spriteId);
		Assert.False(locked.GetComponent<tk2dUIUpDownButton>().enabled);
	}

	[Fact]
	public void AnUnlockedLevelLoadsItsRoomAndALockedOneDoesNothing()
	{
		List<Transform> buttons = LevelsList();
		menu.ShowLevelsMenu();
		Wait(1f);

		// Room 013 is locked, so no room may appear and the levels menu is expected to stay at x
		// 0.
		buttons[12].GetComponent<tk2dUIItem>().Release();
		Wait(1f);
		Assert.Null(GameObject.FindGameObjectWithTag("Room"));
		Assert.Equal(0f, menu.levelsMenuGroup.transform.localPosition.x);

		buttons[11].GetComponent<tk2dUIItem>().Release();
		Wait(1f);
		Assert.Equal(12, gameManager.GetActiveRoomId());
		Assert.Equal(10f, menu.levelsMenuGroup.transform.localPosition.x);
	}

	[Fact]
	public void LevelsButtonShowsTheLevelsMenu()
	{
		MenuLevelsButton button = Button<MenuLevelsButton>("Levels");
		button.menuController = menu;

		button.uiItem.Release();
		Wait(1f);

		Assert.Equal(0f, menu.levelsMenuGroup.transform.localPosition.x);
		Assert.True(gameManager.inventoryAnimator.GetBool("MenuButtonShow"));
	}

	[Fact]
	public void GuideLogsItsEventAndOpensTheWalkthrough()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Console output is redirected only around the call and restored in finally, so a throwing
		// call cannot leave later tests writing into the captured writer.
		Console.SetOut(output);
		try
		{
			new GameObject("Guide").AddComponent<MenuGuideButton>().OpenGuideWebSite();
		}
		finally
		{
			Console.SetOut(console);
		}

		Assert.Contains("TapOnLink_Guide", output.ToString());
		Assert.Equal("http://www.freeappgg.com/hidden-escape-walkthrough.html", Application.lastOpenedURL);
	}
}
