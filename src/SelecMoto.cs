/*
 * Bike selection scene. PlayGame loads the game, and both the back button and the back action
 * return to the menu.
 */
using UnityEngine;

public class SelecMoto : MyScene
{
	public void PlayGame()
    {
		MyApplication.instance.LoadScene("Game");
    }
	
	public void BtnBack()
	{
		OnBackClick();
	}
	
	protected override void OnBackClick()
    {
		
		base.OnBackClick();
        MyApplication.instance.LoadScene("Menu");
    }
}
