using System.Collections.Generic;
using GameSparks.Api.Requests;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the store for the session on the object that also holds ShopButtons: it hands the store's
/// prices to ShopButtons, rewires the shop each time the main menu loads (ShopButtons' cached objects
/// die with each scene), and grants what is bought.
/// </summary>
public class ShopManager : MonoBehaviour, IStoreListener
{
    // Money and gold that each pack grants.
    static readonly Dictionary<string, int> moneyPacks = new Dictionary<string, int> { { "m1", 10000 }, { "m2", 35000 }, { "m3", 80000 }, { "m4", 200000 } };
    static readonly Dictionary<string, int> goldPacks = new Dictionary<string, int> { { "g1", 50 }, { "g2", 175 }, { "g3", 400 }, { "g4", 1000 } };
    static readonly string[] boosts = { "featured", "moneyitem", "xpitem", "noadsitem" };

    static ShopManager instance;

    private ShopButtons shopButtons;
    private IStoreController store;

    private void Awake()
    {
        // One shop for the session: a copy from reopening the start scene destroys itself.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        shopButtons = GetComponent<ShopButtons>();
        SceneManager.sceneLoaded += OnSceneLoaded;

        ConfigurationBuilder builder = ConfigurationBuilder.Instance();
        foreach (string id in boosts)
            builder.AddProduct(id, ProductType.NonConsumable);
        foreach (string id in moneyPacks.Keys)
            builder.AddProduct(id, ProductType.Consumable);
        foreach (string id in goldPacks.Keys)
            builder.AddProduct(id, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    private void OnDestroy()
    {
        if (instance == this)
            SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (scene.name != "MainMenu_test")
            return;
        shopButtons.SceneChanged();
        shopButtons.SetShopObject(store != null && H.EConnectionType == H.ConnectionTypes.online);
        shopButtons.SetRestoreButton(store != null);
        if (H.XPBoost == 1)
            shopButtons.DisableXP();
        if (H.MoneyBoost == 1)
            shopButtons.DisableMoney();
        if (H.NoAds)
            shopButtons.DisableAds();
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        store = controller;
        shopButtons.featuredPriceStr = Price("featured");
        shopButtons.moneyPriceStr = Price("moneyitem");
        shopButtons.xpPriceStr = Price("xpitem");
        shopButtons.noadsPriceStr = Price("noadsitem");
        shopButtons.m1PriceStr = Price("m1");
        shopButtons.m2PriceStr = Price("m2");
        shopButtons.m3PriceStr = Price("m3");
        shopButtons.m4PriceStr = Price("m4");
        shopButtons.g1PriceStr = Price("g1");
        shopButtons.g2PriceStr = Price("g2");
        shopButtons.g3PriceStr = Price("g3");
        shopButtons.g4PriceStr = Price("g4");
        // Outside the menu the labels are not there yet; the next SceneChanged sets them.
        if (SceneManager.GetActiveScene().name == "MainMenu_test")
            shopButtons.SetPricesShopButtons();
        else
            shopButtons.MakeStringsSetted();
    }

    string Price(string id)
    {
        Product product = store.WithID(id);
        return product == null ? string.Empty : product.metadata.localizedPriceString;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        store = null;
    }

    public void Purchase(string id)
    {
        if (store != null)
            store.InitiatePurchase(id);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string id = e.purchasedProduct.id;
        if (moneyPacks.ContainsKey(id))
            H.CreditMoney(moneyPacks[id]);
        else if (goldPacks.ContainsKey(id))
            H.CreditGold(goldPacks[id]);
        else if (id == "xpitem")
            SetBoost("SetXPBoost", "pXPBoost", () => { H.XPBoost = 1; shopButtons.DisableXP(); });
        else if (id == "featured")
            SetBoost("SetXPBoost", "pXPBoost", () => { H.XPBoost = 1; shopButtons.DisableFeatured(); });
        else if (id == "moneyitem")
            SetBoost("SetMoneyBoost", "pMoneyBoost", () => { H.MoneyBoost = 1; shopButtons.DisableMoney(); });
        else if (id == "noadsitem")
            SetBoost("SetNoAds", "NoAds", () => { H.NoAds = true; shopButtons.DisableAds(); });
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// A boost goes to the server first and, once it agrees, to the local save and the game.
    /// </summary>
    void SetBoost(string eventKey, string saveKey, System.Action grant)
    {
        new LogEventRequest().SetEventKey(eventKey).SetEventAttribute("Value", 1).Send((response) =>
        {
            if (!response.HasErrors)
            {
                ES2.Save(1, saveKey);
                grant();
            }
        });
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
    }
}
