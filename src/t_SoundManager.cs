using UnityEngine;
using game.define;

/// <summary>
/// Plays the sound effects. There are no sound files yet: each effect is a blank clip of its name.
/// </summary>
public class t_SoundManager
{
	public static void playEff(SOUND_TYPE __type)
	{
		AudioSource.PlayClipAtPoint(AudioClip.Create(__type.ToString(), 1, 1, 44100, false), new Vector3(0f, 0f, 0f));
	}
}
