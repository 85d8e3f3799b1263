// Stand-in for Stan's Assets Android Native / IOS Native in-app purchase plug-ins: every purchase answers unpaid unless a test sets TestPays.
using System;
using System.Collections.Generic;
using UnionAssets.FLE;

namespace UnionAssets.FLE {
	public delegate void DataEventHandlerFunction(CEvent e);

	public class CEvent {
		public CEvent(object data) { this.data = data; }
		public object data { get; private set; }
	}
}

public class SA_Singleton<T> where T : new() {
	static T _instance;
	public static T instance { get { if (_instance == null) _instance = new T(); return _instance; } }
}

public class GooglePurchaseTemplate {
	public string SKU;
	public string orderId;
	public string originalJson;
	public string signature;
}

public class BillingResult {
	public BillingResult(bool isSuccess, GooglePurchaseTemplate purchase) { this.isSuccess = isSuccess; this.purchase = purchase; }
	public bool isSuccess { get; private set; }
	public GooglePurchaseTemplate purchase { get; private set; }
}

public class AndroidNativeSettings {
	public static readonly AndroidNativeSettings Instance = new AndroidNativeSettings();
	public string base64EncodedPublicKey = "";
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager> {
	// Tests only: when true, purchases are paid.
	public static bool TestPays;

	readonly Dictionary<string, List<DataEventHandlerFunction>> listeners = new Dictionary<string, List<DataEventHandlerFunction>>();
	int orders;

	public void addEventListener(string name, DataEventHandlerFunction f) {
		List<DataEventHandlerFunction> l;
		if (!listeners.TryGetValue(name, out l)) listeners[name] = l = new List<DataEventHandlerFunction>();
		if (!l.Contains(f)) l.Add(f);
	}

	public void removeEventListener(string name, DataEventHandlerFunction f) {
		List<DataEventHandlerFunction> l;
		if (listeners.TryGetValue(name, out l)) l.Remove(f);
	}

	void Fire(string name, bool ok, GooglePurchaseTemplate p) {
		List<DataEventHandlerFunction> l;
		if (!listeners.TryGetValue(name, out l)) return;
		CEvent e = new CEvent(new BillingResult(ok, p));
		foreach (DataEventHandlerFunction f in l.ToArray()) f(e);
	}

	public void addProduct(string sku) {}
	/// <summary>
	/// The key is ignored and setup is reported as finished synchronously, inside this call,
	/// whereas the plug-in connects to Google Play and answers later.
	/// </summary>
	public void loadStore(string key) { Fire("on_billing_setup_finished", true, null); }
	public void retrieveProducDetails() { Fire("on_retrieve_produc_finished", true, null); }
	public void consume(string sku) { Fire("on_product_consumed", true, new GooglePurchaseTemplate { SKU = sku }); }

	public void purchase(string sku) {
		GooglePurchaseTemplate p = new GooglePurchaseTemplate { SKU = sku, orderId = "test." + ++orders, originalJson = "{\"productId\":\"" + sku + "\"}", signature = "" };
		Fire("on_product_purchased", TestPays, p);
	}
}

public enum InAppPurchaseState { Purchased, Restored, Deferred, Failed }

public class ISN_Result {
	public bool IsSucceeded { get; private set; }
}

public class IOSStoreKitResponse {
	public InAppPurchaseState state;
	public string productIdentifier;
	public string receipt;
}

public class IOSInAppPurchaseManager {
	public static readonly IOSInAppPurchaseManager instance = new IOSInAppPurchaseManager();
	public List<object> products { get; } = new List<object>();
	/// <summary>
	/// Handlers added here are thrown away, so this stub never reports that StoreKit initialisation
	/// has finished.
	/// </summary>
	public event Action<ISN_Result> OnStoreKitInitComplete { add {} remove {} }
}
