/*
 * Checks the pause panel during a race and the options on it. Pausing freezes the AI bikes and
 * hides btnPause, and either closing the panel or going back to the menu ends the pause. A start
 * through Program.Start(true) steers by tilt until MyAccelerationClick brings up steer buttons.
 * Each graphics toggle turns its button sprite to "off" and stays in force for the next race.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class PauseTests : Play
{
	static bool Particles(string bike)
	{
		return Find<MotoMove>(bike).GOMoto.transform.FindChild("Meshs").FindChild("Particle_System").gameObject.activeSelf;
	}

	[Fact]
	public void PauseStopsTheRaceAndHidesTheControls()
	{
		Program.Start(true);
		Run("click btnSound btnSoundClick");
		ToRace();
		// 4 s is past the 3 s countdown, so AI1 is already moving when the pause begins, and any
		// movement during the pause would show in its position.
		Run("wait 4", "click btnPause ShowPanelPause");
		Assert.True(MyApplication.instance.pause);
		Assert.Null(GameObject.Find("btnPause"));
		Vector3 at = GameObject.Find("AI1").transform.position;
		Run("key Escape down", "wait 1");
		Assert.Equal(at, GameObject.Find("AI1").transform.position);
		Run("click btnSound btnSoundClick", "click panelPause SetActive false", "wait 0.5");
		Assert.Equal(1, MySound.volume);
		Assert.False(MyApplication.instance.pause);
		Assert.NotNull(GameObject.Find("btnPause"));
		Assert.NotEqual(at, GameObject.Find("AI1").transform.position);
		Run("key Escape down");
		Assert.NotNull(GameObject.Find("panelPause"));
		Run("click btnMenu BackToMainMenu", "wait 0.2");
		Assert.Equal("Menu", Engine.scene);
		Assert.False(MyApplication.instance.pause);
	}

	[Fact]
	public void PhoneSteersByTiltOrByButtons()
	{
		Program.Start(true);
		ToRace();
		Assert.Null(GameObject.Find("BtnMoveLeft"));
		Run("wait 3.5", "tilt 0.5", "wait 0.5", "tilt 0", "wait 0.02");
		MotoMove player = Find<MotoMove>("Player");
		Assert.InRange(player.transform.rotation.eulerAngles.z, 30f, 90f);
		// MyAccelerationClick on the panel brings up the steer buttons. After the panel closes,
		// BtnMoveLeft sets the player's axis to -1, and the next Escape hides the buttons again.
		Run("key Escape down", "click BtnACC MyAccelerationClick", "click panelPause SetActive false", "click BtnMoveLeft MoveToward -1");
		Assert.Equal(-1, player.AxisHorizontalGet());
		Run("key Escape down");
		Assert.Null(GameObject.Find("BtnMoveLeft"));
	}

	[Fact]
	public void GraphicsTogglesAreStoredAndFollowedNextRace()
	{
		ToRace();
		Run("wait 0.1", "key Escape down");
		Assert.Null(GameObject.Find("BtnACC"));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		foreach (string click in new[] { "BtnVACA VACAClick", "BtnCCC CCCClick", "BtnBloom BClick", "BtnCMB CMBClick", "BtnQuality QClick", "BtnParticleSystem ParticleSystemClick" })
		{
			Run("click " + click);
			Assert.Equal("off", Find<UnityEngine.UI.Button>(click.Split(' ')[0]).image.sprite.name);
		}
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		Assert.False(Particles("AI2"));
		// Only quality is turned back on, so the next race must start with all four effects
		// disabled and the player's particles off.
		Run("click BtnQuality QClick");
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.True(Manager.EffectValueGet("QualityLevel"));
		Run("click btnMenu BackToMainMenu", "wait 0.2");
		ToRace();
		Run("wait 0.1");
		Game game = Find<Game>("Camera");
		Assert.False(game.VACA.enabled || game.CCC.enabled || game.B.enabled || game.CMB.enabled);
		Assert.False(Particles("Player"));
	}
}
