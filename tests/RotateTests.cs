/*
 * Exercises the rotate script through the example host. Each test builds a fresh scene with
 * Program.BuildScene, which also sends Start, drives it frame by frame with Program.PlayFrame, and
 * then checks the lights, tone, material values and rotation. A frame always lasts 1/60 s, so
 * seconds map to seconds * 60 frames. The last test runs Program.Main itself over redirected
 * console input and output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so xunit runs the tests one after another: the stand-in's Time, GUI and Application are static.
public class RotateTests {
	/// <summary>
	/// Loops while i &lt; seconds * 60, so 2 s plays exactly 120 frames, each without a click.
	/// </summary>
	static rotate Play(rotate script, float seconds) {
		for (int i = 0; i < seconds * 60; i++) {
			Program.PlayFrame(script, null);
		}
		return script;
	}

	/// <summary>
	/// Plays one whole frame, Update included; only that frame's OnGUI sees the click, since
	/// PlayFrame clears it afterwards.
	/// </summary>
	static void Click(rotate script, float x, float y) {
		Program.PlayFrame(script, new Vector2(x, y));
	}

	/// <summary>
	/// Flags come in left, right, rim order, matching the strings asserted below.
	/// </summary>
	static string Lights(rotate script) {
		return $"{script.left.enabled} {script.right.enabled} {script.rim.enabled}";
	}

	static float Glow(rotate script) {
		return script.renderer.material.GetFloat("_SelfPower");
	}

	[Fact]
	public void StartRunsInBackgroundAndUpdateSpinsBySpeedDegreesASecond() {
		// Cleared first because Application is static and another test may have left it true; the
		// assert then shows that Start set it.
		Application.runInBackground = false;
		rotate script = Play(Program.BuildScene(), 2f);
		Assert.True(Application.runInBackground);
		// 120 frames of 1/60 s at the speed of 30 that BuildScene sets make 60 degrees.
		Assert.Equal(60f, script.transform.localEulerAngles.y, 0.01f);
	}

	[Fact]
	public void LightButtonsSwitchTheirLights() {
		rotate script = Program.BuildScene();
		// Clicks along the row at y 20 hit different buttons; each expected string records which
		// lights are left on after that click.
		Click(script, 50, 20);
		Assert.Equal("False True True", Lights(script));
		Click(script, 600, 20);
		Assert.Equal("True True True", Lights(script));
		Click(script, 350, 20);
		Assert.Equal("False False True", Lights(script));
		Click(script, 150, 20);
		Assert.Equal("False True True", Lights(script));
		Click(script, 250, 20);
		Assert.Equal("False True False", Lights(script));
		Click(script, 500, 20);
		Assert.Equal("False False False", Lights(script));
	}

	[Fact]
	public void DarkModeSwitchesAllLightsOnAndTogglesTone() {
		rotate script = Program.BuildScene();
		Click(script, 50, 20);
		// Left is switched off first, so the next assert shows Dark Moode switching it back on
		// rather than leaving it alone.
		Click(script, 50, 70);
		Assert.Equal("True True True", Lights(script));
		Assert.True(((Behaviour)script.tone).enabled);
		Click(script, 50, 70);
		Assert.False(((Behaviour)script.tone).enabled);
	}

	[Fact]
	public void WireframeDimsLightsAndSetsWireTexture() {
		rotate script = Program.BuildScene();
		Click(script, 150, 70);
		Assert.Equal(0.5f, script.left.intensity);
		Assert.Equal(0.5f, script.right.intensity);
		Assert.False(script.rim.enabled);
		Assert.Same(script.wire, script.renderer.material.GetTexture(0));
	}

	[Fact]
	public void ResetRestoresLightsToneAndMainTexture() {
		rotate script = Program.BuildScene();
		Click(script, 150, 70);
		Click(script, 50, 70);
		Click(script, 650, 70);
		Assert.False(((Behaviour)script.tone).enabled);
		Assert.Equal("True True True", Lights(script));
		Assert.Equal(2.42f, script.left.intensity);
		Assert.Equal(2.95f, script.right.intensity);
		Assert.Same(script.main, script.renderer.material.GetTexture(0));
		// Pressed in the heartbeat's dark phase, it brings the rim light back too.
		Click(script, 250, 70);
		Play(script, 2.5f);
		Click(script, 650, 70);
		Assert.Equal(8f, script.rim.intensity);
	}

	[Fact]
	public void HeartBeatFadesLightsToZeroThenBlinksGlowAndShiftsColour() {
		rotate script = Program.BuildScene();
		// The Frequenz slider works only in the dark phase.
		Click(script, 50, 200);
		// Frequenz stays at 2 because this click comes before the dark phase; the same click at
		// the end of the test does change it.
		Assert.Equal(2f, script.frequenz);
		Click(script, 250, 70);
		Assert.Equal(0f, Glow(script));
		Play(script, 2.05f);
		Assert.Equal(0f, script.left.intensity);
		Assert.Equal(0f, script.right.intensity);
		Assert.Equal(0f, script.rim.intensity);
		float highest = 0f, lowest = 9f;
		for (int i = 0; i < 4 * 60; i++) {
			Program.PlayFrame(script, null);
			highest = Math.Max(highest, Glow(script));
			// Lowest is only tracked once a peak above 2.5 has been seen, so the first rise from 0
			// is not counted.
			lowest = highest > 2.5f ? Math.Min(lowest, Glow(script)) : lowest;
		}
		Assert.InRange(highest, 2.5f, 3.5f);
		Assert.InRange(lowest, 0.1f, 0.2f);
		Color farbe = script.renderer.material.GetColor("_SelfIllu");
		Assert.True(farbe.r < 1f && farbe.b > 0f);
		Click(script, 50, 200);
		Assert.Equal(3.7525f, script.frequenz, 0.001f);
	}

	[Fact]
	public void ExitHeartBeatFadesLightsBackExactlyAndGlowToZero() {
		rotate script = Program.BuildScene();
		Click(script, 250, 70);
		Play(script, 2.5f);
		Click(script, 500, 70);
		Play(script, 2.05f);
		Assert.Equal(2.42f, script.left.intensity);
		Assert.Equal(2.95f, script.right.intensity);
		Assert.Equal(8f, script.rim.intensity);
		Assert.Equal(0f, Glow(script));
	}

	[Fact]
	public void EachMaterialSliderSetsItsOwnValueFromTheClickPoint() {
		string[] names = { "_SelfPower", "_Glossy", "_Shininess", "_TexPower" };
		float[] rows = { 240, 310, 370, 440 };
		// A quarter along each slider, from its left value toward its right one.
		float[] values = { 2.2525f, 3.7525f, 3.875f, 2.2525f };
		for (int i = 0; i < names.Length; i++) {
			rotate script = Program.BuildScene();
			Click(script, 50, rows[i]);
			for (int j = 0; j < names.Length; j++) {
				// Every other property keeps the 1 that BuildScene gave it, which shows that each
				// slider changes only its own name.
				Assert.Equal(i == j ? values[i] : 1f, script.renderer.material.GetFloat(names[j]), 0.001f);
			}
		}
	}

	[Fact]
	public void ExitQuitsAndTheExampleStopsPlaying() {
		// Reset because it is static, and Main loops until it is set or input ends.
		Application.quitRequested = false;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The click at 950, 20 is expected to hit Exit. Its frame still prints a status line, and
		// Main then stops before "wait 1", so only two lines are written.
		Console.SetIn(new StringReader("nonsense\nclick 950 20\nwait 1\n"));
		Program.Main();
		Assert.True(Application.quitRequested);
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(2, lines.Length);
		Assert.Equal("cannot read: nonsense", lines[0]);
		// One frame at speed 30 turns the model 0.5 degrees.
		Assert.StartsWith("y 0.5 |", lines[1]);
	}
}
