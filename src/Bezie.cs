/*
 * Smooths the route through the children of Ways into BizePoint, then places walls and coins along
 * it. Start collects the children in reverse order, chains quadratic Bezier samples through them,
 * and then calls SetWall, which parents the spawned prefabs to the target points.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bezie : MonoBehaviour 
{
	public Transform Ways;

	public List<Transform> TargetPoints;
	public List<Vector3> BizePoint;

	public GameObject GOpoint;

	void Bizie(Vector3 V1,Vector3 V2,Vector3 V3)
	{
		// The last stored point equals V1 and is re-added as the t=0 sample.
		BizePoint.RemoveAt(BizePoint.Count-1);
		for (float t=0;t<1;)
		{
			//Вычисляем точку
			BizePoint.Add((1-t)*(1-t)*V1+2*(1-t)*t*V2+t*t*V3);
			// Steps of 0.5 add only t=0 and t=0.5, so the next segment starts from this segment's
			// midpoint sample.
			t+=0.5f;
		}
	}

	void Start () 
		{
		int max=Ways.transform.childCount;
		// Reverse child order makes TargetPoints[0] the last child of Ways.
		for(int i=max-1;i>=0;--i)
			TargetPoints.Add (Ways.GetChild(i));
		BizePoint.Add (TargetPoints[1].position);	
		// Each i reads i+1 and i+2, so the loop stops three short of Count.
		for(int i=1;i<TargetPoints.Count-2;++i)
			Bizie(BizePoint[BizePoint.Count-1],TargetPoints[i+1].position,TargetPoints[i+2].position);
		BizePoint.RemoveAt(BizePoint.Count-1);
		SetWall();
	}

	void SetWall ()
	{
		// Nothing is placed on the first four or last four target points.
		int iMin=4;
		int iMax=TargetPoints.Count-4;

		int Next=0;
		int step=0;
		int r=0;

		for(int i=iMin;i<=iMax;i++)
		{
			Next--;

			// When Next reaches zero, a wall (prefab 1–4) is placed, and the next wall comes 3–7
			// points later. Coins in between turn by r each, spiralling from a random start angle.
			if(Next<=0)
			{
				Next= Random.Range(3,8);
				step= Random.Range(-180,180);
				r= Random.Range (-20,20);
				GameObject GOwall= Instantiate( Resources.Load( "prefabs/wall"+Random.Range(1,5).ToString() ) ) as GameObject;
				GOwall.transform.parent= TargetPoints[i];
				GOwall.transform.localPosition= Vector3.zero;
				GOwall.transform.localRotation= Quaternion.Euler(  Vector3.zero  );
			}
			else
			{
				GameObject GOcoin= Instantiate( Resources.Load( "prefabs/coin" ) ) as GameObject;
				step+=r;
				GOcoin.transform.parent= TargetPoints[i];
				GOcoin.transform.localPosition= Vector3.zero;
				GOcoin.transform.localRotation= Quaternion.Euler( 0,0,step );
			}

		}

	}

}
