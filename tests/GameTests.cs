/*
 * Checks the game through Program's static hooks. Each test's constructor captures console output,
 * clears the axes and reloads level1. It then drives frames, clicks and collisions and checks the
 * drawn GUI text, printed sounds and transforms. Parallel runs are off because the engine, console
 * and input state are shared statics.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	StringWriter output = new StringWriter();
	AudioSource menuAudio;
	Rigidbody body;

	public GameTests()
	{
		Console.SetOut(output);
		Input.axes.Clear();
		Program.start();
		menuAudio = MenuScreens.instance.audio;
		body = Program.find("player").GetComponent<Rigidbody>();
	}

	/// <summary>
	/// The frame's OnGUI sees this label as pressed, and frame clears it afterwards.
	/// </summary>
	static void click(string text)
	{
		GUILayout.click = text;
		Program.frame();
	}

	[Fact]
	public void startScreenLoopsUntilStartGame()
	{
		Assert.True(menuAudio.isPlaying && menuAudio.loop);
		Assert.Equal(new[] { "llab", "[start game]" }, new[] { GUILayout.drawn[0], GUILayout.drawn[3] });
		click("start game");
		// The frame that took the click still drew the menu, so the empty GUI shows only one frame
		// later.
		Program.frame();
		Assert.Empty(GUILayout.drawn);
		Assert.False(menuAudio.isPlaying);
	}

	[Fact]
	public void steeringFollowsTheAxisOnlyInPlay()
	{
		Input.axes["Horizontal"] = 1;
		click("start game");
		// Still 0 because that frame's FixedUpdate ran before OnGUI handled the click.
		Assert.Equal(0f, body.velocity.x);
		Program.frame();
		Assert.Equal(0.12f, body.velocity.x, 4);
		Input.axes["Horizontal"] = -1;
		Program.frame();
		Assert.Equal(0f, body.velocity.x, 4);
	}

	[Fact]
	public void bumpSoundsInPlayAboveOneUnitPerSecond()
	{
		// This hit comes on the start screen. The 0.5 hit in play is silent too, and only the
		// later speed 5 hit gives bup, at volume 0.5.
		Program.collide("ground", 5);
		click("start game");
		Program.collide("ground", 0.5f);
		Assert.DoesNotContain("bup", output.ToString());
		Program.collide("ground", 5);
		Assert.Contains("player: PlayOneShot bup 0.5", output.ToString());
	}

	[Fact]
	public void padBoostsASlowerPlayerAndPingsItsScale()
	{
		Transform pad = Program.find("pad").transform;
		Program.collide("pad", 1);
		// The resting player's x is raised to the pad's xVelocity of 10.
		Assert.Equal("(10, 6.5, 0)", body.velocity.ToString());
		Assert.Contains("pad: PlayOneShot accel", output.ToString());
		// The scale reaches 1.05 at frame 5 and then falls. Go.update writes the end value exactly
		// on the last step, so 1 compares equal after 17 frames.
		for (int frame = 1; frame <= 17; frame++)
		{
			Program.frame();
			if (frame == 5) Assert.Equal(1.05f, pad.localScale.x, 3);
			if (frame == 11) Assert.InRange(pad.localScale.x, 1.02f, 1.03f);
		}
		Assert.Equal(1f, pad.localScale.x);
		body.velocity = new Vector3(12, 0, 0);
		// A player already faster than 10 keeps 12 and gets noAccel.
		Program.collide("pad", 1);
		Assert.Equal(12f, body.velocity.x);
		Assert.Contains("pad: PlayOneShot noAccel", output.ToString());
	}

	[Fact]
	public void cameraClosesATenthOfTheGapEachFrame()
	{
		body.transform.position = new Vector3(10, 0, 0);
		Program.frame();
		// From 0, the camera covers 1 of the 10-unit gap.
		Assert.Equal(1f, Program.find("camera").transform.position.x, 4);
	}

	[Fact]
	public void soundZonePlaysForThePlayerOnly()
	{
		AudioSource music = Program.find("music").GetComponent<AudioSource>();
		music.gameObject.SendMessage("OnTriggerEnter", Program.find("ground").GetComponent<Collider>());
		Assert.False(music.isPlaying);
		music.gameObject.SendMessage("OnTriggerEnter", body.GetComponent<Collider>());
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void endOfLevelShowsTheEndScreenUntilOk()
	{
		click("start game");
		Input.axes["Horizontal"] = 1;
		Program.collide("end", 1);
		Program.frame();
		Assert.Equal(new[] { "you reached special end blocks.", "thanks for playing!", "[ok]", "[Check out www.gamestudio.example]" }, GUILayout.drawn);
		Assert.True(menuAudio.isPlaying && menuAudio.loop);
		// The axis is still 1, so 0 shows steering stops on the end screen.
		Assert.Equal(0f, body.velocity.x);
		click("Check out www.gamestudio.example");
		Assert.Contains("OpenURL http://gamestudio.example", output.ToString());
		click("ok");
		Assert.False(menuAudio.isPlaying);
		Assert.Equal(MenuScreens.ScreenType.start, MenuScreens.instance.screen);
	}

	[Fact]
	public void leavingTheWorldReloadsLevel1()
	{
		click("start game");
		body.transform.position = new Vector3(5, 0, 0);
		Program.find("outOfWorld").SendMessage("OnTriggerEnter", body.GetComponent<Collider>());
		// The reload made a new player, so it is found again; body still refers to the destroyed
		// one.
		Assert.Equal(0f, Program.find("player").transform.position.x);
		Assert.Equal(MenuScreens.ScreenType.start, MenuScreens.instance.screen);
	}
}
