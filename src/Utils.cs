/*
 * Scales positions and sizes laid out for an 800x480 screen to the real screen.
 */
using UnityEngine;

public static class Utils
{
	public static float getX(float x)
	{
		return x * Screen.width / 800f;
	}

	public static float getY(float y)
	{
		return y * Screen.height / 480f;
	}

	public static void makeMultiresObject(Transform t)
	{
		t.localScale = new Vector3(getX(t.localScale.x), getY(t.localScale.y), t.localScale.z);
	}
}
