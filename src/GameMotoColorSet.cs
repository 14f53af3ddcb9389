/*
 * Gives the player's bike its chosen color and each AI bike a random color, drawing without
 * replacement from colors.
 */
using UnityEngine;

public class GameMotoColorSet : MonoBehaviour {

	public int  idLastElement;

	public int [] colors={ 1, 2, 3, 4 };

	// Use this for initialization
	void Start () {
		idLastElement= colors.Length;
	
		// PlayerColor is used directly as an index into colors.
		int i=MyApplication.instance.gameManager.PlayerColor;

		PlayerControl PC = GameObject.FindObjectOfType<PlayerControl>();
		PC.ColorSet(  colors[ i ]  );
		// The used entry is swapped to the end of the unused range, and the range shrinks. For
		// example, with {1,2,3,4} and index 1, the array becomes {1,4,3,2} with three colors left
		// to pick.
		MoveElementToEnd(i);

		AIControl[] Ai= GameObject.FindObjectsOfType<AIControl>();

		foreach (AIControl it in Ai)
		{
			int k= Random.Range(0, idLastElement);
			it.ColorSet(  colors[  k ]  );
			MoveElementToEnd(k);

		}

	
	}

	void MoveElementToEnd (int i)
	{
		idLastElement--;
		int temp=colors[ idLastElement ];
		colors[ idLastElement ] = colors[ i ];
		colors[ i ] = temp;

	}
}
