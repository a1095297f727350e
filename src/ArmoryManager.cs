/*
 * Runs an armory screen: a weapon list split into categories, a detail panel for the selected
 * weapon, two equip slots, and purchases of painkillers, grenades and weapon levels. Each purchase
 * takes the currency locally first, sends a LogEventRequest, and the response callback restores
 * the currency and counters if the server reports an error. A weapon level goes up at once for
 * gold, through a gold "finish now" payment, or through a money-paid process timed by the server.
 * The remaining milliseconds of that process live in H.weaponProcessCountdown, are ticked down by
 * a coroutine, and are worked out again from server time whenever InitArmory runs. The list, the
 * detail panel and the slot buttons share weaponIndex and weaponSelected, and every level or
 * process change calls UpdateArmoryList and ShowItemDetails again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using TMPro;
using SA.Common.Pattern;
using SA.Common.Util;

public class ArmoryManager : MonoBehaviour
{
	/// <summary>
	/// Fetched in Awake from the same GameObject; InitItemDetails, the panel methods and the shop
	/// shortcuts all call into it.
	/// </summary>
	private MainMenuManager mainMenuManager;

	public Scrollbar categoryScrollbar;

	/// <summary>
	/// One list root per category, indexed by weaponCategory; UpdateArmoryList leaves only the
	/// chosen one active.
	/// </summary>
	public Transform[] categoryListParent;
	/// <summary>
	/// Entries are indexed like H.D.weapons; child 0 holds the weapon sprite, child 1 the lock
	/// layer and child 2 the in-process layer.
	/// </summary>
	public Transform[] weaponItems;

	public Button PrimaryWeaponSlot;
	public Button SecondaryWeaponSlot;
	public Button FinishNowButton;

	public Image[] TabImages;

	public Sprite NormalSprite;
	public Sprite ClickedSprite;

	/// <summary>
	/// Together with weaponIndex, this lets a second click on the selected entry deselect it.
	/// </summary>
	bool weaponSelected = false;
	int weaponCategory;


	/// <summary>
	/// Index into H.D.weapons of the current or last selected weapon; the purchase, panel and slot
	/// methods all act on it.
	/// </summary>
	[HideInInspector]
	public int weaponIndex;

	/// <summary>
	/// Values for the bars of the shown level, filled by ShowWeaponAttributes.
	/// </summary>
	float f_attRate;
	float f_attDamage;
	float f_attRange;

	/// <summary>
	/// Values for the next-level bars; they are set to zero when no next level is shown.
	/// </summary>
	float f_upgRate;
	float f_upgDamage;
	float f_upgRange;


	/* ITEM DETAILS PANEL */

	public GameObject VisualSection;
	public GameObject AttributesSection;

	public GameObject PurchaseGold;
	public GameObject PurchaseMoney;
	public GameObject PurchaseFinish;
	public GameObject FullyUpgraded;

	public RectTransform attFireRate;
	public RectTransform attDamage;
	public RectTransform attRange;

	public RectTransform upg_fireRate;
	public RectTransform upg_Damage;
	public RectTransform upg_Range;

	public Image currentItemBigSprite;

	public GameObject processingPanel;

	public GameObject toShopPanel;

	public GameObject grenadeProcessingGO;
	public GameObject painkillerProcessingGO;
	public GameObject weaponProcessingGO;

	public TextMeshProUGUI painkillerAmountText;
	public TextMeshProUGUI grenadeAmountText;
	public TextMeshProUGUI weaponCountdownText;
	public TextMeshProUGUI weaponTimeText;

	public TextMeshProUGUI moneyPrice;
	public TextMeshProUGUI goldPrice;
	public TextMeshProUGUI finishPrice;

	public TextMeshProUGUI levelText;

	public GameObject PurchaseRequirement;



	/// <summary>
	/// mainMenuManager is fetched before InitItemDetails runs, because that method calls it to hide
	/// the offline warning.
	/// </summary>
	void Awake ()
	{
		mainMenuManager = GetComponent<MainMenuManager> ();

		FullyUpgraded.SetActive (false);

		InitWeaponSlots ();
		InitWeaponListItems ();
		InitItemDetails ();

	}

	private void InitNotifications ()
	{
		
	}

	/// <summary>
	/// Hides all three processing indicators, then refreshes the counts and asks the server for the
	/// weapon timers.
	/// </summary>
	public void InitArmory ()
	{
		grenadeProcessingGO.SetActive (false);
		painkillerProcessingGO.SetActive (false);
		weaponProcessingGO.SetActive (false);

		GetItemInfos ();
	}

	private void GetItemInfos ()
	{
		// Shows the locally held counts; no server read happens here.
		grenadeAmountText.text = H.D.grenadeAmount.ToString ();
		painkillerAmountText.text = H.D.painkillerAmount.ToString ();

		CheckWeaponCountdowns ();
	}


	/*********************************PAINKILLER / GRENADE/ WEAPON PURCHASE MANAGEMENT********************************************/



	public void BTN_Painkiller ()
	{
		// The price is taken before the request is sent, so the error branch of the callback can
		// give it back.
		if (H.D.money >= H.painkillerPrice) {
			H.DebitMoney (H.painkillerPrice);
		} else {
			ShowToShopModal (0);
			return;
		}	

		painkillerProcessingGO.SetActive (true);

		// The count goes up locally at once and is sent as the new total ("Amount"), not as an
		// increment.
		H.D.painkillerAmount++;

		new LogEventRequest ().SetEventKey ("SetPainkillerInfo").SetEventAttribute ("Amount", H.D.painkillerAmount).SetEventAttribute ("Queue", 0).Send ((response) => {
			if (!response.HasErrors) {

				painkillerProcessingGO.SetActive (false);

				painkillerAmountText.text = H.D.painkillerAmount.ToString ();

			} else {
				// Not stored: the count and the money go back.
				H.D.painkillerAmount--;
				H.CreditMoney (H.painkillerPrice);
				painkillerProcessingGO.SetActive (false);
			}
		});	
	}

	public void BTN_Grenade ()
	{
		// Same flow as BTN_Painkiller: take the money, raise the count locally, send the total,
		// and undo both on error.
		if (H.D.money >= H.grenadePrice) {
			H.DebitMoney (H.grenadePrice);
		} else {
			ShowToShopModal (0);
			return;
		}	

		grenadeProcessingGO.SetActive (true);

		H.D.grenadeAmount++;



		new LogEventRequest ().SetEventKey ("SetGrenadeInfo").SetEventAttribute ("Amount", H.D.grenadeAmount).SetEventAttribute ("Queue", 0).Send ((response) => {
			if (!response.HasErrors) {

				grenadeProcessingGO.SetActive (false);

				grenadeAmountText.text = H.D.grenadeAmount.ToString ();

			} else {
				// Not stored: the count and the money go back.
				H.D.grenadeAmount--;
				H.CreditMoney (H.grenadePrice);
				grenadeProcessingGO.SetActive (false);
			}
		});	
	}


	/* WEAPON TIMER FUNCTIONS */

	void CheckWeaponCountdowns ()
	{
		// Server time is used rather than device time, so elapsed time is measured against the
		// StartTime the server gave.
		new LogEventRequest ().SetEventKey ("GetServerTime").Send ((response) => {
			if (!response.HasErrors) {

				H.ServerTimeWeapons = System.Convert.ToInt64 (response.ScriptData.BaseData ["ServerTime"].ToString ());

				// Visits weapon indices 0 to 21 only.
				for (int i = 0; i < 22; i++) {

					if (H.D.weapons [i].isInProcess) {

						// Remaining ms is the level's duration minus the server time elapsed since
						// the start. Example: 1h 30m gives 5,400,000 ms; with 600,000 ms elapsed,
						// 4,800,000 ms remain. levels[currentLevel] holds the duration of the
						// upgrade out of the current level.
						H.weaponProcessCountdown [i] = (H.D.weapons [i].levels [H.D.weapons [i].currentLevel].purchaseTimeHours * 60 * 60 * 1000) + (H.D.weapons [i].levels [H.D.weapons [i].currentLevel].purchaseTimeMinutes * 60 * 1000) - (H.ServerTimeWeapons - H.D.weapons [i].processStartTime);

						// A finished process raises the level here, clears the flag and reports it
						// to the server; the response callback does nothing.
						if (H.weaponProcessCountdown [i] <= 0) {
						
							H.D.weapons [i].currentLevel++;
							H.D.weapons [i].isInProcess = false;

							new LogEventRequest ().SetEventKey ("SetWeaponLevel").SetEventAttribute ("Value", i).Send ((r) => {

							});

							/* CANCEL NOTIFICATION */
							AndroidNotificationManager.Instance.CancelLocalNotification (ES2.Load<int>("weapon" + i.ToString() + "notification"), true);
						
						} else {

							/* SET NOTIFICATION */
							AndroidNotificationManager.Instance.CancelLocalNotification (ES2.Load<int>("weapon" + i.ToString() + "notification"), true);

							// The weapon's earlier notification is cancelled just before this,
							// which keeps one pending per weapon. The new id is saved under
							// "weapon" + index + "notification" so a later pass can cancel it.
							int myNotificationId = SA.Common.Util.IdFactory.NextId;
							// The delay is given in whole seconds; 4,800,000 ms gives 4800.
							AndroidNotificationBuilder notification = new AndroidNotificationBuilder (myNotificationId, "Weapon", "Weapon is ready!", (int)(H.weaponProcessCountdown [i] / 1000));
							ES2.Save<int>(myNotificationId, "weapon" + i.ToString() + "notification");

							AndroidNotificationManager.Instance.ScheduleLocalNotification (notification);

							// Each pass starts a new coroutine for this weapon.
							StartCoroutine (ProcessWeaponCountdown (i));

						}
						
					}				

				}
					

			}
		});	
	}


	/// <summary>
	/// Takes each frame's time in milliseconds off the countdown and stops at zero or below. It
	/// raises no level; CheckWeaponCountdowns does that on a later pass, once the countdown is
	/// found finished.
	/// </summary>
	IEnumerator ProcessWeaponCountdown (int index)
	{
		while (H.weaponProcessCountdown [index] > 0) {
			H.weaponProcessCountdown [index] -= System.Convert.ToInt64 (Time.deltaTime * 1000);

			yield return null;
		}
			
	}


	/// <summary>
	/// Raises the level at once for gold, with no waiting time.
	/// </summary>
	public void BTN_Gold ()
	{
		weaponProcessingGO.SetActive (true);

		// Read from levels[currentLevel], which is the price of the next upgrade; a level-0 weapon
		// uses levels[0].
		int get_gold_amount = H.D.weapons[weaponIndex].levels [H.D.weapons[weaponIndex].currentLevel].purchaseGold;

		if (H.D.gold >= get_gold_amount) {
			// The level and the gold change before the request, so the gold text set after the
			// Send shows the reduced amount while the request is still pending.
			H.D.weapons[weaponIndex].currentLevel++;
			H.DebitGold (get_gold_amount);		
	
			/* APPLY WEAPON IMPROVEMENT */
			new LogEventRequest ().SetEventKey ("SetWeaponLevel").SetEventAttribute ("Value", weaponIndex).Send ((response) => {
				if (!response.HasErrors) {

					// On success, the new level is also saved locally under "weapon" + index +
					// "Level".
					ES2.Save<int>(H.D.weapons[weaponIndex].currentLevel, "weapon"+weaponIndex.ToString()+"Level");

					// Refreshes the list and the panel so the lock layer, the prices and the bars
					// follow the new level.
					UpdateArmoryList ();
					ShowItemDetails ();

					weaponProcessingGO.SetActive (false);

				} else {
					// Not stored: the level and the gold go back.
					H.D.weapons[weaponIndex].currentLevel--;
					H.CreditGold (get_gold_amount);
					weaponProcessingGO.SetActive (false);
				}
			});
			mainMenuManager.goldText.text = H.D.gold.ToString ();

		}
		else {
			weaponProcessingGO.SetActive (false);
			ShowToShopModal (1);
		}

	}

	/// <summary>
	/// Starts a timed upgrade paid with money. The level goes up only when a later
	/// CheckWeaponCountdowns pass finds the countdown at or below zero.
	/// </summary>
	public void BTN_Money ()
	{
		weaponProcessingGO.SetActive (true);

		// Price of the upgrade out of the current level, from levels[currentLevel].
		int get_money_amount = H.D.weapons[weaponIndex].levels [H.D.weapons[weaponIndex].currentLevel].purchaseMoney;

		if (H.D.money >= get_money_amount) {
			
			H.DebitMoney (get_money_amount);

			/* START IMPROVEMENT FOR MONEY */
			new LogEventRequest ().SetEventKey ("SetWeaponProcess").SetEventAttribute ("Value", weaponIndex).Send ((response) => {
				
				// Two requests run in sequence. The first starts the process on the server, and
				// the second reads back StartTime and ServerTime to compute the remaining ms.
				if (!response.HasErrors) {

					/* GET WEAPON PROCESS-TIME AND START COUNTDOWN TIMER */
					new LogEventRequest ().SetEventKey ("GetWeaponProcess").SetEventAttribute ("Value", weaponIndex).Send ((res) => {
						
						if (!res.HasErrors) {

							// isInProcess is set only after the readback, so the UpdateArmoryList
							// and ShowItemDetails calls below show the in-process state.
							H.D.weapons [weaponIndex].isInProcess = true;
							H.D.weapons [weaponIndex].processStartTime = System.Convert.ToInt64 (res.ScriptData.BaseData ["StartTime"].ToString ());						
							H.ServerTimeWeapons = System.Convert.ToInt64 (res.ScriptData.BaseData ["ServerTime"].ToString ());

							// Same formula as in CheckWeaponCountdowns; right after the start,
							// little time has elapsed, so nearly the full duration remains.
							H.weaponProcessCountdown [weaponIndex] = (H.D.weapons[weaponIndex].levels [H.D.weapons[weaponIndex].currentLevel].purchaseTimeHours * 60 * 60 * 1000) + (H.D.weapons[weaponIndex].levels [H.D.weapons[weaponIndex].currentLevel].purchaseTimeMinutes * 60 * 1000) - (H.ServerTimeWeapons - H.D.weapons [weaponIndex].processStartTime);

							StartCoroutine (ProcessWeaponCountdown (weaponIndex));

							UpdateArmoryList ();
							ShowItemDetails ();

							weaponProcessingGO.SetActive (false);

							/* SET NOTIFICATION */
							AndroidNotificationManager.Instance.CancelLocalNotification (ES2.Load<int>("weapon" + weaponIndex.ToString() + "notification"), true);

							// The earlier notification for this weapon was just cancelled; the new
							// id is saved under the same key, which keeps one pending.
							int myNotificationId = SA.Common.Util.IdFactory.NextId;
							AndroidNotificationBuilder notification = new AndroidNotificationBuilder (myNotificationId, "Weapon", "Weapon is ready!", (int)(H.weaponProcessCountdown [weaponIndex] / 1000));
							ES2.Save<int>(myNotificationId, "weapon" + weaponIndex.ToString() + "notification");

							AndroidNotificationManager.Instance.ScheduleLocalNotification (notification);

						} else {
							// The process runs on the server and is read at the next sign-in.
							weaponProcessingGO.SetActive (false);
						}

					});



				} else {
					// No process started: the money goes back.
					H.CreditMoney (get_money_amount);
					weaponProcessingGO.SetActive (false);
				}
			});	
		}
		else {
			/* SHOW NO MONEY PANEL */
			weaponProcessingGO.SetActive (false);
			ShowToShopModal (0);
		}	
	}


	/// <summary>
	/// payment comes from the listener that ShowItemDetails attaches, so it is the price computed
	/// when the panel was last shown.
	/// </summary>
	public void BTN_FinishNow (int payment)
	{
		weaponProcessingGO.SetActive (true);

		// The gold is taken before the request, and the error branch gives it back.
		if (H.D.gold >= payment) {
			H.DebitGold (payment);

			/* SET LEVEL & PROCESS INFO */

			new LogEventRequest ().SetEventKey ("SetWeaponLevel").SetEventAttribute ("Value", weaponIndex).Send ((response) => {
				if (!response.HasErrors) {

					// Unlike BTN_Gold, the local level here changes only after the server accepts
					// the request.
					H.D.weapons[weaponIndex].currentLevel++;
					H.D.weapons[weaponIndex].isInProcess = false;

					UpdateArmoryList ();
					ShowItemDetails ();

					weaponProcessingGO.SetActive (false);

					/* CANCEL NOTIFICATION */
					AndroidNotificationManager.Instance.CancelLocalNotification (ES2.Load<int>("weapon" + weaponIndex.ToString() + "notification"), true);
				} else {
					// Not finished: the gold goes back.
					H.CreditGold (payment);
					weaponProcessingGO.SetActive (false);
				}
			});
		} else {
			
			weaponProcessingGO.SetActive (false);
			// Opens toShopPanel directly, keeping whatever title and button action the last
			// ShowToShopModal call set.
			toShopPanel.SetActive (true);
		}
	}


  /***************************************************************************************************************/  





	/*********************************ARMORY LIST ITEMS / SCREEN MANAGEMENT********************************************/

	public void WeaponDeselect ()
	{
		if( mainMenuManager == null )	// EDITMODE OLUNCA MANAGERI HENUZ GORMEDEN KODU CALISTIRIYORDU.
			return;

		// The slot buttons lock whenever nothing is selected.
		DeactivateWeaponSlots ();

		HideItemDetails ();
		weaponSelected = false;
	}


	/// <summary>
	/// Clicking the entry that is already selected deselects it; any other click selects the new
	/// index.
	/// </summary>
	public void WeaponSelect (int _weaponIndex)
	{	

		DeactivateWeaponSlots ();

		/* RESET COLOR FOR ALL ITEMS */
		for (int i = 0; i < weaponItems.Length; i++) {
			// Every entry is reset to black before the chosen one turns red.
			weaponItems[i].GetComponent<Image>().color = Color.black;
		}



		/* SELECT/DESELECT OPERATION */	

		/* SELECTED - DESELECT IT */
		if (weaponSelected && _weaponIndex.Equals(weaponIndex)) {

			weaponSelected = false;
			HideItemDetails ();

		}
		/* NOT SELECTED - SELECT IT */
		else {

			weaponIndex = _weaponIndex;

			weaponSelected = true;
			weaponItems [weaponIndex].GetComponent<Image> ().color = Color.red;

			ShowItemDetails ();

			// The equip slots open only for weapons at level 1 or above.
			if (H.D.weapons [weaponIndex].currentLevel > 0) {
				ActivateWeaponSlots ();
			}
				
		}	
	}


	/// <summary>
	/// Example: 1 and 30 give "1h30m"; minutes are not zero-padded.
	/// </summary>
	private string GetGameFormatForHours (int _hours, int _minutes)
	{
		return _hours.ToString () + "h" + _minutes.ToString () + "m";
	}

	/// <summary>
	/// Sets each entry's sprite once at start; UpdateArmoryList sets it again on every refresh.
	/// </summary>
	void InitWeaponListItems ()
	{
		for (int i = 0; i < weaponItems.Length; i++) {

			weaponItems[i].GetChild(0).GetComponent<Image>().sprite = H.D.weapons[i].spriteImage;

		}
	}


	public void CategorySelect (int index)
	{
		DeactivateWeaponSlots ();

		weaponCategory = index;
		UpdateArmoryList ();
	}



	/// <summary>
	/// Shows the chosen category root only, then sets each entry's lock or in-process layer from
	/// the current weapon data.
	/// </summary>
	void UpdateArmoryList ()
	{

		for (int i = 0; i < categoryListParent.Length; i++) {
			categoryListParent [i].gameObject.SetActive (false);
		}
		categoryListParent [weaponCategory].gameObject.SetActive (true);

		// The scroll position resets on every refresh, including refreshes after purchases.
		categoryScrollbar.value = 0;


		for (int i = 0; i < weaponItems.Length; i++) {

			/* SHOW PROCESS LAYER IN LIST IF WEAPON ARE IN PROCESS */
			if (H.D.weapons [i].isInProcess) {

				weaponItems [i].GetChild (1).gameObject.SetActive (false);
				weaponItems [i].GetChild (2).gameObject.SetActive (true);

			} else {

				weaponItems [i].GetChild (2).gameObject.SetActive (false);

				/* SHOW LOCKED ICON IN LIST TO UNUPGRADED WEAPONS */
				if (H.D.weapons [i].currentLevel > 0) {
					weaponItems [i].GetChild (1).gameObject.SetActive (false);
				} else {
					weaponItems [i].GetChild (1).gameObject.SetActive (true);
				}

			}
			
			/* SET SPRITE FOR LIST */
			weaponItems[i].GetChild(0).GetComponent<Image>().sprite = H.D.weapons[i].spriteImage;

		}


	}

	/***************************************************************************************************************/




	/************************************ITEM DETAILS - MANAGEMENT***************************************************/


	void InitItemDetails ()
	{
		// All detail parts start hidden until a weapon is selected.
		VisualSection.SetActive (false);
		AttributesSection.SetActive (false);

		PurchaseGold.SetActive (false);
		PurchaseMoney.SetActive (false);
		PurchaseFinish.SetActive (false);
		PurchaseRequirement.SetActive (false);

		/* HIDE MONEY OFFLINE WARNING */
		mainMenuManager.HideOfflineWarning ();
	}


	/// <summary>
	/// Builds the selected weapon's panel: purchase options from the level and process state, then
	/// the image, prices, time text and attribute bars.
	/// </summary>
	public void ShowItemDetails ()
	{	

		/* SHOW MONEY OFFLINE WARNING */
		if (H.EConnectionType != H.ConnectionTypes.online) {
			mainMenuManager.ShowOfflineWarning ();	
		}

		VisualSection.SetActive (true);
		AttributesSection.SetActive (true);

		FullyUpgraded.SetActive (false);
		PurchaseRequirement.SetActive (false);

		/* SET LEVEL INDICATOR */
		levelText.text = "Level " + H.D.weapons [weaponIndex].currentLevel.ToString ();
		// Level 0 (not yet owned) is shown as "Level 1", the same text a level-1 weapon gets.
		if (H.D.weapons [weaponIndex].currentLevel == 0) {
			levelText.text = "Level 1";
		}

		/* RESET UPGRADE BTN METHOD */
		FinishNowButton.onClick.RemoveAllListeners ();

		/* SHOW/HIDE IMPROVEMENT LAYER ON PICTURE & IMPROVEMENT PANEL */
		if (H.D.weapons [weaponIndex].isInProcess) {
		
			PurchaseGold.SetActive (false);
			PurchaseMoney.SetActive (false);
			PurchaseFinish.SetActive (true);

			// Example: 7,200,000 ms remaining gives 2 hours, so the price is 2 * 20 + 15 = 55
			// gold.
			int payment = System.Convert.ToInt32 (H.weaponProcessCountdown [weaponIndex] / 1000 / 60 / 60) * 20 + 15;	// HOURS OF REMAINING ITEM PURCHASING IS CHARGED 20 GOLD, STARTING FROM 15 GOLD IN TOTAL.
			finishPrice.text = (payment).ToString ();

			FinishNowButton.onClick.AddListener (() => BTN_FinishNow (payment));
			

		}		
		else {
			
			/* CHECK LEVEL REQUIREMENT FOR LEVEL 0 WEAPONS */
			if (H.D.weapons [weaponIndex].currentLevel == 0) {

				// A level-0 weapon above the player's level shows only the requirement; the rank
				// sprite loads from "rankSprites/" plus the required level.
				if (H.D.level < H.D.weapons [weaponIndex].unlockableAt) {

					PurchaseGold.SetActive (false);
					PurchaseMoney.SetActive (false);
					PurchaseFinish.SetActive (false);
					PurchaseRequirement.SetActive (true);

					PurchaseRequirement.transform.GetChild (1).GetComponent<TextMeshProUGUI> ().text = "Requires Level " + H.D.weapons [weaponIndex].unlockableAt.ToString ();
					PurchaseRequirement.transform.GetChild (2).GetComponent<Image> ().sprite = Resources.Load<Sprite> ("rankSprites/" + H.D.weapons [weaponIndex].unlockableAt.ToString ());

				} else {

					PurchaseGold.SetActive (true);
					PurchaseMoney.SetActive (true);
					PurchaseFinish.SetActive (false);
					PurchaseRequirement.SetActive (false);

				}

			}

			/* SHOW PURCHASE PANEL IF NOT FULLY LEVELED */
			else if (H.D.weapons [weaponIndex].currentLevel < 3) {
		
				PurchaseGold.SetActive (true);
				PurchaseMoney.SetActive (true);
				PurchaseFinish.SetActive (false);

			} 

			/* GIVE UP IF FULLY LEVELED UP */
			else if (H.D.weapons [weaponIndex].currentLevel == 3) {
			
				PurchaseGold.SetActive (false);
				PurchaseMoney.SetActive (false);
				PurchaseFinish.SetActive (false);

				FullyUpgraded.SetActive (true);
			}
		}
		
		currentItemBigSprite.sprite = H.D.weapons [weaponIndex].spriteImage;

		// Level 3 has no next duration to read, so the time text keeps its previous value.
		if (H.D.weapons [weaponIndex].currentLevel < 3) {
			weaponTimeText.text = GetGameFormatForHours (H.D.weapons [weaponIndex].levels [H.D.weapons [weaponIndex].currentLevel].purchaseTimeHours, H.D.weapons [weaponIndex].levels [H.D.weapons [weaponIndex].currentLevel].purchaseTimeMinutes);
		}

		/* FOR LEVEL 0 WEAPONS */
		if (H.D.weapons [weaponIndex].currentLevel == 0) {

			/* PRICE TAGS */
			moneyPrice.text = H.D.weapons [weaponIndex].levels [0].purchaseMoney.ToString();
			goldPrice.text = H.D.weapons [weaponIndex].levels [0].purchaseGold.ToString();

			/* RECOMMENDED LEVEL - NEW ITEM PURCHASE */
			ShowWeaponAttributes (0);
		}

		/* FOR MAX LEVEL WEAPONS */
		else if (H.D.weapons [weaponIndex].currentLevel == 3) {

			/* SHOW MAX LEVEL INDICATOR */
			PurchaseGold.SetActive (false);
			PurchaseMoney.SetActive (false);
			PurchaseFinish.SetActive (false);

			FullyUpgraded.SetActive (true);

			// At the top level, levels[2] is shown with empty upgrade bars.
			ShowWeaponAttributes (2);
		} 

		/* FOR UPGRADABLE WEAPONS */
		else {

			/* PRICE TAGS */
			moneyPrice.text = H.D.weapons [weaponIndex].levels [H.D.weapons [weaponIndex].currentLevel].purchaseMoney.ToString();
			// Both prices come from levels[currentLevel], the cost of the step out of the current
			// level.
			goldPrice.text = H.D.weapons [weaponIndex].levels [H.D.weapons [weaponIndex].currentLevel].purchaseGold.ToString();

			/* RECOMMENDED LEVELING */
			ShowWeaponAttributes (H.D.weapons [weaponIndex].currentLevel - 1);
		}
	}


	/* HIDE SELECTED ITEM */
	void HideItemDetails ()
	{
		/* HIDE MONEY OFFLINE WARNING */
		mainMenuManager.HideOfflineWarning ();
		
		VisualSection.SetActive (false);
		AttributesSection.SetActive (false);

		PurchaseGold.SetActive (false);
		PurchaseMoney.SetActive (false);
		PurchaseFinish.SetActive (false);

		FullyUpgraded.SetActive (false);
		PurchaseRequirement.SetActive (false);

		// Only the last selected entry is recoloured here; WeaponSelect resets all entries on the
		// next selection.
		weaponItems [weaponIndex].GetComponent<Image>().color = Color.black;
	}


	/* LOAD WEAPON ATTRIBUTES BY INDEXES */
	private void ShowWeaponAttributes (int levelIndex)
	{		

		// How levels map to bars: a currentLevel of 0 shows levels[0]; levels 1 and 2 show
		// levels[currentLevel - 1] with the next level as the upgrade bar; level 3 shows
		// levels[2].
		f_attRate = H.D.weapons[weaponIndex].levels [levelIndex].visualRate;
		f_attDamage = H.D.weapons[weaponIndex].levels [levelIndex].visualDamage;
		f_attRange = H.D.weapons[weaponIndex].levels [levelIndex].visualRange;

		// The bars scale in width. Rate and range are divided by 100 and damage by 5000, so a
		// damage of 2500 gives half width.
		attFireRate.localScale = new Vector3 (f_attRate / 100, 1, 1);
		attDamage.localScale = new Vector3 (f_attDamage / 5000, 1, 1);
		attRange.localScale = new Vector3 (f_attRange / 100, 1, 1);


		/* UPGRADERS */
		if (levelIndex < 2) {		
			// The upgrade bars show the level after levelIndex, which exists only for levelIndex 0
			// and 1.
			f_upgRate = H.D.weapons [weaponIndex].levels [levelIndex + 1].visualRate;
			f_upgDamage = H.D.weapons [weaponIndex].levels [levelIndex + 1].visualDamage;
			f_upgRange = H.D.weapons [weaponIndex].levels [levelIndex + 1].visualRange;

		}

		// Runs after the block above and overrides it: the top level and unowned weapons show
		// empty upgrade bars.
		if (levelIndex == 2 || H.D.weapons [weaponIndex].currentLevel == 0) {		
			f_upgRate = 0;
			f_upgDamage = 0;
			f_upgRange = 0;

		} 

		upg_fireRate.localScale = new Vector3 (f_upgRate / 100, 1, 1);
		upg_Damage.localScale = new Vector3 (f_upgDamage / 5000, 1, 1);
		upg_Range.localScale = new Vector3 (f_upgRange / 100, 1, 1);
	}


	/// <summary>
	/// Opens the shop and then its money page.
	/// </summary>
	public void PlusMoney ()
	{
		mainMenuManager.BTN_Shop ();
		mainMenuManager.BTN_ShopMoney ();
	}

	public void PlusGold ()
	{
		mainMenuManager.BTN_Shop ();
		mainMenuManager.BTN_ShopGold ();
	}




	/// <summary>
	/// Type 0 sets up the money prompt and any other value the gold prompt. Child 0 is the title,
	/// children 1 and 2 are toggled so one shows, and child 4's button is rewired each time so it
	/// opens only the matching shop page.
	/// </summary>
	void ShowToShopModal (int type)
	{

		if (type == 0) {
			toShopPanel.transform.GetChild (0).GetComponent<TextMeshProUGUI> ().text = "Purchase Money";

			toShopPanel.transform.GetChild (1).gameObject.SetActive (true);
			toShopPanel.transform.GetChild (2).gameObject.SetActive (false);

			toShopPanel.transform.GetChild (4).GetComponent<Button>().onClick.RemoveAllListeners ();
			toShopPanel.transform.GetChild (4).GetComponent<Button>().onClick.AddListener (() => {

				mainMenuManager.BTN_Shop ();
				mainMenuManager.BTN_ShopMoney ();
				toShopPanel.SetActive(false);

			});
				

		} else {

			toShopPanel.transform.GetChild (0).GetComponent<TextMeshProUGUI> ().text = "Purchase Gold";

			toShopPanel.transform.GetChild (1).gameObject.SetActive (false);
			toShopPanel.transform.GetChild (2).gameObject.SetActive (true);

			toShopPanel.transform.GetChild (4).GetComponent<Button>().onClick.RemoveAllListeners ();
			toShopPanel.transform.GetChild (4).GetComponent<Button>().onClick.AddListener (() => {

				mainMenuManager.BTN_Shop ();
				mainMenuManager.BTN_ShopGold ();
				toShopPanel.SetActive(false);

			});

		}


		toShopPanel.SetActive (true);
	}

	public void BTN_ToShopClose ()
	{
		toShopPanel.SetActive (false);
	}





	/* WEAPON SLOT BTNS */
	void ActivateWeaponSlots ()
	{
		// A slot stays disabled for the weapon that already sits in it.
		if(H.D.primaryWeapon != weaponIndex)
			PrimaryWeaponSlot.interactable = true;

		if(H.D.secondaryWeapon != weaponIndex)		
			SecondaryWeaponSlot.interactable = true;
	}

	void DeactivateWeaponSlots ()
	{
		PrimaryWeaponSlot.interactable = false;
		SecondaryWeaponSlot.interactable = false;
	}

	/// <summary>
	/// The slot images come from the saved primary and secondary indices, and both slots start
	/// disabled.
	/// </summary>
	void InitWeaponSlots ()
	{
		/* SET WEAPON SLOT IMAGES WITH SAVED INDEX*/
		PrimaryWeaponSlot.transform.GetChild(0).GetComponent<Image>().sprite = H.D.weapons[H.D.primaryWeapon].spriteImage;
		SecondaryWeaponSlot.transform.GetChild(0).GetComponent<Image>().sprite = H.D.weapons[H.D.secondaryWeapon].spriteImage;

		/* DISABLE WEAPON SLOTS */
		DeactivateWeaponSlots ();
	}

	public void PrimaryWeaponSlotSelected ()
	{
		/* RETURN IF ALREADY EQUIPPED */
		if (H.D.primaryWeapon.Equals (weaponIndex))
			return;

		// A weapon already in the secondary slot is swapped, not placed in both slots.
		if (H.D.secondaryWeapon.Equals (weaponIndex)) {	// SWAP IF EQUIPPED SECONDARY

			SwapWeapons ();
			
		} 

		else {

			/* SET WEAPON SPRITE TO SLOT IMAGE */
			PrimaryWeaponSlot.transform.GetChild(0).GetComponent<Image>().sprite = H.D.weapons[weaponIndex].spriteImage;

			/* SET WEAPON INDEX */
			H.D.primaryWeapon = weaponIndex;

			HideItemDetails ();
			DeactivateWeaponSlots ();

			weaponSelected = false;

		}
	}

	public void SecondaryWeaponSlotSelected ()
	{
		/* RETURN IF ALREADY EQUIPPED */
		if (H.D.secondaryWeapon.Equals (weaponIndex)) 
			return;

		// Mirror of PrimaryWeaponSlotSelected: a weapon already in the primary slot is swapped.
		if (H.D.primaryWeapon.Equals (weaponIndex)) {	// SWAP IF EQUIPPED PRIMARY

			SwapWeapons ();
			
		} 
		else {

			/* SET WEAPON SPRITE TO SLOT IMAGE */
			SecondaryWeaponSlot.transform.GetChild(0).GetComponent<Image>().sprite = H.D.weapons[weaponIndex].spriteImage;

			/* SET WEAPON INDEX */
			H.D.secondaryWeapon = weaponIndex;

			HideItemDetails ();
			DeactivateWeaponSlots ();

			weaponSelected = false;
		}
	
	}
		

	/// <summary>
	/// The sprites are swapped first, because they are read through the indices that are swapped
	/// next.
	/// </summary>
	void SwapWeapons ()
	{
		/* SWAP SPRITES ON WEAPON SLOTS */
		SecondaryWeaponSlot.transform.GetChild(0).GetComponent<Image>().sprite = H.D.weapons[H.D.primaryWeapon].spriteImage;
		PrimaryWeaponSlot.transform.GetChild(0).GetComponent<Image>().sprite = H.D.weapons[H.D.secondaryWeapon].spriteImage;

		/* SWAP WEAPON INDEXES */
		int temp = H.D.primaryWeapon;
		H.D.primaryWeapon = H.D.secondaryWeapon;
		H.D.secondaryWeapon = temp;	


		HideItemDetails ();
		DeactivateWeaponSlots ();

		weaponSelected = false;

	}

}
