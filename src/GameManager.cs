using UnityEngine;

/// <summary>
/// The stored values of the game, kept in PlayerPrefs under their own names.
/// </summary>
public class GameManager
{
	public int Coin {
		get { return PlayerPrefs.GetInt ("Coin", 0); }
		set { PlayerPrefs.SetInt ("Coin", value); }
	}

	// Index of the four bike colours, 0 to 3.
	public int PlayerColor {
		get { return PlayerPrefs.GetInt ("PlayerColor", 0); }
		set { PlayerPrefs.SetInt ("PlayerColor", value); }
	}

	// The last volume above 0.001 is kept, so a tap on a muted button restores it.
	public float musicVolume {
		get { return PlayerPrefs.GetFloat ("musicVolume", 1f); }
		set { VolumeSet ("music", value); }
	}

	public float soundVolume {
		get { return PlayerPrefs.GetFloat ("soundVolume", 1f); }
		set { VolumeSet ("sound", value); }
	}

	void VolumeSet (string name, float value)
	{
		PlayerPrefs.SetFloat (name + "Volume", value);
		if (value > 0.001f)
			PlayerPrefs.SetFloat (name + "VolumeLast", value);
	}

	public float musicVolumeLast {
		get { return PlayerPrefs.GetFloat ("musicVolumeLast", 1f); }
	}

	public float soundVolumeLast {
		get { return PlayerPrefs.GetFloat ("soundVolumeLast", 1f); }
	}

	/// <summary>
	/// Colour 0 is owned from the start; the others cost 100, 200 and 300, and 0 once bought.
	/// </summary>
	public int ColorCostGet (int i)
	{
		return PlayerPrefs.GetInt ("ColorCost" + i, i * 100);
	}

	public void ColorCostSet (int i, int cost)
	{
		PlayerPrefs.SetInt ("ColorCost" + i, cost);
	}

	// Every effect and setting is on until it is switched off.
	public bool EffectValueGet (string name)
	{
		return PlayerPrefs.GetInt (name, 1) == 1;
	}

	public void EffectValueSet (string name, bool val)
	{
		PlayerPrefs.SetInt (name, val ? 1 : 0);
	}
}
