// MainMenu_test: the main menu with the armory, which the start screen opens. One object holds
// MainMenuManager and ArmoryManager; the windows, modals, texts, sliders, toggles, the weapon list
// and the buttons are laid out under the canvas, each button bound to the method its name says.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Game
{
    /// <summary>
    /// Both managers sit on one object. ArmoryManager is made here so the top bar's plus buttons
    /// and the armory buttons below can be bound to it. It is handed to MainMenuManager at the end
    /// as armoryManager.
    /// </summary>
    static void MainMenu()
    {
        GameObject managers = Obj("MenuManagers");
        MainMenuManager mm = managers.AddComponent<MainMenuManager>();
        ArmoryManager am = managers.AddComponent<ArmoryManager>();
        // Canvas child 0 holds the top bar (child 0, with the money and gold groups at 3 and 4 and
        // the shop entry at 5), the windows (child 1, with the shop at 5) and the menu bar, the
        // places ShopButtons walks to.
        GameObject canvas = Obj("Canvas");
        // Menu is the canvas's first child, the child 0 named in the comment above, so nothing may
        // be made under the canvas before it.
        GameObject menu = Obj("Menu", canvas);
        GameObject top = Obj("TopBar", menu);
        GameObject windows = Obj("Windows", menu);
        GameObject bar = Obj("MenuBar", menu);
        // Level, Rank and XPBar are made before the two groups, which puts MoneyGroup and
        // GoldGroup at 3 and 4 and Shop at 5. Adding a child to TopBar ahead of Shop would shift
        // those indices.
        TextMeshProUGUI levelText = Tmp("Level", top);
        Image rank = Img("Rank", top);
        RectTransform xpBar = Rect("XPBar", top);
        GameObject moneyGroup = Obj("MoneyGroup", top), goldGroup = Obj("GoldGroup", top);
        TextMeshProUGUI moneyText = Tmp("Money", moneyGroup);
        Img("Icon", moneyGroup);
        // The plus buttons call ArmoryManager rather than MainMenuManager. Their objects are still
        // kept, to hand to MainMenuManager as moneyPlus and goldPlus.
        GameObject moneyPlus = Btn("MoneyPlus", moneyGroup, am, "PlusMoney").gameObject;
        TextMeshProUGUI goldText = Tmp("Gold", goldGroup);
        Img("Icon", goldGroup);
        GameObject goldPlus = Btn("GoldPlus", goldGroup, am, "PlusGold").gameObject;
        GameObject shop = Btn("Shop", top, mm, "BTN_Shop").gameObject;
        GameObject freeGold = Btn("FreeGold", top, mm, "BTN_FreeGold").gameObject;
        Add<FreeGoldButtonAnim>(freeGold, new { go1 = Obj("Blink1", freeGold), go2 = Obj("Blink2", freeGold) });
        Add<TestFlare>(Img("Flare", freeGold).gameObject, new { upLimit = 200f, downLimit = 60f, increaseAmount = 140f });
        GameObject online = Btn("Online", top, mm, "BTN_Online").gameObject;
        GameObject back = Btn("Back", top, mm, "BTN_BackMenu").gameObject;
        // Quit is the only top bar button that passes an argument, true, to SetQuitModal.
        GameObject quit = Btn("Quit", top, mm, "SetQuitModal", true).gameObject;
        Btn("Armory", bar, mm, "BTN_Armory");
        Btn("Settings", bar, mm, "BTN_Settings");
        Btn("Profile", bar, mm, "BTN_Profile");
        Btn("Achievements", bar, mm, "BTN_Achievements");

        // Missions: types, maps and the select modal (child 1 holds easy, normal and hard).
        GameObject missions = Obj("Missions", windows);
        GameObject types = Obj("MissionTypes", missions);
        string[] typeNames = { "Assault", "Defend", "Supply", "Power", "Destroy", "Arena" };
        for (int i = 0; i < typeNames.Length; i++)
        {
            // Each mission type button gets two persistent calls: BTN_GamePlayType with 1 for
            // Arena (i == 5) and 0 for the other five, then BTN_MissionType with its index.
            // Defend, for example, has i = 1, so it sends 0 and then 1.
            Button b = Btn(typeNames[i], types, mm, "BTN_GamePlayType", i == 5 ? 1 : 0);
            b.onClick.AddPersistentListener(mm, "BTN_MissionType", i);
        }
        GameObject maps = Obj("Maps", missions);
        // Map indices follow this order, Day2 as 0 through C2 as 3. The modalSprites handed to
        // MainMenuManager below list day2, night2 and day3 in the same order.
        string[] mapNames = { "Day2", "Night2", "Day3", "C2" };
        for (int i = 0; i < mapNames.Length; i++)
            Btn(mapNames[i], maps, mm, "BTN_MapType", i);
        // The select modal is a child of the canvas, outside Windows, so it does not shift the
        // window indices. Its Info child later receives the map image, reward and mission type
        // texts.
        GameObject select = Obj("SelectModal", canvas);
        GameObject selectInfo = Obj("Info", select);
        GameObject difficulties = Obj("Difficulties", select);
        Btn("Easy", difficulties, mm, "BTN_SetDifficulty", 0);
        Btn("Normal", difficulties, mm, "BTN_SetDifficulty", 1);
        Btn("Hard", difficulties, mm, "BTN_SetDifficulty", 2);
        Btn("Play", select, mm, "BTN_Play");

        // Settings: control and audio tabs.
        GameObject armory = Obj("ArmoryWindow", windows);
        // Windows gets its children in this order: Missions, ArmoryWindow, SettingsWindow,
        // ProfileWindow, AchievementsWindow, then ShopWindow, which is why the shop sits at index
        // 5. A new window must go after the shop, or that index changes.
        GameObject settings = Obj("SettingsWindow", windows);
        GameObject profile = Obj("ProfileWindow", windows);
        GameObject achievements = Obj("AchievementsWindow", windows);
        Image controlsTab = Btn("ControlsTab", settings, mm, "Settings_Controls").image;
        Image audioTab = Btn("AudioTab", settings, mm, "Settings_Audio").image;
        GameObject controls = Obj("Controls", settings), audio = Obj("Audio", settings);
        // The two hand toggles share one group and the two fire mode toggles share the other, so
        // the two pairs are grouped apart.
        ToggleGroup hands = Add<ToggleGroup>(Obj("Hands", controls)), fire = Add<ToggleGroup>(Obj("FireMode", controls));
        // Tgl and Sld are local helpers used only in the MainMenuManager setup at the end. Tgl
        // sets isOn and the group; Sld sets the value range.
        Toggle Tgl(string name, GameObject parent, ToggleGroup group, bool on) => Add<Toggle>(Obj(name, parent), new { isOn = on, group });
        Slider Sld(string name, GameObject parent, float min, float max) => Add<Slider>(Obj(name, parent), new { minValue = min, maxValue = max });

        // Armory.
        GameObject tabs = Obj("Tabs", armory), lists = Obj("Lists", armory);
        // These two arrays are indexed by category, 0 to 3, which is the same index CategorySelect
        // receives.
        var tabImages = new Image[4];
        var listParents = new Transform[4];
        // These are the category boundaries in the global weapon index. Category c holds
        // firstOfCategory[c] up to firstOfCategory[c + 1] - 1, so category 1 holds weapons 5 to
        // 10, and the sizes are 5, 6, 6 and 5. The last entry, 22, must equal the length of
        // weaponItems.
        int[] firstOfCategory = { 0, 5, 11, 17, 22 };
        var weaponItems = new Transform[22];
        for (int c = 0; c < 4; c++)
        {
            Button tab = Btn("Tab" + c, tabs, am, "CategorySelect", c);
            // Each tab also gets a second persistent call, to an OnClickChangeSprite added to the
            // tab itself.
            tab.onClick.AddPersistentListener(Add<OnClickChangeSprite>(tab.gameObject), "Clicked");
            tabImages[c] = tab.image;
            listParents[c] = Obj("List" + c, lists).transform;
            for (int i = firstOfCategory[c]; i < firstOfCategory[c + 1]; i++)
            {
                // Each weapon button passes its global index i to WeaponSelect and is stored at
                // weaponItems[i]. Its Sprite, Locked and InProcess images are made under it in
                // that order.
                GameObject item = Btn("Weapon" + i, listParents[c].gameObject, am, "WeaponSelect", i).gameObject;
                Img("Sprite", item);
                Img("Locked", item);
                Img("InProcess", item);
                weaponItems[i] = item.transform;
            }
        }
        GameObject slots = Obj("Slots", armory);
        Button primarySlot = Btn("PrimarySlot", slots, am, "PrimaryWeaponSlotSelected");
        Img("Sprite", primarySlot.gameObject);
        Button secondarySlot = Btn("SecondarySlot", slots, am, "SecondaryWeaponSlotSelected");
        Img("Sprite", secondarySlot.gameObject);
        GameObject visual = Obj("VisualSection", armory);
        TextMeshProUGUI countdown = Tmp("Countdown", visual);
        // The countdown text gets a WeaponCountdownText that points at ArmoryManager. The same
        // text also reaches ArmoryManager as weaponCountdownText.
        Add<WeaponCountdownText>(countdown.gameObject, new { armoryManager = am });
        GameObject attributes = Obj("AttributesSection", armory);
        GameObject purchaseGold = Obj("PurchaseGold", armory), purchaseMoney = Obj("PurchaseMoney", armory), purchaseFinish = Obj("PurchaseFinish", armory);
        Btn("BuyGold", purchaseGold, am, "BTN_Gold");
        Btn("BuyMoney", purchaseMoney, am, "BTN_Money");
        // FinishNow gets no bound method here; it reaches ArmoryManager as FinishNowButton.
        Button finishNow = Btn("FinishNow", purchaseFinish);
        GameObject requirement = Obj("PurchaseRequirement", armory);
        Tmp("Title", requirement, "LOCKED");
        Tmp("Requires", requirement);
        Img("Rank", requirement);
        GameObject items = Obj("BuySection", armory);
        GameObject grenadeArea = Obj("GrenadePurchaseArea", items), painkillerArea = Obj("PainkillerPurchaseArea", items);
        Btn("BuyGrenade", grenadeArea, am, "BTN_Grenade");
        Btn("BuyPainkiller", painkillerArea, am, "BTN_Painkiller");
        GameObject grenadeProcessing = Obj("GrenadeProcessing", items), painkillerProcessing = Obj("PainkillerProcessing", items);
        // The to-shop modal is a canvas child and reaches ArmoryManager as toShopPanel. Its Close
        // button calls ArmoryManager.
        GameObject toShop = Obj("ToShopModal", canvas, false);
        Tmp("Title", toShop);
        Img("MoneyIcon", toShop);
        Img("GoldIcon", toShop);
        Btn("Close", toShop, am, "BTN_ToShopClose");
        Btn("ToShop", toShop);

        // The shop: the featured page (its buy button and bought mark, the page buttons, restore),
        // the money packs, the gold packs, and the boosts (four buy buttons, then their bought marks).
        GameObject shopWindow = Obj("ShopWindow", windows);
        // ShopMain's six children follow the order in the shop comment above. ShopMoney, ShopGold
        // and ShopItems call MainMenuManager's shop page methods for the three pages made next.
        GameObject shopMain = Obj("ShopMain", shopWindow);
        // The featured price comes after two filler children, while each money or gold pack's
        // price comes after three, as PriceTag lays out.
        PriceTag(Btn("FeaturedBuy", shopMain), 2);
        Obj("FeaturedBought", shopMain, false);
        Btn("ShopMoney", shopMain, mm, "BTN_ShopMoney");
        Btn("ShopGold", shopMain, mm, "BTN_ShopGold");
        Btn("ShopItems", shopMain, mm, "BTN_ShopItems");
        Btn("RestorePurchases", shopMain);
        GameObject moneyPage = Obj("ShopMoneyPage", shopWindow), goldPage = Obj("ShopGoldPage", shopWindow), itemsPage = Obj("ShopItemsPage", shopWindow);
        // The loop runs i from 1 to 4 and makes M1 to M4 and G1 to G4 in step, one of each per
        // pass, each under its own page.
        for (int i = 1; i <= 4; i++)
        {
            PriceTag(Btn("M" + i, moneyPage), 3);
            PriceTag(Btn("G" + i, goldPage), 3);
        }
        // Two loops are used instead of one so that itemsPage holds the four buy buttons first and
        // their four bought marks after them, in the same item order. A single loop would
        // interleave them.
        foreach (string item in new[] { "XPBoost", "MoneyBoost", "NoAds", "NoWait" })
            PriceTag(Btn(item + "Buy", itemsPage), 2);
        foreach (string item in new[] { "XPBoost", "MoneyBoost", "NoAds", "NoWait" })
            Obj(item + "Bought", itemsPage, false);

        // The quit modal is a canvas child and reaches MainMenuManager as modal_quit. Its Yes and
        // No buttons get no bound method here.
        GameObject quitModal = Obj("QuitModal", canvas);
        Tmp("Question", quitModal, "QUIT GAME?");
        Btn("Yes", quitModal);
        Btn("No", quitModal);

        // Sounds is a root object holding the Effects and Theme audio sources that are given to
        // MainMenuManager.
        GameObject sounds = Obj("Sounds");
        // ArmoryManager is filled with the references made above. Several objects exist only
        // through this call: the scrollbar, FullyUpgraded, the six attribute bars, BigSprite,
        // Processing, WeaponProcessing, the item amount texts and the price texts. Resources.Load
        // returns null for a path it cannot find.
        Set(am, new
        {
            categoryScrollbar = Add<Scrollbar>(Obj("Scrollbar", armory)),
            categoryListParent = listParents,
            weaponItems,
            PrimaryWeaponSlot = primarySlot,
            SecondaryWeaponSlot = secondarySlot,
            FinishNowButton = finishNow,
            TabImages = tabImages,
            NormalSprite = Resources.Load<Sprite>("ui/tab"),
            ClickedSprite = Resources.Load<Sprite>("ui/tabClicked"),
            VisualSection = visual,
            AttributesSection = attributes,
            PurchaseGold = purchaseGold,
            PurchaseMoney = purchaseMoney,
            PurchaseFinish = purchaseFinish,
            FullyUpgraded = Obj("FullyUpgraded", armory),
            attFireRate = Rect("FireRate", attributes),
            attDamage = Rect("Damage", attributes),
            attRange = Rect("Range", attributes),
            upg_fireRate = Rect("FireRateUpgrade", attributes),
            upg_Damage = Rect("DamageUpgrade", attributes),
            upg_Range = Rect("RangeUpgrade", attributes),
            currentItemBigSprite = Img("BigSprite", visual),
            processingPanel = Obj("Processing", armory, false),
            toShopPanel = toShop,
            grenadeProcessingGO = grenadeProcessing,
            painkillerProcessingGO = painkillerProcessing,
            weaponProcessingGO = Obj("WeaponProcessing", armory),
            painkillerAmountText = Tmp("PainkillerAmount", items),
            grenadeAmountText = Tmp("GrenadeAmount", items),
            weaponCountdownText = countdown,
            weaponTimeText = Tmp("UpgradeTime", visual),
            moneyPrice = Tmp("MoneyPrice", purchaseMoney),
            goldPrice = Tmp("GoldPrice", purchaseGold),
            finishPrice = Tmp("FinishPrice", purchaseFinish),
            levelText = Tmp("WeaponLevel", visual),
            PurchaseRequirement = requirement
        });
        // MainMenuManager gets the window and modal references, the ArmoryManager link, the audio
        // sources and clips, and the settings controls. Sensitivity runs from 1 to 10 and the four
        // audio sliders from 0 to 5; the right hand and auto fire toggles start on.
        Set(mm, new
        {
            armoryManager = am,
            audioSource = Add<AudioSource>(Obj("Effects", sounds)),
            themeAudioSource = Add<AudioSource>(Obj("Theme", sounds)),
            menuThemes = new[] { Clip("MenuTheme1", 120), Clip("MenuTheme2", 120) },
            playerLevelNotification = Rect("PlayerLevelNotification", canvas),
            zombieLevelNotification = Rect("ZombieLevelNotification", canvas),
            rankImage = rank,
            modalImage = Img("MapImage", selectInfo),
            settingsControlImage = controlsTab,
            settingsAudioImage = audioTab,
            buttonClick = Clip("Click", 0.1f),
            moneyCount = Clip("MoneyCount", 1.5f),
            levelNotificationSound = Clip("LevelUp", 1),
            w_missions = missions,
            w_missionTypes = types,
            w_maps = maps,
            w_armory = armory,
            w_settings = settings,
            w_achievements = achievements,
            w_profile = profile,
            w_shop = shopWindow,
            w_shopMain = shopMain,
            w_shopMoney = moneyPage,
            w_shopGold = goldPage,
            w_shopItem = itemsPage,
            w_audio = audio,
            w_controls = controls,
            modal_select = select,
            modal_quit = quitModal,
            btn_menuBack = back,
            btn_online = online,
            btn_menuQuit = quit,
            shop,
            freeGold,
            buySection = items,
            moneyPlus,
            goldPlus,
            offlineWarning = Tmp("OfflineWarning", armory, "PURCHASES NEED A CONNECTION").gameObject,
            grenadeSeperator = Obj("GrenadeSeperator", items),
            grenadePurchaseArea = grenadeArea,
            grenadeProcessing,
            painkillerSeperator = Obj("PainkillerSeperator", items),
            painkillerPurchaseArea = painkillerArea,
            painkillerProcessing,
            levelText,
            moneyText,
            goldText,
            selectWonPrize = Tmp("Reward", selectInfo),
            modalMissionType = Tmp("MissionType", selectInfo),
            xpBar,
            modalSprites = new[] { Resources.Load<Sprite>("maps/day2"), Resources.Load<Sprite>("maps/night2"), Resources.Load<Sprite>("maps/day3") },
            greySelfImage = Resources.Load<Sprite>("ui/grey"),
            greenSelfImage = Resources.Load<Sprite>("ui/green"),
            greySelfImagePressed = Resources.Load<Sprite>("ui/greyPressed"),
            greenSelfImagePressed = Resources.Load<Sprite>("ui/greenPressed"),
            lookSensitivitySlider = Sld("Sensitivity", controls, 1, 10),
            masterSlider = Sld("Master", audio, 0, 5),
            soundSlider = Sld("Sound", audio, 0, 5),
            voiceSlider = Sld("Voice", audio, 0, 5),
            musicSlider = Sld("Music", audio, 0, 5),
            leftHandToggle = Tgl("LeftHand", controls, hands, false),
            rightHandToggle = Tgl("RightHand", controls, hands, true),
            autoFireToggle = Tgl("AutoFire", controls, fire, true),
            manualFireToggle = Tgl("ManualFire", controls, fire, false)
        });
    }

    /// <summary>A shop button's price label, under the given child of the button.</summary>
    static void PriceTag(Button button, int child)
    {
        // PriceTag makes child filler objects first so that Price comes after them.
        // PriceTag(button, 3), for example, makes Part0, Part1 and Part2, then Price with its
        // Label.
        for (int i = 0; i < child; i++)
            Obj("Part" + i, button.gameObject);
        // The price label is a UI Text, unlike the TextMeshProUGUI labels that Tmp returns
        // elsewhere in the menu.
        Add<Text>(Obj("Label", Obj("Price", button.gameObject)));
    }
}
