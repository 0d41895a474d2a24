using UnityEngine;

/// <summary>
/// Scales positions from the 800 x 480 design screen to the real screen.
/// </summary>
public class Utils
{
	public static float getX(float x)
	{
		return x * Screen.width / 800f;
	}

	public static float getY(float y)
	{
		return y * Screen.height / 480f;
	}
}
