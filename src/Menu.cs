/*
 * Main menu scene. PlayGame goes to bike selection, two buttons open store pages in the browser,
 * and the back action quits the application.
 */
using UnityEngine;

public class Menu : MyScene
{
	private string strReviewApp="https://play.google.com/store/apps/details?id=com.example.motoevolutionbike";
	private string strMoreGames="https://play.google.com/store/search?q=pub%3AExampleStudio";
	public void PlayGame()
    {
		MyApplication.instance.LoadScene("SelecMoto");
    }
	
	public void ReviewApp()
	{
        Application.OpenURL (strReviewApp);
	
	}
	
	public void MoreGames()
	{
		Application.OpenURL (strMoreGames);
	}
	
	protected override void OnBackClick()
    {
		
		base.OnBackClick();
        
		// Application.Quit has no effect in the editor, so the log line is the only visible sign
		// there.
		Application.Quit ();
        Debug.Log("Quit");
    }
}
