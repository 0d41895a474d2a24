/*
 * Checks scene 2's round through the player's commands: the timer's bar and game over, pause and
 * resume, time shifts, the traffic cars and the light fade. Each test rebuilds the scene with
 * GamePlay and then advances it with Run. Game over is read from the static
 * GamePlayScript.isGameOver, and the bar width from a private field through Field.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests : PlayerTest
{
	/// <summary>
	/// Builds scene 2 with this round length; returns its timer.
	/// </summary>
	private GameTimer GamePlay(float duration)
	{
		Start();
		Engine.LoadLevel(2);
		Object("GamePlay").GetComponent<GamePlayScript>().timeDuration = duration;
		return Object("GamePlay").GetComponent<GameTimer>();
	}

	private static float BarWidth(GameTimer timer)
	{
		// timebar_rect is private to the timer, so Field reads it by reflection.
		return Field<Rect>(timer, "timebar_rect").width;
	}

	[Fact]
	public void RoundEndsOnceWhenItsLengthHasPassed()
	{
		GameTimer timer = GamePlay(2f);
		Run("wait 1");
		Assert.InRange(BarWidth(timer), 58f, 60f);
		Assert.False(GamePlayScript.isGameOver);
		// The four-second wait runs well past the two-second round, and Assert.Single requires the
		// game-over line to be printed exactly once.
		Assert.Single(Run("wait 4"), "Game over: 2");
		Assert.True(GamePlayScript.isGameOver);
		float width = BarWidth(timer);
		Assert.InRange(width, 16f, 18f);
		Run("wait 1");
		// One more second must leave the bar as it was, so the timer no longer moves after game
		// over.
		Assert.Equal(width, BarWidth(timer));
	}

	[Fact]
	public void PauseHoldsElapsedTimeAndTheBarAndResumeLeavesThePauseOut()
	{
		GameTimer timer = GamePlay(60f);
		Run("wait 1.5", "call GamePlay Pause");
		float width = BarWidth(timer);
		// The pause comes 1.5 s in, GetElapsedTime prints 1 after two more seconds, and the bar
		// has not moved.
		Assert.Equal(new[] {"1"}, Run("wait 2", "call GamePlay GetElapsedTime"));
		Assert.Equal(width, BarWidth(timer));
		// Resumed for one second, it prints 2, so the paused seconds are left out.
		Assert.Equal(new[] {"2"}, Run("call GamePlay Resume", "wait 1", "call GamePlay GetElapsedTime"));
		Assert.True(BarWidth(timer) < width);
	}

	[Fact]
	public void IncrementAndDecrementMoveTimeAndResetPastTheirBoundsWhichStopsTheRound()
	{
		GameTimer timer = GamePlay(60f);
		Run("wait 3");
		// Three seconds in, Increment 2 gives 1 and Decrement 1 gives 2, so here Increment lowers
		// the elapsed time and Decrement raises it.
		Assert.Equal(new[] {"1"}, Run("call GamePlay Increment 2", "call GamePlay GetElapsedTime"));
		Assert.Equal(new[] {"2"}, Run("call GamePlay Decrement 1", "call GamePlay GetElapsedTime"));
		// Both of these overshoot their bound and reset to 0. The round is then stopped: the bar
		// stays at 100 and no game-over line comes within 60 s.
		Assert.Equal(new[] {"0"}, Run("call GamePlay Decrement 5", "call GamePlay GetElapsedTime"));
		Run("wait 2");
		Assert.Equal(new[] {"0"}, Run("call GamePlay Increment 5", "call GamePlay GetElapsedTime"));
		Run("wait 1");
		Assert.Equal(100f, BarWidth(timer));
		Assert.DoesNotContain("Game over: 2", Run("wait 60"));
	}

	[Fact]
	public void TrafficCarsStopBehindPlayerCarAndLeaveAtWallsAndTriggers()
	{
		GamePlay(60f);
		Transform car = Object("Car").transform;
		Taffic taffic = Object("Main Camera").GetComponent<Taffic>();
		Run("wait 0.5");
		Assert.InRange(car.position.z, 2.95f, 3.05f);
		Assert.True(taffic.condition);
		Assert.Single(Run("wait 3"), "EnterCheckpoint");
		Assert.DoesNotContain(Engine.objects, o => o.name == "CarToWall" || o.name == "CarToCheckpoint");
		Assert.InRange(car.position.z, 9.55f, 9.75f);
		Assert.False(taffic.condition);
	}

	[Fact]
	public void LightFadesUpToNineTenths()
	{
		GamePlay(60f);
		Light light = Object("Light").GetComponent<Light>();
		Run("wait 0.5");
		// About 0.03 half a second in, and held between 0.9 and 0.9011 twenty seconds later.
		Assert.InRange(light.intensity, 0.0295f, 0.0305f);
		Run("wait 20");
		Assert.InRange(light.intensity, 0.9f, 0.9011f);
	}
}
