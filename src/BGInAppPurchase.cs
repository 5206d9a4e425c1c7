/// <summary>
/// Tracks whether the no-ads product is owned. Start registers the product and callbacks, then
/// loads the store. When billing setup succeeds, product details are requested; when they arrive,
/// purchasing is enabled and existing purchases are scanned. Fresh purchases and owned inventory
/// both pass through OnProcessingPurchasedProduct, which sets the flag returned by isNoadsBought.
/// The flag lives only in memory, so it is rebuilt from the store inventory on each launch.
/// </summary>
public class BGInAppPurchase: UnityEngine.MonoBehaviour
{

	public static BGInAppPurchase Instance { get; private set; }

	public const string PRODUCT_ID_NO_ADS = "kz.obvitra.games.tomatos.noads";
	private const string LICENSE_KEY = "YOUR_BASE64_LICENSE_KEY";

	private bool canPurchase;
	private bool noadsBought;


	private void Awake() {
		if (Instance != null && Instance != this) {
			UnityEngine.Object.Destroy(this.gameObject);	
		} else {
			Instance = this;
		}
		
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}

	private void Start ()
	{
		// The product and handlers are registered before loadStore so that the setup result is
		// caught.
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.AddProduct(PRODUCT_ID_NO_ADS);
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;

		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.loadStore(LICENSE_KEY); 
	}

	private void OnProductPurchased(BillingResult result) {
		if(result.isSuccess) {
			// Purchase Success
			OnProcessingPurchasedProduct(result.purchase);
		} else {
			// Purchase Failed
		}
	}

	private  void OnProductConsumed(BillingResult result) {
		
		if(result.isSuccess) {
		} else {
		}
	}	

	private void OnBillingConnected(BillingResult result) {
		
		// The handler unsubscribes on the first result, so a repeated setup event does not request
		// products again.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		
		if(result.isSuccess) {
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.retrieveProducDetails();
			
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
		}
	}

	private void OnRetrieveProductsFinised(BillingResult result) {
		// This is also a one-shot handler and detaches before it reads the result.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

		if(result.isSuccess) {
			// canPurchase becomes true only here; before that, PurchaseProduct ignores requests
			// without any feedback.
			canPurchase = true;
			foreach(GooglePurchaseTemplate purchase in SA_Singleton<AndroidInAppPurchaseManager>.Instance.inventory.purchases) {
				OnProcessingPurchasedProduct(purchase);
			}
		} else {
		}
	}

	
	private void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		
		// The SKU must match exactly. Other products leave the flag unchanged, and nothing in this
		// class clears it once set.
		if (purchase.SKU.Equals (PRODUCT_ID_NO_ADS)) {
			noadsBought = true;
		}
	}
	
	
	
	private void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		
	}
	
	
	public void PurchaseProduct (string product_id) {
		// Requests made before product details have loaded are dropped rather than queued.
		if(canPurchase){
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.purchase(product_id);	
		}
	}

	public bool isNoadsBought(){
		return noadsBought;
	}

}
