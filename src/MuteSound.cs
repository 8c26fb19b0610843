/*
 * Flips a saved SoundOff flag and sets the global AudioListener volume from it, at Start and on
 * each toggle.
 */
using UnityEngine;

public class MuteSound : MonoBehaviour
{
	private void Start()
	{
		ApplySound();
	}

	public void OnSoundButtonclick()
	{
		PlayerPrefs.SetInt("SoundOff", PlayerPrefs.GetInt("SoundOff") == 1 ? 0 : 1);
		ApplySound();
	}

	private void ApplySound()
	{
		AudioListener.volume = PlayerPrefs.GetInt("SoundOff") == 1 ? 0f : 1f;
		Debug.Log("Sound " + (AudioListener.volume == 0f ? "off" : "on"));
	}
}
