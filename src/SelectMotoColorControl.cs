using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Colour shop: rotates a preview bike and cross-fades its material from the old colour texture to
/// the new one.
/// </summary>
public class SelectMotoColorControl : MonoBehaviour
{

	public Transform TMoto;//пустышка
	public Material MatBody, MatWheel;//мат ктотро менятеся бленд тескчер
	public Texture[] TextureBody, TextureWheel;//масив текстур колеса и тело
	public float _blend; //значение смешивания текстуры
	public int _Tex1, _Tex2;//айди масива текстур
	
	public Button PlayBtn;//текущая кнопка играть
	public Text PlayBtnText;
	public Text CoinText;

	int cost = 0;		
	
	void Start ()
	{
		CoinText.text = MyApplication.instance.gameManager.Coin.ToString ();
		//стартовые значения
		MatBody.SetFloat ("_Blend", 0f);//бленд в 0 чтобы увидеть 1 текстуру из двух	
		MatWheel.SetFloat ("_Blend", 0f);
		
		_Tex1 = MyApplication.instance.gameManager.PlayerColor;
		_Tex2 = 0;
		SetFirstColor (_Tex1);
	}
	//простое изменения цвета без смешивания текстур
	public void SetFirstColor (int Tex1)
	{
		// The old colour becomes the fade-from texture before the new one is stored.
		_Tex2 = _Tex1;
		MyApplication.instance.gameManager.PlayerColor = _Tex1 = Tex1;//выбранный цвет
		// The blend is inverted, then raised back to 1 in SetBlend, so each change fades in from
		// the old texture.
		_blend = 1f - MatBody.GetFloat ("_Blend");
		MatBody.SetFloat ("_Blend", _blend);
		MatBody.SetTexture ("_Texture1", TextureBody [_Tex2]);//меняем тексуру в материале 2-Second material текущий цвет
		MatBody.SetTexture ("_Texture2", TextureBody [_Tex1]);//меняем тексуру в материале 1-First material выбранный цвет
		MatWheel.SetFloat ("_Blend", _blend);
		MatWheel.SetTexture ("_Texture1", TextureWheel [_Tex2]);//меняем тексуру в материале 2-Second material текущий цвет
		MatWheel.SetTexture ("_Texture2", TextureWheel [_Tex1]);//меняем тексуру в материале 1-First material выбранный цвет

		SetImage();
	}
	//инициализация параметров мотоцикла
	void SetImage ()
	{
		cost = MyApplication.instance.gameManager.ColorCostGet (_Tex1);
		if (cost == 0) {
			PlayBtnText.text = "play";
		} else {
			PlayBtnText.text = cost.ToString ();
		}
	}

	public void PlayBtnClick ()
	{
		if (cost == 0) {
			MyApplication.instance.LoadScene ("Game");
		} else if (MyApplication.instance.gameManager.Coin - cost >=0){
			MyApplication.instance.gameManager.Coin -= cost;
			CoinText.text = MyApplication.instance.gameManager.Coin.ToString ();
			MyApplication.instance.gameManager.ColorCostSet (_Tex1, 0);
			SetImage ();
		}
	}
	//изменяем настройку бленда
	void SetBlend ()
	{
		if (_blend < 1) {
			// 0.05 per physics step completes a fade in 20 steps.
			_blend += 0.05f;
			if (_blend > 1f) {
				_blend = 1f;
			}
			MatBody.SetFloat ("_Blend", _blend);
			MatWheel.SetFloat ("_Blend", _blend);
		}
	}
	
	void FixedUpdate ()
	{
		SetBlend ();
		MotoRotation ();
	}
	//вращение мотоциклом
	void MotoRotation ()
	{
		Vector3 t0 = transform.rotation.eulerAngles;
		t0.y += 0.5f;
		transform.rotation = Quaternion.Euler (t0);
	}
	//далме
	public void TexColorAdd ()
	{
		int g = _Tex1 + 1;
		// Wraps past the last texture back to 0.
		g = g % TextureBody.Length;
		SetFirstColor (g);
	}
	//назад
	public void TexColorDec ()
	{
		int g = _Tex1 - 1;
		if (g < 0) {
			g = TextureBody.Length - 1;
		}
		SetFirstColor (g);
	}
}
