/*
 * Drives the Moto colour selection screen by scripted clicks, waits and key presses, checking
 * button text, colour index, coins and scene name.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
	/// <summary>
	/// xUnit builds a new instance per test, so every test begins after this click into the
	/// selection screen.
	/// </summary>
	public ShopTests()
	{
		Run("click btnPlay PlayGame", "wait 0.2");
	}

	[Fact]
	public void ShopChangesColourPlaysAndGoesBack()
	{
		Material body = Find<SelectMotoColorControl>("Moto").MatBody;
		Quaternion turn = GameObject.Find("Moto").transform.rotation;
		Assert.Equal("play", Text("PlayBtnText"));
		Run("click btnNext TexColorAdd");
		Assert.Equal("100", Text("PlayBtnText"));
		Assert.Equal(1, Manager.PlayerColor);
		// Blend below 0.5 right after the click but 1 after a one-second wait shows the colour
		// change is animated.
		Assert.True(body.GetFloat("_Blend") < 0.5f);
		Run("wait 1");
		Assert.Equal(1, body.GetFloat("_Blend"));
		Assert.NotEqual(turn.eulerAngles.y, GameObject.Find("Moto").transform.rotation.eulerAngles.y);
		Run("click btnPrevious TexColorDec", "click btnBack BtnBack", "wait 0.2");
		Assert.Equal("Menu", Engine.scene);
		Run("click btnPlay PlayGame", "wait 0.2", "key Escape down", "wait 0.2");
		Assert.Equal("Menu", Engine.scene);
		Run("click btnPlay PlayGame", "wait 0.2", "click PlayBtn PlayBtnClick", "wait 0.2");
		Assert.Equal("Game", Engine.scene);
	}

	[Fact]
	public void ColourWrapsBothWays()
	{
		// Stepping back from colour 0 wraps to 3, priced 300; stepping forward from 3 returns to
		// 0.
		Run("click btnPrevious TexColorDec");
		Assert.Equal(3, Manager.PlayerColor);
		Assert.Equal("300", Text("PlayBtnText"));
		Run("click btnNext TexColorAdd");
		Assert.Equal(0, Manager.PlayerColor);
	}

	[Fact]
	public void PurchaseNeedsEnoughCoins()
	{
		Run("click btnNext TexColorAdd", "click PlayBtn PlayBtnClick", "wait 0.2");
		Assert.Equal("SelecMoto", Engine.scene);
		Assert.Equal("100", Text("PlayBtnText"));
		Assert.Equal(100, Manager.ColorCostGet(1));
		// 150 coins covers the 100 cost, leaving 50, zeroing that colour's cost and restoring the
		// play label.
		Manager.Coin = 150;
		Run("click PlayBtn PlayBtnClick");
		Assert.Equal("50", Text("CoinText"));
		Assert.Equal(50, Manager.Coin);
		Assert.Equal("play", Text("PlayBtnText"));
		Assert.Equal(0, Manager.ColorCostGet(1));
	}
}
