/*
 * Tests the share button's coin bonus: each test builds a button with a FacebookShare component, a
 * bonus icon and two balance labels, then checks the stored coin balance, the label text and the
 * icon state after sharing.
 */
using UnityEngine;
using Xunit;

public class ShareTests : GameTest
{
	private FacebookShare share;
	private BalanceController[] balances;

	private void BuildShareButton()
	{
		GameObject button = Child(menu.mainMenuGroup, "Share", false);
		share = button.AddComponent<FacebookShare>();
		share.bonusIcon = Child(button, "BonusIcon");
		// Two labels let a test check that a reward reaches more than one balance display.
		balances = new[] { Balance(button, "MenuBalance"), Balance(button, "GameBalance") };
		share.balanceControllers = balances;
		button.SetActive(true);
		Wait(0.1f);
	}

	private static BalanceController Balance(GameObject parent, string name)
	{
		GameObject label = Child(parent, name);
		BalanceController balance = label.AddComponent<BalanceController>();
		balance.label = label.AddComponent<tk2dTextMesh>();
		return balance;
	}

	[Fact]
	public void BalanceLabelShowsTheCoins()
	{
		PlayerPrefs.SetInt("PlayerCoinsBalance", 25);

		BuildShareButton();

		Assert.Equal("25", balances[0].label.text);
	}

	[Fact]
	public void TheFirstPostGivesSixtyCoinsOnce()
	{
		BuildShareButton();

		share.ShareGame();
		// The second share checks that the bonus is paid only once, so the balance must stay 60
		// and not reach 120.
		share.ShareGame();

		Assert.Equal(60, PlayerPrefs.GetInt("PlayerCoinsBalance"));
		Assert.Equal("60", balances[0].label.text);
		Assert.Equal("60", balances[1].label.text);
		Assert.False(share.bonusIcon.activeSelf);
	}

	[Fact]
	public void ACancelledPostGivesNothing()
	{
		BuildShareButton();
		// The next feed post is cancelled, so the balance must stay 0 and the bonus icon must stay
		// visible.
		FB.CancelNextFeed();

		share.ShareGame();

		Assert.Equal(0, PlayerPrefs.GetInt("PlayerCoinsBalance"));
		Assert.Equal("0", balances[0].label.text);
		Assert.True(share.bonusIcon.activeSelf);
	}
}
