/*
 * Binds the shop UI of the current scene to ShopManager purchases and switches items between their
 * buy and bought states. SceneChanged must be called after each scene load. It finds objects by
 * fixed child indices under the object named Canvas, then clears click listeners and adds new ones
 * that call ShopManager.Purchase with item ids. It also hides the restore button and reapplies
 * prices if they have been set before. SetPricesShopButtons writes the public price strings into
 * the labels and records that prices exist, so each later scene change repeats it. The Disable
 * methods swap an item's buy object for its bought object, using references from the latest
 * SceneChanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopButtons : MonoBehaviour {

	/// <summary>
	/// Each pair holds the purchasable and the already-owned object of one shop item.
	/// GetUpdatedGameObjects refreshes them.
	/// </summary>
	GameObject featuredBuy, featuredBought;
	GameObject noAdsBuy, noAdsBought;
	GameObject noWaitBuy, noWaitBought;
	GameObject xpBoostBuy, xpBoostBought;
	GameObject moneyBoostBuy, moneyBoostBought;
	/// <summary>
	/// The top bar shop entry and the money and gold plus icons are shown or hidden together by
	/// SetShopObject.
	/// </summary>
	GameObject menuTopShopObject;
	GameObject moneyPlus;
	GameObject goldPlus;

	Button topShopButton;
	Button xpButton;
	Button featuredButton;
	Button moneyButton;
	Button noadsButton;
	Button money1Button;
	Button money2Button;
	Button money3Button;
	Button money4Button;
	Button gold1Button;
	Button gold2Button;
	Button gold3Button;
	Button gold4Button;
	Button restorePurchasesButton;

	Text m1text, m2text, m3text, m4text, g1text, g2text, g3text, g4text, xptext, moneytext, waittext, noadstext, featuredtext;

	Transform shop;

	/// <summary>
	/// Displayed price for each item. This class never assigns these strings; only
	/// SetPricesShopButtons reads them.
	/// </summary>
	public string xpPriceStr, moneyPriceStr, noadsPriceStr, featuredPriceStr, m1PriceStr, m2PriceStr, m3PriceStr, m4PriceStr, g1PriceStr, g2PriceStr, g3PriceStr, g4PriceStr;

	/// <summary>
	/// Once this is true, every SceneChanged copies the prices into the labels it has just found.
	/// </summary>
	bool priceStringsSet = false;

	/// <summary>
	/// Needs SceneChanged to have run first, because these references come from
	/// GetUpdatedGameObjects.
	/// </summary>
	public void SetShopObject(bool val)
	{
		menuTopShopObject.SetActive (val);
		moneyPlus.SetActive (val);
		goldPlus.SetActive (val);
	}

	public void SceneChanged()
	{
		// Must come first, because every lookup below starts from the shop and menuTopShopObject
		// references it sets.
		GetUpdatedGameObjects ();

		topShopButton = menuTopShopObject.GetComponent<Button> ();
		// Shop child 0 holds the featured item, child 1 the four money packs, child 2 the four
		// gold packs, and child 3 the boosts, with xp, money and no ads at indices 0 to 2.
		// Reordering the hierarchy breaks every index here.
		featuredButton = shop.transform.GetChild (0).transform.GetChild (0).GetComponent<Button> ();
		xpButton = shop.transform.GetChild (3).transform.GetChild (0).GetComponent<Button> ();
		moneyButton = shop.transform.GetChild (3).transform.GetChild (1).GetComponent<Button> ();
		noadsButton = shop.transform.GetChild (3).transform.GetChild (2).GetComponent<Button> ();

		money1Button = shop.transform.GetChild (1).transform.GetChild (0).GetComponent<Button> ();
		money2Button = shop.transform.GetChild (1).transform.GetChild (1).GetComponent<Button> ();
		money3Button = shop.transform.GetChild (1).transform.GetChild (2).GetComponent<Button> ();
		money4Button = shop.transform.GetChild (1).transform.GetChild (3).GetComponent<Button> ();

		gold1Button = shop.transform.GetChild (2).transform.GetChild (0).GetComponent<Button> ();
		gold2Button = shop.transform.GetChild (2).transform.GetChild (1).GetComponent<Button> ();
		gold3Button = shop.transform.GetChild (2).transform.GetChild (2).GetComponent<Button> ();
		gold4Button = shop.transform.GetChild (2).transform.GetChild (3).GetComponent<Button> ();

		restorePurchasesButton = shop.transform.GetChild (0).transform.GetChild (5).GetComponent<Button> ();
		// Hidden on every scene change. SetRestoreButton only changes whether the button is
		// interactable, not whether it is shown.
		restorePurchasesButton.gameObject.SetActive (false);


		// Clearing first stops listeners from piling up if the same buttons survive a later
		// SceneChanged, which would send several purchases per click.
		featuredButton.onClick.RemoveAllListeners();
		moneyButton.onClick.RemoveAllListeners();
		xpButton.onClick.RemoveAllListeners();
		noadsButton.onClick.RemoveAllListeners();

		money1Button.onClick.RemoveAllListeners();
		money2Button.onClick.RemoveAllListeners();
		money3Button.onClick.RemoveAllListeners();
		money4Button.onClick.RemoveAllListeners();

		gold1Button.onClick.RemoveAllListeners();
		gold2Button.onClick.RemoveAllListeners();
		gold3Button.onClick.RemoveAllListeners();
		gold4Button.onClick.RemoveAllListeners();

		// Each lambda looks up ShopManager on this same GameObject when clicked, so that component
		// has to sit next to this one.
		featuredButton.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("featured");});
		moneyButton.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("moneyitem");});
		xpButton.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("xpitem");});
		noadsButton.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("noadsitem");});

		money1Button.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("m1");});
		money2Button.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("m2");});
		money3Button.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("m3");});
		money4Button.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("m4");});

		gold1Button.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("g1");});
		gold2Button.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("g2");});
		gold3Button.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("g3");});
		gold4Button.onClick.AddListener (() => {GetComponent<ShopManager>().Purchase("g4");});

		// Until SetPricesShopButtons has been called once, the labels keep the text they have in
		// the scene.
		if (priceStringsSet)
			SetPricesShopButtons ();
	}

	public void SetRestoreButton(bool val)
	{
		restorePurchasesButton.interactable = val;
	}

	void GetUpdatedGameObjects()
	{
		Transform canvas = GameObject.Find ("Canvas").transform;
		// The shop is Canvas child 0, then its child 1, then its child 5. GameObject.Find returns
		// only active objects, so the Canvas must be active at this point.
		shop = GameObject.Find("Canvas").transform.GetChild(0).GetChild(1).GetChild(5);

		featuredBuy = shop.GetChild (0).GetChild (0).gameObject;
		featuredBought = shop.GetChild (0).GetChild (1).gameObject;

		// Boost row children 0 to 3 are the buy objects for xp, money, no ads and no wait.
		// Children 4 to 7 are the matching bought objects in the same order.
		noAdsBuy = shop.GetChild (3).GetChild (2).gameObject;
		noAdsBought = shop.GetChild (3).GetChild (6).gameObject;

		noWaitBuy = shop.GetChild (3).GetChild (3).gameObject;
		noWaitBought = shop.GetChild (3).GetChild (7).gameObject;

		xpBoostBuy = shop.GetChild (3).GetChild (0).gameObject;
		xpBoostBought = shop.GetChild (3).GetChild (4).gameObject;

		moneyBoostBuy = shop.GetChild (3).GetChild (1).gameObject;
		moneyBoostBought = shop.GetChild (3).GetChild (5).gameObject;

		// In the top bar under Canvas child 0, child 5 is the shop entry. Children 3 and 4 hold
		// the money and gold displays, and the third child of each is the plus icon.
		menuTopShopObject = canvas.GetChild (0).GetChild (0).GetChild (5).gameObject;
		moneyPlus = canvas.GetChild (0).GetChild (0).GetChild (3).GetChild (2).gameObject;
		goldPlus = canvas.GetChild (0).GetChild (0).GetChild (4).GetChild (2).gameObject;
	}

	void GetTextObjects()
	{
		// Finds the same shop transform again, so prices can be written without depending on
		// fields set by SceneChanged.
		Transform boostRow = GameObject.Find("Canvas").transform.GetChild(0).GetChild(1).GetChild(5);

		// Each boost label and the featured label is child 0 of the item's child 2, while money
		// and gold pack labels sit under the item's child 3.
		xptext = boostRow.GetChild (3).GetChild (0).GetChild(2).GetChild (0).GetComponent<Text>();
		moneytext = boostRow.GetChild (3).GetChild (1).GetChild(2).GetChild (0).GetComponent<Text>();
		noadstext = boostRow.GetChild (3).GetChild (2).GetChild(2).GetChild (0).GetComponent<Text>();
		featuredtext = boostRow.GetChild (0).GetChild (0).GetChild(2).GetChild (0).GetComponent<Text>();

		m1text = boostRow.GetChild (1).GetChild (0).GetChild(3).GetChild (0).GetComponent<Text>();
		m2text = boostRow.GetChild (1).GetChild (1).GetChild(3).GetChild (0).GetComponent<Text>();
		m3text = boostRow.GetChild (1).GetChild (2).GetChild(3).GetChild (0).GetComponent<Text>();
		m4text = boostRow.GetChild (1).GetChild (3).GetChild(3).GetChild (0).GetComponent<Text>();

		g1text = boostRow.GetChild (2).GetChild (0).GetChild (3).GetChild (0).GetComponent<Text>();
		g2text = boostRow.GetChild (2).GetChild (1).GetChild (3).GetChild (0).GetComponent<Text>();
		g3text = boostRow.GetChild (2).GetChild (2).GetChild (3).GetChild (0).GetComponent<Text>();
		g4text = boostRow.GetChild (2).GetChild (3).GetChild (3).GetChild (0).GetComponent<Text>();
	}

	public void SetPricesShopButtons()
	{
		// Label references are fetched again on every call because the labels belong to whichever
		// scene is loaded.
		GetTextObjects ();
		xptext.text = xpPriceStr;
		moneytext.text = moneyPriceStr;
		noadstext.text = noadsPriceStr;
		featuredtext.text = featuredPriceStr;

		m1text.text = m1PriceStr;
		m2text.text = m2PriceStr;
		m3text.text = m3PriceStr;
		m4text.text = m4PriceStr;

		g1text.text = g1PriceStr;
		g2text.text = g2PriceStr;
		g3text.text = g3PriceStr;
		g4text.text = g4PriceStr;

		MakeStringsSetted ();
	}

	public void MakeStringsSetted()
	{
		priceStringsSet = true;
	}

	public void DisableXP()
	{
		xpBoostBuy.SetActive (false);
		xpBoostBought.SetActive (true);
	}

	public void DisableMoney()
	{
		moneyBoostBuy.SetActive (false);
		moneyBoostBought.SetActive (true);
	}

	/// <summary>
	/// Also switches the xp boost to its bought object, so buying the featured item marks the xp
	/// boost as owned too.
	/// </summary>
	public void DisableFeatured()
	{
		featuredBuy.SetActive (false);
		featuredBought.SetActive (true);
		xpBoostBuy.SetActive (false);
		xpBoostBought.SetActive (true);
	}

	public void DisableAds()
	{
		noAdsBuy.SetActive (false);
		noAdsBought.SetActive (true);
	}
}
