/*
 * Drives the main menu scene. On Awake it first settles the last match by counting up earned
 * money, adding XP with possible level-ups, and sending item, weapon, money and XP values as
 * GameSparks events, each mirrored to an ES2 key when the server reports no error. It then wires
 * up the quit and difficulty modals, music, and the audio and control settings, and shows the main
 * window. ShowWindow hides every panel and opens one, while detailedWindow records a finer
 * position that BTN_BackMenu and the Escape key use to step back one screen. The public BTN_
 * handlers set mission type, map and difficulty on H, and BTN_Play may show an ad before it loads
 * the chosen level scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using DG.Tweening;
using TMPro;

/// <summary>
/// The Awake steps depend on order: the difficulty modal references must exist before the saved
/// difficulty is applied, and the armory must be initialised before ShowWindow calls WeaponDeselect
/// on it.
/// </summary>
public class MainMenuManager : MonoBehaviour
{
    #region declerations
    /// <summary>
    /// The top-level panels that ShowWindow can open; ShowWindow stores the last one opened in
    /// currentWindow.
    /// </summary>
    public enum Windows
    {
        main,
        missionTypes,
        maps,
        armory,
        settings,
        profile,
        achievements,
        shop,
    }
    public ArmoryManager armoryManager;
    /// <summary>
    /// The window last opened by ShowWindow. BTN_Armory reads it so that a second press does not
    /// reset the armory category.
    /// </summary>
    Windows currentWindow;

    /// <summary>
    /// A finer record of where the player is, including the shop sub-pages and the select modal,
    /// which BTN_BackMenu maps to the screen one level up.
    /// </summary>
    public enum WindowsDetailed
    {
        main,
        other,
        missionTypes,
        maps,
        shopMain,
        shopMoney,
        shopGold,
        shopItems,
        modal,
    }
    /// <summary>
    /// It starts as main, the enum default. Every BTN_ navigation handler sets it before or after
    /// opening a window, so Back and Escape return to the matching parent screen.
    /// </summary>
    WindowsDetailed detailedWindow;

    public AudioSource audioSource, themeAudioSource;
    public AudioClip[] menuThemes;

    public RectTransform playerLevelNotification, zombieLevelNotification;
    public Image rankImage, modalImage, settingsControlImage, settingsAudioImage;

    public AudioClip buttonClick, moneyCount, levelNotificationSound;

    public GameObject w_missions, w_missionTypes, w_maps, w_armory, w_settings, w_achievements, w_profile, w_shop,
        w_shopMain, w_shopMoney, w_shopGold, w_shopItem, w_audio, w_controls,
        modal_select, modal_quit, btn_menuBack, btn_online, btn_menuQuit;
    public GameObject shop, freeGold, buySection, moneyPlus, goldPlus, offlineWarning,
        grenadeSeperator, grenadePurchaseArea, grenadeProcessing, painkillerSeperator, painkillerPurchaseArea, painkillerProcessing;

    public TextMeshProUGUI levelText, moneyText, goldText, selectWonPrize, modalMissionType;
    public RectTransform xpBar;
    public Sprite[] modalSprites;

    /// <summary>
    /// True while MoneyEarnedTextAnim writes moneyText, so FixedUpdate stops overwriting the
    /// count-up with the stored balance.
    /// </summary>
    bool moneyTweening;
    /// <summary>
    /// Money from the last match that has not yet been added to H.D.money. EarnMoney sets it and
    /// the count-up clears it when it adds the amount. OnDisable passes any remainder to
    /// H.CreditMoney, so the amount is counted only once.
    /// </summary>
    int moneyToCredit;
    /// <summary>
    /// Cached in InitDifficultyModal and slid horizontally by SetSelectModal.
    /// </summary>
    RectTransform modalSelectRect;

    /// <summary>
    /// Found by child index in InitDifficultyModal. SetDifficulty swaps their sprites so the
    /// selected difficulty shows green and the others grey.
    /// </summary>
    Image easyImage, normalImage, hardImage;
    Button easyButton, normalButton, hardButton;
    public Sprite greySelfImage, greenSelfImage;
    public Sprite greySelfImagePressed, greenSelfImagePressed;

    /// <summary>
    /// Quit modal buttons: child 1 quits the application and child 2 closes the modal. Listeners
    /// are added in InitQuitModal.
    /// </summary>
    Button button_1, button_2;

    public Slider lookSensitivitySlider;
    public Slider masterSlider, soundSlider, voiceSlider, musicSlider;
    public Toggle leftHandToggle, rightHandToggle, autoFireToggle, manualFireToggle;
    /// <summary>
    /// These public statics hold the current settings, so they can be read without an instance. The
    /// Init methods load them from ES2 and the slider handlers update them.
    /// </summary>
    public static float SensitivityValue;
    [Range(0f, 5f)]
    public static float MasterValue, SoundValue, VoiceValue, MusicValue;

    #endregion

    /// <summary>
    /// This runs once when the menu loads, including each return from a level. The shop is reset to
    /// its main page before the other panels are set up.
    /// </summary>
    void Awake() {
        moneyText.text = H.D.money.ToString();
        moneyTweening = false;

        w_shopMain.SetActive(true);
        w_shopMoney.SetActive(false);
        w_shopGold.SetActive(false);
        w_shopItem.SetActive(false);

        // Runs before the level text and XP bar are drawn, because EarnXP can change H.D.xp and
        // start a level-up.
        MakeServerAndLocalSaves();
        armoryManager.InitArmory();
        SetResolution();
        InitNotificationModals();
        InitQuitModal();
        InitDifficultyModal();
        InitMainMenuTheme();
        InitDifficultySetting();
        InitSoundSliders();
        InitControlTogglesAndSlider();
        levelText.text = "LEVEL " + H.D.level.ToString();
        // The rank icon is loaded from Resources by level number. For example, level 7 loads
        // "rankSprites/7".
        rankImage.sprite = Resources.Load<Sprite>("rankSprites/" + H.D.level.ToString()); 
        CheckOfflineMode();
        ShowWindow(Windows.main);
        SetMenuBack(false);
        UpdateXPBar();
        // Hides the pause banner and shows the smart banner while the menu is open. BTN_Play hides
        // both before it loads a level.
        AdvertisementManager.Instance.admobBannerPause.Hide();
        AdvertisementManager.Instance.admobBannerSmart.Show();
        // The matching unsubscribe is in OnDisable, so the handler is not left attached after this
        // menu is disabled.
        AdvertisementManager.OnFreeReward += FreeRewardFunc;

        
    }

    void OnDisable() {
        AdvertisementManager.OnFreeReward -= FreeRewardFunc;
        // Leaving the menu before the count-up ends still credits the match's money.
        if (moneyToCredit > 0)
            H.CreditMoney(moneyToCredit);
    }

    /// <summary>
    /// Handler for AdvertisementManager.OnFreeReward. It passes 2000 to H.CreditMoney and 4 to
    /// H.CreditGold.
    /// </summary>
    void FreeRewardFunc() {
        H.CreditMoney(2000);
        H.CreditGold(4);
    }
   
    /// <summary>
    /// Escape on the main or mission-types window opens the quit modal. On any other window it
    /// closes the difficulty modal and steps back through BTN_BackMenu.
    /// </summary>
    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (isMainWindow) {
                SetQuitModal(true);
            } else {
                SetSelectModal(false);
                BTN_BackMenu();
            }
        }
    }

    /// <summary>
    /// Polled every physics step. The free-gold button is shown only while a rewarded video is
    /// ready, and the money and gold labels are refreshed from H.D.
    /// </summary>
    void FixedUpdate() {
        if (AdvertisementManager.Instance.IsAnyVideoReady()) {
            freeGold.gameObject.SetActive(true);
        } else {
            freeGold.gameObject.SetActive(false);
        }

        // Skipped during the money count-up, which would otherwise snap back to the old balance
        // each step.
        if (!moneyTweening) {
            moneyText.text = H.D.money.ToString();
        }
        goldText.text = H.D.gold.ToString();
    }

    /// <summary>
    /// Applies the results of the match that just ended and sends them to the server.
    /// </summary>
    void MakeServerAndLocalSaves() {
        // Skipped in offline mode and when ESuccess is still unknown. BTN_Play sets unknown before
        // it loads a level, so this runs only when a result has been set since.
        if (H.EConnectionType != H.ConnectionTypes.offline && H.ESuccess != H.SuccessTypes.unknown) {
            EarnMoney();
            EarnXP();

            // Item counts are reduced locally at once. The matching ES2 keys are written only if
            // the server call returns no error.
            H.D.grenadeAmount -= H.statsGameplay.grenadeUsed;
            H.D.painkillerAmount -= H.statsGameplay.painkillerUsed;

            // Each request's callback writes the current H.D values to ES2, not the values sent,
            // so a change made before the response arrives is what gets stored.
            new LogEventRequest().SetEventKey("SaveItemAmounts")
                .SetEventAttribute("Grenade", H.D.grenadeAmount)
                .SetEventAttribute("Painkiller", H.D.painkillerAmount)
                .Send((response) => {
                    if (!response.HasErrors) {
                        ES2.Save<int>(H.D.grenadeAmount, "gAmount");
                        ES2.Save<int>(H.D.painkillerAmount, "pAmount");
                    }
                });
            // The weapon choice is sent on every return from a match, whether or not it changed.
            new LogEventRequest().SetEventKey("SetWeapons")
                .SetEventAttribute("Primary", H.D.primaryWeapon)
                .SetEventAttribute("Secondary", H.D.secondaryWeapon)
                .Send((response) => {
                    if (!response.HasErrors) {
                        ES2.Save<int>(H.D.primaryWeapon, "pPrimary");
                        ES2.Save<int>(H.D.secondaryWeapon, "pSecondary");
                    }
                });
        }
    }

    /// <summary>
    /// Initialises OneSignal with a handler for opened notifications and asks for the device ids,
    /// which arrive in IdsAvailable.
    /// </summary>
    void Start() {
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER").HandleNotificationOpened(HandleNotificationOpnd).EndInit();
        OneSignal.IdsAvailable(IdsAvailable);
    }

    /// <summary>
    /// Sends the OneSignal user id to the server as the SetPushID event. The push token is not
    /// used.
    /// </summary>
    private void IdsAvailable(string userID, string pushToken){
        new LogEventRequest().SetEventKey("SetPushID").SetEventAttribute("Value", userID).Send((response) => {
            if (!response.HasErrors)
            {
                
            }
        });
    }

    static void HandleNotificationOpnd(OSNotificationOpenedResult res){
        
    }
    
    /// <summary>
    /// On the first menu load it records the native screen size and works out a lower game
    /// resolution. On later loads it restores the native size, because BTN_Play switches to the
    /// game resolution before it loads a level.
    /// </summary>
    void SetResolution() {
        if (!StaticManager.resInited) {
            // The native size is captured only once. Later loads run while the screen is still at
            // the game resolution, so capturing again would record the wrong size.
            StaticManager.MenuResolution = new Vector2(Screen.width, Screen.height);
            
            // The height is capped at 800 and the width is scaled to keep the aspect ratio. For
            // example, 1920x1080 becomes 800 high and 800*1920/1080 ≈ 1422.2 wide, which BTN_Play
            // truncates to 1422. Screens under 800 high leave GameResolution as StaticManager
            // holds it.
            if (StaticManager.MenuResolution.y >= 800f) {
                StaticManager.GameResolution.y = 800f;
                StaticManager.GameResolution.x = (800f * StaticManager.MenuResolution.x) / StaticManager.MenuResolution.y;
            }
            
            StaticManager.resInited = true;
        }else{
            // Restored in full-screen mode at the size recorded on the first load.
            Screen.SetResolution((int)StaticManager.MenuResolution.x, (int)StaticManager.MenuResolution.y, true);
        }
    }
    /// <summary>
    /// The bar fills in proportion to XP within the current level. For example, 30 XP of a 120
    /// requirement gives an x scale of 0.25.
    /// </summary>
    void UpdateXPBar() {
        float newScale = H.D.xp;
        float totalScale = H.D.levels[H.PlayerLevel].xpToLevelUp;

        xpBar.localScale = new Vector3(newScale / totalScale, 1, 1);
    }
    /// <summary>
    /// Only a positive amount starts the count-up. moneyToCredit is set first, so leaving the menu
    /// before the coroutine commits the amount still credits it.
    /// </summary>
    void EarnMoney() {
        if (H.statsGameplay.earnedMoney > 0) {
            moneyToCredit = H.statsGameplay.earnedMoney;
            StartCoroutine(MoneyEarnedTextAnim(H.statsGameplay.earnedMoney));
        }
    }
    /// <summary>
    /// Shows earned money counting up on moneyText, then adds it to H.D.money and sends it to the
    /// server.
    /// </summary>
    IEnumerator MoneyEarnedTextAnim(int moneyEarned) {
        // Waits 0.3 s before the count-up starts.
        yield return new WaitForSeconds(.3f);
        moneyTweening = true;
        // The count starts from the stored balance. For example, a balance of 1000 with 250 earned
        // counts 1000→1250 over 1.5 s.
        float tweenableAmount = H.D.money;
        yield return null;
        PlayMoneyCount();
        // DOTween changes the local copy, not H.D.money. The loop below only copies the tweened
        // value into the label each frame.
        DOTween.To(() => tweenableAmount, x => tweenableAmount = x, tweenableAmount + moneyEarned, 1.5f);

        float whileTimer = 0;
        // This timer matches the 1.5 s tween length, so the label stops updating when the tween
        // ends. The final value is then written exactly.
        while (whileTimer < 1.5f) {
            whileTimer += Time.deltaTime;
            moneyText.text = tweenableAmount.ToString("F0");
            yield return null;
        }
        // The label is set to the exact sum, because the tweened float shown with F0 may stop
        // short of it.
        moneyText.text = (H.D.money + moneyEarned).ToString();
        // Cleared before the money is added, so OnDisable cannot credit the same amount a second
        // time.
        moneyToCredit = 0;
        H.D.money += moneyEarned;
        moneyTweening = false;

        // The server receives only the amount earned. ES2 then saves the whole balance if the
        // server reports no error.
        new LogEventRequest().SetEventKey("CreditMoney")
            .SetEventAttribute("Value", moneyEarned)
            .Send((response) => {
                if (!response.HasErrors) {
                    ES2.Save<int>(H.D.money, "pMoney");
                }
            });
    }
    /// <summary>
    /// Adds the match XP, with at most one level-up, then redraws the bar and saves XP on the
    /// server and in ES2.
    /// </summary>
    void EarnXP() {
        // When H.XPBoost is 1, earned XP is doubled before any comparison. For example, 25 becomes
        // 50.
        if (H.XPBoost == 1) {
            H.statsGameplay.earnedXP *= 2;
        }
        // When the requirement is passed, the extra XP carries into the next level. For example,
        // 80 XP, 50 earned and a 100 requirement give 50 - (100 - 80) = 30 XP and one level-up.
        if (H.D.xp + H.statsGameplay.earnedXP > H.D.levels[H.PlayerLevel].xpToLevelUp) {
            H.D.xp = (H.statsGameplay.earnedXP) - (H.D.levels[H.PlayerLevel].xpToLevelUp - H.D.xp);
            LevelUpPlayer();
        } else if (H.D.xp + H.statsGameplay.earnedXP == H.D.levels[H.PlayerLevel].xpToLevelUp) {
            H.D.xp = 0;
            LevelUpPlayer();
        } else {
            H.D.xp += H.statsGameplay.earnedXP;
        }

        // Drawn here with the new XP against the current level's requirement. LevelUpPlayer draws
        // the bar again when its response arrives.
        UpdateXPBar();

        new LogEventRequest().SetEventKey("SetXP")
            .SetEventAttribute("Value", H.D.xp)
            .Send((response) => {
                if (!response.HasErrors) {
                    ES2.Save<int>(H.D.xp, "pXP");
                }
            });
        
    }
    /// <summary>
    /// Moves both notification banners to anchored y 250 at once, because the duration is 0. The
    /// Show methods slide them to 0 and the Hide methods slide them back.
    /// </summary>
    void InitNotificationModals() {
        playerLevelNotification.DOAnchorPosY(250f, 0f, true);
        zombieLevelNotification.DOAnchorPosY(250f, 0, true);
    }
    /// <summary>
    /// Plays the level sound and slides the banner in over 0.15 s. Hiding is scheduled by method
    /// name through Invoke, so renaming HidePlayerNotification would silently stop the banner from
    /// hiding.
    /// </summary>
    void ShowPlayerLevelNotification() {
        audioSource.clip = levelNotificationSound;
        audioSource.Play();
        playerLevelNotification.DOAnchorPosY(0f, .15f, true);
        // 1.5 s after it is shown, the banner slides out.
        Invoke("HidePlayerNotification", 1.5f);
    }
    void ShowZombieLevelNotification() {
        audioSource.clip = levelNotificationSound;
        audioSource.Play();
        zombieLevelNotification.DOAnchorPosY(0f, .15f, true);
        Invoke("HideZombieNotification", 1.5f);
    }

    void HidePlayerNotification() {
        playerLevelNotification.DOAnchorPosY(250f, .15f, true);
    }
    void HideZombieNotification() {
        zombieLevelNotification.DOAnchorPosY(250f, .15f, true);
    }

    /// <summary>
    /// Button handler for a mission card. It opens the maps window and sets the label on the
    /// difficulty modal.
    /// </summary>
    public void BTN_MissionType(int index) {
        detailedWindow = WindowsDetailed.maps;
        PlayClick();
        // Only indices 0 to 4 are cast to H.MissionTypes. Index 5 shows the ARENA label but leaves
        // EMissionType as it was.
        if(index <= 4) {
             H.EMissionType = (H.MissionTypes)index;
        }       
        ShowWindow(Windows.maps);

        // Indices outside 0 to 5 leave the label unchanged.
        switch (index) {
            case 0:
                modalMissionType.text = "ASSAULT";
            break;
            case 1:
                modalMissionType.text = "DEFEND";
            break;
            case 2:
                modalMissionType.text = "SUPPLY";
            break;
            case 3:
                modalMissionType.text = "POWER";
            break;
            case 4:
                modalMissionType.text = "DESTROY";
            break;
            case 5:
                modalMissionType.text = "ARENA";
            break;
            default:
                break;
        }
    }

    /// <summary>
    /// Index 0 selects missions and 1 selects arena. Any other index leaves EGameplayType
    /// unchanged.
    /// </summary>
    public void BTN_GamePlayType(int index) {
        if(index == 0) {
            H.EGameplayType = H.GameplayTypes.missions;           
        }else if(index == 1) {
            H.EGameplayType = H.GameplayTypes.arena;
        }
    }

    /// <summary>
    /// Button handler for a map card. It stores the map and slides in the difficulty modal.
    /// </summary>
    public void BTN_MapType(int index) {
        detailedWindow = WindowsDetailed.modal;

        // modalSprites has images for indices 0 to 2 only. Higher indices keep whatever sprite was
        // shown last.
        if (index < 3) {
            modalImage.sprite = modalSprites[index];
        }
        // The index is cast to H.Maps with no range check. BTN_Play loads a scene only for the
        // maps listed in its switch.
        H.EMap = (H.Maps)index;        
        SetSelectModal(true);     
    }

    /// <summary>
    /// The early return stops a second press from reselecting category 0 while the armory is
    /// already open.
    /// </summary>
    public void BTN_Armory() {
        if(currentWindow == Windows.armory) {
            return;
        }    
        
        detailedWindow = WindowsDetailed.other;
        armoryManager.CategorySelect(0);
        ShowWindow(Windows.armory);
    }

    public void BTN_Achievements() {
        detailedWindow = WindowsDetailed.other;
        ShowWindow(Windows.achievements);
    }

    public void BTN_Profile() {
        detailedWindow = WindowsDetailed.other;
        ShowWindow(Windows.profile);
    }

    public void BTN_Settings() {
        detailedWindow = WindowsDetailed.other;
        ShowWindow(Windows.settings);
    }

    public void BTN_FreeGold() {
        FreeGold();
    }

    /// <summary>
    /// Opens the shop on its main page, whichever sub-page was open before.
    /// </summary>
    public void BTN_Shop() {
        detailedWindow = WindowsDetailed.shopMain;
        ShowWindow(Windows.shop);
        w_shopGold.SetActive(false);
        w_shopMoney.SetActive(false);
        w_shopItem.SetActive(false);
        w_shopMain.SetActive(true);
    }

    /// <summary>
    /// The sub-page handlers switch panels inside the open shop window without calling ShowWindow.
    /// They also set detailedWindow so Back returns to the shop's main page.
    /// </summary>
    public void BTN_ShopMoney() {
        detailedWindow = WindowsDetailed.shopMoney;
        w_shopGold.SetActive(false);
        w_shopMoney.SetActive(true);
        w_shopItem.SetActive(false);
        w_shopMain.SetActive(false);
    }

    public void BTN_ShopGold() {
        detailedWindow = WindowsDetailed.shopGold;
        w_shopGold.SetActive(true);
        w_shopMoney.SetActive(false);
        w_shopItem.SetActive(false);
        w_shopMain.SetActive(false);
    }

    public void BTN_ShopItems() {
        detailedWindow = WindowsDetailed.shopItems;
        w_shopGold.SetActive(false);
        w_shopMoney.SetActive(false);
        w_shopItem.SetActive(true);
        w_shopMain.SetActive(false);
    }

    /// <summary>
    /// Applies and saves difficulty 0, 1 or 2, then updates the reward text on the modal.
    /// </summary>
    public void BTN_SetDifficulty(int index) {
        switch (index) {
            case 0:
                SetDifficulty(H.Difficulties.easy);
                ES2.Save<int>(0, "Difficulty");
                break;
            case 1:
                SetDifficulty(H.Difficulties.normal);
                ES2.Save<int>(1, "Difficulty");
                break;
            case 2:
                SetDifficulty(H.Difficulties.hard);
                ES2.Save<int>(2, "Difficulty");
                break;
            // An index outside 0 to 2 changes nothing and saves nothing, but the reward text below
            // is still rewritten.
            default:
                break;
        }

        // The reward comes from the entry for the current player level and H.Difficulty. For
        // example, a moneyWon of 500 shows "REWARD : 500$".
        selectWonPrize.text = "REWARD : " + H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].moneyWon + "$";
    }

    /// <summary>
    /// Closes the difficulty modal, then opens the parent of the screen that detailedWindow
    /// records. For example, shopGold goes back to the shop's main page and maps goes back to the
    /// mission types.
    /// </summary>
    public void BTN_BackMenu() {
        SetSelectModal(false);
        // Each case sets detailedWindow to the parent before it opens that window, so the next
        // Back press goes up one more level.
        switch (detailedWindow) {
            case WindowsDetailed.main:
                detailedWindow = WindowsDetailed.main;
                ShowWindow(Windows.main);
                break;
            case WindowsDetailed.other:
                detailedWindow = WindowsDetailed.main;
                ShowWindow(Windows.main);
                break;
            case WindowsDetailed.missionTypes:
                detailedWindow = WindowsDetailed.main;
                ShowWindow(Windows.main);
                break;
            case WindowsDetailed.maps:
                detailedWindow = WindowsDetailed.missionTypes;
                ShowWindow(Windows.missionTypes);
                break;
            case WindowsDetailed.shopMain:
                detailedWindow = WindowsDetailed.main;
                ShowWindow(Windows.main);
                break;
            case WindowsDetailed.shopMoney:
                detailedWindow = WindowsDetailed.shopMain;
                ShowWindow(Windows.shop);
                break;
            case WindowsDetailed.shopGold:
                detailedWindow = WindowsDetailed.shopMain;
                ShowWindow(Windows.shop);
                break;
            case WindowsDetailed.shopItems:
                detailedWindow = WindowsDetailed.shopMain;
                ShowWindow(Windows.shop);
                break;
            // In the modal state only the modal closes, and the maps list stays visible
            // underneath.
            case WindowsDetailed.modal:
                detailedWindow = WindowsDetailed.maps;
                SetSelectModal(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Applies the difficulty to H and the modal sprites only. Unlike BTN_SetDifficulty, it saves
    /// nothing to ES2 and leaves the reward text unchanged.
    /// </summary>
    public void BTN_Difficulty(H.Difficulties selectedDifficulty) {
        SetDifficulty(selectedDifficulty);
    }

    /// <summary>
    /// Picks an ad to show before a match. Nothing is shown when H.NoAds is set.
    /// </summary>
    void CheckVideo() {
        if (H.NoAds) {
            return;
        }
        // Past 300 s since the stored timestamp, the first ready rewarded video is tried in this
        // order: Unity, Chartboost, AdColony. If none is ready, no ad is shown.
        if (Time.realtimeSinceStartup - AdvertisementManager.Instance.videoTimeStamp > 300) {         //son oyundan 5 dk sonra video
            AdvertisementManager.Instance.EVideoReason = AdvertisementManager.VideoReason.none;        //reklam nedeni
            if (AdvertisementManager.Instance.IsUnityVideoReady()) {
                AdvertisementManager.Instance.ShowUnityVideo();
            } else if (AdvertisementManager.Instance.IsChartboostVideoReady()) {
                AdvertisementManager.Instance.ShowChartboostVideo();
            } else if (AdvertisementManager.Instance.IsAdColonyVideoReady()) {
                AdvertisementManager.Instance.ShowAdColonyVideo();
            }
        } else {
            // Otherwise the interstitial networks alternate. The network not used last time is
            // tried first, then the other. If ELastInter is neither value, nothing is shown.
            if (AdvertisementManager.Instance.ELastInter == AdvertisementManager.LastInter.admob) {
                if (AdvertisementManager.Instance.IsChartboostInterReady()) {
                    AdvertisementManager.Instance.ShowChartboostInter();
                } else if (AdvertisementManager.Instance.IsAdmobInterReady()) {
                    AdvertisementManager.Instance.ShowAdmobInter();
                }
            } else if (AdvertisementManager.Instance.ELastInter == AdvertisementManager.LastInter.chartboost) {
                if (AdvertisementManager.Instance.IsAdmobInterReady()) {
                    AdvertisementManager.Instance.ShowAdmobInter();
                } else if (AdvertisementManager.Instance.IsChartboostInterReady()) {
                    AdvertisementManager.Instance.ShowChartboostInter();
                }
            }
        }
    }

    /// <summary>
    /// Starts the selected match. CheckVideo runs first, so any ad opens before the level loads.
    /// </summary>
    public void BTN_Play() {
        CheckVideo();
        #region PlayMission
        // Reset so that, back in the menu, MakeServerAndLocalSaves runs only if a match result has
        // been set since.
        H.ESuccess = H.SuccessTypes.unknown;
        AdvertisementManager.Instance.admobBannerSmart.Hide();
        AdvertisementManager.Instance.admobBannerPause.Hide();
        // Switches to the reduced resolution from SetResolution but keeps the current full-screen
        // mode. The next menu load restores the native size.
        Screen.SetResolution((int)StaticManager.GameResolution.x, (int)StaticManager.GameResolution.y, Screen.fullScreen);
        // Maps not listed load no scene, but the banners and resolution have already been changed
        // above.
        switch (H.EMap) {
            case H.Maps.day2:
                H.EControlType = H.ControlType.standard;
                SceneLoader.OpenScene("Level_2");
                break;
            case H.Maps.day3:
                H.EControlType = H.ControlType.standard;
                SceneLoader.OpenScene("Level3");
                break;
            case H.Maps.night2:
                H.EControlType = H.ControlType.standard;
                SceneLoader.OpenScene("Level2_Night");
                break;
             // This is the only listed map that uses the _fixed control type.
             case H.Maps.c2:
                H.EControlType = H.ControlType._fixed;
                SceneLoader.OpenScene("C2");
                break;
            default:
                break;
        }
        #endregion
    }

    /// <summary>
    /// The level increase happens in the callback. It runs when the LevelUp response arrives, after
    /// EarnXP has already redrawn the bar.
    /// </summary>
    void LevelUpPlayer() {
        new LogEventRequest().SetEventKey("LevelUp")
            .Send((response) => {
                // The level text, XP bar and rank icon are refreshed after the level is increased
                // and saved in ES2.
                H.D.level++;
                ES2.Save<int>(H.D.level, "pLevel");
                levelText.text = "LEVEL " + H.D.level.ToString();
                UpdateXPBar();
                rankImage.sprite = Resources.Load<Sprite>("rankSprites/" + H.D.level.ToString());
                // The player banner appears 0.8 s after the response and hides 1.5 s later. The
                // zombie banner follows at 2.7 s, after the player banner has started to hide.
                Invoke("ShowPlayerLevelNotification", .8f);
                // The zombie banner is shown only when the zombieLevel entry for H.PlayerLevel
                // differs from the entry one index below.
                if (H.D.levels[H.PlayerLevel].zombieLevel != H.D.levels[H.PlayerLevel - 1].zombieLevel) {
                    Invoke("ShowZombieLevelNotification", 2.7f);
                }
            });
    }

    /// <summary>
    /// Calls GS.Reconnect and loads scene index 0.
    /// </summary>
    public void BTN_Online() {
        GS.Reconnect();
        SceneLoader.OpenScene(0);
    }

    public void ShowOfflineWarning() {
        offlineWarning.SetActive(true);
    }
    public void HideOfflineWarning() {
        offlineWarning.SetActive(false);
    }
    
    /// <summary>
    /// Shows or hides the shop and purchase panels to suit the connection type. The offline warning
    /// is hidden in every listed case.
    /// </summary>
    void CheckOfflineMode() {
        switch (H.EConnectionType) {
            // Offline hides every purchase panel and shows the online button.
            case H.ConnectionTypes.offline:
                HideOfflineWarning();
                shop.SetActive(false);
                freeGold.SetActive(false);
                buySection.SetActive(false);
                offlineWarning.SetActive(false);
                grenadeSeperator.SetActive(false);
                grenadePurchaseArea.SetActive(false);
                grenadeProcessing.SetActive(false);
                painkillerSeperator.SetActive(false);
                painkillerPurchaseArea.SetActive(false);
                painkillerProcessing.SetActive(false);
                btn_online.SetActive(true);
                break;
            // onlyAds hides the same panels as offline but hides the online button too.
            case H.ConnectionTypes.onlyAds:
                HideOfflineWarning();
                shop.SetActive(false);
                freeGold.SetActive(false);
                buySection.SetActive(false);
                offlineWarning.SetActive(false);
                grenadeSeperator.SetActive(false);
                grenadePurchaseArea.SetActive(false);
                grenadeProcessing.SetActive(false);
                painkillerSeperator.SetActive(false);
                painkillerPurchaseArea.SetActive(false);
                painkillerProcessing.SetActive(false);
                btn_online.SetActive(false);
                break;
            // Online shows the item purchase areas but leaves the shop, free-gold and processing
            // objects as the scene set them.
            case H.ConnectionTypes.online:
                HideOfflineWarning();
                grenadeSeperator.SetActive(true);
                grenadePurchaseArea.SetActive(true);
                painkillerSeperator.SetActive(true);
                painkillerPurchaseArea.SetActive(true);
                btn_online.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Applies the saved difficulty, or easy when none is saved. A stored value outside 0 to 2
    /// applies nothing and leaves the reward text unset.
    /// </summary>
    void InitDifficultySetting() {
        if (!ES2.Exists("Difficulty")) {
            BTN_SetDifficulty(0);
        } else {
            // Each branch goes through BTN_SetDifficulty, which saves the same value back and
            // fills in the reward text.
            switch (ES2.Load<int>("Difficulty")) {
                case 0:
                    BTN_SetDifficulty(0);
                    break;
                case 1:
                    BTN_SetDifficulty(1);
                    break;
                case 2:
                    BTN_SetDifficulty(2);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so any index into menuThemes can
    /// be picked.
    /// </summary>
    void InitMainMenuTheme() {
        int randomTheme = UnityEngine.Random.Range(0, menuThemes.Length);
        themeAudioSource.clip = menuThemes[randomTheme];
        themeAudioSource.Play();
    }

    /// <summary>
    /// Looks up the difficulty buttons by their place in the hierarchy. Child 1 of modal_select
    /// must hold the easy, normal and hard buttons as children 0, 1 and 2, each with an Image and a
    /// Button.
    /// </summary>
    void InitDifficultyModal() {
        easyImage = modal_select.transform.GetChild(1).GetChild(0).GetComponent<Image>();
        normalImage = modal_select.transform.GetChild(1).GetChild(1).GetComponent<Image>();
        hardImage = modal_select.transform.GetChild(1).GetChild(2).GetComponent<Image>();

        easyButton = easyImage.GetComponent<Button>();
        normalButton = normalImage.GetComponent<Button>();
        hardButton = hardImage.GetComponent<Button>();

        // Awake calls this before InitDifficultySetting, because SetDifficulty uses these
        // references.
        modalSelectRect = modal_select.GetComponent<RectTransform>();
    }

    /// <summary>
    /// Slides the difficulty modal horizontally over 0.2 s. An anchored x of -225 shows it and +225
    /// hides it.
    /// </summary>
    void SetSelectModal(bool val) {
        if (val) {
            modalSelectRect.DOAnchorPosX(-225f, .2f, false);
            SetMenuBack(true);
        } else {
            modalSelectRect.DOAnchorPosX(225f, .2f, false);
            SetMenuBack(true);
        }
        PlayWhoosh();
    }

    /// <summary>
    /// Sets H.EDifficulty and colours the three buttons so the chosen one is green and the others
    /// are grey, in both normal and pressed states.
    /// </summary>
    void SetDifficulty(H.Difficulties toSet) {
        // SpriteState is a struct, so each assignment to a button keeps the value at that moment.
        // That is why pressedSprite is changed before each assignment that needs a different
        // colour.
        var spriteState = new SpriteState();

        switch (toSet) {
            case H.Difficulties.easy:
                H.EDifficulty = H.Difficulties.easy;
                easyImage.sprite = greenSelfImage;
                spriteState.pressedSprite = greenSelfImagePressed;
                easyButton.spriteState = spriteState;

                normalImage.sprite = greySelfImage;
                spriteState.pressedSprite = greySelfImagePressed;
                normalButton.spriteState = spriteState;

                hardImage.sprite = greySelfImage;
                hardButton.spriteState = spriteState;
                break;
            case H.Difficulties.normal:
                H.EDifficulty = H.Difficulties.normal;
                easyImage.sprite = greySelfImage;
                spriteState.pressedSprite = greySelfImagePressed;
                easyButton.spriteState = spriteState;

                hardImage.sprite = greySelfImage;
                hardButton.spriteState = spriteState;

                normalImage.sprite = greenSelfImage;
                spriteState.pressedSprite = greenSelfImagePressed;
                normalButton.spriteState = spriteState;
                break;
            case H.Difficulties.hard:
                H.EDifficulty = H.Difficulties.hard;
                easyImage.sprite = greySelfImage;
                spriteState.pressedSprite = greySelfImagePressed;
                easyButton.spriteState = spriteState;

                normalImage.sprite = greySelfImage;
                normalButton.spriteState = spriteState;

                hardImage.sprite = greenSelfImage;
               
                spriteState.pressedSprite = greenSelfImagePressed;
                hardButton.spriteState = spriteState;
                break;
            default:
                break;
        }
    }

    void PlayClick() {
        audioSource.clip = buttonClick;
        audioSource.Play();
    }
    void PlayMoneyCount() {
        audioSource.clip = moneyCount;
        audioSource.Play();
    }
    void PlayWhoosh() {
    }
    
    /// <summary>
    /// Marks the next video as a free reward and shows the first ready rewarded video, in the same
    /// network order as CheckVideo. The reward itself arrives through OnFreeReward.
    /// </summary>
    public void FreeGold() {
        AdvertisementManager.Instance.EVideoReason = AdvertisementManager.VideoReason.freeReward;
        if (AdvertisementManager.Instance.IsUnityVideoReady()) {
            AdvertisementManager.Instance.ShowUnityVideo();
        } else if (AdvertisementManager.Instance.IsChartboostVideoReady()) {
            AdvertisementManager.Instance.ShowChartboostVideo();
        } else if (AdvertisementManager.Instance.IsAdColonyVideoReady()) {
            AdvertisementManager.Instance.ShowAdColonyVideo();
        }
    }

    /// <summary>
    /// Hides every content panel, including all four shop sub-pages. ShowWindow calls it before it
    /// activates the requested window.
    /// </summary>
    void DeactivateAllWindows() {
        w_missions.SetActive(false);
        w_missionTypes.SetActive(false);
        w_maps.SetActive(false);
        w_armory.SetActive(false);
        w_settings.SetActive(false);
        w_profile.SetActive(false);
        w_achievements.SetActive(false);
        w_shop.SetActive(false);
        w_shopGold.SetActive(false);
        w_shopMoney.SetActive(false);
        w_shopItem.SetActive(false);
        w_shopMain.SetActive(false);
    }

    /// <summary>
    /// Wires the quit modal's buttons by child index, then closes the modal so the menu opens
    /// without it.
    /// </summary>
    void InitQuitModal() {
        button_1 = modal_quit.transform.GetChild(1).GetComponent<Button>();
        button_2 = modal_quit.transform.GetChild(2).GetComponent<Button>();

        // Quit plays the click, then ends the application.
        button_1.onClick.AddListener(delegate {
            PlayClick();
            Application.Quit();
        });

        // Cancel closes the modal and shows the quit button again.
        button_2.onClick.AddListener(delegate {
            PlayClick();
            SetQuitModal(false);
        });

        SetQuitModal(false);
    }

    /// <summary>
    /// While the quit modal is open, the menu's quit button is hidden, and it reappears when the
    /// modal closes.
    /// </summary>
    public void SetQuitModal(bool val) {
        modal_quit.SetActive(val);
        btn_menuQuit.SetActive(!val);
    }

    /// <summary>
    /// The back and quit buttons share a spot, so exactly one of them is visible.
    /// </summary>
    void SetMenuBack(bool val) {
        btn_menuBack.SetActive(val);
        btn_menuQuit.SetActive(!val);
    }

    /// <summary>
    /// True on the main and mission-types windows. Update uses it to decide whether Escape opens
    /// the quit modal or goes back.
    /// </summary>
    bool isMainWindow = true;
    /// <summary>
    /// Each call resets all panels and the armory selection, then activates only what the requested
    /// window needs and records it in currentWindow.
    /// </summary>
    void ShowWindow(Windows toOpen) {
        // The back button is shown by default. Only the main and mission-types cases switch it
        // back to the quit button.
        SetMenuBack(true);
        DeactivateAllWindows();
        isMainWindow = false;
        // Any selected armory weapon is cleared on each window change.
        armoryManager.WeaponDeselect();

        switch (toOpen) {
            // Main and missionTypes produce the same layout: missions with the type list, and no
            // maps.
            case Windows.main:
                SetMenuBack(false);
                isMainWindow = true;
                w_missions.SetActive(true);
                w_missionTypes.SetActive(true);                
                w_maps.SetActive(false);                
                break;
            case Windows.missionTypes:
                SetMenuBack(false);
                isMainWindow = true;
                w_missions.SetActive(true);
                w_missionTypes.SetActive(true);                
                w_maps.SetActive(false);
                break;
            case Windows.maps:
                w_missions.SetActive(true);
                w_missionTypes.SetActive(false);                
                w_maps.SetActive(true);
                break;
            case Windows.armory:
                w_armory.SetActive(true);
                break;
            // Settings always opens on the controls tab.
            case Windows.settings:
                w_settings.SetActive(true);
                Settings_Controls();
                break;
            case Windows.profile:
                w_profile.SetActive(true);
                break;
            case Windows.achievements:
                w_achievements.SetActive(true);
                break;
            case Windows.shop:
                w_shop.SetActive(true);
                w_shopGold.SetActive(false);
                w_shopMoney.SetActive(false);
                w_shopItem.SetActive(false);
                w_shopMain.SetActive(true);
                break;
            default:
                break;
        }
        currentWindow = toOpen;
    }

    /// <summary>
    /// Shows the controls tab. Its tab image is tinted dark grey, RGB 41, and the audio tab lighter
    /// grey, RGB 138.
    /// </summary>
    public void Settings_Controls() {
        w_controls.SetActive(true);
        w_audio.SetActive(false);
        settingsControlImage.color = new Color(41f / 255f, 41f / 255f, 41f / 255f);
        settingsAudioImage.color = new Color(138f / 255f, 138f / 255f, 138f / 255f);
    }

    public void Settings_Audio() {
        w_controls.SetActive(false);
        w_audio.SetActive(true);
        settingsAudioImage.color = new Color(41f / 255f, 41f / 255f, 41f / 255f);
        settingsControlImage.color = new Color(138f / 255f, 138f / 255f, 138f / 255f);
    }

    /// <summary>
    /// Loads the fire mode, hand side and look sensitivity into the controls UI. A missing key
    /// defaults to auto fire on and right side.
    /// </summary>
    void InitControlTogglesAndSlider() {
        // Listeners are attached before the saved values are applied, so applying them saves
        // again. Both keys are read before any toggle changes, so those saves cannot change what
        // is restored, and the last change leaves the stored keys matching the final toggle state.
        leftHandToggle.onValueChanged.AddListener(delegate (bool val) {
            SetControlType();
        });
        rightHandToggle.onValueChanged.AddListener(delegate (bool val) {
            SetControlType();
        });
        manualFireToggle.onValueChanged.AddListener(delegate (bool val) {
            SetControlType();
        });
        autoFireToggle.onValueChanged.AddListener(delegate (bool val) {
            SetControlType();
        });
        lookSensitivitySlider.onValueChanged.AddListener(delegate (float val) {
            OnSliderSensitivity(val);
        });

        // Missing keys are written with value 1 before they are read, so the loads below always
        // find a value.
        if (!ES2.Exists("AutoFire")) {
            ES2.Save<int>(1, "AutoFire");
        }
        if (!ES2.Exists("RightSide")) {
            ES2.Save<int>(1, "RightSide");
        }

        // Auto fire and the hand side are applied independently. Each combination sets both
        // toggles of its pair so that exactly one in each pair is on.
        bool rightSide = ES2.Load<int>("RightSide") == 1;
        if (ES2.Load<int>("AutoFire") == 1) {
            autoFireToggle.isOn = true;
            manualFireToggle.isOn = false;
            if (rightSide) {
                rightHandToggle.isOn = true;
                leftHandToggle.isOn = false;
            } else {
                rightHandToggle.isOn = false;
                leftHandToggle.isOn = true;
            }
        } else {
            autoFireToggle.isOn = false;
            manualFireToggle.isOn = true;
            if (rightSide) {
                rightHandToggle.isOn = true;
                leftHandToggle.isOn = false;
            } else {
                rightHandToggle.isOn = false;
                leftHandToggle.isOn = true;
            }
        }

        // Sensitivity defaults to 3 when it has never been saved.
        if (ES2.Exists("Sensitivity")) {
            SensitivityValue = ES2.Load<float>("Sensitivity");
        } else {
            SensitivityValue = 3f;
        }
        // The sensitivity listener is already attached, so this assignment also saves the value if
        // it changes the slider's value.
        lookSensitivitySlider.value = SensitivityValue;
    }

    /// <summary>
    /// Stores the new value in the static and saves it to ES2.
    /// </summary>
    void OnSliderSensitivity(float val) {
        SensitivityValue = val;
        ES2.Save<float>(val, "Sensitivity");
    }

    /// <summary>
    /// Saves both keys from the current toggles on any toggle change. AutoFire is 0 when manual
    /// fire is on, and RightSide is 0 when the left-hand toggle is on.
    /// </summary>
    void SetControlType() {
        if (manualFireToggle.isOn) {
            ES2.Save<int>(0, "AutoFire");

            if (leftHandToggle.isOn) {
                ES2.Save<int>(0, "RightSide");
            } else {
                ES2.Save<int>(1, "RightSide");
            }
        } else {
            ES2.Save<int>(1, "AutoFire");

            if (leftHandToggle.isOn) {
                ES2.Save<int>(0, "RightSide");
            } else {
                ES2.Save<int>(1, "RightSide");
            }
        }
    }

    /// <summary>
    /// Loads each volume from ES2, defaulting to 5 when its key is missing, then sets the sliders
    /// and attaches the handlers.
    /// </summary>
    void InitSoundSliders() {
        if(ES2.Exists("AudioMaster"))
            MasterValue = ES2.Load<float>("AudioMaster");
        else
            MasterValue = 5;

        if (ES2.Exists("AudioSound"))
            SoundValue = ES2.Load<float>("AudioSound");
        else
            SoundValue = 5;

        if (ES2.Exists("AudioVoice"))
            VoiceValue = ES2.Load<float>("AudioVoice");
        else
            VoiceValue = 5;

        if (ES2.Exists("AudioMusic"))
            MusicValue = ES2.Load<float>("AudioMusic");
        else
            MusicValue = 5;

        // Values are set before the listeners are attached, so these assignments do not call the
        // handlers. The handlers update the statics and save the new volume.
        masterSlider.value = MasterValue;
        soundSlider.value = SoundValue;
        voiceSlider.value = VoiceValue;
        musicSlider.value = MusicValue;

        masterSlider.onValueChanged.AddListener(delegate (float val) {
            OnSliderMaster(val);
        });
        soundSlider.onValueChanged.AddListener(delegate (float val) {
            OnSliderSound(val);
        });
        voiceSlider.onValueChanged.AddListener(delegate (float val) {
            OnSliderVoice(val);
        });
        musicSlider.onValueChanged.AddListener(delegate (float val) {
            OnSliderMusic(val);
        });
    }

    /// <summary>
    /// Each of the four handlers copies its slider value into the matching static and saves it
    /// under its own ES2 key.
    /// </summary>
    public void OnSliderMaster(float val) {
        MasterValue = val;
        ES2.Save<float>(val, "AudioMaster");
    }
    public void OnSliderSound(float val) {
        SoundValue = val;
        ES2.Save<float>(val, "AudioSound");
    }
    public void OnSliderVoice(float val) {
        VoiceValue = val;
        ES2.Save<float>(val, "AudioVoice");
    }
    public void OnSliderMusic(float val) {
        MusicValue = val;
        ES2.Save<float>(val, "AudioMusic");
    }
}
