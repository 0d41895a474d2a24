using UnityEngine;

/// <summary>
/// Round controller on the object tagged "GamePlay": gives GameTimer the round length and starts it,
/// and ends the round when told.
/// </summary>
public class GamePlayScript : MonoBehaviour
{
	public static bool isGameOver;
	public float timeDuration = 60f;

	private void Start()
	{
		isGameOver = false;
		GameTimer timer = GetComponent<GameTimer>();
		timer.SetTimeDuration(timeDuration);
		timer.StartTime();
	}

	public void SetGameOverWithCrash(int crash)
	{
		isGameOver = true;
		Debug.Log("Game over: " + crash);
	}
}
