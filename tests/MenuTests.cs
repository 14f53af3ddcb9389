/*
 * Checks the menu through the Play base class, whose constructor deletes PlayerPrefs.txt, seeds
 * the random generator with 7 and starts the program afresh for each test. Run feeds command lines
 * to Program.Do and returns what was printed, failing on any "error". The tests therefore read the
 * printed "open url", "scene:", "sound:" and "quit" lines alongside the GameManager values, the
 * scene and widget state.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuPlaysReviewsAndQuits()
	{
		string output = Run("click btnReviewApp ReviewApp", "click btnMoreGames MoreGames");
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.motoevolutionbike", output);
		Assert.Contains("open url: https://play.google.com/store/search?q=pub%3AExampleStudio", output);
		// Play passes through the Load scene, and 0.2 s is enough to reach SelecMoto;
		// LoadingShowsProgressThenOpensTheScene checks the way there at 0.04 s and 0.14 s.
		Assert.Contains("scene: SelecMoto", Run("click btnPlay PlayGame", "wait 0.2"));
		Run("click btnBack BtnBack", "wait 0.2");
		// Back returns to the menu first, so this Escape is pressed in the menu, where the test
		// expects it to print quit and set Engine.quit.
		Assert.Contains("quit", Run("key Escape down"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LoadingShowsProgressThenOpensTheScene()
	{
		Run("click btnPlay PlayGame", "wait 0.04");
		Assert.Equal("Load", Engine.scene);
		Assert.Equal("SelecMoto", MyApplication.instance.newSceneName);
		Assert.Equal("30%", Text("textProgressLoad"));
		Assert.Equal(30, Find<UnityEngine.UI.Slider>("sliderLoadingProgress").value);
		Run("wait 0.1");
		Assert.Equal("SelecMoto", Engine.scene);
	}

	[Fact]
	public void SoundButtonsMuteAndRestore()
	{
		Run("wait 0.02", "click btnMusic btnMusicClick");
		Assert.Equal(0, MyMusic.volume);
		Assert.Equal(0, Manager.musicVolume);
		Assert.Equal(1, MySound.volume);
		Assert.Equal("music_off", Find<UnityEngine.UI.Button>("btnMusic").image.sprite.name);
		Run("click btnMusic btnMusicClick", "click btnSound btnSoundClick");
		Assert.Equal(1, MyMusic.volume);
		Assert.Equal("music_on", Find<UnityEngine.UI.Button>("btnMusic").image.sprite.name);
		Assert.Equal(0, MySound.volume);
		Assert.Equal("sound_off", Find<UnityEngine.UI.Button>("btnSound").image.sprite.name);
		// With sound off, entering the race and waiting 3.5 s must print no sound line at all.
		// This span runs past the countdown, whose start sounds RaceTests expects.
		Assert.DoesNotContain("sound:", Run("click btnPlay PlayGame", "wait 0.2", "click PlayBtn PlayBtnClick", "wait 3.5"));
	}

	[Fact]
	public void ManagerDefaultsAndLastVolumes()
	{
		Assert.Equal(0, Manager.Coin);
		Assert.Equal(0, Manager.PlayerColor);
		Assert.Equal(new[] { 0, 100, 200, 300 }, new[] { Manager.ColorCostGet(0), Manager.ColorCostGet(1), Manager.ColorCostGet(2), Manager.ColorCostGet(3) });
		Assert.True(Manager.EffectValueGet("MyAcceleration"));
		Assert.Equal(1, Manager.soundVolume);
		Manager.soundVolume = 0.4f;
		Manager.soundVolume = 0;
		// Setting 0.4 and then 0 keeps 0.4 as the last sound volume, while setting music to 0.0005
		// leaves musicVolumeLast at its default of 1.
		Assert.Equal(0.4f, Manager.soundVolumeLast);
		Manager.musicVolume = 0.0005f;
		Assert.Equal(1, Manager.musicVolumeLast);
	}

	[Fact]
	public void StoredValuesOutlastARestart()
	{
		Run("click btnMusic btnMusicClick", "click btnSound btnSoundClick", "click btnPlay PlayGame", "wait 0.2", "click btnNext TexColorAdd");
		Manager.Coin = 42;
		Manager.ColorCostSet(2, 0);
		Manager.EffectValueSet("Bloom", false);
		Assert.Contains("quit", Run("key Escape down", "wait 0.2", "key Escape down"));
		// Restarts without deleting PlayerPrefs.txt, unlike the Play constructor, so the mute
		// states, coins, colour cost and Bloom flag must come back from storage.
		Program.Start(false);
		Run("wait 0.02");
		Assert.Equal("music_off", Find<UnityEngine.UI.Button>("btnMusic").image.sprite.name);
		Assert.Equal("sound_off", Find<UnityEngine.UI.Button>("btnSound").image.sprite.name);
		Run("click btnPlay PlayGame", "wait 0.2");
		// 100 is the cost ColorCostGet(1) starts with, shown after the single btnNext click made
		// before the restart.
		Assert.Equal("100", Text("PlayBtnText"));
		Assert.Equal("42", Text("CoinText"));
		Assert.Equal(0, Manager.ColorCostGet(2));
		Assert.False(Manager.EffectValueGet("Bloom"));
	}
}
