/*
 * Checks the race itself, with each test starting in the Game scene before its countdown. It
 * covers the countdown, steering and the following camera, nitro, AI, walls and coins, damage and
 * crash, ranking, finish pay-out, time text, the gauge and the bike colours. Frames last 0.02 s,
 * so RunUntil tries at most seconds × 50 frames, which is 500 frames for 10 s. Speed turns motor
 * pitch into a share of full speed: a pitch of 0.92 gives (0.92 − 0.5) / 0.7 = 0.6.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
	public RaceTests()
	{
		ToRace();
	}

	static MotoMove Bike(string name) { return Find<MotoMove>(name); }

	// The motor's pitch follows the bike's speed: 0.5 at rest, 1.2 at full speed.
	static float Speed(MotoMove moto) { return (moto.SNDMotor.pitch - 0.5f) / 0.7f; }

	static void NoWalls()
	{
		foreach (GameObject wall in GameObject.FindGameObjectsWithTag("Wall"))
			Object.Destroy(wall);
	}

	[Fact]
	public void CountdownStartsEveryBike()
	{
		// Each second of the countdown is checked. After 1 s start1 sounds and 2 shows; after 3 s
		// start0 sounds and every bike is started; by 4 s the text is gone.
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
		Run("wait 3");
		NoWalls();
		Run("wait 0.5");
		Vector3 camera = GameObject.Find("Camera").transform.position;
		Vector3 bike = Bike("Player").transform.position;
		Run("key A down", "wait 0.5", "key A up");
		// 250 to 320 degrees is a roll of 40 to 110 degrees to one side after A is held for 0.5 s.
		float left = Bike("Player").transform.rotation.eulerAngles.z;
		Assert.InRange(left, 250f, 320f);
		Assert.True((Bike("Player").transform.position - bike).magnitude > 10);
		Assert.True((GameObject.Find("Camera").transform.position - camera).magnitude > 10);
		Run("key RightArrow down", "wait 0.5", "key RightArrow up");
		// (z + 180) % 360 − 180 maps 0..360 onto −180..180, so 350 becomes −10. The check thus
		// accepts a nearly level bike on either side of zero.
		Assert.InRange((Bike("Player").transform.rotation.eulerAngles.z + 180) % 360 - 180, -20f, 20f);
		Assert.Equal(0, Bike("Player").AxisHorizontalGet());
		Run("key S down");
		Assert.Equal("Lap: 1 / 1", Text("TextLap"));
		Assert.Matches("^[1-4] / 4$", Text("TextPos"));
		Assert.Matches("^0[0-9]:[0-9][0-9]$", Text("TextTime"));
	}

	[Fact]
	public void NitroDrainsAndRefills()
	{
		Run("wait 3", "key W down", "wait 1.5");
		// Gauge sums the lit share of four images. Holding W for 1.5 s leaves 2.7 to 2.9, and 2 s
		// after release the gauge has refilled to 3.1 to 3.3.
		Assert.InRange(Gauge("sliderNitro"), 2.7f, 2.9f);
		Run("key W up", "wait 2");
		Assert.InRange(Gauge("sliderNitro"), 3.1f, 3.3f);
	}

	[Fact]
	public void AIBikesTurnAwayFromWalls()
	{
		Run("wait 3");
		AIControl[] ais = Object.FindObjectsOfType<AIControl>();
		// Up to 10 s, 500 frames, for any AI bike that reports a hindrance while steering.
		RunUntil(() => System.Array.Exists(ais, ai => ai.hindrance && ai.AxisHorizontalGet() != 0), 10);
		Assert.Contains(ais, ai => ai.hindrance && ai.AxisHorizontalGet() != 0);
	}

	[Fact]
	public void TrackHasWallsAndCoinsThatAreHitAndTaken()
	{
		Run("wait 3");
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Wall"));
		int coins = GameObject.FindGameObjectsWithTag("Coin").Length;
		string output = RunUntil(() => Gauge("sliderHealth") < 4 && GameObject.FindGameObjectsWithTag("Coin").Length < coins, 20);
		Assert.Contains("sound: coin", output);
		Assert.Contains("sound: hit", output);
		Assert.True(GameObject.FindGameObjectsWithTag("Coin").Length < coins);
		MotoMove player = Bike("Player");
		int taken = player.CoinGet();
		// A coin placed on the player must be taken within two frames. The coin object reads false
		// once it is destroyed, and both the coin count and the HUD text rise by one.
		GameObject coin = (GameObject)Object.Instantiate(Resources.Load("prefabs/coin"));
		coin.transform.position = player.transform.position;
		coin.transform.rotation = player.transform.rotation;
		Run("wait 0.04");
		Assert.False(coin);
		Assert.Equal(taken + 1, player.CoinGet());
		Assert.Equal((taken + 1).ToString(), Text("TextCoin"));
	}

	[Fact]
	public void WallStopsTheBikeAndABikeHalvesItsSpeed()
	{
		MotoMove player = Bike("Player");
		Run("wait 3");
		RunUntil(() => Speed(player) > 0.6f, 10);
		float speed = Speed(player);
		player.SetDamage(1);
		Run("wait 0.02");
		// SetDamage(1) must halve the speed share, within −0.03 and +0.02 of half, and
		// SetDamage(2) must then bring it to about 0.
		Assert.InRange(Speed(player), speed / 2 - 0.03f, speed / 2 + 0.02f);
		player.SetDamage(2);
		Run("wait 0.02");
		Assert.InRange(Speed(player), 0f, 0.02f);
	}

	[Fact]
	public void NoHealthExplodesThenShowsTheCrashPanel()
	{
		MotoMove player = Bike("Player");
		for (int i = 0; i < 5; i++)
			player.SetDamage(2);
		// Five SetDamage(2) calls leave about 0.67 of 4, which fits one sixth of the gauge per
		// call. The sixth call, sent through Run, is therefore expected to crash the bike.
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
		// Sorted, the ranks must read 1 to 4 with no tie, and a bike past more Bezie points must
		// always rank ahead.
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
		Manager.Coin = 10;
		NoWalls();
		RunUntil(() => player.isFinish, 20);
		Assert.True(player.isFinish);
		Assert.Equal(1, player.LapCountGet());
		Assert.Equal("00:00", player.LapTimeString());
		Run("wait 0.02");
		Assert.Equal("finish!", Text("TitleFinish"));
		Assert.Matches("^[1-4]$", Text("FinishPos"));
		Assert.Equal(player.LapTimeBestString(), Text("FinishBestTime"));
		Assert.Equal(player.CoinGet().ToString(), Text("FinishCoins"));
		foreach (MotoMove moto in Object.FindObjectsOfType<MotoMove>())
			if (!moto.isFinish)
				Assert.True(player.PosGet() < moto.PosGet());
		// Manager.Coin was set to 10 before the race, so the stored total is 10 plus the coins
		// taken in this race, and the shop shows the same sum.
		Assert.Equal(10 + player.CoinGet(), Manager.Coin);
		Run("key Escape down", "click btnMenu BackToMainMenu", "wait 0.2", "click btnPlay PlayGame", "wait 0.2");
		Assert.Equal((10 + player.CoinGet()).ToString(), Text("CoinText"));
	}

	[Fact]
	public void TimeShowsMinutesOnlyPastOne()
	{
		MotoMove player = Bike("Player");
		System.Reflection.FieldInfo laptime = typeof(MotoMove).GetField("Laptime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		laptime.SetValue(player, 125.37f);
		// 125.37 s is 2 min, 5 s and 37 hundredths. 9.5 s is under a minute, so the minutes are
		// dropped and the text is padded to 09:50.
		Assert.Equal("2:05:37", player.LapTimeString());
		laptime.SetValue(player, 9.5f);
		Assert.Equal("09:50", player.LapTimeString());
	}

	[Fact]
	public void SliderSplitsItsValueOverItsImages()
	{
		MySlider slider = Find<MySlider>("sliderHealth");
		slider.SetValueMax(100);
		slider.SetVelue(60);
		// 60 of 100 over four images gives 0.6 × 4 = 2.4 lit, with the last image unlit; 140,
		// above the maximum, fills all four.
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
		// All four bikes carry distinct colour indices, and the player's body material is body1.
		Assert.Equal(4, colours.Count);
	}
}
