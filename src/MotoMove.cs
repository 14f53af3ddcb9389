/*
 * Drives one racing motorcycle along a waypoint list taken from the Bezie component on the object
 * tagged Map. Awake caches the child objects and resets health and nitro. StartRace must run
 * before the bike moves, because Move and ChangeSpeed act only while isStart is set and isFinish
 * is clear. Each physics step the root object heads for the current waypoint, a ray snaps
 * GOTargetPoint onto the track, and the motorcycle child eases toward both. Update times laps and
 * drains or refills nitro, while damage, coins and the progress and lap getters feed the HUD and
 * ranking scripts.
 */
using UnityEngine;

public class MotoMove : MonoBehaviour
{
	private GameObject GORadius;//берет координаты с коллайдера трассы
	public GameObject GOTargetPoint;//перемешение мотоцикла относительно дороги

	private GameObject GOMain; 
	public GameObject GOMoto;
	private GameObject GOParticle;
	public MySlider sliderHealth;
	public MySlider sliderNitro;
	public BoxCollider MotoCollider;
	Bezie WayBezie;//путевые точки
	Vector3 TargetPos;//таргет путевых точек
	int BeziePointCount;//номер таргета
	int BeziePointCountMax;// максимально количество путевых точек
	int Pos = 0; //номер позиции
	int LapCount = 1;//текущий круг
	int LapCountMax = 1;//колличество кругов
	float Laptime;//время круга
	float LaptimeBest;//лучшее время 

	public bool isStart;//флаг старт
	public bool isFinish;//флаг финиш
	public bool isDie;

	//SND
	public MySound SNDMotor;
	public SoundController SNDs;
	//класс игровой физики движения
	float AxisHorizontal;//курс
	float DragSpeedMaxNormal = 1f;//старт максимальной скорости по умолчанию

	float DragSpeedMax;//максимальная скорость
	float DragSpeed;//текущая скорость
	float DragAccNormal = 0.01f;//увеличение скорости
	float DragAcc;

	bool NosEnable;//toki!
	float NosTimeMax = 5;
	float NosTime;//time!
	//damage
	float HealthMax = 12;//жизни
	float Health;

	int coins;//монетки
	int Color = 1;//цвет

	/// <summary>
	/// Pitch per unit of speed, set in InitGO as (pMax - pMin) / DragSpeedMaxNormal. With the
	/// defaults it is 0.7, so speed 0 gives pitch 0.5 and speed 1 gives 1.2. It is not recomputed
	/// when DragSpeedMaxSet changes the base speed.
	/// </summary>
	float pDelta;//media player
	float pMax = 1.2f;
	float pMin = 0.5f;

	public void Awake ()
	{		
		InitGO ();
	}

	void InitGO ()
	{
		GOMain = gameObject;
		// Children named GORadius, GOTargetPoint and motorcycle must exist under this object, and
		// the scene needs an object tagged Map that carries a Bezie component.
		GORadius = transform.FindChild ("GORadius").gameObject;
		GOTargetPoint = transform.FindChild ("GOTargetPoint").gameObject;
		GOMoto = transform.FindChild ("motorcycle").gameObject;
		MotoCollider = GOMoto.GetComponent<BoxCollider>();
		WayBezie = GameObject.FindGameObjectWithTag ("Map").GetComponent<Bezie> ();
		BeziePointCountMax = WayBezie.BizePoint.Count;
		//init class
		DragSpeed = 0f;
		//media player:
		pDelta = (pMax - pMin) / DragSpeedMaxNormal;

		ResetStat ();
	}

	public void StartRace ()
	{
		isStart = true;
		isFinish = false;

		Laptime = 0f;	
		// Starts at float.MaxValue so the first completed lap always becomes the best; if no lap
		// is completed, the best-time string shows the current lap time instead.
		LaptimeBest = float.MaxValue;
		
		BeziePointCount = 0;
		BeziePointCountMax = WayBezie.BizePoint.Count;	
		// Indexes the first waypoint, so the Bezie point list must not be empty.
		TargetPos = WayBezie.BizePoint [BeziePointCount];
	}

	public void Update ()
	{
		if (isStart && !isFinish) {
			Laptime += Time.deltaTime;
		
			if (NosEnable) {
				NosTime -= Time.deltaTime;
				if (NosTime < 0) {
					Nitro (false);
				}
				if (sliderNitro) {
					sliderNitro.SetVelue (NosTime);
				} 
			} else if (NosTime < NosTimeMax) {
				// Refills at a quarter of real time, so an empty 5 second tank takes 20 seconds to
				// fill. The check comes before the add, so the value can end slightly above
				// NosTimeMax.
				NosTime += Time.deltaTime / 4f;
				if (sliderNitro) {
					sliderNitro.SetVelue (NosTime); 
				}
			}
		}
	}

	public void FixedUpdate ()
	{
		if (!MyApplication.instance.pause) {
			Move ();
			
			if (isStart && !isFinish) {
				ChangeSpeed ();
			}
			
			SetMotorPich ();
		}
	}

	public void ChangeSpeed ()
	{
		// Accelerates by DragAcc per fixed step below the cap and brakes by twice that at or above
		// it, so speed hovers around DragSpeedMax. With the defaults, speed reaches 1 after 100
		// steps, dips by 0.02, then climbs back. After nitro ends, a speed of 2 falls 0.02 per
		// step toward 1.
		DragSpeed = DragSpeed >= DragSpeedMax ? DragSpeed - DragAcc * 2 : DragSpeed + DragAcc;
	}

	void SetMotorPich ()
	{
		if (SNDMotor) {
			SNDMotor.pitch = pMin + pDelta * DragSpeed;
		}
	}

	public void Move ()
	{
		if (isStart && !isFinish) {
			RadiusMove (DragSpeed);
			GOMain.transform.rotation = FindRotation (AxisHorizontal);//поворачивает     
		}		
		
		GOTargetPoint.transform.position = FindPos ();//поворачиваем GOTargetPoint в сторону целевой точки (квадрата)
        // The motorcycle child follows the root's rotation and the track point with steps scaled
        // by DragSpeed, so at speed 0 it stops catching up. This following also runs before the
        // start and after the finish.
        GOMoto.transform.rotation = Quaternion.RotateTowards (GOMoto.transform.rotation, GOMain.transform.rotation, 3f * DragSpeed);
		GOMoto.transform.position = Vector3.MoveTowards (GOMoto.transform.position, GOTargetPoint.transform.position, 20f * DragSpeed);
	}

	void RadiusMove (float speed)
	{ 
		//перемещение круга  
		Vector3 t = GOMain.transform.position;
		Vector3 d = TargetPos - t;
		// Squared distance measured before this step's move. A value under 2 means the root is
		// closer than about 1.41 units, and the next waypoint then becomes the target.
		float distance = d.sqrMagnitude;
		//circle:    
		GOMain.transform.position = Vector3.MoveTowards (t, TargetPos, 10f * speed);
		//переход к следующему квадрату
		if (distance < 2f) {
			if (BeziePointCount < WayBezie.BizePoint.Count - 1) {
				BeziePointCount++;
			} else {
								
				// Passing the last waypoint ends a lap: the best time is kept, the lap timer
				// restarts and the index wraps to 0.
				if (Laptime < LaptimeBest) {
					LaptimeBest = Laptime;
				}
				Laptime = 0f;	


				BeziePointCount = 0;
				LapCount ++;
				// With LapCountMax 1, completing the first lap sets isFinish. LapCount is clamped
				// back so lap displays never exceed the total.
				if (LapCount > LapCountMax) {
					isFinish = true;
					LapCount = LapCountMax;
				}			
			}
			TargetPos = WayBezie.BizePoint [BeziePointCount];
		}        
	}

	Vector3 FindPos ()
	{
        //расчет координат для GOTargetPoint
		Vector3 t = GOMain.transform.position;
		Vector3 tar = GOTargetPoint.transform.position;
		Vector3 d = tar - t;
		// Casts from the root through GOTargetPoint for up to 700 units and takes the first hit in
		// the returned array whose collider is tagged Track. If there is no such hit, GORadius's
		// position is used.
		RaycastHit[] hits = Physics.RaycastAll (t, d, 700f);
		foreach (RaycastHit hit in hits) {
			if (hit.collider.tag == "Track") {
                return hit.point;
				
			}
		}

		return GORadius.transform.position;//или возвращаем координаты GOMain
	}

	Quaternion FindRotation (float angle)
	{
		//поворот            
		Vector3 t = GOMain.transform.position;
		Vector3 d = TargetPos - t;
		Quaternion q = Quaternion.LookRotation (d); // указатель на цель движения, север, север, курс, крен с выравниванием к горизонтали
		Vector3 t0 = q.eulerAngles;
		// Heading comes from looking at the waypoint, while the target roll is the current roll
		// plus angle * 100 degrees. RotateTowards allows at most 2 degrees per call, so a held
		// axis keeps rolling the bike and an axis of 0 leaves the roll unchanged.
		t0.z = GOMain.transform.rotation.eulerAngles.z + angle * 100;

		return Quaternion.RotateTowards (GOMain.transform.rotation, Quaternion.Euler (t0), 2f);
	}

    public void ColorSet(int val)
    {
        Color = val;
        // Color selects numbered materials: 2 loads body2, wheel2 and particle2. The five mesh
        // children named below must exist under Meshs.
        Material MatBody = MyLoad.material("models/motorcycle/Materials/body" + Color.ToString());
        Material MatWheel = MyLoad.material("models/motorcycle/Materials/wheel" + Color.ToString());
        Material MatParticle = MyLoad.material("models/motorcycle/Materials/particle" + Color.ToString());
        Transform MeshsTransform = GOMoto.transform.FindChild ("Meshs");
        MeshsTransform.FindChild("moto").GetComponent<MeshRenderer>().material = MatBody;
        MeshsTransform.FindChild("console2").GetComponent<MeshRenderer>().material = MatWheel;
        MeshsTransform.FindChild("slaves").GetComponent<MeshRenderer>().material = MatWheel;
        MeshsTransform.FindChild("wheel1").GetComponent<MeshRenderer>().material = MatWheel;
        MeshsTransform.FindChild("wheel2").GetComponent<MeshRenderer>().material = MatWheel;
        GOParticle = MeshsTransform.FindChild("Particle_System").gameObject;
        GOParticle.GetComponent<ParticleSystemRenderer>().material = MatParticle;
		GOParticle.SetActive(MyApplication.instance.gameManager.EffectValueGet("ParticleSystemEnable"));

        if (SNDMotor)
        {
            SNDMotor.play();
		}
	}

	public void ParticleSystemEnableSet (bool val)
	{	
		if(GOParticle){ 
			GOParticle.SetActive(val);
		}
	}

	public void CoinAdd ()
	{
		coins++;
		SNDs.PlaySNDCoins();
	}

	public int CoinGet ()
	{
		return coins;
	}

	public void SetDamage (float dmg)
	{
		Health -= dmg;

		if (Health <= 0) {
			SNDs.PlaySNDCrash ();
			isDie = true;

			// Integer Random.Range excludes its upper bound, so this spawns big_1 or big_2 at the
			// motorcycle's position.
			GameObject go = Instantiate (Resources.Load ("prefabs/effects/big/big_" + Random.Range (1, 3))) as GameObject;
			go.transform.position = GOMoto.transform.position;
		} else {
			SNDs.PlaySNDHit ();
		}

		// Damage of exactly 2 stops the bike dead, and any other amount halves its speed. Health
		// is not clamped and can keep falling below 0.
		if (dmg == 2) {
			DragSpeed = 0;
		} else {
			DragSpeed /= 2;
		}


		if (sliderHealth) {
			sliderHealth.SetVelue (Health); 
		}
	}

	public void Nitro (bool flag)
	{
		NosEnable = flag;
		
		if (flag) {
			// Nitro doubles both acceleration and top speed. Turning it off restores the normal
			// values, which Update does once NosTime drops below 0.
			DragAcc = DragAccNormal * 2;
			DragSpeedMax = DragSpeedMaxNormal * 2;
		} else {
			DragAcc = DragAccNormal;
			DragSpeedMax = DragSpeedMaxNormal;
		}
	}

	public int LapCountGet ()
	{
		return LapCount;
	}

	public int LapCountMaxGet ()
	{
		return LapCountMax;
	}

	public bool isLastLap ()
	{
		return LapCount == LapCountMax;
	}

	public string LapTimeString ()
	{
		return TimeToString (Laptime);
	}

	public string LapTimeBestString ()
	{
		return TimeToString (LaptimeBest == float.MaxValue ? Laptime : LaptimeBest);
	}

	string TimeToString (float needTime)
	{
		// Casts before dividing, so only the fraction reaches hundredths, and those are truncated.
		// For example, 75.5 gives 1, 15, 50 and prints 1:15:50, while 9.25 prints 09:25.
		int minutes = (int)needTime / 60;
		int seconds = (int)needTime % 60;
		int hundredths = (int)((needTime - minutes * 60 - seconds) * 100);

		if (minutes == 0) {
			return string.Format ("{0:00}:{1:00}", seconds, hundredths);
		}
		return string.Format ("{0:##}:{1:00}:{2:00}", minutes, seconds, hundredths);
	}

	public int PosGet ()
	{
		return Pos;
	}

	public void PosSet (int value)
	{
		Pos = value;
	}

	public int BeziePointCountGet ()
	{
		// Progress score for ranking: waypoint index plus laps times the waypoint count. It is
		// only comparable between bikes on the same track. A finished bike's lap count is clamped
		// and its waypoint index reset, so the finish counts one more lap.
		return BeziePointCount + (isFinish ? LapCount + 1 : LapCount) * BeziePointCountMax;
	}

	public int ColorGet ()
	{
		return Color;
	}

	public void AxisHorizontalSet (float val)
	{
		AxisHorizontal = val;
	}

	public float AxisHorizontalGet ()
	{
		return AxisHorizontal;
	}

	public void DragSpeedMaxSet (float val)
	{
		// Sets both the base and the current cap, so nitro later doubles the new value.
		DragSpeedMaxNormal = DragSpeedMax = val;
	}

	public void ResetStat ()
	{
		// Runs from InitGO. It refills nitro and health, updates both sliders if they are
		// assigned, and restores the normal speed limits through Nitro(false).
		isDie = false;

		NosTime = NosTimeMax;
		if (sliderNitro) {
			sliderNitro.SetValueMax (NosTimeMax);
			sliderNitro.SetVelue (NosTimeMax);
		}
		Nitro (false);

		Health = HealthMax;
		if (sliderHealth) {
			sliderHealth.SetValueMax (Health);
			sliderHealth.SetVelue (Health);
		} 
	}
}
