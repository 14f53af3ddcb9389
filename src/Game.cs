/*
 * Game scene controller. On start it enables or disables each camera image effect and sets the
 * quality level from the player's stored choices. It also shows the pause panel from the back
 * action or from ShowPanelPause.
 */
using UnityEngine;

using UnityStandardAssets.ImageEffects;

public class Game : MyScene
{
	public GameObject panelPause;
    public VignetteAndChromaticAberration VACA;
    public ColorCorrectionCurves CCC;
    public BloomOptimized B;
    public CameraMotionBlur CMB;

    void Start()
    {
        LoadQualitySettings();
    }

    protected override void OnApplicationFocus(bool focusStatus)
    {
        base.OnApplicationFocus(focusStatus);
    }
    
    
	public void ShowPanelPause()
	{
		panelPause.SetActive(true);
	}
	
	
	protected override void OnBackClick()
    {
        base.OnBackClick();
        // The panel is opened only when the application is not already paused.
        if(!MyApplication.instance.pause)
            panelPause.SetActive(true);
    }

    /// <summary>
    /// Each effect component follows the stored flag of the same name, except BloomOptimized, which
    /// reads the "Bloom" key. The method can be called again to reapply changed settings.
    /// </summary>
    public void LoadQualitySettings()
    {
        VACA.enabled= MyApplication.instance.gameManager.EffectValueGet("VignetteAndChromaticAberration");
        CCC.enabled= MyApplication.instance.gameManager.EffectValueGet("ColorCorrectionCurves");
        B.enabled= MyApplication.instance.gameManager.EffectValueGet("Bloom");
        CMB.enabled = MyApplication.instance.gameManager.EffectValueGet("CameraMotionBlur");

        // Quality index 2 is used when the flag is set, and 0 otherwise.
        if (MyApplication.instance.gameManager.EffectValueGet("QualityLevel"))
            QualitySettings.SetQualityLevel(2);
        else
            QualitySettings.SetQualityLevel(0);
    }
}
