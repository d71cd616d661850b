/*
 * Tests that fire purchase events by hand and read the store item data.
 */
using System.Linq;
using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void APaidPurchaseAddsItsPetrolOrUnlocksTheLevelToUnlockOnce()
	{
		Game.Start("Levels", CrazyDrive.Petrol, "5");
		// Tapping Locked first stores 2 as the level to unlock.
		Engine.Tap("Locked");
		// The tests play a paid market, as the stand-in market never is one.
		StoreEvents.OnItemPurchased(CrazyDriveAssets.PETROL_50_ITEM, "");
		StoreEvents.OnItemPurchased(CrazyDriveAssets.PETROL_500_ITEM, "");
		// Seeded 5 + 50 + 500 gives 555.
		Assert.Equal(555, Game.Stored(CrazyDrive.Petrol));
		StoreEvents.OnItemPurchased(CrazyDriveAssets.LEVEL_UNLOCK_ITEM, "");
		// One frame passes before the scene is checked, as the level change is seen only after it.
		Engine.Frame();
		Assert.Equal("Level 2", Engine.scene);
		// Level 2 is unlocked, LevelToUnlock is reset to 0 and CurrentLevel is 2.
		Assert.Equal(new[] { 1, 0, 2 }, new[] { CrazyDrive.Unlocked + "2", CrazyDrive.LevelToUnlock, CrazyDrive.CurrentLevel }.Select(Game.Stored));
		// A second unlock purchase, with nothing left to unlock, leaves CurrentLevel at 2.
		StoreEvents.OnItemPurchased(CrazyDriveAssets.LEVEL_UNLOCK_ITEM, "");
		Assert.Equal(2, Game.Stored(CrazyDrive.CurrentLevel));
	}

	[Fact]
	public void GetItemReadsTheStoreAndGivesEmptyFieldsForAnUnknownId()
	{
		Game.Start("Main Menu");
		ItemData item = CrazyDriveAssets.GetItem(CrazyDriveAssets.PETROL_500_ID), unknown = CrazyDriveAssets.GetItem("crazydrive1kg");
		Assert.Equal(new[] { "crazydrive500kg", "500 Ltrs of Petrol", "500 KG of Petrol. 10 Tanks full.", "2.99" }, new[] { item.Id, item.Title, item.Description, item.Price });
		// An id missing from the store gives four empty strings and not null.
		Assert.Equal(new[] { "", "", "", "" }, new[] { unknown.Id, unknown.Title, unknown.Description, unknown.Price });
	}
}
