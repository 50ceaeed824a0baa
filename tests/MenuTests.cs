/*
 * Covers the menu, options and win levels, which share their unlock state through the PlayerPrefs
 * keys Scene0 and Scene1. Each test sets those keys, loads a level, clicks objects by name, and
 * checks the loaded level, the stored keys or the music volume.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs of the menu, options and win levels.</summary>
public class MenuTests : Play
{
	[Fact]
	public void TheMenuShowsUnlockedLevelsAndLoadsThem ()
	{
		// Scene1 set to 1 shows the level2 icon while level1 has none, and play loads level1
		// whatever the keys hold.
		PlayerPrefs.SetInt ("Scene0", 0);
		PlayerPrefs.SetInt ("Scene1", 1);
		Load ("menu");
		Host.Frame ();
		Assert.Null (Named ("level1 icon"));
		Click (Named ("level2 icon"));
		Assert.Equal ("level2", Application.loadedLevelName);
		Load ("menu");
		Click (Named ("play"));
		Assert.Equal ("level1", Application.loadedLevelName);
	}

	[Fact]
	public void ResetLocksEveryLevel ()
	{
		PlayerPrefs.SetInt ("Scene0", 1);
		PlayerPrefs.SetInt ("Scene1", 1);
		Load ("options");
		// Reset zeroes both keys and removes both icons at once, and the menu loaded afterwards
		// shows no icon.
		Click (Named ("reset"));
		Assert.Null (Named ("level1 icon"));
		Assert.Null (Named ("level2 icon"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Scene0") + PlayerPrefs.GetInt ("Scene1"));
		Load ("menu");
		Host.Frame ();
		Assert.DoesNotContain ("icon", Host.Show ());
	}

	[Fact]
	public void SavingUnlocksLevel1 ()
	{
		PlayerPrefs.SetInt ("Scene0", 0);
		Load ("win");
		Click (Named ("save"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Scene0"));
	}

	[Fact]
	public void TheSoundButtonsSwitchTheMusic ()
	{
		Load ("menu");
		var music = Named ("music").audio;
		// Sound mutes the music and is replaced by the mute button, which restores volume 1 and
		// brings sound back.
		Click (Named ("sound"));
		Assert.Equal (0, music.volume);
		Assert.Null (Named ("sound"));
		Click (Named ("mute"));
		Assert.Equal (1, music.volume);
		Assert.NotNull (Named ("sound"));
	}
}
