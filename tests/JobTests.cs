using UnityEngine;
using Xunit;

// One class, so xunit runs the tests one after another: the stand-in's Time, GUI and Application are static.
public class JobTests {
	static rotate Play(rotate script, float seconds) {
		for (int i = 0; i < seconds * 60; i++) {
			Program.PlayFrame(script, null);
		}
		return script;
	}

	[Fact]
	public void StartRunsInBackgroundAndUpdateSpinsBySpeedDegreesASecond() {
		Application.runInBackground = false;
		rotate script = Play(Program.BuildScene(), 2f);
		Assert.True(Application.runInBackground);
		Assert.Equal(60f, script.transform.localEulerAngles.y, 0.01f);
	}
}
