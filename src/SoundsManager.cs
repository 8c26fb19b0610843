/*
 * Plays the AudioSource on its own object for a button click; Awake sets Instance.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
	public static SoundsManager Instance;

	private void Awake()
	{
		Instance = this;
	}

	public void OnButtonClickPlaySound()
	{
		GetComponent<AudioSource>().Play();
	}
}
