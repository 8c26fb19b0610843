/*
 * Coroutines that show this popup and, after _AnimTime seconds, set the handler's selected page,
 * or wait that long and then hide it.
 */
using System.Collections;
using UnityEngine;

public class PopUpEntryAnimation : MonoBehaviour
{
	[SerializeField]float _AnimTime = 0.5f;

	public IEnumerator PopUpEntry(ePAGESELECTED page)
	{
		gameObject.SetActive(true);
		yield return new WaitForSeconds(_AnimTime);
		MenuPageHandler.Instance.mSelectedPage = page;
	}

	public IEnumerator PopUpExit()
	{
		yield return new WaitForSeconds(_AnimTime);
		gameObject.SetActive(false);
	}
}
