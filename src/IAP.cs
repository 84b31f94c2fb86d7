/*
 * Sells four consumable diamond packs through the OpenIAB billing plugin and fills the in-game
 * shop panel that offers them. Start initialises billing, maps each internal SKU to a Google Play
 * product id, writes the pack labels from DataGame.IAP_PACK_CASH and then hides the panel until
 * ShowIAP brings it back at the camera. While the panel is active, Update passes a tap or click to
 * checkTouch, which finds the 2D collider under it and, by the object's name, starts a purchase,
 * closes the panel or shows an ad. OpenIAB answers through static events. On a successful
 * purchase, OnPurchaseSucceded consumes it, credits the pack's diamonds, saves and refreshes the
 * display.
 */
using System.Collections.Generic;
using UnityEngine;
using OnePF;

public class IAP : MonoBehaviour
{
    /// <summary>
    /// Singleton reference, filled lazily by GetInstance from the scene.
    /// </summary>
    public static IAP instance;
    /// <summary>
    /// Set to true only by billingSupportedEvent. It is serialized so the billing state can be seen
    /// in the Inspector.
    /// </summary>
    [SerializeField]
    private bool _isInitialized;
    /// <summary>
    /// Internal SKU names. They are mapped to store ids in Start and matched in OnPurchaseSucceded,
    /// where their order (0 to 3) is also the row index into DataGame.IAP_PACK_CASH.
    /// </summary>
    private const string SKU = "sku_gen";
    private const string SKU_50 = "sku_gen50";
    private const string SKU_100 = "sku_gen100";
    private const string SKU_500= "sku_gen500";
    /// <summary>
    /// Holds the latest status or inventory text written by the billing event handlers.
    /// </summary>
    private string _label = string.Empty;
    private Inventory _inventory;
    private RuntimePlatform platform;
    
    void Awake()
    {
        GetInstance();
    }

    /// <summary>
    /// Searches the scene with FindObjectOfType only while the cached reference is null, and
    /// returns null if no IAP object exists.
    /// </summary>
    public static IAP GetInstance()
    {
        if (instance == null)
            instance = FindObjectOfType<IAP>();
        return instance;
    }

    /// <summary>
    /// Handlers are attached on enable and removed on disable. Because Start deactivates the
    /// object, they are attached only while the shop panel is shown.
    /// </summary>
    private void OnEnable()
    {
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    private void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }
    // Use this for initialization
    void Start()
    {
        
		// Billing is initialised before the SKUs are mapped and before any purchase can be
		// started.
		InitIAP();

        // OnPurchaseSucceded matches purchase.Sku against the internal names, not against these
        // store ids.
        OpenIAB.mapSku(SKU, OpenIAB_Android.STORE_GOOGLE, "10kimcuong");
        OpenIAB.mapSku(SKU_50, OpenIAB_Android.STORE_GOOGLE, "50kimcuong");
        OpenIAB.mapSku(SKU_100, OpenIAB_Android.STORE_GOOGLE, "100kimcuong");
		OpenIAB.mapSku(SKU_500, OpenIAB_Android.STORE_GOOGLE, "500kimcuong");
        
        // The labels are filled while the panel is still active, because GameObject.Find does not
        // return inactive objects. The panel is then hidden until ShowIAP.
        UpdateTextIAP();
        gameObject.SetActive(false);
    }
    void Update()
    {
     
        // On Android and iPhone, input is tested when the first touch begins. On other platforms
        // it is tested when the left mouse button is released.
        if (platform == RuntimePlatform.Android
            || platform == RuntimePlatform.IPhonePlayer)
        {

            // code for Android or IPone

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    checkTouch(Input.GetTouch(0).position);
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            checkTouch(Input.mousePosition);
        }
    }
    /// <summary>
    /// Converts the screen point through the main camera and takes the single 2D collider there.
    /// Only an exact name match acts; any other hit, or no hit, does nothing.
    /// </summary>
    public void checkTouch(Vector3 pos)
    {

        Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
        Vector2 touchPos = new Vector2(wp.x, wp.y);
        Collider2D hit = Physics2D.OverlapPoint(touchPos);
        if (hit)
        {
            // IAP_CASH0 to IAP_CASH3 buy the packs in the same order as the SKU constants. The
            // empty string is passed as the developer payload.
            if (hit.transform.name.CompareTo("IAP_CASH0") == 0)
            {
                OpenIAB.purchaseProduct(SKU, string.Empty);
            }
            if (hit.transform.name.CompareTo("IAP_CASH1") == 0)
            {
               
                OpenIAB.purchaseProduct(SKU_50, string.Empty);
            }
            if (hit.transform.name.CompareTo("IAP_CASH2") == 0)
            {
                OpenIAB.purchaseProduct(SKU_100, string.Empty);
            }
            if (hit.transform.name.CompareTo("IAP_CASH3") == 0)
            {
                OpenIAB.purchaseProduct(SKU_500, string.Empty);
            }
          
            // Returns the game to play and hides the panel, which also detaches the billing
            // handlers through OnDisable.
            if (hit.transform.name.CompareTo("IconCloseIAP") == 0)
            {
                Game.instance.ChangeStateToGamePlayFromSubState();
                gameObject.SetActive(false);
            }
            if (hit.transform.name.CompareTo("FreeDia") == 0)
            {

                MyAds.instance.Show();
                
                gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Timeouts are in milliseconds: 20 s for inventory and 10 s for store discovery. Discovery
    /// tries the installing store first and then the best fit, and the Google key comes from
    /// DataGame.IAP_API.
    /// </summary>
    public void InitIAP()
    {
        OpenIAB.init(new Options
        {
            checkInventoryTimeoutMs = 20000,
            discoveryTimeoutMs = 10000,
            checkInventory = false,
            verifyMode = OptionsVerifyMode.VERIFY_SKIP,
            storeKeys = new Dictionary<string, string> { { OpenIAB_Android.STORE_GOOGLE, DataGame.IAP_API } },
            storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT
        });
    }

    /// <summary>
    /// Each child of IAPPack is one pack row, and row i reads IAP_PACK_CASH[i], so the array needs
    /// at least as many entries as IAPPack has children. Child 0 gets column 0 as text, and Commit
    /// makes tk2dTextMesh rebuild its mesh.
    /// </summary>
    public void UpdateTextIAP()
    {
        GameObject ListItemIAP = GameObject.Find("IAPPack");
        int _money = 0;
        for(int i = 0; i < ListItemIAP.transform.childCount; i++) { 
			ListItemIAP.transform.GetChild(i).GetChild(0).GetComponent<tk2dTextMesh>().text =DataGame.IAP_PACK_CASH[i][0];
			ListItemIAP.transform.GetChild(i).GetChild(0).GetComponent<tk2dTextMesh>().Commit();
            // Example: "5000" formats with "#,#" as "5,000" followed by IAP_NAME_ITEM. A value of
            // 0 prints as an empty number, and an unparsable value leaves the old text.
            if (int.TryParse(DataGame.IAP_PACK_CASH[i][1], out _money))
            {
                ListItemIAP.transform.GetChild(i).GetChild(1).GetComponent<tk2dTextMesh>().text = _money.ToString("#,#") + " "+ DataGame.IAP_NAME_ITEM;
                ListItemIAP.transform.GetChild(i).GetChild(1).GetComponent<tk2dTextMesh>().Commit();
            }
        }
    }

    /// <summary>
    /// Switches MainGame to the shop state, shows the panel centred on the camera at z 1 and calls
    /// SetTemplateNormalSpeedGame.
    /// </summary>
    public void ShowIAP()
    {
        MainGame.instance._state = MainGame._STATE_IAP_CASH;
        gameObject.SetActive(true);
        gameObject.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 1);
        Game.instance.SetTemplateNormalSpeedGame();
    }
    #region OnePF

    private void billingSupportedEvent()
    {
        _isInitialized = true;
        Debug.Log("billingSupportedEvent");

    }
    private void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);

    }
    private void queryInventorySucceededEvent(Inventory inventory)
    {
        Debug.Log("queryInventorySucceededEvent: " + inventory);
        if (inventory != null)
        {
            _label = inventory.ToString();
            _inventory = inventory;
        }
    }
    private void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
        _label = error;
    }
    private void purchaseSucceededEvent(Purchase purchase)
    {

        Debug.Log("purchaseSucceededEvent: " + purchase);
        _label = "PURCHASED:" + purchase.ToString();
    }
    private void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        Debug.Log("purchaseFailedEvent: " + errorMessage);
        _label = "Purchase Failed: " + errorMessage;
    }
    private void consumePurchaseSucceededEvent(Purchase purchase)
    {
        Debug.Log("consumePurchaseSucceededEvent: " + purchase);
        _label = "CONSUMED: " + purchase.ToString();
    }
    private void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
        _label = "Consume Failed: " + error;
    }
    #endregion
    /// <summary>
    /// For a known SKU, the purchase is consumed first so the pack can be bought again. Column 1 of
    /// its IAP_PACK_CASH row is then added to the diamonds, saved, displayed and announced. If the
    /// amount fails to parse, the purchase is still consumed but nothing is credited. Unknown SKUs
    /// are only logged.
    /// </summary>
    void OnPurchaseSucceded(Purchase purchase)
    {
        switch (purchase.Sku)
        {
            
            case SKU:
                OpenIAB.consumeProduct(purchase);
                // Declared in the first case and reused by the later ones, because every case
                // shares the switch's scope.
                int _money;
                if (int.TryParse(DataGame.IAP_PACK_CASH[0][1], out _money))
                {
                    Game._Diamond.Add(_money);
                    SaveGame.current.SaveAll();
                    Game.instance.UpdateTextDiamond();
                    Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);

                    TextDialog.instance._ShowMeesergerText("Thank you for your buy Item!. Get " + _money + " Diamond", transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);
                }
                break;
            case SKU_50:
                OpenIAB.consumeProduct(purchase);
				// Same steps as the first pack, using row 1. The display refresh comes before the
				// save here, but both always run.
				if (int.TryParse(DataGame.IAP_PACK_CASH[1][1], out _money))
                {
                    Game._Diamond.Add(_money);
                    Game.instance.UpdateTextDiamond();
                    SaveGame.current.SaveAll();
                    Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
                    TextDialog.instance._ShowMeesergerText("Thank you for your buy Item!. Get " + _money + " Diamond", transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);
                }
                break;
            case SKU_100:
                OpenIAB.consumeProduct(purchase);
                if (int.TryParse(DataGame.IAP_PACK_CASH[2][1], out _money))
                {
                    Game._Diamond.Add(_money);
                    Game.instance.UpdateTextDiamond();
                    SaveGame.current.SaveAll();
                    Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
					TextDialog.instance._ShowMeesergerText("Thank you for your buy Item!. Get " + _money + " Diamond", transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);
                }
                break;
			case SKU_500:
				OpenIAB.consumeProduct(purchase);
				if (int.TryParse(DataGame.IAP_PACK_CASH[3][1], out _money))
				{
					Game._Diamond.Add(_money);
                    Game.instance.UpdateTextDiamond();
					SaveGame.current.SaveAll();
					Sound.Instance.PlaySoundFXDelayTime(6, 0.5f);
					TextDialog.instance._ShowMeesergerText("Thank you for your buy Item!. Get " + _money + " Diamond", transform.position, TextDialog._COLOR_RED_YE, TextDialog._MOVE_UP, 3.0f);
				}
                break;
            default:
                Debug.LogWarning("Unknown SKU: " + purchase.Sku);
                break;

        }
    }
}
