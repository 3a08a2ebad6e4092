// Stand-in for Prime31's StoreKit plug-in (the app store). Products and prices come from its own
// catalog, StoreKitProducts.json next to the program. A purchase is answered unpaid (purchase
// failed) unless test code sets StoreKitBinding.paid; a paid purchase issues a receipt that the
// server's stand-in can check with IsIssuedReceipt. The store keeps the receipts it issued across
// runs in its own file, StoreKitReceipts.json under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Prime31;

public class StoreKitProduct
{
	public string productIdentifier, title, description, price, currencySymbol, currencyCode, formattedPrice;
}

public class StoreKitTransaction
{
	public string productIdentifier, transactionIdentifier, base64EncodedTransactionReceipt;
	public int quantity;
}

public class StoreKitDownload
{
}

public static class StoreKitManager
{
	public static event Action<List<StoreKitProduct>> productListReceivedEvent;
	public static event Action<string> productListRequestFailedEvent;
	public static event Action<StoreKitTransaction> purchaseSuccessfulEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<string> purchaseCancelledEvent;

	internal static void ProductListReceived(List<StoreKitProduct> iProducts) => productListReceivedEvent?.Invoke(iProducts);
	internal static void ProductListRequestFailed(string iError) => productListRequestFailedEvent?.Invoke(iError);
	internal static void PurchaseSuccessful(StoreKitTransaction iTransaction) => purchaseSuccessfulEvent?.Invoke(iTransaction);
	internal static void PurchaseFailed(string iError) => purchaseFailedEvent?.Invoke(iError);
}

public static class StoreKitBinding
{
	/// <summary>Whether the store takes the player's money; only test code sets it.</summary>
	public static bool paid;
	static string ReceiptsFile => Path.Combine(UnityEngine.Application.persistentDataPath, "StoreKitReceipts.json");

	/// <summary>The receipts issued so far, each with its product.</summary>
	static Dictionary<string, string> IssuedReceipts() => File.Exists(ReceiptsFile)
		? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(ReceiptsFile)) : new Dictionary<string, string>();

	public static bool canMakePayments() => true;

	public static void requestProductData(string[] iProductIdentifiers)
	{
		JsonElement catalog = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StoreKitProducts.json"))).RootElement;
		var products = new List<StoreKitProduct>();
		foreach (string id in iProductIdentifiers)
			if (catalog.TryGetProperty(id, out JsonElement price))
				products.Add(new StoreKitProduct { productIdentifier = id, title = id, description = id, price = price.GetRawText(),
					currencySymbol = "$", currencyCode = "USD", formattedPrice = "$" + price.GetDecimal().ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) });
		if (products.Count == 0)
			StoreKitManager.ProductListRequestFailed("no products");
		else
			StoreKitManager.ProductListReceived(products);
	}

	public static void purchaseProduct(string iProductIdentifier, int iQuantity)
	{
		if (!paid)
		{
			StoreKitManager.PurchaseFailed("Payment not completed");
			return;
		}
		string receipt = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
		Dictionary<string, string> issuedReceipts = IssuedReceipts();
		issuedReceipts[receipt] = iProductIdentifier;
		File.WriteAllText(ReceiptsFile, JsonSerializer.Serialize(issuedReceipts));
		StoreKitManager.PurchaseSuccessful(new StoreKitTransaction { productIdentifier = iProductIdentifier, quantity = iQuantity,
			transactionIdentifier = Guid.NewGuid().ToString("N"), base64EncodedTransactionReceipt = receipt });
	}

	public static bool IsIssuedReceipt(string iReceipt, string iProductIdentifier) =>
		iReceipt != null && IssuedReceipts().TryGetValue(iReceipt, out string product) && product == iProductIdentifier;

	/// <summary>Unpaid again; the receipts issued stay in their file.</summary>
	public static void Reset() { paid = false; }
}
