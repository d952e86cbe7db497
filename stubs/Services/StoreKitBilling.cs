// Stand-in for the store-kit billing plugin (in-app purchases): no store is reached and every
// purchase ends cancelled; only a test's own MarkPaid call lets one purchase through.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's purchases: product details and the purchase request. Answers unpaid.
/// </summary>
public static class StoreKitBilling
{
	/// <summary>A product's details as the store reports them.</summary>
	public class ProductInfo
	{
		/// <summary>The store's price text; empty, as no store reports one.</summary>
		public string Price = string.Empty;
	}

	/// <summary>The result of a request that ended without payment.</summary>
	const int PurchaseCancelled = -1;

	static readonly Dictionary<StoreItemID, ProductInfo> productInfos = new Dictionary<StoreItemID, ProductInfo>();
	static readonly HashSet<StoreItemID> paid = new HashSet<StoreItemID>();

	/// <summary>Asks the store for the products' details; none answers, so no product has a price.</summary>
	public static void InitProductInfos()
	{
		foreach (StoreItemID id in Enum.GetValues(typeof(StoreItemID)))
			if (!productInfos.ContainsKey(id))
				productInfos[id] = new ProductInfo();
	}

	/// <summary>The product's details; a product not asked for yet has none.</summary>
	public static ProductInfo GetProductInfo(StoreItemID id)
	{
		ProductInfo info;
		if (!productInfos.TryGetValue(id, out info))
			info = new ProductInfo();
		return info;
	}

	/// <summary>
	/// Starts the purchase of the product. It ends cancelled unless a test has marked it paid; the
	/// mark pays for one purchase.
	/// </summary>
	public static int BeginPurchase(StoreItemID id)
	{
		if (paid.Remove(id))
			return (int)IErrorConst.ENetResult.NetIAPPurchaseRequestOK;
		return PurchaseCancelled;
	}

	/// <summary>For tests only: the next purchase of the product goes through as paid.</summary>
	public static void MarkPaid(StoreItemID id)
	{
		paid.Add(id);
	}
}
