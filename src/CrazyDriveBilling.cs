using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

/**
 * This class initializes the store when the application is launched.
 * 
 * It also listens to StoreEvents and credits purchased items.
 */
public class CrazyDriveBilling : MonoBehaviour {
	
	void Start() {
		// Initialize the store.
		SoomlaStore.Initialize(new CrazyDriveAssets());
		
		StoreEvents.OnMarketPurchase += delegate(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
			return;			
		};
		
		
		// Handling CONSUMABLE virtual items
		StoreEvents.OnItemPurchased += delegate(PurchasableVirtualItem pvi, string payload) {
			switch (pvi.ID) {
				case CrazyDriveAssets.PETROL_50_ID:
					Storage.SetInt(CrazyDrive.Petrol, Storage.GetInt(CrazyDrive.Petrol) + 50);
					break;
				case CrazyDriveAssets.PETROL_500_ID:
					Storage.SetInt(CrazyDrive.Petrol, Storage.GetInt(CrazyDrive.Petrol) + 500);
					break;
			    case CrazyDriveAssets.LEVEL_UNLOCK_ID:
					int currentKeys = Storage.GetInt(CrazyDrive.LevelToUnlock);
					if(currentKeys > 0)
					{
						Storage.SetInt(CrazyDrive.Unlocked + currentKeys.ToString(),1 );
						Storage.SetInt(CrazyDrive.LevelToUnlock,0);
						Storage.SetInt(CrazyDrive.CurrentLevel,currentKeys);
						Application.LoadLevel("Level " + currentKeys.ToString());
					}
					break;
			}  
		};
	}
}
