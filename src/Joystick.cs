/*
 * Feeds player input into a MotoMove. Every frame it reads the keyboard and, when tilt control is
 * on, the device tilt relative to a calibrated neutral. On-screen buttons call MoveToward and
 * Nitro.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {

	public MotoMove Moto;

	public GameObject BtnMoveLeft;
	public GameObject BtnMoveRight;

	private bool IsAcceleration=true;

	public Vector3 accPosDelta;
	// Use this for initialization


	void Start () {
		
		SetAcc(MyApplication.instance.gameManager.EffectValueGet("MyAcceleration"));


	}

	void Update () {

		if(IsAcceleration)
			MyAcceleration();
		MyKayboard();
	}

	public void SetAcc(bool val)
	{

		// On desktop, tilt is always off and the buttons are hidden whatever val is. Elsewhere,
		// the buttons appear only when tilt is off.
		if(MyApplication.instance.isDesktop)
		{
			IsAcceleration=false;
			BtnMoveLeft.SetActive(false);
			BtnMoveRight.SetActive(false);
		}
		else
		{
			IsAcceleration=val;
			BtnMoveLeft.SetActive(!val);
			BtnMoveRight.SetActive(!val);
		}

		// The current tilt becomes the neutral position that MyAcceleration subtracts.
		if(val)
			accPosDelta= Input.acceleration;



	}

	
	void MyKayboard()
	{
		// Holding S lowers the drag limit to 0.5, and releasing it restores 1.
		if (Input.GetKeyDown (KeyCode.S))
			Moto.DragSpeedMaxSet(0.5f);
		if (Input.GetKeyUp (KeyCode.S))
			Moto.DragSpeedMaxSet(1f);
		
		if (Input.GetKeyDown (KeyCode.W))
			Moto.Nitro(true);
		if (Input.GetKeyUp (KeyCode.W))
			Moto.Nitro(false);
		
		if (Input.GetKeyDown (KeyCode.A)|| Input.GetKeyDown (KeyCode.LeftArrow))
			MoveToward (-1);
		
		if (Input.GetKeyDown (KeyCode.D)|| Input.GetKeyDown (KeyCode.RightArrow))
			MoveToward (1);
		
		// Releasing any steering key centers the bike, even if the other direction is still held.
		if (Input.GetKeyUp (KeyCode.A)|| Input.GetKeyUp (KeyCode.LeftArrow) || Input.GetKeyUp (KeyCode.D)|| Input.GetKeyUp (KeyCode.RightArrow) )
			MoveToward (0);
		
		
	}
	

	

	
	void MyAcceleration()
	{
		// There is a 0.1 dead zone on x. For example, an offset of 0.08 gives 0, while 0.3 is
		// passed on as an axis of 0.3 without clamping.
		Vector3 accHori = Input.acceleration-accPosDelta;

		if (Mathf.Abs (accHori.x) > 0.1f)
			Moto.AxisHorizontalSet (accHori.x);
		else
			Moto.AxisHorizontalSet (0);
	}

    public void MoveToward(float val)
    {
        Moto.AxisHorizontalSet(val);
    }

    public void Nitro(bool val)
    {
        Moto.Nitro(val);
    }
}
