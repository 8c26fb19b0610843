/*
 * Shows or hides every button in _Buttons at once; _Buttons must be set before either method is
 * called.
 */
using UnityEngine;

public class ButtonAnims : MonoBehaviour
{
	public GameObject[] _Buttons;

	public void CallAllAnims()
	{
		for (int i = 0; i < _Buttons.Length; i++)
			_Buttons[i].SetActive(true);
	}

	public void ReverseAll()
	{
		for (int i = 0; i < _Buttons.Length; i++)
			_Buttons[i].SetActive(false);
	}
}
