// Plain stand-in for the Soomla coin store (billing), not rebuilt: it shows prices, and a purchase stays
// unpaid, so no coins are granted. Only a test's own call to CompletePurchase makes one complete; then the
// store reports the item to the menu's PurchasedItem text and grants the coins, as the store's event did.
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store.Example
{
	public class ExampleWindow
	{
		static readonly Dictionary<string, int> coins = new Dictionary<string, int> { { "200coin", 200 }, { "500coin", 500 }, { "1000coin", 1000 }, { "2000coin", 2000 } };
		static readonly Dictionary<string, string> prices = new Dictionary<string, string> { { "200coin", "$0.99" }, { "500coin", "$1.99" }, { "1000coin", "$2.99" }, { "2000coin", "$4.99" } };
		static ExampleWindow shared;
		public int Balance { get; private set; }

		public static ExampleWindow SharedCode() { return shared ?? (shared = new ExampleWindow()); }
		public string ShowPrice(string itemId) { return prices[itemId]; }
		public void BuyThingy(string itemId) { Debug.Log("Store: " + itemId + " not paid"); }
		public void AddThingy(int amount) { Balance += amount; }

		public void CompletePurchase(string itemId)
		{
			PlayerPrefs.SetInt("Coin", PlayerPrefs.GetInt("Coin") + coins[itemId]);
			Balance += coins[itemId];
			GameObject.Find("PurchasedItem").GetComponent<TextMesh>().text = itemId;
		}
	}
}
