using UnityEngine;

/// <summary>
/// Base of the scenes' main scripts: builds the GUI in Awake, answers the back key and saves the
/// stored values when the app loses focus.
/// </summary>
public class MyScene : MonoBehaviour
{
	void Awake ()
	{
		InitGui ();
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			OnBackClick ();
	}

	protected virtual void InitGui ()
	{
	}

	protected virtual void OnBackClick ()
	{
	}

	protected virtual void OnApplicationFocus (bool focusStatus)
	{
		if (!focusStatus)
			PlayerPrefs.Save ();
	}
}
