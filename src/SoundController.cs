using UnityEngine;

/// <summary>
/// On "SoundManager": plays the sounds by name over the music.
/// </summary>
public class SoundController : MonoBehaviour
{
	public void Play_A_Sound(string name)
	{
		audio.PlayOneShot(Resources.Load("Sounds/" + name, typeof(AudioClip)) as AudioClip);
	}
	
	public void Stop_Music()
	{
		audio.Stop();
	}
}
