using UnityEngine;

/// <summary>
/// On the bike's collider object: a coin is taken, a wall costs 2 health and another bike 1.
/// </summary>
public class MotoCollision : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		MotoMove moto = transform.parent.GetComponent<MotoMove> ();
		if (other.tag == "Coin") {
			moto.CoinAdd ();
			Destroy (other.gameObject);
		} else if (other.tag == "Wall") {
			moto.SetDamage (2);
		} else if (other.tag == "Motocycle") {
			moto.SetDamage (1);
		}
	}
}
