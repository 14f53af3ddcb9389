using UnityEngine;

/// <summary>
/// Plays the AudioSource beside it at the volume shared by all sounds; muted, it plays nothing.
/// </summary>
public class MySound : MonoBehaviour
{
	public static float volume = 1f;

	public float pitch {
		get { return GetComponent<AudioSource> ().pitch; }
		set { GetComponent<AudioSource> ().pitch = value; }
	}

	public void play ()
	{
		if (volume <= 0.001f)
			return;
		AudioSource source = GetComponent<AudioSource> ();
		source.volume = volume;
		source.Play ();
	}
}
