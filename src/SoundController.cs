/*
 * Plays random sound effects. Start counts the children under the coin, crash and hit groups, and
 * each Play method picks a random child index and plays that child's MySound.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{    
	// click:
	public MySound SND_Click;
	// coins:
	public Transform SND_Coins;
	int SND_CoinsCount;
	// crash and Clap
	public Transform SNDs_Crash;
	int SNDs_CrashCount;
	// hit
	public Transform SNDs_Hit;
	int SNDs_HitCount;
	//func
	void Start ()
	{		
		if (SND_Coins) {
			SND_CoinsCount = SND_Coins.childCount;
		}			
		if (SNDs_Crash) {
			SNDs_CrashCount = SNDs_Crash.childCount;
		}			
		if (SNDs_Hit) {
			SNDs_HitCount = SNDs_Hit.childCount;
		}                
	}

    public void SNDClickDown()
    {
        if (SND_Click)
        {
            SND_Click.play();
		}
	}

	public void PlaySNDCrash ()
	{
		// Integer Random.Range excludes its maximum, so any child from 0 to count - 1 can be
		// chosen. The group needs at least one child.
		Transform t = SNDs_Crash.transform.GetChild (Random.Range (0, SNDs_CrashCount));
		t.GetComponent<MySound> ().play ();
	}

	public void PlaySNDHit ()
	{
		Transform t = SNDs_Hit.transform.GetChild (Random.Range (0, SNDs_HitCount));
		t.GetComponent<MySound> ().play ();
	}

	public void PlaySNDCoins ()
	{
		Transform t = SND_Coins.transform.GetChild (Random.Range (0, SND_CoinsCount));
		t.GetComponent<MySound> ().play ();
	}
}
