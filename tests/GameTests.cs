/*
 * Plays each job through the levels as play composes them, driven by the stand-in's press, click,
 * key and frames, then the rules that the jobs rest on.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	[Fact]
	public void SplashLoadsTheMainMenuAfterItsDelay ()
	{
		Levels.Start("Splash");
		Engine.Wait(1.9f);
		Assert.Equal("Splash", Engine.Level);
		Assert.Contains("texture Splash (0, 0, 1024, 768)", Engine.Drawn);
		Engine.Wait(0.2f);
		Assert.Equal("MainMenu", Engine.Level);
	}
}
