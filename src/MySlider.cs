/*
 * Draws a value as a row of images: opaque images for whole steps, one image whose alpha is the
 * leftover fraction, and the rest disabled.
 */
using UnityEngine;
using UnityEngine.UI;
public class MySlider : MonoBehaviour {
	public Image[] imageArray;		// array to contain all the sub images
	
	private float  valueMax;
	private float  valueCur;
	
	/// <summary>
	/// The value is clamped to 0..valueMax, so SetValueMax must be called first.
	/// </summary>
	public void SetVelue(float val)
	{
		valueCur=val;
		if(valueCur>valueMax)
			valueCur=valueMax;
		if(valueCur<0)
			valueCur=0;
		
		float step=valueMax/imageArray.Length;
		
		// For example, with valueMax 10 and 4 images, step is 2.5. A value of 6 gives
		// RoundToInt(1.9) = 2 full images, a remainder of 1 and alpha 0.4.
		int full=Mathf.RoundToInt( valueCur / step-0.5f); // Mathf.RoundToInt(2.45f-0.5)= 2
		float chast=valueCur-full*step;
		float cCoof=chast/step;

		
		
		for(int i=0;i<full;i++)
		{
			imageArray[i].enabled=true;
			imageArray[i].color=new Color(1f, 1f, 1f, 1f);
		}
		
		// At the maximum, full equals the image count and no partial image is drawn.
		if(full<imageArray.Length)
		{
			imageArray[full].enabled=true;
			imageArray[full].color=new Color(1f, 1f, 1f, cCoof);
			
			for(int i=full+1;i<imageArray.Length;i++)
				imageArray[i].enabled=false;
		}
		
		
		
		

	}
	
	
	
	public void SetValueMax(float val)
	{
		valueMax=val;
	}
}
