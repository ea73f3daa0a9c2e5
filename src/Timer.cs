/*
 * Measures play time from Time.timeSinceLevelLoad minus any paused spans, and can fire a periodic
 * tick. StartTimer must run before readings change; until then they return the last stored value,
 * which starts at -1.
 */
using UnityEngine;

public class Timer : MonoBehaviour 
{
	public bool isStarted;
	public bool isPaused;
	float timeDelay;
	double start = -1;
	double startTime = -1;
	double seconds = -1;
	double start_paused_seconds = -1;
	double paused_seconds = -1;

	public void reset()
	{
		isStarted = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
	}

	public void Stop()
	{
		reset ();
		isPaused = false;
		isStarted = false;
	}

	public void StartTimer()
	{
		if (isStarted) 
		{
			return;
		}
		reset ();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}

	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		isPaused = true;
	}

	public void resume()
	{
		isPaused = false;
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}

	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}

	/// <summary>
	/// Moving start later cuts elapsed time by t; if that would push start past the current time,
	/// the timer is reset instead.
	/// </summary>
	public void Increment(float t)
	{
		start += t;
		if (start > Time.timeSinceLevelLoad) 
		{
			reset ();
		}
	}

	public void Decrement(float t)
	{
		start -= t;
		if (start < 0) 
		{
			reset ();
		}
	}

	public int GetElapsedTime()
	{
		if (!isPaused && isStarted) 
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		return (int)seconds;
	}

	public float GetElapsedSeconds()
	{
		if (!isPaused && isStarted) 
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		return (float)seconds;
	}

	/// <summary>
	/// Returns true at most once per timeDelay seconds: with timeDelay 5, a true at 5.2 elapsed
	/// seconds sets the mark, and the next true comes at 10.2 or later.
	/// </summary>
	public bool Toggle()
	{
		if (!isPaused && isStarted) 
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			if (seconds - startTime >= timeDelay) 
			{
				startTime = seconds;
				return true;
			}
			return false;
		}
		return false;
	}
}
