// Stand-in for the OnePF in-app billing plugin (OnePF.OpenIAB) and for the game's ad SDK (SDK, ADType).
// Nothing is bought and no ad is shown: each request is written to the log.
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB
	{
		/// <summary>Every sku asked for since Engine.Reset.</summary>
		public static List<string> Requests = new List<string>();
		/// <summary>Skus a test marked as paid with PayForTest. Nothing in the game or the host sets it.</summary>
		public static List<string> Paid = new List<string>();

		/// <summary>Records the request and writes "purchase SKU: not paid": the billing service answers unpaid.</summary>
		public static void purchaseProduct(string sku)
		{
			Requests.Add(sku);
			Engine.Write("purchase " + sku + ": not paid");
		}

		/// <summary>For tests only: marks the sku as paid.</summary>
		public static void PayForTest(string sku)
		{
			Paid.Add(sku);
		}
	}
}

public enum ADType
{
	EXIT,
	FULLSCREEN,
	INTERACT,
	Interstitial,
	SPONSOR,
}

public static class SDK
{
	/// <summary>Writes "ad TYPE".</summary>
	public static void ShowAD(ADType type)
	{
		Engine.Write("ad " + type);
	}
}
