/*
 * Spins its object around the z axis each physics step by a random per-object amount between -0.75
 * and 0.75 degrees.
 */
using UnityEngine;

public class WallRotation : MonoBehaviour
{		
	public float Delta;		
    void Start()
    {        
		Delta = Random.Range(-0.75f, 0.75f);
    }

	void FixedUpdate(){
		MotoRotation();
	}  

	void MotoRotation(){
		Vector3 t0 = transform.rotation.eulerAngles;
		t0.z += Delta;
		transform.rotation = Quaternion.Euler( t0); 		 
	}

}
