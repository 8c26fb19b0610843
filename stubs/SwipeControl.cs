// Swipe-control asset replacement (the asset is not here): the carousel's page value and the character that holds it.
using UnityEngine;

public class SwipeControl : MonoBehaviour
{
	public static SwipeControl mee;
	public int currentValue;
	public int maxValue;
	public bool clickEdgeToSwitch;
	Vector3 touchStart;

	void Awake()
	{
		mee = this;
	}

	// A touch that ends more than 50 px left or right of where it began is a swipe: one page on, or back.
	// While clickEdgeToSwitch is on, a touch that ends on the screen's left or right tenth does the same.
	void Update()
	{
		if (Input.touches.Length == 0)
			return;
		Touch touch = Input.touches[0];
		if (touch.phase == TouchPhase.Began)
		{
			touchStart = touch.position;
			return;
		}
		float moved = touch.position.x - touchStart.x;
		int step = 0;
		if (Mathf.Abs(moved) > 50f)
			step = moved < 0 ? 1 : -1;
		else if (clickEdgeToSwitch && touch.position.x < Screen.width * 0.1f)
			step = -1;
		else if (clickEdgeToSwitch && touch.position.x > Screen.width * 0.9f)
			step = 1;
		if (step != 0 && currentValue + step >= 0 && currentValue + step <= maxValue)
		{
			currentValue += step;
			Debug.Log("SwipeControl page " + currentValue);
		}
	}
}

public class Example3DObjectCharacter : MonoBehaviour
{
	public static Example3DObjectCharacter mee;
	public SwipeControl swipeCtrl;

	void Awake()
	{
		mee = this;
	}
}
