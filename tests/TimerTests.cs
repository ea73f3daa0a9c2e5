using UnityEngine;
using Xunit;

public class TimerTests
{
	[Fact]
	public void ElapsedTimeFollowsFrames()
	{
		Host.AddScene("Timer", () => new GameObject("Timer").AddComponent<Timer>());
		Application.LoadLevel("Timer");
		Host.Frames(1);
		Timer timer = GameObject.Find("Timer").GetComponent<Timer>();
		timer.StartTimer();
		Host.Frames(110);
		Assert.Equal(2, timer.GetElapsedTime());
	}
}
