using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The finish panel: shows the position, the best lap and the coins, and adds the coins to the
/// purse. After a crash it shows the crash title instead of the finish title.
/// </summary>
public class MyFinish : MonoBehaviour
{
	public bool isinvoke;
	public Text TextPos;
	public Text TextBestTime;
	public Text TextCoins;
	public GameObject TitleFinish;
	public GameObject TitleCrash;

	public void SetStat (int pos, string bestTime, int coins)
	{
		TextPos.text = pos.ToString ();
		TextBestTime.text = bestTime;
		TextCoins.text = coins.ToString ();
		MyApplication.instance.gameManager.Coin += coins;
	}

	// No lap was completed, so the lap time so far stands for the best lap.
	public void Die (MotoMove moto)
	{
		SetStat (moto.PosGet (), moto.LapTimeString (), moto.CoinGet ());
		TitleFinish.SetActive (false);
		TitleCrash.SetActive (true);
	}
}
