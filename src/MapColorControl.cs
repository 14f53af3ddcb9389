/*
 * Cross-fades a material between two textures. SetFirstColor moves the current target into the
 * first slot and flips _Blend so the picture does not jump. FixedUpdate then raises _Blend back
 * toward 1.
 */
using UnityEngine;

public class MapColorControl : MonoBehaviour 
{
	public Material MRs;
	
	public Texture[] Texture;

	private float _blend;
	private int _Tex1;
	private int _Tex2;
	
	// Use this for initialization
	void Start () 
	{
		MRs.SetFloat("_Blend", 0);
		
		_Tex1=0;
		SetFirstColor(_Tex1);
	}
	
	public void SetFirstColor (int Tex1)
	{
		_Tex2=_Tex1;
		_Tex1=Tex1;
		
		
		// A blend of 1 showed the old target in _Texture2. After the swap that texture sits in
		// _Texture1, and 1-1 gives 0, which keeps it shown.
		_blend=1-MRs.GetFloat("_Blend");
		
		MRs.SetFloat("_Blend", _blend);
		
		
		
		MRs.SetTexture("_Texture1", Texture[_Tex2]);
		MRs.SetTexture("_Texture2", Texture[_Tex1]);
	}
	
	
	
	void SetBlend  ()
	{

		if(_blend<1f)
		{
			// At 0.01 per physics step, a full fade takes 100 steps.
			_blend += 0.01f;

			if ( _blend > 1.0f )
					_blend = 1.0f;
			

			MRs.SetFloat("_Blend", _blend);
		

	   }
		
	}
    void FixedUpdate()
    {
        SetBlend();
    }
}
