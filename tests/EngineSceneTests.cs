/*
 * Starts the splash scene with nothing in it and adds scripts by hand to check two timed
 * behaviours: TestLoad must switch from splash to loading between 9.9 and 10.1 seconds, and
 * ScrollUV must set the texture offset on each axis to elapsed time times that axis's speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EngineSceneTests
{
	[Fact]
	public void SplashLoadsTheLoadingSceneAfterTenSeconds()
	{
		Game.Start("splash");
		new GameObject("Splash").AddComponent<TestLoad>();
		Game.Do("wait 9.9");
		Assert.Equal("splash", SceneManager.GetActiveScene().name);
		Game.Do("wait 0.2");
		Assert.Equal("loading", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void ScrollingTextureOffsetIsTimeTimesSpeed()
	{
		Game.Start("splash");
		GameObject water = new GameObject("Water");
		water.AddComponent<Renderer>();
		ScrollUV scroll = water.AddComponent<ScrollUV>();
		scroll.scrollSpeed_X = 0.5f;
		scroll.scrollSpeed_Y = 0.25f;
		Game.Do("wait 10");
		Vector2 offset = water.GetComponent<Renderer>().material.mainTextureOffset;
		Assert.Equal(0.5f * Time.time, offset.x, 3);
		Assert.Equal(0.25f * Time.time, offset.y, 3);
		Assert.InRange(Time.time, 10f, 10.1f);
	}
}
