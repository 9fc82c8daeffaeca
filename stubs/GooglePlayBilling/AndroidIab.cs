// Stand-in for the Google Play in-app billing bridge: there is no store on this machine, so setup fails and nothing is paid.
// A test makes billing available with AndroidIab.available = true and pays for a product by adding a Purchase to AndroidIab.inventory.
using System;
using System.Collections.Generic;
using System.Linq;

public class IabResult
{
	public bool isSuccess { get; }
	readonly string message;
	public IabResult(bool success, string message) { isSuccess = success; this.message = message; }
	public override string ToString() => "IabResult: " + message;
}

public class Purchase
{
	internal readonly string sku;
	readonly string json, signature;
	public Purchase(string sku, string originalJson, string signature) { this.sku = sku; json = originalJson; this.signature = signature; }
	public string GetOriginalJson() => json;
	public string GetSignature() => signature;
}

public class Inventory
{
	internal readonly List<Purchase> purchases = new List<Purchase>();
	public void Add(Purchase purchase) => purchases.Add(purchase);
	public bool HasPurchase(string sku) => purchases.Any(p => p.sku == sku);
	public Purchase GetPurchase(string sku) => purchases.FirstOrDefault(p => p.sku == sku);
}

public static class AndroidIab
{
	public static bool available;
	public static readonly Inventory inventory = new Inventory();
	public static bool isSetup { get; private set; }
	static IabResult Result(bool ok, string message) => new IabResult(ok, message);

	/// <summary>
	/// The public key is ignored, so no purchase signature is checked here, whereas Google Play's
	/// billing helper verifies each purchase against this key.
	/// </summary>
	public static void Init(string publicKey) { }
	public static void StartSetup(Action<IabResult> onDone)
	{
		isSetup = available;
		onDone(Result(isSetup, isSetup ? "Setup successful." : "Billing service unavailable on device."));
	}
	public static void LaunchPurchaseFlow(string sku, int requestCode, Action<IabResult, Purchase> onDone, string payload)
	{
		var p = isSetup ? inventory.GetPurchase(sku) : null;
		onDone(Result(p != null, p != null ? "Success" : "User canceled."), p);
	}
	/// <summary>
	/// Each callback here runs before the call returns, unlike Google Play billing, whose results
	/// arrive later.
	/// </summary>
	public static void QueryInventoryAsync(Action<IabResult, Inventory> onDone) =>
		onDone(Result(isSetup, isSetup ? "Inventory refresh successful." : "Billing service unavailable on device."), inventory);
	public static void ConsumeAsync(Purchase purchase, Action<Purchase, IabResult> onDone) => onDone(purchase, Consume(purchase));
	public static void ConsumeAsync(List<Purchase> purchases, Action<List<Purchase>, List<IabResult>> onDone) =>
		onDone(purchases, purchases.Select(Consume).ToList());
	static IabResult Consume(Purchase p) => Result(isSetup && inventory.purchases.Remove(p), "Consume " + p?.sku);
}
