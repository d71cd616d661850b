/*
 * Describes the store catalogue given to SoomlaStore.Initialize: three consumable single-use
 * goods, each bought through the platform market under a product id equal to its item id, and
 * empty lists of currencies, packs, categories and lifetime items. After initialization, GetItem
 * reads the market metadata back from StoreInfo and copies it into a plain ItemData for display.
 */
using Soomla.Store;

namespace Soomla
{
	public class CrazyDriveAssets : IStoreAssets
	{
		/// <summary>
		/// These ids are also the market product ids, and the purchase handler matches them to
		/// decide what to credit.
		/// </summary>
		public const string PETROL_50_ID = "crazydrive50kg";
		public const string PETROL_500_ID = "crazydrive500kg";
		public const string LEVEL_UNLOCK_ID = "crazydrivelevelkey";
		
		public static VirtualGood PETROL_50_ITEM = new SingleUseVG (
		"50 Ltrs of Petrol", 
		"50 Ltrs of Petrol. Full tank",
		PETROL_50_ID,
		new PurchaseWithMarket(new MarketItem(PETROL_50_ID, MarketItem.Consumable.CONSUMABLE, 0.69))
		);

		public static VirtualGood PETROL_500_ITEM = new SingleUseVG (
		"500 Ltrs of Petrol",
		"500 KG of Petrol. 10 Tanks full.",
		PETROL_500_ID,
		new PurchaseWithMarket(new MarketItem(PETROL_500_ID, MarketItem.Consumable.CONSUMABLE, 2.99))
		);

		public static VirtualGood LEVEL_UNLOCK_ITEM = new SingleUseVG (
		"Unlock Level",
		"Unlocks one level.",
		LEVEL_UNLOCK_ID,
		new PurchaseWithMarket(new MarketItem(LEVEL_UNLOCK_ID, MarketItem.Consumable.CONSUMABLE, 2.99))
		);
		
		public int GetVersion(){
			return 1;
		}

		/** Virtual Currencies **/

		public VirtualCurrency[] GetCurrencies()
		{
			return new VirtualCurrency[] {
			};
		}
		
		
		/** Virtual Goods **/
		
		public VirtualGood[] GetGoods()
		{
			return new VirtualGood[] {PETROL_50_ITEM, PETROL_500_ITEM,LEVEL_UNLOCK_ITEM};
		}
		
		
		/** Virtual Currency Packs **/
		
		public VirtualCurrencyPack[] GetCurrencyPacks()
		{
			return new VirtualCurrencyPack[] {
			};
		}
		
		
		/** Virtual Categories **/
		
		public VirtualCategory[] GetCategories()
		{
			return new VirtualCategory[] {};
		}
		
		/** Lifetime Virtual Goods **/
		
		public LifetimeVG[] GetNonConsumableItems()
		{
			return new LifetimeVG[] {};	
		}
		
		/// <summary>
		/// If no purchasable item has this product id, the result is an ItemData whose fields are
		/// all empty strings, so callers never receive null.
		/// </summary>
		public static ItemData GetItem(string itemId)
		{
			ItemData itemData = new ItemData ();

			PurchasableVirtualItem item = StoreInfo.GetPurchasableItemWithProductId(itemId);
			
			if(item != null)
			{
				// The cast holds for every good declared here, since each one uses
				// PurchaseWithMarket.
				MarketItem marketItem = ((PurchaseWithMarket)item.PurchaseType).MarketItem;
				itemData.Id = itemId;
				itemData.Title = marketItem.MarketTitle;
				itemData.Description = marketItem.MarketDescription;
				itemData.Price = marketItem.Price.ToString();
			}
			return itemData;
		}
	}
	
	public class ItemData
	{
		/// <summary>
		/// Every field starts as an empty string, so an item that is not found still displays
		/// without null checks.
		/// </summary>
		public ItemData()
		{
			Id = string.Empty;
			Title = string.Empty;
			Description = string.Empty;
			Price = string.Empty;
		}
		public string Id{ get; set; }
		public string Title{ get; set; }
		public string Description{ get; set; }
		public string Price{ get; set; }
	}
}
