/*
 * Connects the shop buttons to Unity IAP. Start registers three consumable coin packs and two
 * non-consumable products, then starts initialization; the success callback stores the controller
 * and extension provider in static fields. Each public buy method goes through BuyProductID, which
 * starts a purchase only once both statics are set. The store then answers with ProcessPurchase or
 * OnPurchaseFailed. ProcessPurchase grants rewards by writing to GameManager's stats and
 * PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;


public class InAppPurchases : MonoBehaviour, IStoreListener
{
	private static InAppPurchases instance;
	public static string SKU_PURCHASE_REMOVEADS = "com.dratanor.cat.run.pet.removeads";
	public static string SKU_COIN_PACK1 = "com.dratanor.cat.run.pet.coinspack1";
	public static string SKU_COIN_PACK2 = "com.dratanor.cat.run.pet.coinspack2";
	public static string SKU_COIN_PACK3 = "com.dratanor.cat.run.pet.coinspack3";
	public static string SKU_All_POWERUP = "com.dratanor.cat.run.pet.allpowerup";//powerup
	private static IStoreController m_StoreController;
	private static IExtensionProvider m_StoreExtensionProvider;

	/// <summary>
	/// Lazily finds an InAppPurchases in the loaded scenes and caches it; it is null when none
	/// exists, since nothing else assigns the field.
	/// </summary>
	public static InAppPurchases Instance
	{
		get{
			if (instance == null) {
				instance = FindObjectOfType (typeof(InAppPurchases)) as InAppPurchases;
			}

			return instance;
		}
	}
	// Use this for initialization
	void Start () {
		// The controller is static, so a copy of this component in a later scene skips
		// initialization once an earlier one has succeeded.
		if (m_StoreController == null)
		{
			InitializePurchasing();
		}
	}

	public void InitializePurchasing()
	{
		// Both statics are set together, only in OnInitialized, so this stops a second Initialize
		// after success.
		if (IsInitialized())
		{
			return;
		}

		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

		builder.AddProduct(SKU_COIN_PACK1, ProductType.Consumable);
		builder.AddProduct(SKU_COIN_PACK2, ProductType.Consumable);
		builder.AddProduct(SKU_COIN_PACK3, ProductType.Consumable);
		builder.AddProduct (SKU_All_POWERUP, ProductType.NonConsumable);
		builder.AddProduct(SKU_PURCHASE_REMOVEADS, ProductType.NonConsumable);

		// Runs asynchronously: Unity IAP answers with OnInitialized or OnInitializeFailed, and
		// BuyProductID refuses until the former has run.
		UnityPurchasing.Initialize(this, builder);
	}

	private bool IsInitialized()
	{
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}



	/// <summary>
	/// Matches the product id by ordinal comparison; for example coin pack 2 adds 30000 to
	/// CoinsCount. Every path, including an id matching no branch, returns Complete, which tells
	/// the store the transaction is finished.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (string.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_REMOVEADS, StringComparison.Ordinal))
		{
			GameManager.Instance.gameStats.RemoveAds = "True";
			Debug.Log(SKU_PURCHASE_REMOVEADS+" Purchased Successfully.");
		}
		else if (string.Equals(args.purchasedProduct.definition.id, SKU_COIN_PACK1, StringComparison.Ordinal)) {
			GameManager.Instance.gameStats.CoinsCount += 15000;
			// Any coin pack moves Mission8 from "locked" to "Unlocked"; a "Completed" or unset
			// value is left as it is.
			if (PlayerPrefs.GetString ("Mission8") == "locked") {
				PlayerPrefs.SetString ("Mission8", "Unlocked");
			}
		} else if (string.Equals(args.purchasedProduct.definition.id, SKU_COIN_PACK2, StringComparison.Ordinal)) {
			GameManager.Instance.gameStats.CoinsCount += 30000;
			if (PlayerPrefs.GetString ("Mission8") == "locked") {
				PlayerPrefs.SetString ("Mission8", "Unlocked");
			}
		} else if (string.Equals(args.purchasedProduct.definition.id, SKU_COIN_PACK3, StringComparison.Ordinal)) {
			GameManager.Instance.gameStats.CoinsCount += 60000;
			if (PlayerPrefs.GetString ("Mission8") == "locked") {
				PlayerPrefs.SetString ("Mission8", "Unlocked");
			}
		}
		else if (string.Equals(args.purchasedProduct.definition.id, SKU_All_POWERUP, StringComparison.Ordinal)) {
			GameManager.Instance.gameStats.DoubleCoins_Value = 1;
			GameManager.Instance.gameStats.Magnet_Value = 1;
			GameManager.Instance.gameStats.JetFlying_Value = 1;
			// GetFloat gives 0 for a missing key, so the first grant stores 14 and each later
			// grant adds 14 more, for example 14 to 28.
			PlayerPrefs.SetFloat ("MagnetTime", PlayerPrefs.GetFloat ("MagnetTime") + 14f);
			PlayerPrefs.SetFloat ("Flying", PlayerPrefs.GetFloat ("Flying") + 14f);
			PlayerPrefs.SetFloat ("DoubleCoins", PlayerPrefs.GetFloat ("DoubleCoins") + 14f);
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		// A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
		// this reason with the user to guide their troubleshooting actions.
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		// Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
	}


	/// <summary>
	/// WithID yields null for an id not registered in InitializePurchasing; after InitiatePurchase
	/// the outcome arrives later through ProcessPurchase or OnPurchaseFailed.
	/// </summary>
	void BuyProductID(string productId)
	{
		if (IsInitialized())
		{
			Product product = m_StoreController.products.WithID(productId);

			if (product != null && product.availableToPurchase)
			{
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);

			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}
	public void purchaseRemoveAds()
	{
		BuyProductID(SKU_PURCHASE_REMOVEADS );
	}

	public void CoinsPack1()
	{
		BuyProductID(SKU_COIN_PACK1);
	}
	public void CoinsPack2()
	{
		BuyProductID(SKU_COIN_PACK2);
	}
	public void CoinsPack3()
	{
		BuyProductID(SKU_COIN_PACK3);
	}
	public void RemoveAds()
	{
		BuyProductID(SKU_PURCHASE_REMOVEADS);
	}
	public void AllPowerUp()
	{
		BuyProductID(SKU_All_POWERUP);
	}




	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// Restore is offered only on iOS and macOS players; restored products come back through
		// ProcessPurchase, while the callback's bool reports only whether the restore request
		// succeeded.
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			Debug.Log("RestorePurchases started ...");

			var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

			apple.RestoreTransactions((bool result) =>
			{
				Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
			});
		}
		else
		{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}


}
