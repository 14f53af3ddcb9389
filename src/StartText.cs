/*
 * Runs the race countdown on this Text. Count drops from 3 once per second, each number pops to
 * full scale and shrinks in Update. At 0 it shows "start!", calls StartRace on every Player-tagged
 * bike, and destroys itself a second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartText : MonoBehaviour
{	
	Text Thistext;
	public MySound SND_Start_0;//0
	public MySound SND_Start_1;//1-2-3
    int Count = 3;

	void Start ()
	{
		Thistext = GetComponent<Text>();
		SND_Start_1.play();
        Invoke("Anim", 1f);
	}

	void Anim(){
		Count--;
		transform.localScale = Vector3.one;
        Thistext.text = Count.ToString();
        if(Count == 0)
        {
            SND_Start_0.play();
            transform.localScale = Vector3.one;
            Thistext.text = "start!";
			Invoke("Die",1f);
			StartRace ();
        } else
        {
            SND_Start_1.play();
            Invoke("Anim", 1f);
        }
	}	

	void Update(){	
		transform.localScale = Vector3.MoveTowards (transform.localScale, Vector3.zero, Time.deltaTime);
	}	

	void StartRace(){
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");                
		foreach (GameObject p in players) {		
			p.GetComponent<MotoMove> ().StartRace ();
		}		
	}	

	void Die(){
		Destroy(gameObject);
	}
}
