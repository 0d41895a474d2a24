using UnityEngine;

/// <summary>
/// Keeps what the traffic cars report: false while one has the player's car in front, true when
/// the road ahead is clear.
/// </summary>
public class Taffic : MonoBehaviour
{
	public bool condition = true;

	public void notcondition(bool clear)
	{
		condition = clear;
	}
}
