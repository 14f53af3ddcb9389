using UnityEngine;

/// <summary>
/// On the pause panel: while it is shown the race is paused and the on-screen controls are hidden.
/// </summary>
public class PanelPause : MonoBehaviour
{
	void OnEnable ()
	{
		MyApplication.instance.pause = true;
		HideGui.Gui_hide ();
	}

	void OnDisable ()
	{
		MyApplication.instance.pause = false;
		HideGui.Gui_show ();
	}
}
