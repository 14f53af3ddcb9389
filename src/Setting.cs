/*
 * Sound and music toggle buttons. On start, the stored volumes are copied into MyMusic and
 * MySound. Each click switches between mute and the last stored volume, saves the result to
 * gameManager, and refreshes the button's look.
 */
using UnityEngine;
using UnityEngine.UI;


public class Setting : MonoBehaviour
{
	public Button btnSound;
	public Sprite sound_off_sprite;
	public Sprite sound_on_sprite;
	
	public Button btnMusic;
	public Sprite music_off_sprite;
	public Sprite music_on_sprite;
	void Start()
	{
		MyMusic.volume=MyApplication.instance.gameManager.musicVolume;
		MySound.volume=MyApplication.instance.gameManager.soundVolume;
		btnMusicSetImg();
		btnSoundSetImg();
	
	}
	
	public void btnMusicClick()
	{
		float volume;
		// Any volume at or below 0.001 counts as muted, so a click unmutes to musicVolumeLast;
		// otherwise it mutes to 0.
		volume=(MyMusic.volume<=0.001f)?MyApplication.instance.gameManager.musicVolumeLast:0;
		MyApplication.instance.gameManager.musicVolume=volume;
		MyMusic.volume=volume;
		
		
		btnMusicSetImg();
	
	}
	public void btnSoundClick()
	{
		float volume;
		// Same toggle as music, using soundVolumeLast for unmuting.
		volume=(MySound.volume<=0.001f)?MyApplication.instance.gameManager.soundVolumeLast:0;
		MyApplication.instance.gameManager.soundVolume=volume;
		MySound.volume=volume;
		
		btnSoundSetImg();
	}
	
	void btnMusicSetImg ()
	{
		// With an off sprite assigned, the sprites swap. Without one, the button is drawn at half
		// alpha while muted.
		if(music_off_sprite!=null)
		{
			if(MyMusic.volume<=0.001f)
			{
				btnMusic.image.sprite = music_off_sprite;
			}
			else
			{
				btnMusic.image.sprite = music_on_sprite;
			}
			
		}
		else
		{
			Color c;
			c=btnMusic.image.color;
			c.a=(MyMusic.volume<=0.001f)?0.5f:1f;
			btnMusic.image.color = c;
		}
		
	}
	void btnSoundSetImg ()
	{
		if(sound_off_sprite!=null)
		{
			if(MySound.volume<=0.001f)
			{
				btnSound.image.sprite = sound_off_sprite;
			}
			else
			{
				btnSound.image.sprite = sound_on_sprite;
			}
			
		}
		else
		{
			Color c;
			c=btnSound.image.color;
			c.a=(MySound.volume<=0.001f)?0.5f:1f;
			btnSound.image.color = c;
		}
	}
	
	
	/// <summary>
	/// Loads the Menu scene directly.
	/// </summary>
	public  void BackToMainMenu()
    {
        MyApplication.instance.LoadScene("Menu");
    }
}
