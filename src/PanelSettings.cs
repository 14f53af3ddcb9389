/*
 * Settings panel whose buttons toggle the image effects held by mainGameScript, the quality level,
 * bike particles and an acceleration option. Each choice is stored through gameManager's
 * EffectValueSet. OnEnable syncs every button's sprite to the current state and hides the
 * acceleration button on desktop. Each click handler flips one setting, stores it and updates the
 * sprite through SetImg.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelSettings : MonoBehaviour
{ 
	public Game mainGameScript;

	public Button BtnVACA;
	public Button BtnCCC;
	public Button BtnBloom;
	public Button BtnCMB;
	public Button BtnQuality; 
	public Button BtnParticleSystem;
	public Button BtnACC;

	public Sprite off_sprite;    
	public Sprite on_sprite;   
	
	void OnEnable ()
	{
		SetImg (BtnVACA, mainGameScript.VACA.enabled);
		SetImg (BtnCCC, mainGameScript.CCC.enabled);
		SetImg (BtnBloom, mainGameScript.B.enabled);
		SetImg (BtnCMB, mainGameScript.CMB.enabled);
        SetImg(BtnParticleSystem, MyApplication.instance.gameManager.EffectValueGet("ParticleSystemEnable"));
        SetImg(BtnACC, MyApplication.instance.gameManager.EffectValueGet("MyAcceleration"));
        // Quality level 0 shows as off, and any other level shows as on.
        if (QualitySettings.GetQualityLevel() == 0) {
			SetImg (BtnQuality, false);
		} else {
			SetImg (BtnQuality, true);
		}
		if (MyApplication.instance.isDesktop) {
			BtnACC.gameObject.SetActive(false);
		}else{
			BtnACC.gameObject.SetActive(true);
		}
	}
	
	public void VACAClick ()
	{
		mainGameScript.VACA.enabled = !mainGameScript.VACA.enabled;
		MyApplication.instance.gameManager.EffectValueSet ("VignetteAndChromaticAberration", mainGameScript.VACA.enabled);
		SetImg (BtnVACA, mainGameScript.VACA.enabled);
	}

	public void CCCClick ()
	{
		mainGameScript.CCC.enabled = !mainGameScript.CCC.enabled;
        MyApplication.instance.gameManager.EffectValueSet("ColorCorrectionCurves", mainGameScript.CCC.enabled);
        SetImg (BtnCCC, mainGameScript.CCC.enabled);
	}

	public void BClick ()
	{
		mainGameScript.B.enabled = !mainGameScript.B.enabled;
		MyApplication.instance.gameManager.EffectValueSet ("Bloom", mainGameScript.B.enabled);
		SetImg (BtnBloom, mainGameScript.B.enabled);
	}

	public void CMBClick ()
	{
		mainGameScript.CMB.enabled = !mainGameScript.CMB.enabled;
		MyApplication.instance.gameManager.EffectValueSet ("CameraMotionBlur", mainGameScript.CMB.enabled);
		SetImg (BtnCMB, mainGameScript.CMB.enabled);
	}

	public void QClick ()
	{
		// Switches only between levels 0 and 2. Any nonzero level, such as 1, counts as on, so a
		// click drops it to 0.
		if (QualitySettings.GetQualityLevel () == 0) {
			QualitySettings.SetQualityLevel (2);
			MyApplication.instance.gameManager.EffectValueSet ("QualityLevel", true);
            SetImg(BtnQuality, true);
			
		} else {
			QualitySettings.SetQualityLevel (0);
			MyApplication.instance.gameManager.EffectValueSet ("QualityLevel", false);
			SetImg (BtnQuality, false);
		}
	}

	public void ParticleSystemClick ()
	{
		bool flag = !	MyApplication.instance.gameManager.EffectValueGet ("ParticleSystemEnable");
        MyApplication.instance.gameManager.EffectValueSet("ParticleSystemEnable", flag);
		SetImg (BtnParticleSystem, flag);
		
		// Applies the change to every object tagged Player right away, and each of them needs a
		// MotoMove. A bike whose ColorSet has not run has no particle object, so
		// ParticleSystemEnableSet leaves it alone.
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");        
		foreach (GameObject p in players) {		
			p.GetComponent<MotoMove> ().ParticleSystemEnableSet (flag);
		}
	}

	public void MyAccelerationClick ()
	{
		// Only stores the flag; nothing in the scene changes here.
		bool flag = !	MyApplication.instance.gameManager.EffectValueGet ("MyAcceleration");
        MyApplication.instance.gameManager.EffectValueSet("MyAcceleration", flag);
        SetImg (BtnACC, flag);
	}
	
	void SetImg (Button btn, bool val)
	{
		// Picks on_sprite for true and off_sprite for false.
		if (val) {		
			btn.image.sprite = on_sprite;
		} else {	
			btn.image.sprite = off_sprite;
		}      
	}
}
