/*
 * Race HUD controller. Each physics step it checks whether the player's bike has finished or died,
 * reorders race positions, recolours the map for the leader and refreshes the lap, coin, position
 * and time texts. Start collects every MotoMove in the scene, assigns starting positions 1 to N in
 * the order found, and picks the player as the bike whose object is named Player.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerPosControl : MonoBehaviour
{
	public MyFinish Finish;//panel result
	public Text TextCoin;//позиция игрока      
	public Text TextPos;//позиция игрока      
	public Text TextLap;//круг
	public Text TextTime;//время		
	MapColorControl MapColor;//именяет цвет трассы
	MotoMove[] Motos;//мотоциклы
	int MotosLength;//количество мотоциклов для сортитровки
	int MotoNum;//сортированный массив дa айдишник мотоцикла игрока
	string LapCountMax; //количество кругов
	string PosCountMax;//количество позиций
	public SpriteRenderer srFinish;
	public SpriteRenderer srFinishLastLap;
	bool swapfinish;
	int FirstMotos = -1;//номер мотоцикла первого м-ля для покраски
	
	void Start ()
	{
		srFinishLastLap.enabled = false;
		srFinish.enabled = true;
		MapColor = GameObject.FindGameObjectWithTag ("Map").GetComponent<MapColorControl> ();
		Motos = FindObjectsOfType<MotoMove> ();//получаем список всех мотоциклов
		MotosLength = Motos.Length;
		for (int i=0; i < MotosLength; i++) {
			Motos [i].PosSet (i + 1);//устанавливаем старт позиций 1 ... 4
			if (Motos [i].name == "Player") {
				MotoNum = i;//получаем номер игрока
			}		
		}	
		PosCountMax = MotosLength.ToString ();
		// Takes the lap total from the first bike found.
		LapCountMax = Motos [0].LapCountMaxGet ().ToString ();
	}
	//постоянное включение event
	void FixedUpdate ()
	{
		CheckFinish ();
		
		Sorting ();
		
		SetMapColor ();
		
		PrintStat ();
	}
	//сортировка
	void Sorting ()
	{
		// Swaps positions whenever a bike with a higher progress score holds a larger position
		// number. If A scores 30 at position 2 and B scores 20 at position 1, they trade places.
		// Equal scores never swap, and repeating this every step settles the order.
		for (int i=0; i < MotosLength; i++) {
			for (int j=0; j < MotosLength; j++) {
				if (i != j) {
					int memI = Motos [i].BeziePointCountGet ();
					int memJ = Motos [j].BeziePointCountGet ();
					if (memI > memJ && Motos [i].PosGet () > Motos [j].PosGet ()) {
						int temp = Motos [i].PosGet ();
						Motos [i].PosSet (Motos [j].PosGet ());
						Motos [j].PosSet (temp);
					}                    
				}
			}
		} 
	}
	//перекрашиваем трассу и мотоциклы
	void SetMapColor ()
	{
		for (int i=0; i < MotosLength; i++) {
			// Repaints only when the leader changes. ColorGet returns a color starting at 1, so
			// subtracting 1 gives an index starting at 0.
			if (Motos [i].PosGet () == 1 && i != FirstMotos) {
				FirstMotos =  i;
				MapColor.SetFirstColor(Motos[i].ColorGet()-1);
				break;
			}
		}
	}
	//обновление данных для игрока
	void PrintStat ()
	{
		if (TextLap) {
			TextLap.text = "Lap: " + Motos [MotoNum].LapCountGet ().ToString () + " / " + LapCountMax;
		}
		if (TextCoin) {
			TextCoin.text = Motos [MotoNum].CoinGet ().ToString ();
		}		
		TextPos.text = Motos [MotoNum].PosGet () + " / " + PosCountMax;
		TextTime.text = Motos [MotoNum].LapTimeString ();
		
		// Swaps the finish sprites once, when the player enters the last lap.
		if (Motos [MotoNum].isLastLap () && !swapfinish) {
			swapfinish = true;
			srFinishLastLap.enabled = true;
			srFinish.enabled = false;
		}
	}	
	//если мотоцикл финиширует
	void CheckFinish ()
	{
		// The finish panel is filled only on the first step it is found inactive. On death,
		// Finish.isinvoke ensures ShowDieInvoke is scheduled just once, half a second later.
		if (Motos [MotoNum].isFinish) {
			if (!Finish.gameObject.activeSelf) {
				Finish.gameObject.SetActive (true);
				Finish.SetStat (Motos [MotoNum].PosGet (), Motos [MotoNum].LapTimeBestString (), Motos [MotoNum].CoinGet ());
			}
		} else if (Motos [MotoNum].isDie) {
			if (!Finish.isinvoke) {
				Finish.isinvoke = true;
				this.Invoke ("ShowDieInvoke", 0.5f);
			}
		}
	}
	
	void ShowDieInvoke ()
	{
		Finish.gameObject.SetActive (true);
		Finish.Die (Motos [MotoNum]);
	}
}
