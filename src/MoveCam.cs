/*
 * Makes moveObj trail targetObj. Start records their offset, and each LateUpdate places moveObj at
 * that offset rotated by the target's rotation. Position and rotation are eased in by time-scaled
 * damping factors.
 */
using UnityEngine;

public class MoveCam : MonoBehaviour {
	
	public GameObject moveObj;
	public GameObject targetObj;	
	Vector3 DeltaPos;// Расстояние между камерой и машиной
	float rotationDamping = 3.0f;// Скорость поворота камеры
    float moveDamping = 7.0f;// Скорость движения камеры

	void Start ()
	{
		DeltaPos = targetObj.transform.position - moveObj.transform.position;
	}	
	
	void LateUpdate ()
	{
		Quaternion rot = Quaternion.Slerp (moveObj.transform.rotation, targetObj.transform.rotation, Time.deltaTime * rotationDamping);
		Vector3 pos = (targetObj.transform.position - targetObj.transform.rotation * DeltaPos);
		pos = Vector3.Slerp (moveObj.transform.position, pos, Time.deltaTime * moveDamping);
		moveObj.transform.position = pos;
		moveObj.transform.rotation = rot;
	}
}
