/*
 * Loading screen. It starts an asynchronous load of the scene named by newSceneName and copies the
 * progress to an optional slider and percentage text each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class Load : MyScene
{
	public Slider   sliderLoadingProgress;
	
	public Text 	textProgressLoad;
	
	
	
	protected override void InitGui()
	{
		base.InitGui();
	}
	
	// Use this for initialization
	void Start(){
		
		StartCoroutine (AsyncLoad ());
	}
	
	IEnumerator AsyncLoad () {
		
		
		AsyncOperation async = SceneManager.LoadSceneAsync (MyApplication.instance.newSceneName);
		
		while(!async.isDone)
			{
				// Progress from 0 to 1 becomes a truncated percent; for example, 0.456 shows 45.
				// The slider must therefore range up to 100.
				int progress = (int)(async.progress * 100);
				if(sliderLoadingProgress)
				{
					sliderLoadingProgress.value = progress;
				}
				
				if(textProgressLoad)
				{
					textProgressLoad.text = progress.ToString()  +  "%";
				}
				
				// Waits one frame before reading progress again.
				yield return null;
			}
		
		// The loop exits as soon as loading finishes, so the finished value is set here.
		if(sliderLoadingProgress)
		{
			sliderLoadingProgress.value = 100;
		}
		
		if(textProgressLoad)
		{
			textProgressLoad.text = "100%";
		}
	}
}
