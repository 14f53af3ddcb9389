/*
 * Polls the attached particle system every half second once enabled. When no particle in it or its
 * children is alive, it deactivates or destroys the whole object.
 */
using UnityEngine;

// Disable or destroy this particle system after all particles lost
[RequireComponent (typeof (ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {

	public bool OnlyDeactivate;

	void OnEnable()
	{
		pS = GetComponent<ParticleSystem> ();
		StartCoroutine ("CheckIfAlive");
	}

	ParticleSystem pS;
	System.Collections.IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			if(!pS.IsAlive(true))
			{
				if(OnlyDeactivate)
					gameObject.SetActive(false);
				else
    	            Destroy(gameObject);
				break;
			}
		}
	}
}
