// Stand-in for the Soomla billing library (Soomla.Store): not the library and no market behind it.
// It keeps a balance for each item that the store assets declare, starting at 0. Nothing is ever
// paid here: a purchase of a declared item does not complete and the balance stays as it is. Only a
// test's own call to StoreInventory.GiveItem gives an item.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store {

	public interface IStoreAssets {
		VirtualGood[] GetGoods ();
	}

	public class VirtualGood {
		public string Name, ItemId;

		public VirtualGood (string name, string itemId) {
			Name = name;
			ItemId = itemId;
		}
	}

	// A good that is bought once, on the market, and kept.
	public class NonConsumableItem : VirtualGood {
		public MarketItem MarketItem;

		public NonConsumableItem (string name, string itemId, MarketItem marketItem) : base(name, itemId) {
			MarketItem = marketItem;
		}
	}

	public class MarketItem {
		public string ProductId;

		public MarketItem (string productId) { ProductId = productId; }
	}

	public class VirtualItemNotFoundException : Exception {
		public VirtualItemNotFoundException (string itemId) : base("Virtual item was not found: " + itemId) { }
	}

	public static class SoomlaStore {
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		public static void Initialize (IStoreAssets storeAssets) {
			balances.Clear();
			foreach (VirtualGood good in storeAssets.GetGoods()) balances[good.ItemId] = 0;
		}
	}

	public static class StoreInventory {
		public static int GetItemBalance (string itemId) {
			return SoomlaStore.balances[Declared(itemId)];
		}

		public static void BuyItem (string itemId) {
			Debug.Log("Store: the purchase of " + Declared(itemId) + " did not complete; nothing is paid here");
		}

		// For tests alone: no start, setting or scene calls it.
		public static void GiveItem (string itemId, int amount) {
			SoomlaStore.balances[Declared(itemId)] += amount;
		}

		static string Declared (string itemId) {
			if (!SoomlaStore.balances.ContainsKey(itemId)) throw new VirtualItemNotFoundException(itemId);
			return itemId;
		}
	}
}
