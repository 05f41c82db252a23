// Stand-in for the OnePF in-app billing plugin (OnePF.OpenIAB) and for the game's ad SDK (SDK, ADType).
// Nothing is bought and no ad is shown: each request is written to the log.
using UnityEngine;

namespace OnePF
{
	public static class OpenIAB
	{
		/// <summary>Writes "purchase SKU: not paid": the billing service answers unpaid, so nothing is bought.</summary>
		public static void purchaseProduct(string sku)
		{
			Engine.Write("purchase " + sku + ": not paid");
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
