/*
 * Tests that finish a level and use the share buttons, checking the petrol reward, the per-level
 * share count and which button images are shown.
 */
using Xunit;
using UnityEngine;

public class ShareTests
{
	[Fact]
	public void EachShareAfterConnectingPaysTenPetrolTwicePerLevel()
	{
		Game.Start("Level 1", CrazyDrive.CurrentLevel, "1");
		Game.Finish();
		foreach (string button in new[] { "BTN-Connect", "BTN-Share", "BTN-TW-Connect", "BTN-TW-Share", "BTN-Share" })
			Assert.True(Engine.Tap(button), button);
		// Only two shares pay ten petrol each. The last BTN-Share adds nothing because Shared1 has
		// already reached 2.
		Assert.Equal(69, Game.Stored(CrazyDrive.Petrol));
		Assert.Equal(2, Game.Stored(CrazyDrive.Shared + "1"));
	}

	[Fact]
	public void OnlyALevelSharedTwiceShowsTheNoPetrolImages()
	{
		Game.Start("Level 1", CrazyDrive.CurrentLevel, "1", CrazyDrive.Shared + "1", "2");
		Game.Finish();
		Assert.NotNull(Game.Shown("BTN-Connect-No-Petrol"));
		Assert.NotNull(Game.Shown("BTN-TW-Connect-No-Petrol"));
		// Level 2 has no stored share count, so its finish screen shows the normal buttons.
		Engine.Tap("Levels");
		Engine.Tap("Level 2");
		Game.Finish();
		Assert.NotNull(Game.Shown("BTN-Connect"));
		Assert.NotNull(Game.Shown("BTN-TW-Connect"));
	}
}
