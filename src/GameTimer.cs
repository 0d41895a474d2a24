/*
 * Tracks elapsed play time for a level and draws it as a bar that shrinks as that time grows.
 * Elapsed time is level time minus the start mark and the total paused time, and the bar width,
 * GetElapsedTime and Toggle all read it. SetTimeDuration must run before StartTime. OnGUI then
 * polls Toggle and, once the duration has passed, sets the game-over flag and sends
 * SetGameOverWithCrash to the GamePlay-tagged object.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
    private double start = -1.0;
    private double startTime = -1.0;
    private double seconds = -1.0;
    private bool isStarted;
    public bool isPaused;
    private double start_paused_seconds = -1.0;
    private double paused_seconds = -1.0;
    private float timeDelay;
    public Texture2D texture_gameplay_timebar_clock;
    public Texture2D texture_gameplay_timebar;
    public Texture2D texture_gameplay_timerbar_back;
    private float shrinkPerSecond;
    private Rect timebar_rect;

    private void Awake()
    {
        texture_gameplay_timebar_clock = (Texture2D) Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
        texture_gameplay_timebar = (Texture2D) Resources.Load("GamePlay/timebar", typeof(Texture2D));
        texture_gameplay_timerbar_back = (Texture2D) Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
        timebar_rect = new Rect(Utils.getX(340f), Utils.getY(430f), Utils.getX(texture_gameplay_timebar.width),
            Utils.getX(texture_gameplay_timebar.height));
    }

    public void ResetTime()
    {
        timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
        start = Time.timeSinceLevelLoad;
    }

    private void OnGUI()
    {
            GUI.depth = 2;
            DrawBackground(340f, 420f, texture_gameplay_timerbar_back, -5f, -5f);
            DrawTimeBar(528f, 20f, texture_gameplay_timebar, -5f, -5f);
            DrawBackground(280f, 390f, texture_gameplay_timebar_clock, -10f, -10f);
	    
            // OnGUI can run several times per frame, and setting isGameOver before SendMessage
            // keeps the message from repeating while the flag stays set.
            if (Toggle() && !GamePlayScript.isGameOver)
            {
                GamePlayScript.isGameOver = true;
                GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash", 2);
            }
    }

    private void DrawBackground(float x, float y, Texture2D texture, float offsetX, float offsetY)
    {
        // offsetY is a percent of the texture height: a 40 px texture with -5 gives -2, so 38 goes
        // to Utils.getY.
        offsetY = texture.height*(offsetY/100f);
        GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture.width),
            Utils.getY(texture.height + offsetY)), texture);
    }

    private void DrawTimeBar(float x, float y, Texture2D texture, float offsetX, float offsetY)
    {
        offsetX = Utils.getX(texture.width)*(offsetX/100f);
        offsetY = Utils.getY(texture.height)*(offsetY/100f);

        if (!isPaused && !GamePlayScript.isGameOver && isStarted)
        {
            // Width is full width minus shrinkPerSecond times running seconds. With a 100 px bar
            // and a duration of 50, shrinkPerSecond is 100/60, so after 50 s about 17 px are left.
            timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) -
                                 (Utils.getX(shrinkPerSecond)*((float) (Time.timeSinceLevelLoad - start - paused_seconds)));
        }

        GUI.DrawTexture(timebar_rect, texture);
    }

    public void reset()
    {
        ResetTime();
        isStarted = false;
        isPaused = false;
        start_paused_seconds = 0.0;
        paused_seconds = 0.0;
        start = Time.timeSinceLevelLoad;
        // Clearing isStarted means every path into reset, Increment and Decrement included, stops
        // the timer until StartTime runs again.
        startTime = 0.0;
    }

    public void StartTime()
    {
        reset();
        startTime = 0.0;
        start = Time.timeSinceLevelLoad;
        isStarted = true;
    }

    public void Pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }

    public void Resume()
    {
        isPaused = false;
        // Pausing at 10 s and resuming at 13 s adds 3, so elapsed time continues from where it
        // stopped.
        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
    }

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
        // A t of 0 divides by zero and gives an infinite rate; with the 1.2 factor the bar would
        // empty only at 1.2 times t.
        shrinkPerSecond = texture_gameplay_timebar.width/(timeDelay*1.2f);
    }

    public void Increment(float t)
    {
        // Pushing start later lowers elapsed time. Once start passes the current level time (for
        // example elapsed 5, then Increment(8)), the timer resets.
        start += t;
        if (start > Time.timeSinceLevelLoad)
        {
            reset();
        }
    }

    public void Decrement(float t)
    {
        // Pulling start earlier adds elapsed time, so Toggle can fire sooner; a start below 0
        // resets the timer.
        start -= t;
        if (start < 0.0)
        {
            reset();
        }
    }

    public int GetElapsedTime()
    {
        // While paused, the last reading (also written by Toggle) is returned, or -1 if none was
        // taken; the cast truncates 4.9 to 4.
        if (!isPaused)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            return (int) seconds;
        }
        return (int) seconds;
    }

    /// <summary>
    /// Returns true once each time another timeDelay seconds have passed since the last true, and
    /// never while paused or stopped.
    /// </summary>
    public bool Toggle()
    {
        if (!isPaused && isStarted)
        {
            seconds = Time.timeSinceLevelLoad - start - paused_seconds;
            if (seconds - startTime >= timeDelay)
            {
                // Taking the current reading drops any overshoot: with a 30 s delay that fires at
                // 30.4, the next fire comes at 60.4 or later.
                startTime = seconds;
                return true;
            }
            return false;
        }
        return false;
    }
}
