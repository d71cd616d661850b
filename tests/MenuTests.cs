/*
 * xUnit tests that drive the menu scenes through Game and Engine. Game.Launch or Game.Start opens
 * a scene, and Engine taps, waits, swipes or presses back. The assertions then read the current
 * scene, stored integers, the printed log and drawn captions. Game.Start takes the scene name
 * followed by alternating key and value strings, which it stores before the scene opens.
 */
using System.Linq;
using Soomla;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The four keys the splash writes on a first launch, in the order of the expected arrays
	/// below, so Select(Game.Stored) yields their values as ints.
	/// </summary>
	static readonly string[] Firsts = { CrazyDrive.Petrol, CrazyDrive.Sound, CrazyDrive.Vibration, CrazyDrive.FirstLoad };

	[Fact]
	public void SplashStoresTheFirstLaunchValuesAndOpensMainMenuAfterOneSecond()
	{
		Game.Launch();
		// Waits of 0.9 and 0.2 seconds straddle the one-second mark: at 0.9 the scene is still
		// Splash, and at 1.1 it is Main Menu.
		Engine.Wait(0.9f);
		Assert.Equal("Splash", Engine.scene);
		Engine.Wait(0.2f);
		Assert.Equal("Main Menu", Engine.scene);
		Assert.Equal(new[] { 50, 1, 1, 1 }, Firsts.Select(Game.Stored));
	}

	[Fact]
	public void ALaterLaunchKeepsTheStoredValues()
	{
		Game.Start("Main Menu", CrazyDrive.Petrol, "7", CrazyDrive.Sound, "0");
		Engine.Start("Splash");
		Engine.Wait(1.1f);
		// Petrol and Sound keep their seeded 7 and 0, while the unseeded Vibration and FirstLoad
		// get the first-launch value 1.
		Assert.Equal(new[] { 7, 0, 1, 1 }, Firsts.Select(Game.Stored));
	}

	[Fact]
	public void PlayLoadsTheHighestLevelWhoseUnlockedKeyIsOne()
	{
		// Level 5 is higher, but its Unlocked value is "2" and not "1", so Play picks level 4.
		Game.Start("Main Menu", CrazyDrive.Unlocked + "4", "1", CrazyDrive.Unlocked + "5", "2");
		Engine.Tap("Play");
		Assert.Equal("Level 4", Engine.scene);
		Assert.Equal(4, Game.Stored(CrazyDrive.CurrentLevel));
	}

	[Fact]
	public void PlayWithNoPetrolOnlyStartsThe50PetrolPurchase()
	{
		Game.Start("Main Menu", CrazyDrive.Petrol, "0");
		Engine.Tap("Play");
		Assert.Equal("Main Menu", Engine.scene);
		Assert.Contains("crazydrive50kg was not paid for", Game.printed.ToString());
		// The failed purchase adds nothing, so petrol stays at 0 and the scene stays on Main Menu.
		Assert.Equal(0, Game.Stored(CrazyDrive.Petrol));
	}

	[Fact]
	public void LevelsOpensTheLevelList()
	{
		Game.Start("Main Menu");
		Engine.Tap("Levels");
		Assert.Equal("Levels", Engine.scene);
	}

	[Fact]
	public void FiveHundredPetrolStartsThatPurchase()
	{
		Game.Start("Main Menu");
		Engine.Tap("500 Petrol");
		Assert.Contains("crazydrive500kg was not paid for", Game.printed.ToString());
	}

	[Fact]
	public void SoundAndVibrateTurnOverAndStoreTheSettingAndBlackMarksOff()
	{
		Game.Start("Main Menu");
		Engine.Tap("Sound");
		Engine.Tap("Vibrate");
		// One tap each turns the stored 1 into 0.
		Assert.Equal(new[] { 0, 0 }, new[] { Game.Stored(CrazyDrive.Sound), Game.Stored(CrazyDrive.Vibration) });
		Assert.Equal(Color.black, Game.Shown("Vibrate").textColor);
		// The click sounds as sound turns off, and not once it is off.
		Assert.Single(Game.printed.ToString().Split('\n'), line => line.StartsWith("sound: Main Menu"));
		// A third tap turns Sound back on, giving a stored 1 and white text.
		Engine.Tap("Sound");
		Assert.Equal(1, Game.Stored(CrazyDrive.Sound));
		Assert.Equal(Color.white, Game.Shown("Sound").textColor);
	}

	[Fact]
	public void LevelsShowsUnlockedRowsAndPlaysOne()
	{
		Game.Start("Levels", CrazyDrive.Unlocked + "3", "1");
		// Keeps only the list rows, which are captions that are "Locked" or start with "Level ".
		// Only Unlocked3 is seeded, so level 1 shows open, 2 locked, 3 open and 4 locked.
		string[] rows = Engine.drawn.Select(d => d.caption).Where(c => c == "Locked" || c.StartsWith("Level ")).ToArray();
		Assert.Equal(30, rows.Length);
		Assert.Equal(new[] { "Level 1", "Locked", "Level 3", "Locked" }, rows.Take(4));
		Engine.Tap("Level 3");
		Assert.Equal("Level 3", Engine.scene);
		Assert.Equal(3, Game.Stored(CrazyDrive.CurrentLevel));
	}

	[Fact]
	public void ALockedRowStartsTheKeyPurchaseAndWithNoPetrolAnyRowStartsThe50PetrolOne()
	{
		Game.Start("Levels");
		Engine.Tap("Locked");
		// The first Locked row is level 2, and its number is stored before the key purchase
		// starts.
		Assert.Equal(2, Game.Stored(CrazyDrive.LevelToUnlock));
		Assert.Contains("crazydrivelevelkey was not paid for", Game.printed.ToString());
		// Writes zero petrol straight into storage, so even the open Level 1 row goes to the 50
		// petrol purchase.
		KeyValueStorage.SetValue(CrazyDrive.Petrol, "0");
		Engine.Tap("Level 1");
		Assert.Equal("Levels", Engine.scene);
		Assert.Contains("crazydrive50kg was not paid for", Game.printed.ToString());
	}

	[Fact]
	public void ASwipeScrollsTheLevelsAndMainMenuGoesBack()
	{
		Game.Start("Levels");
		float top = Game.Shown("Level 1").rect.y;
		Engine.Swipe(100);
		// A swipe of 100 moves the rows up by 200, checked to one decimal place.
		Assert.Equal(top - 200, Game.Shown("Level 1").rect.y, 1);
		Engine.Tap("Main Menu");
		Assert.Equal("Main Menu", Engine.scene);
	}

	[Fact]
	public void SettingsTurnOverAndStoreEachSetting()
	{
		Game.Start("Settings");
		Engine.Tap("Sound-On");
		Engine.Tap("Vibration-On");
		Assert.Equal(new[] { 0, 0 }, new[] { Game.Stored(CrazyDrive.Sound), Game.Stored(CrazyDrive.Vibration) });
		Engine.Tap("Sound-Off");
		Assert.Equal(1, Game.Stored(CrazyDrive.Sound));
		Assert.NotNull(Game.Shown("Vibration-Off"));
		Engine.Tap("Main Menu");
		Assert.Equal("Main Menu", Engine.scene);
	}

	[Fact]
	public void DebugShowsTheStoredText()
	{
		// The debug scene shows the text stored under the key "debug".
		Game.Start("debug", "debug", "last crash at level 3");
		Assert.NotNull(Game.Shown("last crash at level 3"));
		Engine.Tap("Main Menu");
		Assert.Equal("Main Menu", Engine.scene);
	}

	[Fact]
	public void TheBackKeyQuits()
	{
		Game.Start("Settings");
		Engine.Back();
		Assert.True(Engine.quit);
	}
}
