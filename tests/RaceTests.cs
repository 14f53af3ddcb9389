using UnityEngine;
using Xunit;

public class RaceTests : Play
{
	public RaceTests()
	{
		ToRace();
	}

	static MotoMove Bike(string name) { return Find<MotoMove>(name); }

	[Fact]
	public void CountdownStartsEveryBike()
	{
		Assert.Contains("sound: start1", Run("wait 1"));
		Assert.Equal("2", Text("StartText"));
		Run("wait 1");
		Assert.Equal("1", Text("StartText"));
		Assert.False(Bike("Player").isStart);
		Assert.Contains("sound: start0", Run("wait 1"));
		Assert.Equal("start!", Text("StartText"));
		Assert.All(Object.FindObjectsOfType<MotoMove>(), m => Assert.True(m.isStart));
		Run("wait 1");
		Assert.Null(GameObject.Find("StartText"));
	}

	[Fact]
	public void PlayerRidesSteersAndTheCameraFollows()
	{
		Run("wait 3.5");
		Vector3 camera = GameObject.Find("Camera").transform.position;
		Vector3 bike = Bike("Player").transform.position;
		Run("key A down", "wait 0.5", "key A up");
		float left = Bike("Player").transform.rotation.eulerAngles.z;
		Assert.InRange(left, 250f, 320f);
		Assert.True((Bike("Player").transform.position - bike).magnitude > 10);
		Assert.True((GameObject.Find("Camera").transform.position - camera).magnitude > 10);
		Run("key RightArrow down", "wait 0.5", "key RightArrow up");
		Assert.True(Bike("Player").transform.rotation.eulerAngles.z > left);
		Assert.Equal(0, Bike("Player").AxisHorizontalGet());
		Run("key S down");
		Assert.Equal("Lap: 1 / 1", Text("TextLap"));
		Assert.Matches("^[1-4] / 4$", Text("TextPos"));
		Assert.Matches("^0[0-9]:[0-9][0-9]$", Text("TextTime"));
	}

	[Fact]
	public void NitroDrainsAndRefills()
	{
		Run("wait 3", "key W down", "wait 2.5");
		Assert.InRange(Gauge("sliderNitro"), 1.8f, 2.2f);
		Run("key W up", "wait 4");
		Assert.InRange(Gauge("sliderNitro"), 2.6f, 3f);
	}

	[Fact]
	public void AIBikesTurnAwayFromWalls()
	{
		Run("wait 3");
		bool turned = false;
		for (int i = 0; i < 500 && !turned; i++)
		{
			Run("wait 0.02");
			foreach (AIControl ai in Object.FindObjectsOfType<AIControl>())
				turned |= ai.hindrance && ai.AxisHorizontalGet() != 0;
		}
		Assert.True(turned);
	}

	[Fact]
	public void TrackHasWallsAndCoinsThatAreHitAndTaken()
	{
		Run("wait 3");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Wall"));
		int coins = GameObject.FindGameObjectsWithTag("Coin").Length;
		string output = Run("wait 10");
		Assert.Contains("sound: coin", output);
		Assert.Contains("sound: hit", output);
		Assert.True(GameObject.FindGameObjectsWithTag("Coin").Length < coins);
		Assert.Equal(Bike("Player").CoinGet().ToString(), Text("TextCoin"));
		Assert.True(Bike("Player").CoinGet() > 0);
		Assert.True(Gauge("sliderHealth") < 4);
	}

	[Fact]
	public void WallStopsTheBikeAndABikeHalvesItsSpeed()
	{
		Run("wait 5");
		MotoMove player = Bike("Player");
		Vector3 at = player.transform.position;
		player.SetDamage(1);
		Run("wait 0.02");
		float halved = (player.transform.position - at).magnitude;
		Assert.InRange(halved, 2f, 8f);
		player.SetDamage(2);
		at = player.transform.position;
		Run("wait 0.02");
		Assert.InRange((player.transform.position - at).magnitude, 0f, 0.2f);
	}

	[Fact]
	public void NoHealthExplodesThenShowsTheCrashPanel()
	{
		MotoMove player = Bike("Player");
		for (int i = 0; i < 5; i++)
			player.SetDamage(2);
		Assert.InRange(Gauge("sliderHealth"), 0.6f, 0.7f);
		Assert.Contains("sound: crash", Run("click Player SetDamage 2"));
		Assert.True(player.isDie);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name.StartsWith("big_"));
		Assert.Null(GameObject.Find("Finish"));
		Run("wait 0.5");
		Assert.Equal("crash!", Text("TitleCrash"));
		Assert.Null(GameObject.Find("TitleFinish"));
		Run("wait 1.5");
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), go => go.name.StartsWith("big_"));
	}

	[Fact]
	public void RankingFollowsProgress()
	{
		Run("wait 8");
		MotoMove[] motos = Object.FindObjectsOfType<MotoMove>();
		int[] positions = System.Array.ConvertAll(motos, m => m.PosGet());
		System.Array.Sort(positions);
		Assert.Equal(new[] { 1, 2, 3, 4 }, positions);
		foreach (MotoMove a in motos)
			foreach (MotoMove b in motos)
				if (a.BeziePointCountGet() > b.BeziePointCountGet())
					Assert.True(a.PosGet() < b.PosGet());
		Assert.False(Find<SpriteRenderer>("srFinish").enabled);
		Assert.True(Find<SpriteRenderer>("srFinishLastLap").enabled);
	}

	[Fact]
	public void FinishShowsTheStatsAndPaysTheCoins()
	{
		MotoMove player = Bike("Player");
		for (int i = 0; i < 900 && !player.isFinish; i++)
			Run("wait 0.02");
		Assert.True(player.isFinish);
		Assert.Equal(1, player.LapCountGet());
		Assert.Equal("00:00", player.LapTimeString());
		Run("wait 0.02");
		Assert.Equal("finish!", Text("TitleFinish"));
		Assert.Matches("^[1-4]$", Text("FinishPos"));
		Assert.Equal(player.LapTimeBestString(), Text("FinishBestTime"));
		Assert.Equal(player.CoinGet().ToString(), Text("FinishCoins"));
		Assert.Equal(player.CoinGet(), Manager.Coin);
		Run("key Escape down", "click btnMenu BackToMainMenu", "wait 0.2", "click btnPlay PlayGame", "wait 0.2");
		Assert.Equal(player.CoinGet().ToString(), Text("CoinText"));
	}

	[Fact]
	public void TimeShowsMinutesOnlyPastOne()
	{
		MotoMove player = Bike("Player");
		typeof(MotoMove).GetField("Laptime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(player, 125.37f);
		Assert.Equal("2:05:37", player.LapTimeString());
		typeof(MotoMove).GetField("Laptime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(player, 9.5f);
		Assert.Equal("09:50", player.LapTimeString());
	}

	[Fact]
	public void SliderSplitsItsValueOverItsImages()
	{
		MySlider slider = Find<MySlider>("sliderHealth");
		slider.SetValueMax(100);
		slider.SetVelue(60);
		Assert.Equal(2.4f, Gauge("sliderHealth"), 3);
		Assert.False(slider.imageArray[3].enabled);
		slider.SetVelue(140);
		Assert.Equal(4, Gauge("sliderHealth"));
	}

	[Fact]
	public void BikesWearTheirOwnColours()
	{
		Run("wait 0.1");
		Assert.Equal("body1", Find<MotoMove>("Player").GOMoto.transform.FindChild("Meshs").FindChild("moto").GetComponent<MeshRenderer>().material.name);
		System.Collections.Generic.HashSet<int> colours = new System.Collections.Generic.HashSet<int>();
		foreach (MotoMove moto in Object.FindObjectsOfType<MotoMove>())
			colours.Add(moto.ColorGet());
		Assert.Equal(4, colours.Count);
	}
}
