using System;
using System.Linq;
using com.dev.util.lib.Pathfinding;
using UnityEngine;
using Xunit;

/// <summary>What the Gameplay tests share: a level started as the shop starts it, waiting for the play to reach a state.</summary>
public abstract class PlayTest : GameTest
{
	/// <summary>A level after the tutorial (its own wave), started from the Gameplay scene until its wave has started.</summary>
	protected static void Play(int level, int mode = 1)
	{
		RamboState.check_huongdan = 1;
		RamboState.level = level;
		RamboState.mode = mode;
		Engine.LoadScene("Gameplay");
		Run("frames 2");
	}

	protected static void WaitFor(Func<bool> done, int frames = 900)
	{
		for (int i = 0; i < frames && !done(); i++) Engine.Frame();
		Assert.True(done());
	}

	protected static WaypointAgent[] Agents()
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(WaypointAgent)).Cast<WaypointAgent>().ToArray();
	}

	/// <summary>Waits until an enemy's head shows, then the player taps it.</summary>
	protected static void TapHead()
	{
		WaitFor(() => GameObject.Find("head") != null);
		Run("tap head");
	}
}
