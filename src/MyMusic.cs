using UnityEngine;

/// <summary>
/// The one looping background music of the app; a second copy in a reloaded scene removes itself.
/// </summary>
public class MyMusic : MonoBehaviour
{
	static MyMusic music;
	static float _volume = 1f;

	public static float volume {
		get { return _volume; }
		set {
			_volume = value;
			if (music)
				music.GetComponent<AudioSource> ().volume = value;
		}
	}

	void Awake ()
	{
		if (music) {
			Destroy (gameObject);
			return;
		}
		music = this;
		DontDestroyOnLoad (gameObject);
		AudioSource source = GetComponent<AudioSource> ();
		source.loop = true;
		source.volume = _volume;
		source.Play ();
	}
}
