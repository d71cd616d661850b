// Stand-in for SOOMLA's store (Soomla.Store): the goods and their market items, and a market that answers unpaid.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		LifetimeVG[] GetNonConsumableItems();
	}

	public class MarketItem
	{
		public enum Consumable { NONCONSUMABLE, CONSUMABLE, SUBSCRIPTION }
		public string ProductId, MarketTitle, MarketDescription;
		public double Price;

		public MarketItem(string productId, Consumable consumable, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}

	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;
		public PurchaseWithMarket(MarketItem marketItem) { MarketItem = marketItem; }
	}

	public abstract class PurchasableVirtualItem
	{
		public string Name, Description, ItemId;
		public PurchaseType PurchaseType;
		public string ID { get { return ItemId; } }

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public static class StoreInfo
	{
		internal static Dictionary<string, PurchasableVirtualItem> byProductId = new Dictionary<string, PurchasableVirtualItem>();
		internal static Dictionary<string, PurchasableVirtualItem> byItemId = new Dictionary<string, PurchasableVirtualItem>();

		public static PurchasableVirtualItem GetPurchasableItemWithProductId(string productId)
		{
			PurchasableVirtualItem item;
			return byProductId.TryGetValue(productId, out item) ? item : null;
		}
	}

	public static class SoomlaStore
	{
		// The market titles each good's item with the good's name and description.
		public static void Initialize(IStoreAssets assets)
		{
			foreach (VirtualGood good in assets.GetGoods())
			{
				MarketItem market = ((PurchaseWithMarket)good.PurchaseType).MarketItem;
				market.MarketTitle = good.Name;
				market.MarketDescription = good.Description;
				StoreInfo.byProductId[market.ProductId] = good;
				StoreInfo.byItemId[good.ItemId] = good;
			}
		}
	}

	public static class StoreInventory
	{
		// The stand-in market never takes payment, so no purchase event is raised.
		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item;
			StoreInfo.byItemId.TryGetValue(itemId, out item);
			Console.WriteLine("market: " + (item == null ? itemId + " is not in the store" : ((PurchaseWithMarket)item.PurchaseType).MarketItem.ProductId + " was not paid for"));
		}
	}

	// Only a paid market raises these.
	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
	}
}
