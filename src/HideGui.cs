/*
 * Hides every active object tagged Control_UI and later reactivates exactly those objects. It then
 * reapplies the stored tilt-control choice to the GameController's Joystick.
 */
using UnityEngine;
using System.Collections.Generic;

public class HideGui : MonoBehaviour {

	static List<GameObject> HideList;

	public static void Gui_hide()
	{

		// A fresh list is made on each call, so hiding twice before showing forgets the first set.
		HideList= new List<GameObject>();

		foreach (GameObject it in GameObject.FindGameObjectsWithTag ("Control_UI"))
		{ 
			if(it.activeSelf)
			{
				it.SetActive(false);
				HideList.Add(it);
			}
		}
	}
	public static void Gui_show()
	{
		foreach (GameObject it in HideList)
		{
			// Skips objects destroyed while hidden.
			if(it!=null)
				it.SetActive(true);
		}

		GameObject GC=GameObject.Find("GameController");

		if(GC)
		{
			GC.GetComponent<Joystick>().SetAcc(MyApplication.instance.gameManager.EffectValueGet("MyAcceleration"));
		}
	}


}
