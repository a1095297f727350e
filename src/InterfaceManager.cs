/*
 * Drives the in-game heads-up display, the pause and settings menus, mission notifications and the
 * end-of-round results for one gameplay scene. Awake wires every widget by searching the UICanvas
 * and TCKCanvas hierarchies by child name and index, and hooks the touch controls to the player's
 * PlayerInput. Then, 0.1 seconds later, InitOthersDelayed reads the player's inventory caps and
 * time clocks and sets InitIsDone, which PauseGame waits for. Update refreshes ammo, health, the
 * damage tint, the analog timer and the weapon-switch cooldown every frame. Pausing and the end
 * sequence ramp the RootParent clock toward zero, and once H.ESuccess is no longer unknown the
 * mission timers stop and later pauses are skipped.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TouchControlsKit;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using TMPro;
using Chronos;


/// <summary>
/// Main program and UI Handler.
/// </summary>
public class InterfaceManager : MonoBehaviour
{
	#region External Variables

	/// <summary>
	/// Awake reads UICanvas, TCKCanvas and initialFade at once, and Update reads weaponReloader, so
	/// all four must be assigned before this component wakes or first updates.
	/// </summary>
	[HideInInspector] public GameObject UICanvas;
	[HideInInspector] public GameObject TCKCanvas;
	[HideInInspector] public WeaponReloader weaponReloader;
	[HideInInspector] public bool onTheMove;
	/// <summary>
	/// Replaced in InitWeaponUI by the image found under the ChangeWeapon section, so any value
	/// assigned beforehand is overwritten.
	/// </summary>
	[HideInInspector] public Image weaponIcon;
	/// <summary>
	/// Sum of primaryCap and secondaryCap, filled in by InitOthersDelayed; UpdateFillAmmoUI divides
	/// by it, so it expects that delayed step to have run.
	/// </summary>
	[HideInInspector] public int totalCap;
	[HideInInspector] public int primaryCap;
	[HideInInspector] public int secondaryCap;
	[HideInInspector] public TCKJoystick moveRight, moveLeft;
	[HideInInspector] public TCKTouchpad aimRight, aimLeft;
	[HideInInspector] public TCKButton fireRight, fireLeft, reloadRight, reloadLeft;
	[HideInInspector] public CanvasGroup initialFade;
	/// <summary>
	/// Fill level of the power mission bar in percent; Power resets it to 40 and
	/// DecreasePowerPercentageEnum drains it, never below 14.
	/// </summary>
	[HideInInspector] public float powerPercentage = 25f;
	#endregion

	#region Internal Variables

	private Button PainkillerBTN, GrenadeBTN, ChangeWeaponBTN, PauseBTN, DoubleBTN, RetryBTN, EndGameBTN, ContinueBTN, Resume_BTN, Settings_BTN, MainMenu_BTN, ModalYes, ModalNo, settingsAudio_BTN, settingsControls_BTN, settingsClose_BTN;
	private bool crosshairsInited;
	private bool isAiming;
	private CanvasGroup reloadR_0, reloadR_1, reloadL_0, reloadL_1, PauseBGCanv, PauseMenuCanv, navArrowCG, navArrowMeshParentCG, painkillerIndicator;
	/// <summary>
	/// Chronos clocks looked up by name in InitOthersDelayed: RootParent carries the pause and
	/// end-of-round ramps, and Root carries the short painkiller slow motion. They stay null until
	/// that delayed step runs.
	/// </summary>
	private Chronos.Clock RootParentClock, RootClock, InterfaceClock;
	private Color colorForWeapons = Color.red;
	private Color tmpColor;
	private AmmoFill af;
	private Image sledgeHammerImage, ammoVisualizer, damageEffect, vignette;
	private Image LowHealthSkull, FillAmmoFill, settingsControlButtonImage, settingsAudioButtonImage;
	private RawImage navArrowRawImage;
	private RectTransform repairFill, PauseMenu, PauseMenuRect, PowerBarFill;
	private RectTransform Acc_BG, Acc_Text, Acc_Stars, Star_L1, Star_R1;
	private RectTransform Failed_BG, Failed_TextRect;
	private RectTransform EndDown, EndUp, EndUpResult, EndUpEntries, EndUpEntry1, EndUpEntry2, EndUpEntry3, EndUpEntry4;
	private RectTransform EndSingleBooster, EndDoubleBooster;
	private RectTransform EndDownEntry1, EndDownEntry2, EndDownEntry3, EndDownEntry4;
	private RectTransform EndDownResultLabel, EndDownResultAmount, EndDownXPLabel, EndDownXPAmount;
	/// <summary>
	/// Mission and arena labels are cached only when the matching mission starter runs, so in other
	/// modes they stay null.
	/// </summary>
	private TextMeshProUGUI ArenaWaveText, ArenaScoreText, ArenaWaveStartText, ArenaCountDownText, ArenaSurvivedText;
	private TextMeshProUGUI SupplyCount, SupplyInfoHeader, AssaultCount, SentinelCount, painkillerAmountText, MoneyText, FillAmmoInfoText, DefendCount, DestroyCount;
	private TextMeshProUGUI EndDownEntry1Amount, EndDownEntry2Amount, EndDownEntry3Amount, EndDownEntry4Amount;
	private TextMeshProUGUI EndUpEntry1Amount, EndUpEntry2Amount, EndUpEntry3Amount, EndUpEntry4Amount, EndUpResultAmount;
	private TextMeshProUGUI EndSingleBoosterText, EndDoubleBoosterTextUp, EndDoubleBoosterTextDown;
	private TextMeshProUGUI EndHeader;
	private TextMeshProUGUI repairText, ammoInternal, ammoMagazine, grenadeAmountText, PowerInfoHeader, HealthText;

    /// <summary>
    /// Current value of the pause and resume ramp; StopTimeScaleIE and StartTimeScaleIE tween it
    /// and copy it into the RootParent clock each frame.
    /// </summary>
    private float timeScale = 1f;
	/// <summary>
	/// Seconds between sledgehammer animation frames while a repair runs.
	/// </summary>
	private float interval = 0.1F;

	/// <summary>
	/// Crosshair spread limits of the equipped weapon at its current level, set by
	/// UpdateAccuracyValues; SetMove uses the maximum while moving and the minimum when still.
	/// </summary>
	private float SpreadMaximum;
	private float SpreadMinimum;
	private float aimTimePassed;
	/// <summary>
	/// Full length passed to ActivateAnalogTimer; analogCounter counts down from it, and
	/// UpdateTimerGraphic uses the pair to place the dial.
	/// </summary>
	private float timeToCountdown;
	private float analogCounter;
	private float TweenRotEnumTimePassed;
	private int SledgeHammerAnimIndex;
	private int step;
	/// <summary>
	/// Index of the notification slot most recently taken by GetDownFromPool, which GenericDown
	/// then resets and refills.
	/// </summary>
	private int lastDownIndex;
	private Transform tempRotation, modularTooltip, FillAmmoUI, GenericInfos;
	private Vector3 repairScale;
	private TextMeshProUGUI LevelBonusDifficultyText;

	/// <summary>
	/// Scene sections cached during Awake; SetGameInterface switches most of them on or off
	/// together.
	/// </summary>
	private GameObject Damage_Section_A, Health_Section_A, Painkiller_Section_A, AnalogTimer_Section, EndParent, Accomplished, Failed, EndScreen;
	private GameObject ArenaParent, ArenaInfo, ArenaWaveStart, ArenaWaveSurvived, AssaultParent, AssaultStart, AssaultInfo;
	private GameObject DefendParent, DefendStart,DefendInfo, DestroyParent, DestroyStart, DestroyInfo, SupplyParent, SupplyStart,  SupplyInfo;
	private  GameObject Failed_TextGO, SentinelParent, SentinelStart, SentinelInfo, Money_Section_A, navArrowGO, analogTimer;
	private GameObject Crosshair_Section_A, Crosshair_Section_B, Weapon_Section_A, Grenade_Section_A;
	private GameObject PowerParent, PowerStart, PowerInfo;
	private GameObject Vignette_Section, MissionNotifications;
	private GameObject outOfRangeLines, Interact_Section, repairUI, PauseButton_Section, mainMenuModal, pauseObjective, settingsPanel, settingsWindow;
	private GameObject settingsAudio, settingsControls;
	Toggle leftHandToggle, rightHandToggle, autofireToggle, manualFireToggle;
	private GameObject Generic_Section_A;

    /// <summary>
    /// Sledgehammer frames; ChangeSprite reads indices 0 to 3.
    /// </summary>
    [SerializeField] private Sprite[] AnimSprites;
	[SerializeField] private Sprite genericHealthIcon;

    private RectTransform[] crosshairLines;
	/// <summary>
	/// Scene slots of the two notification pools and the GenericDown and GenericUp objects wrapping
	/// them, three of each, matched by index.
	/// </summary>
	private RectTransform[] genericUp, genericDown;
	private GenericDown[] genericDowns;
	private GenericUp[] genericUps;
	private Image[] crosshairLinesImage;
	private Image[] outOfRangeLinesImages;
	private Slider audioMasterSlider, audioSoundSlider, audioVoiceSlider, audioMusicSlider;

	/// <summary>
	/// timePassedAfterDamage drives the two-second damage tint fade; changeTimePassed drives the
	/// one-second cooldown between weapon switches.
	/// </summary>
	private float timePassedAfterDamage, changeTimePassed;
	/// <summary>
	/// money is the value shown on the money label, and prevMoney is the starting point of its
	/// tween. preCalculatedMoney is the running total that UpTween adds each reward to before
	/// tweening the label toward it.
	/// </summary>
	private int prevMoney;
	private int preCalculatedMoney;
	private int moneyBoosterMultiplier;
	private float prevArenaScore;
	private float arenaScore;
	/// <summary>
	/// totalAddition collects the money entries of the results screen and later holds the boosted
	/// or doubled payout; totalScoreAddition collects the score entries and is then multiplied by
	/// the difficulty factor.
	/// </summary>
	private float totalAddition;
	private float totalScoreAddition;
	private bool countDamageTimer, changeTimerActive;

	/// <summary>
	/// One CanvasGroup per child of the Splatters object, filled in InitSplatterImages.
	/// </summary>
	private CanvasGroup[] splatters;
	private int money;
	private bool IsUpdateMoneyText;
	private bool analogTimerIsActive;
	private bool InitIsDone;
	/// <summary>
	/// True while the low-health skull is pulsing; it keeps UpdateHealth from restarting the pulse
	/// every frame, and clearing it ends the SkullFadeRepeat loop.
	/// </summary>
	private bool fadeSkull;

	private Vector3 _fillAmmoFillScale;

	/// <summary>
	/// Raised from UpdateAnalogTimer on every frame the active timer sits at or below zero, until
	/// PauseAnalogTimer is called.
	/// </summary>
	public delegate void AnalogTimerHandler();
	public static event AnalogTimerHandler OnAnalogTimerIsUp;
	/// <summary>
	/// HealthIsLow fires once when health drops to 25 or less, and HealthIsNormal fires once when
	/// it climbs back above 25; UpdateHealth raises both.
	/// </summary>
	public delegate void HealthStatusChanged();
	public static event HealthStatusChanged HealthIsLow;
	public static event HealthStatusChanged HealthIsNormal;

	Color settingsSelected = new Color (0.1843137f, 0.1843137f, 0.1843137f, 1f);
	Color settingsNotSelected = new Color (0.5137255f, 0.5137255f, 0.5137255f, 1f);
	#endregion

	#region Main Functions

	/// <summary>
	/// Order matters here. InitButtons finds the touch controls that InitControlSchemes needs, and
	/// InitWeaponUI sets weaponIcon before InitOthers writes its sprite. InitPauseMenu creates the
	/// toggles and sliders that InitSettings sets, and InitEndGame finds MissionNotifications,
	/// which the mission methods and SetGameInterface use later.
	/// </summary>
	void Awake ()
    {
		InitIsDone = false;
		// Clears the double-money flag for the new round, so InterCheck without bypass may again
		// show an interstitial when the round ends.
		AdvertisementManager.Instance.doubleWatched = false;
		StartCoroutine (InitialFade ());
        InitButtons ();
		InitDamageEffect ();
		InitSplatterImages ();
        InitAnalogTimer ();
        InitSledgeHammer ();
		InitFillAmmoUI ();
		InitGenericInfoText ();
		InitWeaponUI ();
        InitOthers ();
        InitControlSchemes ();
        InitPauseMenu ();
        InitCrosshairLinesImage ();
		InitModularToolTip ();
		InitHealth ();
		InitMoney ();
		InitVignette ();
		InitSettings ();
		InitEndGame ();
		InitArrowRawImage ();

		// Each player damage event restarts the damage tint; OnDisable removes this subscription
		// and the advertisement ones.
		vp_FPPlayerDamageHandler.OnPlayerDamage += Damage;

		// The player-dependent setup runs 0.1 seconds later; until then InitIsDone stays false and
		// PauseGame does nothing.
		Invoke ("InitOthersDelayed", 0.1F);

		AdvertisementManager.OnDoubleMoney += DoubleMoneyFunc;
		// OnVideoPassive removes itself on its first call, and the flag tells OnDisable whether it
		// is still registered.
		AdvertisementManager.OnVideoPassive += OnVideoPassive;
		OnVideoPassiveRegistered = true;
    }

	bool OnVideoPassiveRegistered;
	/// <summary>
	/// Handles the advertisement manager's passive video event. If the game is paused at that
	/// moment it resumes, and callFirstWeapon makes the resume ramp re-equip the primary weapon
	/// once time is back to normal. Only the first event is handled, because the method
	/// unsubscribes itself.
	/// </summary>
	void OnVideoPassive()
	{
		if (H.Paused)
		{
			callFirstWeapon = true;
			Menu_Resume ();
		}
		AdvertisementManager.OnVideoPassive -= OnVideoPassive;
		OnVideoPassiveRegistered = false;
	}

	void test(PointerEventData pointerdata)
	{
	}

	/// <summary>
	/// Takes the touch controls from fixed child positions 1 to 8 of TCKCanvas and the HUD buttons
	/// by name under UICanvas. The fire buttons get two sets of listeners. The first set forwards
	/// press and release to PlayerInput. The second tracks fireIsPressed and treats firing as
	/// aiming, so the view-leveling timer in AimChanged does not start while fire is held.
	/// </summary>
	void InitButtons()
	{
		#region Get Controls
		moveRight = TCKCanvas.transform.GetChild (1).GetComponent<TCKJoystick> ();
		moveLeft = TCKCanvas.transform.GetChild (4).GetComponent<TCKJoystick> ();
		aimRight = TCKCanvas.transform.GetChild (2).GetComponent<TCKTouchpad> ();
		aimLeft = TCKCanvas.transform.GetChild (5).GetComponent<TCKTouchpad> ();
		fireRight = TCKCanvas.transform.GetChild (3).GetComponent<TCKButton> ();
		fireLeft = TCKCanvas.transform.GetChild (6).GetComponent<TCKButton> ();
		reloadRight = TCKCanvas.transform.GetChild (7).GetComponent<TCKButton> ();
		reloadLeft = TCKCanvas.transform.GetChild (8).GetComponent<TCKButton> ();

		// PlayerInput is looked up on every press, so the handlers follow whatever object
		// vp_LocalPlayer.EventHandler refers to at that moment.
		fireRight.downEvent.AddListener (delegate
			{
				vp_LocalPlayer.EventHandler.GetComponent<PlayerInput>().ManualFireDown();
			});

		fireLeft.downEvent.AddListener (delegate
			{
				vp_LocalPlayer.EventHandler.GetComponent<PlayerInput>().ManualFireDown();
			});

		fireRight.upEvent.AddListener (delegate
			{
				vp_LocalPlayer.EventHandler.GetComponent<PlayerInput>().ManualFireUp();
			});

		fireLeft.upEvent.AddListener (delegate
			{
				vp_LocalPlayer.EventHandler.GetComponent<PlayerInput>().ManualFireUp();
			});

		reloadRight.clickEvent.AddListener (delegate
			{
				vp_LocalPlayer.EventHandler.GetComponent<PlayerInput>().ManualReloadClick();
			});
		reloadLeft.clickEvent.AddListener (delegate
			{
				vp_LocalPlayer.EventHandler.GetComponent<PlayerInput>().ManualReloadClick();
			});

		// HUD buttons are found by child name under UICanvas, so the scene names must match these
		// strings.
		PainkillerBTN = UICanvas.transform.FindChild("Painkiller").GetComponent<Button>();
		GrenadeBTN = UICanvas.transform.FindChild("Grenade").GetComponent<Button>();
		ChangeWeaponBTN = UICanvas.transform.FindChild("ChangeWeapon").GetComponent<Button>();
		PauseBTN = UICanvas.transform.FindChild("PauseButton").GetComponent<Button>();

		PainkillerBTN.onClick.AddListener (delegate {
			Painkiller();
		});
		GrenadeBTN.onClick.AddListener (delegate {
			UseGrenade();
		});
		ChangeWeaponBTN.onClick.AddListener (delegate {
			ChangeArmedWeapons();
		});
		PauseBTN.onClick.AddListener (delegate {
			PauseGame();
		});

		#endregion AssignControls

		#region Assigns
		// Pressing either joystick widens the crosshair to the weapon's maximum spread, and
		// releasing it narrows the crosshair back to the minimum.
		moveRight.downEvent.AddListener (delegate(float arg0, float arg1) {
			SetMove (true);
		});
		moveRight.upEvent.AddListener (delegate(float arg0, float arg1) {
			SetMove (false);
		});

		moveLeft.downEvent.AddListener (delegate(float arg0, float arg1) {
			SetMove (true);
		});
		moveLeft.upEvent.AddListener (delegate(float arg0, float arg1) {
			SetMove (false);
		});

		// Touching an aim pad counts as aiming. Lifting it starts the three-second wait in AimIE
		// unless fire is still held.
		aimRight.downEvent.AddListener (delegate(float arg0, float arg1) {
			AimChanged (true);
		});
		aimRight.upEvent.AddListener (delegate(float arg0, float arg1) {
			AimChanged (false);
		});
		aimLeft.downEvent.AddListener (delegate(float arg0, float arg1) {
			AimChanged (true);
		});
		aimLeft.upEvent.AddListener (delegate(float arg0, float arg1) {
			AimChanged (false);
		});

		fireRight.downEvent.AddListener (delegate
			{
				fireIsPressed = true;
				AimChanged (true);
			});
		fireLeft.downEvent.AddListener (delegate
			{
				fireIsPressed = true;
				AimChanged (true);
			});
		fireRight.upEvent.AddListener (delegate
			{
				fireIsPressed = false;
				AimChanged (false);
			});
		fireLeft.upEvent.AddListener (delegate
			{
				fireIsPressed = false;
				AimChanged (false);
			});
		#endregion Assigns
	}

	/// <summary>
	/// Set while either fire button is down; AimChanged(false) checks it so that releasing the aim
	/// pad during a held shot does not start the leveling timer.
	/// </summary>
	bool fireIsPressed;

	/// <summary>
	/// Removes the subscriptions to static events made in Awake and InitOthersDelayed, so they no
	/// longer reach this component once it is disabled.
	/// </summary>
	void OnDisable ()
	{
		PlayerInput.OnCrosshairEnemy -= OnCrosshairEnemy;
		PlayerInput.OnCrosshairRange -= OnCrosshairRange;
		vp_FPPlayerDamageHandler.OnPlayerDamage -= Damage;
		AdvertisementManager.OnDoubleMoney -= DoubleMoneyFunc;
		if (OnVideoPassiveRegistered)
			AdvertisementManager.OnVideoPassive -= OnVideoPassive;
	}

	/// <summary>
	/// Starts fully covered, holds for half a second, then fades the cover out over another half
	/// second.
	/// </summary>
	IEnumerator InitialFade ()
	{
		initialFade.alpha = 1F;
		yield return new WaitForSeconds (0.5F);
		// The tween runs by itself while the coroutine waits the same half second, so the
		// coroutine ends as the fade finishes.
		initialFade.DOFade (0F, 0.5F);
		yield return new WaitForSeconds (0.5F);
	}

	/// <summary>
	/// Starts every round on the primary weapon and loads its spread values for the crosshair.
	/// </summary>
	void InitOthers()
	{
		H.CurrentWeaponIndex = H.D.primaryWeapon;
		weaponIcon.sprite = H.D.weapons [H.CurrentWeaponIndex].spriteIcon;
		UpdateAccuracyValues ();
	}

	/// <summary>
	/// The navigation arrow is kept only outside arena play and only for destroy, power and supply
	/// missions; every other case disables both arrow objects for the round.
	/// </summary>
	void InitArrowRawImage()
	{
		navArrowGO = UICanvas.transform.FindChild ("NavArrow").gameObject;
		navArrowMeshParentCG = UICanvas.transform.FindChild ("NavArrowMeshParent").GetComponent<CanvasGroup>();
		navArrowRawImage = navArrowMeshParentCG.transform.GetChild (0).GetComponent<RawImage> ();

		navArrowCG = navArrowGO.GetComponent<CanvasGroup> ();
		navArrowCG.alpha = 0F;

		if (H.EGameplayType == H.GameplayTypes.arena || (H.EMissionType != H.MissionTypes.destroy && H.EMissionType != H.MissionTypes.power && H.EMissionType != H.MissionTypes.supply))
			DisableArrow ();
	}

	void DisableArrow ()
	{
		navArrowGO.SetActive (false);
		navArrowMeshParentCG.gameObject.SetActive (false);
	}

	/// <summary>
	/// Only the mesh-based arrow is ever shown; the flat arrow's CanvasGroup stays at zero alpha in
	/// both branches.
	/// </summary>
	void SetNavArrowVisible (bool val)
	{
		if (val)
		{
			navArrowCG.alpha = 0F;
			navArrowMeshParentCG.alpha = 1F;
		}
		else
		{
			navArrowCG.alpha = 0F;
			navArrowMeshParentCG.alpha = 0F;
		}
	}
		
	

	/// <summary>
	/// Runs 0.1 seconds after Awake. The weapon levels array counts from level 1, so currentLevel 1
	/// reads levels[0], and the auto-fire distance is that level's range. The caps feed
	/// UpdateFillAmmoUI and the clocks feed pausing and slow motion. Only after these does
	/// InitIsDone allow pausing, and if a video is already playing by then the game pauses at once.
	/// </summary>
	void InitOthersDelayed ()
	{
		vp_LocalPlayer.Controller.GetComponent<PlayerInput> ().autoFireDistance = H.D.weapons [H.D.primaryWeapon].levels [H.D.weapons [H.D.primaryWeapon].currentLevel - 1].funcRange;
		primaryCap = vp_LocalPlayer.Inventory.GetItemCap (H.PrimaryUnitType);
		secondaryCap = vp_LocalPlayer.Inventory.GetItemCap (H.SecondaryUnitType);
		totalCap = primaryCap + secondaryCap;

		RootClock = Timekeeper.instance.Clock("Root");
		RootParentClock = Timekeeper.instance.Clock("RootParent");
		InterfaceClock = Timekeeper.instance.Clock("Interface");

		// Crosshair colouring and range handling start here, after the delayed setup.
		PlayerInput.OnCrosshairEnemy += OnCrosshairEnemy;
		PlayerInput.OnCrosshairRange += OnCrosshairRange;
		InitIsDone = true;
		if (AdvertisementManager.VideoActive)
		PauseGame ();
	}

	/// <summary>
	/// Per-frame HUD refresh. The Escape key toggles the pause menu; while paused, an open settings
	/// panel is closed first, and a second press resumes.
	/// </summary>
	void Update ()
	{
		UpdateAmmo ();
		UpdateHealth ();
		UpdateDamageEffect ();
		UpdateAnalogTimer ();
		ChangeTimer ();

		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (H.Paused)
			{
				if (isSettingsActive)
					SetSettingsPanel (false);
				else
				{
					Menu_Resume ();
					SetCursor (false, CursorLockMode.Confined);
				}
			}
			else
			{
				PauseGame ();
				SetCursor (true, CursorLockMode.Confined);
			}
		}
	}

	void SetCursor (bool valVisible, CursorLockMode lockMode)
	{
		Cursor.visible = valVisible;
		Cursor.lockState = lockMode;
	}

	/// <summary>
	/// Losing application focus pauses a running round. PauseGame still refuses before setup
	/// completes, and after the round has ended it shows only the banner.
	/// </summary>
	void OnApplicationFocus(bool focus)
	{
		if (!focus)
		{
			if (!H.Paused)
			PauseGame ();
		}
	}

	#endregion

	#region Game Settings and Elements

	/// <summary>
	/// Caches the two nested CanvasGroups under each reload button, whose alpha shows or hides that
	/// button's graphics, then applies the saved control scheme.
	/// </summary>
	void InitControlSchemes ()
	{
		reloadL_0 = reloadLeft.transform.GetChild (0).GetComponent<CanvasGroup> ();
		reloadL_1 = reloadLeft.transform.GetChild (0).GetChild (0).GetComponent<CanvasGroup> ();
		reloadR_0 = reloadRight.transform.GetChild (0).GetComponent<CanvasGroup> ();
		reloadR_1 = reloadRight.transform.GetChild (0).GetChild (0).GetComponent<CanvasGroup> ();

        StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchManualRight;

        UpdateControlScheme ();
	}

	/// <summary>
	/// Maps the saved keys to a scheme: RightSide 1 picks the right-hand layout and AutoFire 1
	/// picks automatic fire, and any other stored value counts as left or manual. The first switch
	/// enables the joystick, aim pad, fire and reload controls of one side only and sets the global
	/// autoFire flag. The result is copied into ControlType last.
	/// </summary>
	void UpdateControlScheme ()
	{
		if (ES2.Load<int> ("RightSide") == 1)
		{
			if (ES2.Load<int> ("AutoFire") == 1)
				StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchAutoRight;
			else
				StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchManualRight;
		}
		else
		{
			if (ES2.Load<int> ("AutoFire") == 1)
				StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchAutoLeft;
			else
				StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchManualLeft;
		}

		switch (StaticManager.instance.settingsManager.selectedControlType)
		{
			case SettingsManager.ControlTypeEnum.touchAutoRight:

				StaticManager.instance.autoFire = true;

				moveRight.isEnable = true;
				aimRight.isEnable = true;

				fireRight.isEnable = false;
				reloadRight.isEnable = false;
				reloadLeft.isEnable = false;

				moveLeft.isEnable = false;
				aimLeft.isEnable = false;
				fireLeft.isEnable = false;

				reloadL_0.alpha = 0F;
				reloadL_1.alpha = 0F;
				reloadR_0.alpha = 0F;
				reloadR_1.alpha = 0F;

				break;
			case SettingsManager.ControlTypeEnum.touchAutoLeft:

				StaticManager.instance.autoFire = true;

				moveRight.isEnable = false;
				aimRight.isEnable = false;

				fireRight.isEnable = false;
				reloadRight.isEnable = false;
				reloadLeft.isEnable = false;

				moveLeft.isEnable = true;
				aimLeft.isEnable = true;
				fireLeft.isEnable = false;

				reloadL_0.alpha = 0F;
				reloadL_1.alpha = 0F;
				reloadR_0.alpha = 0F;
				reloadR_1.alpha = 0F;

				break;
			case SettingsManager.ControlTypeEnum.touchManualRight:

				StaticManager.instance.autoFire = false;

				moveRight.isEnable = true;
				aimRight.isEnable = true;

				fireRight.isEnable = true;
				reloadRight.isEnable = true;
				reloadLeft.isEnable = false;

				moveLeft.isEnable = false;
				aimLeft.isEnable = false;
				fireLeft.isEnable = false;

				reloadL_0.alpha = 0F;
				reloadL_1.alpha = 0F;
				reloadR_0.alpha = 1F;
				reloadR_1.alpha = 1F;

				break;
			case SettingsManager.ControlTypeEnum.touchManualLeft:

				StaticManager.instance.autoFire = false;

				moveRight.isEnable = false;
				aimRight.isEnable = false;

				fireRight.isEnable = false;
				reloadRight.isEnable = false;
				reloadLeft.isEnable = true;

				moveLeft.isEnable = true;
				aimLeft.isEnable = true;
				fireLeft.isEnable = true;

				reloadL_0.alpha = 1F;
				reloadL_1.alpha = 1F;
				reloadR_0.alpha = 0F;
				reloadR_1.alpha = 0F;

				break;

			case SettingsManager.ControlTypeEnum.keyboardMouse:

				StaticManager.instance.autoFire = false;

				moveRight.isEnable = false;
				aimRight.isEnable = false;

				fireRight.isEnable = false;
				reloadRight.isEnable = false;
				reloadLeft.isEnable = false;

				moveLeft.isEnable = false;
				aimLeft.isEnable = false;
				fireLeft.isEnable = false;

				reloadL_0.alpha = 0F;
				reloadL_1.alpha = 0F;
				reloadR_0.alpha = 0F;
				reloadR_1.alpha = 0F;

				SetCursor (false, CursorLockMode.Locked);

				break;

			default:
				break;
		}


		// With H.EControlType set to _fixed, this switch overrides the first one. Movement is
		// disabled, automatic fire is forced off, and the aim pad sits on the side opposite the
		// fire and reload buttons.
		if (H.EControlType == H.ControlType._fixed)
		{
			switch (StaticManager.instance.settingsManager.selectedControlType)
			{
				case SettingsManager.ControlTypeEnum.touchAutoRight:

					StaticManager.instance.autoFire = false;

					moveRight.isEnable = false;
					aimRight.isEnable = false;

					fireRight.isEnable = true;
					reloadRight.isEnable = true;
					reloadLeft.isEnable = false;

					moveLeft.isEnable = false;
					aimLeft.isEnable = true;
					fireLeft.isEnable = false;

					reloadL_0.alpha = 0F;
					reloadL_1.alpha = 0F;
					reloadR_0.alpha = 1F;
					reloadR_1.alpha = 1F;

					break;
				case SettingsManager.ControlTypeEnum.touchAutoLeft:

					StaticManager.instance.autoFire = false;

					moveRight.isEnable = false;
					aimRight.isEnable = true;

					fireRight.isEnable = false;
					reloadRight.isEnable = false;
					reloadLeft.isEnable = true;

					moveLeft.isEnable = false;
					aimLeft.isEnable = false;
					fireLeft.isEnable = true;

					reloadL_0.alpha = 1F;
					reloadL_1.alpha = 1F;
					reloadR_0.alpha = 0F;
					reloadR_1.alpha = 0F;

					break;
				case SettingsManager.ControlTypeEnum.touchManualRight:

					StaticManager.instance.autoFire = false;

					moveRight.isEnable = false;
					aimRight.isEnable = false;

					fireRight.isEnable = true;
					reloadRight.isEnable = true;
					reloadLeft.isEnable = false;

					moveLeft.isEnable = false;
					aimLeft.isEnable = true;
					fireLeft.isEnable = false;

					reloadL_0.alpha = 0F;
					reloadL_1.alpha = 0F;
					reloadR_0.alpha = 1F;
					reloadR_1.alpha = 1F;

					break;
				case SettingsManager.ControlTypeEnum.touchManualLeft:

					StaticManager.instance.autoFire = false;

					moveRight.isEnable = false;
					aimRight.isEnable = true;

					fireRight.isEnable = false;
					reloadRight.isEnable = false;
					reloadLeft.isEnable = true;

					moveLeft.isEnable = false;
					aimLeft.isEnable = false;
					fireLeft.isEnable = true;

					reloadL_0.alpha = 1F;
					reloadL_1.alpha = 1F;
					reloadR_0.alpha = 0F;
					reloadR_1.alpha = 0F;

					break;

				default:
					break;
			}
		}


        StaticManager.instance.settingsManager.ControlType = StaticManager.instance.settingsManager.selectedControlType;
	}

	/// <summary>
	/// The PauseMenu children are used by position: 0 is the button window, 1 the objective panel,
	/// 2 the main-menu confirmation and 3 the settings panel. Inside the settings window, child 0
	/// holds the controls, audio and close tab buttons in that order, child 1 the control toggles
	/// and child 2 the audio sliders. Everything starts hidden and non-interactive until
	/// ShowPauseMenu runs.
	/// </summary>
	void InitPauseMenu ()
	{
		PauseButton_Section = UICanvas.transform.FindChild ("PauseButton").gameObject;
		mainMenuModal = UICanvas.transform.FindChild ("PauseMenu").GetChild(2).gameObject;
		settingsPanel = UICanvas.transform.FindChild ("PauseMenu").GetChild (3).gameObject;
		settingsWindow = settingsPanel.transform.GetChild (0).gameObject;
		settingsAudio = settingsWindow.transform.GetChild (2).gameObject;
		settingsAudio_BTN = settingsWindow.transform.GetChild (0).GetChild (1).GetComponent<Button>();
		settingsAudioButtonImage = settingsAudio_BTN.GetComponent<Image> ();
		settingsAudio.SetActive (false);
		settingsControls = settingsWindow.transform.GetChild (1).gameObject;
		settingsControls_BTN = settingsWindow.transform.GetChild (0).GetChild (0).GetComponent<Button>();
		settingsControlButtonImage = settingsControls_BTN.GetComponent<Image> ();
		settingsControls.SetActive (false);
		settingsClose_BTN = settingsWindow.transform.GetChild (0).GetChild (2).GetComponent<Button>();
		leftHandToggle = settingsControls.transform.GetChild (0).GetChild (0).GetComponent<Toggle> ();
		rightHandToggle = settingsControls.transform.GetChild (0).GetChild (1).GetComponent<Toggle> ();
		autofireToggle = settingsControls.transform.GetChild (1).GetChild (0).GetComponent<Toggle> ();
		manualFireToggle = settingsControls.transform.GetChild (1).GetChild (1).GetComponent<Toggle> ();

		// Every toggle change saves both control keys again from the current toggle states; the
		// new scheme takes effect when Menu_Resume calls UpdateControlScheme.
		leftHandToggle.onValueChanged.AddListener (delegate(bool val) {
			SetControlType ();
		});
		rightHandToggle.onValueChanged.AddListener (delegate(bool val) {
			SetControlType ();
		});
		autofireToggle.onValueChanged.AddListener (delegate(bool val) {
			SetControlType ();
		});
		manualFireToggle.onValueChanged.AddListener (delegate(bool val) {
			SetControlType ();
		});

		mainMenuModal.SetActive (false);
		settingsPanel.SetActive (false);

		ModalYes = mainMenuModal.transform.GetChild (1).GetComponent<Button> ();
		ModalNo = mainMenuModal.transform.GetChild (2).GetComponent<Button> ();

		PauseMenu = UICanvas.transform.FindChild ("PauseMenu").GetComponent<RectTransform> ();
		pauseObjective = PauseMenu.transform.GetChild(1).gameObject;
		pauseObjective.SetActive (false);
		PauseMenu.gameObject.SetActive (false);
		PauseBGCanv = PauseMenu.GetComponent<CanvasGroup> ();
		PauseBGCanv.alpha = 0F;
		PauseBGCanv.interactable = false;
		PauseBGCanv.blocksRaycasts = false;

		PauseMenuCanv = PauseMenu.transform.GetChild (0).GetComponent<CanvasGroup> ();
		PauseMenuRect = PauseMenu.transform.GetChild (0).GetComponent<RectTransform> ();

		Resume_BTN = PauseMenu.transform.GetChild (0).GetChild(0).GetComponent<Button>();
		Settings_BTN = PauseMenu.transform.GetChild (0).GetChild(1).GetComponent<Button>();
		MainMenu_BTN = PauseMenu.transform.GetChild (0).GetChild(2).GetComponent<Button>();
		Resume_BTN.onClick.AddListener (delegate {
			Menu_Resume ();
		});
		Settings_BTN.onClick.AddListener (delegate {
			Menu_Settings ();
		});
		MainMenu_BTN.onClick.AddListener (delegate {
			Menu_MainMenu ();
		});
		ModalYes.onClick.AddListener (delegate {
			ModalYesFunc();
		});
		ModalNo.onClick.AddListener (delegate {
			ModalNoFunc();
		});

		// Section numbers 2 and 3 are the only cases OpenSettingsSection handles: 2 shows audio
		// and 3 shows controls.
		settingsAudio_BTN.onClick.AddListener (delegate {
			OpenSettingsSection (2);
		});
		settingsControls_BTN.onClick.AddListener (delegate {
			OpenSettingsSection (3);
		});
		settingsClose_BTN.onClick.AddListener (delegate {
			SetSettingsPanel (false);
		});

		audioMasterSlider = settingsAudio.transform.GetChild (0).GetChild (1).GetChild (1).GetComponent<Slider> ();
		audioSoundSlider = settingsAudio.transform.GetChild (1).GetChild (1).GetChild (1).GetComponent<Slider> ();
		audioVoiceSlider = settingsAudio.transform.GetChild (2).GetChild (1).GetChild (1).GetComponent<Slider> ();
		audioMusicSlider = settingsAudio.transform.GetChild (3).GetChild (1).GetChild (1).GetComponent<Slider> ();

		// Each slider stores its value under its own key and passes it straight to the settings
		// manager while the game is still paused.
		audioMasterSlider.onValueChanged.AddListener (delegate(float val) {
			ES2.Save<float> (val, "AudioMaster");
			StaticManager.instance.settingsManager.OnMasterValue (val);
		});
		audioSoundSlider.onValueChanged.AddListener (delegate(float val) {
			ES2.Save<float> (val, "AudioSound");
			StaticManager.instance.settingsManager.OnSoundValue (val);
		});
		audioVoiceSlider.onValueChanged.AddListener (delegate(float val) {
			ES2.Save<float> (val, "AudioVoice");
			StaticManager.instance.settingsManager.OnVoiceValue (val);
		});
		audioMusicSlider.onValueChanged.AddListener (delegate(float val) {
			ES2.Save<float> (val, "AudioMusic");
			StaticManager.instance.settingsManager.OnMusicValue (val);
		});

		InitAudioSliderValues ();
	}

	/// <summary>
	/// Starts the sliders at the volumes held by MainMenuManager; assigning a different value fires
	/// the save listeners above.
	/// </summary>
	void InitAudioSliderValues ()
	{
		audioMasterSlider.value = MainMenuManager.MasterValue;
		audioSoundSlider.value = MainMenuManager.SoundValue;
		audioVoiceSlider.value = MainMenuManager.VoiceValue;
		audioMusicSlider.value = MainMenuManager.MusicValue;
	}

	/// <summary>
	/// Stops any ongoing attack, then schedules the pause banner 0.6 seconds later. The banner is
	/// scheduled before the end-of-round check, so a finished round still shows it while skipping
	/// the actual pause. Otherwise audio is paused, H.Paused is set, and StopTimeScaleIE ramps the
	/// RootParent clock to zero before the menu appears.
	/// </summary>
	public void PauseGame()
	{
		if (!InitIsDone)
			return;
		vp_LocalPlayer.EventHandler.GetComponent<PlayerInput> ().AttackStop ();

		Invoke ("ShowBanner", 0.6F);

		if (H.ESuccess != H.SuccessTypes.unknown)
			return;
		
		StaticManager.instance.soundManager.PauseAudio ();
		H.Paused = true;
		// The menu object is activated now; StopTimeScaleIE fades it in only after time has
		// stopped.
		StartCoroutine (StopTimeScaleIE());
		PauseMenu.gameObject.SetActive (true);
	}

	void ShowBanner ()
	{
		AdvertisementManager.Instance.admobBannerPause.Show ();
	}

	bool isSettingsActive;
	/// <summary>
	/// Opening or closing the panel always selects the controls section, so the panel reopens on
	/// that tab.
	/// </summary>
	void SetSettingsPanel (bool val)
	{
		isSettingsActive = val;
		settingsPanel.SetActive (val);
		OpenSettingsSection (3);
	}


    void OpenSettingsSection(int val)
    {
        switch (val)
        {
            case 2:
                settingsAudio.SetActive(true);
                settingsControls.SetActive(false);
				settingsAudioButtonImage.color = settingsSelected;
				settingsControlButtonImage.color = settingsNotSelected;
                break;
            case 3:
                settingsAudio.SetActive(false);
                settingsControls.SetActive(true);
				settingsAudioButtonImage.color = settingsNotSelected;
				settingsControlButtonImage.color = settingsSelected;
                break;

            default:
                break;
        }
    }

    bool callFirstWeapon;
	/// <summary>
	/// Resume ramp. The pause overlay fades, the HUD returns, and timeScale is tweened from the
	/// value Menu_Resume set up to 1 over 0.3 seconds, copied into the RootParent clock each frame.
	/// The assignment after the loop puts the clock on the final value. The primary weapon is
	/// re-equipped only when OnVideoPassive asked for it.
	/// </summary>
	IEnumerator StartTimeScaleIE()
	{
		HidePauseMenu ();
		SetGameInterface (true);
		DOTween.To (() => timeScale, x => timeScale = x, 1f, 0.3f);
		while (timeScale < 1f)
		{
			RootParentClock.localTimeScale = timeScale;
			yield return null;
		}
		RootParentClock.localTimeScale = timeScale;

		if (callFirstWeapon)
		{
			callFirstWeapon = false;
			vp_LocalPlayer.EventHandler.SetWeaponByName.Try(H.D.weapons[H.D.primaryWeapon].inventoryName);
		}
	}
	/// <summary>
	/// Pause ramp: tweens timeScale to 0 over 0.3 seconds while copying it into the RootParent
	/// clock each frame, then hides the HUD and shows the pause menu once time has fully stopped.
	/// </summary>
	IEnumerator StopTimeScaleIE()
	{
		DOTween.To (() => timeScale, x => timeScale = x, 0f, 0.3f);
		while (timeScale > 0f)
		{
			RootParentClock.localTimeScale = timeScale;
			yield return null;
		}
		RootParentClock.localTimeScale = timeScale;
		SetGameInterface (false);
		ShowPauseMenu ();
	}

	/// <summary>
	/// Shows or hides every gameplay HUD section together. Fire and reload buttons are disabled and
	/// their graphics hidden in both cases, so after showing the HUD the caller must apply the
	/// control scheme again.
	/// </summary>
	void SetGameInterface (bool val)
	{
		AnalogTimer_Section.SetActive (val);
		Crosshair_Section_A.SetActive (val);
		Crosshair_Section_B.SetActive (val);
		Damage_Section_A.SetActive (val);
		Generic_Section_A.SetActive (val);
		Health_Section_A.SetActive (val);
		Interact_Section.SetActive (val);
		Money_Section_A.SetActive (val);
		Vignette_Section.SetActive (val);
		Weapon_Section_A.SetActive (val);
		Grenade_Section_A.SetActive (val);
		Painkiller_Section_A.SetActive (val);
		PauseButton_Section.SetActive (val);
		MissionNotifications.SetActive (val);
		SetNavArrowVisible (val);

		fireRight.isEnable = false;
		fireLeft.isEnable = false;
		reloadRight.isEnable = false;
		reloadLeft.isEnable = false;

		reloadR_0.alpha = 0F;
		reloadR_1.alpha = 0F;
		reloadL_0.alpha = 0F;
		reloadL_1.alpha = 0F;
	}

	/// <summary>
	/// Snaps the menu window to y -250 and fades the background in over half a second. Through
	/// vp_Timer it then slides the window to y -120 after 0.25 seconds and reveals the objective
	/// panel after 0.4 seconds.
	/// </summary>
	void ShowPauseMenu ()
	{
		pauseObjective.SetActive (false);
		PauseMenuRect.DOAnchorPosY (-250F, 0.01F);
		PauseBGCanv.DOFade (1F, 0.5F);
		PauseBGCanv.interactable = true;
		PauseBGCanv.blocksRaycasts = true;
		vp_Timer.In(0.25F, delegate 
			{
				PauseMenuRect.DOAnchorPosY (-120F, 0.25F);
			});
		vp_Timer.In (0.4F, delegate {
			pauseObjective.SetActive (true);
		});
	}

	/// <summary>
	/// Only fades the background and turns off its input; Menu_Resume deactivates the PauseMenu
	/// object itself.
	/// </summary>
	void HidePauseMenu ()
	{
		PauseBGCanv.DOFade (0F, 0.5F);
		PauseBGCanv.interactable = false;
		PauseBGCanv.blocksRaycasts = false;
	}

	/// <summary>
	/// Order matters. StartTimeScaleIE runs synchronously up to its first yield, so its
	/// SetGameInterface(true) disables the fire and reload buttons, and the UpdateControlScheme
	/// call below enables again the ones the saved scheme uses. The ramp restarts from 0.1 on both
	/// the field and the clock.
	/// </summary>
	void Menu_Resume ()
	{
		AdvertisementManager.Instance.admobBannerPause.Hide ();
		StaticManager.instance.soundManager.PlayMenuButton ();

		H.Paused = false;
		PauseMenu.gameObject.SetActive (false);

		timeScale = 0.1f;
		RootParentClock.localTimeScale = 0.1f;
		StartCoroutine (StartTimeScaleIE ());

		StaticManager.instance.soundManager.ResumeAudio ();
		UpdateControlScheme ();
	}

	void Menu_Settings ()
	{
		StaticManager.instance.soundManager.PlayMenuButton ();
		SetSettingsPanel (true);
	}

	void Menu_MainMenu ()
	{
		StaticManager.instance.soundManager.PlayMenuButton ();
		mainMenuModal.SetActive (true);
	}
	 

	/// <summary>
	/// Leaving for the main menu forces an interstitial attempt with bypass true and clears
	/// H.Paused before the scene change.
	/// </summary>
	void ModalYesFunc ()
	{
		AdvertisementManager.Instance.admobBannerPause.Hide ();
		InterCheck (true);
		StaticManager.instance.soundManager.PlayMenuButton ();
		H.Paused = false;

		timeScale = 0.1f;

		SceneLoader.OpenScene ("MainMenu_test");
	}

	void ModalNoFunc ()
	{
		StaticManager.instance.soundManager.PlayMenuButton ();
		mainMenuModal.SetActive (false);
	}




	/// <summary>
	/// Writes the toggles into the two saved keys. Manual fire stores AutoFire 0 and automatic
	/// stores 1; the left-hand toggle stores RightSide 0 and anything else stores 1. Only the
	/// left-hand and manual-fire toggles are read, and the other two count as their opposites. The
	/// controls themselves are rebuilt only by UpdateControlScheme.
	/// </summary>
	void SetControlType ()
	{
		if (manualFireToggle.isOn)
		{
			ES2.Save<int> (0, "AutoFire");
			if (leftHandToggle.isOn)
			{
				ES2.Save<int> (0, "RightSide");
				StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchManualLeft;
			}
			else
			{
				ES2.Save<int> (1, "RightSide");
				StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchManualRight;
			}
		}
		else
		{
			ES2.Save<int> (1, "AutoFire");
			if (leftHandToggle.isOn)
			{
				ES2.Save<int> (0, "RightSide");
				StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchAutoLeft;
			}
			else
			{
				ES2.Save<int> (1, "RightSide");
				StaticManager.instance.settingsManager.selectedControlType = SettingsManager.ControlTypeEnum.touchAutoRight;
			}
		}
	}

	#endregion

	#region Repair Function
	/// <summary>
	/// Caches the repair widget under InteractUI child 0: child 0 is the hammer image, the first
	/// child of child 1 is the fill bar and child 2 is the percentage text. It starts hidden,
	/// showing the first sprite.
	/// </summary>
	void InitSledgeHammer()
	{
		Interact_Section = UICanvas.transform.FindChild ("InteractUI").gameObject;
		repairUI = UICanvas.transform.FindChild ("InteractUI").GetChild (0).gameObject;
		repairScale = new Vector3 (0.0f, 1.0f, 1.0f);

		sledgeHammerImage = repairUI.transform.GetChild (0).GetComponent<Image> ();
		sledgeHammerImage.sprite = AnimSprites [0];

		repairFill = repairUI.transform.GetChild (1).GetChild (0).GetComponent<RectTransform> ();
		repairText = repairUI.transform.GetChild (2).GetComponent<TextMeshProUGUI> ();
		HideRepairUI ();
	}

	public void ShowRepairUI()
	{
		repairUI.SetActive (true);
	}

	public void HideRepairUI()
	{
		repairUI.SetActive (false);
	}

	/// <summary>
	/// Advances the hammer frame every interval seconds until StopRepairAnim cancels it; each call
	/// schedules one more repeating invoke.
	/// </summary>
	public void StartRepairAnim()
	{
		InvokeRepeating ("ChangeSprite", interval, interval); 
	}
		
	public void StopRepairAnim()
	{
		CancelInvoke ("ChangeSprite");
	}

	/// <summary>
	/// percentage runs from 0 to 100 and becomes the fill's x scale, so 50 gives half width. The
	/// label shows the value rounded to a whole number after a percent sign, and anything above 99
	/// shows Done: 99.4 gives %99 and 99.6 gives Done.
	/// </summary>
	public void UpdateRepairFillAndText(float percentage)
	{
		repairFill.localScale = new Vector3 (percentage / 100.0f, 1.0f, 1.0f);
		repairText.text = "%" + percentage.ToString ("F0");
		if (percentage > 99f)
			repairText.text = "Done";
	}

	/// <summary>
	/// Ping-pongs through the first four sprites, showing 1, 2, 3, 2, 1, 0, so AnimSprites needs at
	/// least four entries. One full swing takes six ticks, 0.6 seconds at the default interval.
	/// </summary>
	void ChangeSprite()
	{
		switch (SledgeHammerAnimIndex)
		{
		case 0:
			sledgeHammerImage.sprite = AnimSprites [1];
			SledgeHammerAnimIndex = 1;
			break;
		case 1:
			sledgeHammerImage.sprite = AnimSprites[2];
			SledgeHammerAnimIndex = 2;
			break;
		case 2:
			sledgeHammerImage.sprite = AnimSprites[3];
			SledgeHammerAnimIndex = 3;
			break;
		case 3:
			sledgeHammerImage.sprite = AnimSprites[2];
			SledgeHammerAnimIndex = 4;
			break;
		case 4:
			sledgeHammerImage.sprite = AnimSprites[1];
			SledgeHammerAnimIndex = 5;
			break;
		case 5:
			sledgeHammerImage.sprite = AnimSprites[0];
			SledgeHammerAnimIndex = 0;
			break;
		}
	}
	#endregion

	#region Analog Timer
	void InitAnalogTimer()
	{
		AnalogTimer_Section = UICanvas.transform.FindChild ("AnalogTimer").gameObject;
		analogTimer = AnalogTimer_Section;
		analogTimer.SetActive (false);
	}

	/// <summary>
	/// Starts the dial counting down from _time seconds; calling it again restarts from the new
	/// value.
	/// </summary>
	public void ActivateAnalogTimer(float _time)
	{
		analogCounter = _time;
		timeToCountdown = _time;
		analogTimerIsActive = true;
		analogTimer.SetActive (true);
	}

	public void PauseAnalogTimer()
	{
		analogTimerIsActive = false;
	}

	/// <summary>
	/// Counts down by Time.deltaTime. Once the counter reaches zero it stops decreasing, and the
	/// event is raised every frame until the timer is paused.
	/// </summary>
	void UpdateAnalogTimer()
	{
		if (analogTimerIsActive)
		{
			if (analogCounter > 0)
			{
				analogCounter -= Time.deltaTime;
			}
			else
			{
				if (OnAnalogTimerIsUp != null)
					OnAnalogTimerIsUp ();
			}
			UpdateTimerGraphic ();
		}
	}

	/// <summary>
	/// The dial moves in two phases over five equal segments: during the first segment the angle
	/// runs from -315 to -360, then over the other four it runs linearly from 0 to -180. Example
	/// with timeToCountdown 50: the segment is 10, and at 50 seconds left the angle is -315. Just
	/// above 40 it is about -360, the same as 0 at exactly 40. At 20 it is -90, and at 0 it is
	/// -180.
	/// </summary>
	void UpdateTimerGraphic()
	{
		float _segment = timeToCountdown / 5;
		float _position;
		if (analogCounter > (4 * _segment))
		{
			//45-225 starting at 315
			_position = -1 * (315 + (45 - 225 * ((float)(analogCounter - (4 * _segment)) / timeToCountdown)));
		}
		else
		{
			// 180-0 starting at 180
			_position = -1 * (180 - ((180f / (4 * _segment)) * analogCounter));
		}

		analogTimer.transform.GetChild (0).GetChild (0).eulerAngles = (new Vector3(0,0,_position));
	}
	#endregion

	#region Crosshair Functions

	/// <summary>
	/// Releasing aim while fire is not held starts AimIE; pressing aim resets the idle counter.
	/// </summary>
	public void AimChanged (bool val)
	{
		isAiming = val;
		if (!val)
		{
			if (!fireIsPressed)
			StartCoroutine (AimIE ());
		}
		else
		{
			aimTimePassed = 0f;
			StopCoroutine (AimIE());
		}
	}

	/// <summary>
	/// Counts idle seconds while not aiming. After 3 seconds it resets the counter, starts
	/// TweenRotation and sets isAiming, which ends the loop.
	/// </summary>
	IEnumerator AimIE ()
	{
		while (!isAiming)
		{
			aimTimePassed += Time.deltaTime;
			if (aimTimePassed >= 3f)
			{
				aimTimePassed = 0f;
				StartCoroutine (TweenRotation ());
				isAiming = true;
				StopCoroutine (AimIE ());
			}
			yield return null;
		}
	}

	/// <summary>
	/// Levels the camera's pitch. This component's own transform is snapped to the camera rotation
	/// and tweened to zero over 0.3 seconds. Each frame its x angle is fed to the camera as pitch
	/// while yaw comes from the inventory transform. The loop stops once about 0.31 seconds have
	/// built up, just past the tween's end.
	/// </summary>
	IEnumerator TweenRotation ()
	{
		tempRotation = this.transform;
		bool DoThisEnum = true;
		tempRotation.rotation = vp_LocalPlayer.Camera.transform.rotation;
		tempRotation.DORotate (Vector3.zero, 0.3f);
		while (DoThisEnum)
		{
			vp_LocalPlayer.Camera.SetRotation (new Vector2 (tempRotation.eulerAngles.x, vp_LocalPlayer.Inventory.transform.eulerAngles.y));
			TweenRotEnumTimePassed += Time.deltaTime;
			if (TweenRotEnumTimePassed >= 0.31f)
			{
				TweenRotEnumTimePassed = 0f;
				DoThisEnum = false;
				StopCoroutine (TweenRotation());
			}
			step++;
			yield return null;
		}
	}
		
	/// <summary>
	/// Entry 0 is the crosshair root itself and entries 1 to 4 are its four children, which
	/// SetCrosshairLinesPos moves right, left, up and down. The out-of-range overlay needs at least
	/// four children. The crosshairsInited guard lets the event handlers call this without building
	/// the arrays twice.
	/// </summary>
	void InitCrosshairLinesImage ()
	{
		if (crosshairsInited)
			return;

		Crosshair_Section_A = UICanvas.transform.FindChild("Crosshair").gameObject;
		crosshairLines = new RectTransform[5];
		crosshairLines [0] = Crosshair_Section_A.GetComponent<RectTransform> ();
		crosshairLines [1] = Crosshair_Section_A.transform.GetChild (0).GetComponent<RectTransform> ();
		crosshairLines [2] = Crosshair_Section_A.transform.GetChild (1).GetComponent<RectTransform> ();
		crosshairLines [3] = Crosshair_Section_A.transform.GetChild (2).GetComponent<RectTransform> ();
		crosshairLines [4] = Crosshair_Section_A.transform.GetChild (3).GetComponent<RectTransform> ();

		outOfRangeLines = UICanvas.transform.FindChild ("CrosshairOutOfRange").gameObject;
		Crosshair_Section_B = outOfRangeLines;

		crosshairLinesImage = new Image[5];
		for (int i = 0; i < crosshairLines.Length; i++)
		{
			crosshairLinesImage [i] = crosshairLines [i].GetComponent<Image> ();
		}

		outOfRangeLinesImages = new Image[4];
		for (int i = 0; i < 4; i++)
		{
			outOfRangeLinesImages [i] = outOfRangeLines.transform.GetChild (i).GetComponent<Image> ();
		}
		crosshairsInited = true;
	}

	/// <summary>
	/// Colours all five crosshair images and the four out-of-range lines red while an enemy is
	/// under the crosshair and white otherwise.
	/// </summary>
	void OnCrosshairEnemy (bool val)
	{
		if (!crosshairsInited)
			InitCrosshairLinesImage ();
		
		for (int i = 0; i < crosshairLines.Length; i++)
		{
			if (val)
				crosshairLinesImage [i].color = Color.red;
			else
				crosshairLinesImage [i].color = Color.white;
		}

		if (val)
			crosshairLinesImage [4].color = Color.red;
		else
			crosshairLinesImage [4].color = Color.white;
		
		for (int i = 0; i < outOfRangeLinesImages.Length; i++)
		{
			if (val)
				outOfRangeLinesImages [i].color = Color.red;
			else
				outOfRangeLinesImages [i].color = Color.white;
		}


	}

	/// <summary>
	/// val true means the target is in range and hides the out-of-range overlay; false shows it.
	/// </summary>
	void OnCrosshairRange (bool val)
	{
		if (!crosshairsInited)
			InitCrosshairLinesImage ();
		
		if (val)
			outOfRangeLines.SetActive(false);
		else
			outOfRangeLines.SetActive(true);
	}


	/// <summary>
	/// After a switch the crosshair takes the new weapon's spread and goes back to the resting
	/// width.
	/// </summary>
	public void OnWeaponChange ()
	{
		UpdateAccuracyValues ();
		SetMove (false);
	}

	/// <summary>
	/// Reads the spread limits of the equipped weapon's current level at levels[currentLevel - 1].
	/// If the current index matches neither the primary nor the secondary weapon, the previous
	/// values are kept.
	/// </summary>
	private void UpdateAccuracyValues()
	{
		if (H.CurrentWeaponIndex.Equals (H.D.primaryWeapon))
		{
			SpreadMinimum = H.D.weapons[H.D.primaryWeapon].levels[H.D.weapons[H.D.primaryWeapon].currentLevel - 1].funcSpreadMinimum;
			SpreadMaximum = H.D.weapons[H.D.primaryWeapon].levels[H.D.weapons[H.D.primaryWeapon].currentLevel - 1].funcSpreadMaximum;
		}
		else if (H.CurrentWeaponIndex.Equals (H.D.secondaryWeapon))
		{
			SpreadMinimum = H.D.weapons[H.D.secondaryWeapon].levels[H.D.weapons[H.D.secondaryWeapon].currentLevel - 1].funcSpreadMinimum;
			SpreadMaximum = H.D.weapons[H.D.secondaryWeapon].levels[H.D.weapons[H.D.secondaryWeapon].currentLevel - 1].funcSpreadMaximum;
		}
	}


	/// <summary>
	/// The game manager is told about movement first, then the crosshair lines animate to the
	/// matching spread.
	/// </summary>
	public void SetMove (bool val)
	{
		StaticManager.instance.gameManager.UpdateAccuracy (val);
		if (val)
		{
			SetCrosshairLinesPos (SpreadMaximum);
		}
		else
		{
			SetCrosshairLinesPos (SpreadMinimum);
		}
	}

	/// <summary>
	/// Lines sit acc * 11 + 25 units from the centre, so a spread of 0 gives 25 and a spread of 2
	/// gives 47. Each line's running tween is killed first so that quick move and stop changes do
	/// not compete, then the line moves there in 0.2 seconds.
	/// </summary>
	private void  SetCrosshairLinesPos (float acc)
	{
		float _pos = acc * 11 + 25;

		crosshairLines [1].DOKill ();
		crosshairLines [1].DOAnchorPosX(_pos, 0.2f);
		crosshairLines [2].DOKill ();
		crosshairLines [2].DOAnchorPosX(-_pos, 0.2f);
		crosshairLines [3].DOKill ();
		crosshairLines [3].DOAnchorPosY( _pos, 0.2f);
		crosshairLines [4].DOKill ();
		crosshairLines [4].DOAnchorPosY(-_pos, 0.2f);

	}
	#endregion

	#region Weapon Functions
	/// <summary>
	/// Child 0 of the ChangeWeapon section holds the weapon icon at its child 0 and an ammo group
	/// at its child 1. Children 0, 2 and 3 of that group are the reserve count, the magazine count
	/// and the fill image's parent.
	/// </summary>
	void InitWeaponUI ()
	{
		Grenade_Section_A = UICanvas.transform.FindChild ("Grenade").gameObject;
		grenadeAmountText = Grenade_Section_A.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		UpdateGrenadeAmountText ();

		Weapon_Section_A = UICanvas.transform.FindChild ("ChangeWeapon").gameObject;

		ammoVisualizer = Weapon_Section_A.transform.GetChild (0).GetChild (1).GetChild (3).GetChild (0).GetComponent<Image> ();
		weaponIcon = Weapon_Section_A.transform.GetChild (0).GetChild (0).GetComponent<Image>();
		ammoInternal = Weapon_Section_A.transform.GetChild (0).GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI>();
		ammoMagazine = Weapon_Section_A.transform.GetChild (0).GetChild (1).GetChild (2).GetComponent<TextMeshProUGUI>();
	}

	public void UpdateGrenadeAmountText ()
	{
		grenadeAmountText.text = H.grenadeAmountInGame.ToString ();
	}

	/// <summary>
	/// Ends the weapon-switch cooldown one second after ChangeArmedWeapons started it.
	/// </summary>
	void ChangeTimer()
	{
		if (changeTimerActive)
		{
			changeTimePassed += Time.deltaTime;
			if (changeTimePassed >= 1.0f)
			{
				changeTimerActive = false;
			}
		}
	}

	/// <summary>
	/// Switches between primary and secondary weapons, refusing during the one-second cooldown and
	/// while the melee weapon is out. H.CurrentWeaponIndex, the auto-fire range and the icon change
	/// only when the weapon handler reports a weapon being set after the request. The cooldown
	/// restarts and the crosshair updates either way.
	/// </summary>
	public void ChangeArmedWeapons()
	{
		if (changeTimerActive)
			return;
		if (vp_LocalPlayer.EventHandler.GetComponent<WeaponReloader>().melee)
			return;

		// The branch requests whichever weapon H.CurrentWeaponIndex does not currently name.
		if (H.CurrentWeaponIndex.Equals (H.D.primaryWeapon))
		{
			vp_LocalPlayer.EventHandler.SetWeaponByName.Try(H.D.weapons[H.D.secondaryWeapon].inventoryName);
			if (vp_LocalPlayer.WeaponHandler.WeaponBeingSet != null)
			{
				H.CurrentWeaponIndex = H.D.secondaryWeapon;
				vp_LocalPlayer.Controller.GetComponent<PlayerInput> ().autoFireDistance = H.D.weapons [H.CurrentWeaponIndex].levels [H.D.weapons [H.CurrentWeaponIndex].currentLevel - 1].funcRange;
				weaponIcon.sprite = H.D.weapons [H.CurrentWeaponIndex].spriteIcon;
			}
		}
		else if (H.CurrentWeaponIndex.Equals (H.D.secondaryWeapon))
		{
			vp_LocalPlayer.EventHandler.SetWeaponByName.Try(H.D.weapons[H.D.primaryWeapon].inventoryName);
			if (vp_LocalPlayer.WeaponHandler.WeaponBeingSet != null)
			{
				H.CurrentWeaponIndex = H.D.primaryWeapon;
				vp_LocalPlayer.Controller.GetComponent<PlayerInput> ().autoFireDistance = H.D.weapons [H.CurrentWeaponIndex].levels [H.D.weapons [H.CurrentWeaponIndex].currentLevel - 1].funcRange;
				weaponIcon.sprite = H.D.weapons [H.CurrentWeaponIndex].spriteIcon;
			}
		}

		changeTimePassed = 0f;
		changeTimerActive = true;

		OnWeaponChange ();
	}

	/// <summary>
	/// A grenade is only attempted while at least one is left.
	/// </summary>
	public void UseGrenade ()
	{
		if (H.grenadeAmountInGame > 0)
			vp_LocalPlayer.EventHandler.transform.GetComponent<PlayerInput> ().TryGrenade ();
	}
		
	/// <summary>
	/// Runs every frame. Melee shows everything in red and returns, and during a grenade throw the
	/// HUD is left unchanged. Otherwise the fill image shows magazine over capacity, so 15 rounds
	/// in a 30-round magazine gives 0.5, and each number turns red at zero. The icon is red only
	/// when the magazine and the reserve are both empty. The last block keeps each chosen colour
	/// but sets its alpha to the same fixed value.
	/// </summary>
	void UpdateAmmo ()
	{
		if (weaponReloader.melee)
		{
			ammoInternal.color = Color.red;
			ammoMagazine.color = Color.red;
			weaponIcon.color = Color.red;
			return;
		}

		if (weaponReloader.grenade)
			return;
		
		float _magAmmoCount = vp_LocalPlayer.Inventory.GetAmmoInCurrentWeapon ();
		float _internalAmmoCount = 0f;

		if (H.CurrentWeaponIndex.Equals (H.D.primaryWeapon))
		{
			_internalAmmoCount = vp_LocalPlayer.Inventory.GetUnitCount (H.PrimaryUnitType);
			ammoInternal.text = _internalAmmoCount.ToString ();
			float _ammoAmountRatio = _magAmmoCount / H.PrimaryWeaponMagCapacity;
			ammoVisualizer.fillAmount = _ammoAmountRatio;

			if (_internalAmmoCount == 0)
				ammoInternal.color = Color.red;
		    else
				ammoInternal.color = Color.white;
		}

		else if (H.CurrentWeaponIndex.Equals (H.D.secondaryWeapon))
		{
			_internalAmmoCount = vp_LocalPlayer.Inventory.GetUnitCount (H.SecondaryUnitType);
			ammoInternal.text = _internalAmmoCount.ToString ();
			float _ammoAmountRatio = _magAmmoCount / H.SecondaryWeaponMagCapacity;
			ammoVisualizer.fillAmount = _ammoAmountRatio;

			if (_internalAmmoCount == 0)
				ammoInternal.color = Color.red;
			else
				ammoInternal.color = Color.white;
		}


		ammoMagazine.text = _magAmmoCount.ToString ();
		if (_magAmmoCount == 0)
			ammoMagazine.color = Color.red;
		else
			ammoMagazine.color = Color.white;

		if (_magAmmoCount == 0 && _internalAmmoCount == 0)
			weaponIcon.color = Color.red;
		else
			weaponIcon.color = Color.white;

		colorForWeapons = ammoMagazine.color;
		colorForWeapons.a = 0.7058824f;
		ammoMagazine.color = colorForWeapons;

		colorForWeapons = ammoInternal.color;
		colorForWeapons.a = 0.7058824f;
		ammoInternal.color = colorForWeapons;

		colorForWeapons = weaponIcon.color;
		colorForWeapons.a = 0.7058824f;
		weaponIcon.color = colorForWeapons;
	}
	#endregion

	#region Fill Ammo Function

	/// <summary>
	/// UpdateFillAmmoUI sizes the bar from the current reserves first. The scale vector is then
	/// reset to (0, 1, 1), and the next update overwrites only its x. The AmmoFill source is kept
	/// in af.
	/// </summary>
	public void ShowFillAmmoUI (AmmoFill _af)
	{
		float _primCount = vp_LocalPlayer.Inventory.GetInternalUnitBank (H.PrimaryUnitType).Count;
		float _secInternalCount = vp_LocalPlayer.Inventory.GetInternalUnitBank (H.SecondaryUnitType).Count;
		UpdateFillAmmoUI (_primCount, _secInternalCount);
		_fillAmmoFillScale = Vector3.one;
		_fillAmmoFillScale.x = 0f;

		FillAmmoUI.gameObject.SetActive (true);
		af = _af;
	}

	/// <summary>
	/// Child 1 of InteractUI holds the refill prompt: the first child of its child 1 is the fill
	/// image, and its child 2 is the status text.
	/// </summary>
	void InitFillAmmoUI ()
	{
		FillAmmoUI = UICanvas.transform.FindChild ("InteractUI").GetChild (1);
		FillAmmoFill = FillAmmoUI.GetChild (1).GetChild (0).GetComponent<Image> ();
		FillAmmoInfoText = FillAmmoUI.GetChild (2).GetComponent<TextMeshProUGUI> ();
	}

	public void HideFillAmmoUI ()
	{
		FillAmmoUI.gameObject.SetActive (false);
	}

	/// <summary>
	/// The bar shows both reserves together against totalCap. With 60 primary and 30 secondary
	/// units out of a total cap of 180 the ratio is 0.5, the text reads Refilling 50% and the bar
	/// is half wide. At 1 or more the text reads DONE. The ratio is not clamped, so reserves above
	/// the cap widen the bar past full width.
	/// </summary>
	public void UpdateFillAmmoUI (float p, float s)
	{
		float _ratio = (p + s) / totalCap;
		if (_ratio < 1f)
		{
			FillAmmoInfoText.text = "Refilling " + (_ratio * 100).ToString ("F0") + "%";
		}
		else if (_ratio >= 1f)
		{
			FillAmmoInfoText.text = "DONE";
		}

		_fillAmmoFillScale.x = _ratio;
		FillAmmoFill.transform.localScale = _fillAmmoFillScale;

	}
	#endregion

	#region Health and Effects

	void InitHealth ()
	{
		Painkiller_Section_A = UICanvas.transform.FindChild ("Painkiller").gameObject;
		painkillerAmountText = Painkiller_Section_A.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		painkillerAmountText.text = H.painkillerAmountInGame.ToString ();

		painkillerIndicator = UICanvas.transform.FindChild ("PainkillerIndicator").GetComponent<CanvasGroup> ();
		painkillerIndicator.alpha = 0f;

		Health_Section_A = UICanvas.transform.FindChild ("Health").gameObject;
		HealthText = Health_Section_A.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();

		LowHealthSkull = UICanvas.transform.FindChild ("LowHealthSkull").GetComponent<Image> ();
	}

	/// <summary>
	/// Runs every frame. Once the round is decided the skull is hidden at once and nothing else
	/// updates. Otherwise the label shows health rounded and never below 0. Rising above 25 stops
	/// the pulse and raises HealthIsNormal once; dropping to 25 or below starts the pulse and
	/// raises HealthIsLow once.
	/// </summary>
	void UpdateHealth ()
	{
		if (H.ESuccess != H.SuccessTypes.unknown)
		{
			fadeSkull = false;
			StopCoroutine (SkullFadeRepeat ());
			LowHealthSkull.DOKill ();
			LowHealthSkull.DOFade (0f, 0f);
			return;
		}

		HealthText.text = Mathf.Max (0, vp_LocalPlayer.Health).ToString ("F0");

		// The recovery check comes before the fadeSkull early return, so a pulsing skull can still
		// be stopped.
		if (vp_LocalPlayer.Health > 25f && fadeSkull)
		{
			fadeSkull = false;
			StopCoroutine (SkullFadeRepeat ());
			LowHealthSkull.DOKill ();
			LowHealthSkull.DOFade (0f, 0.5f);
			if (HealthIsNormal != null)
				HealthIsNormal ();
		}

		if (fadeSkull)
			return;

		if (vp_LocalPlayer.Health <= 25f && !fadeSkull)
		{
			fadeSkull = true;
			StartCoroutine (SkullFadeRepeat ());
			if (HealthIsLow != null)
				HealthIsLow ();
		}
	}

	/// <summary>
	/// Pulses the skull alpha between 80/255 and 20/255, one second each way, until fadeSkull is
	/// cleared; the flag is checked only after each full two-second cycle.
	/// </summary>
	IEnumerator SkullFadeRepeat ()
	{
		while (fadeSkull)
		{
			LowHealthSkull.DOFade (80f/255f, 1f);
			yield return new WaitForSeconds (1f);
			LowHealthSkull.DOFade (20f/255f, 1f);
			yield return new WaitForSeconds (1f);
		}
	}

	/// <summary>
	/// Slows the Root clock to a fifth of normal speed for two seconds. The pending reset is
	/// cancelled first, so repeated calls extend the slow motion to two seconds after the latest
	/// one.
	/// </summary>
	void SlowTime()
	{
		CancelInvoke ("ResetTime");
		RootClock.localTimeScale = 0.2F;
		Invoke ("ResetTime", 2F);
	}

	void ResetTime()
	{
		RootClock.localTimeScale = 1F;
	}

	/// <summary>
	/// Needs at least one painkiller. It records the use, shows a type 0 down notification, adds 20
	/// health, updates the count and plays the vignette, indicator and slow-motion effects. The
	/// vignette starts fading out after 0.5 seconds over 3 seconds, and the indicator after 0.2
	/// seconds over 0.75.
	/// </summary>
	public void Painkiller()
	{
		if (H.painkillerAmountInGame > 0)
		{
			H.statsGameplay.painkillerUsed++;
			GenericDown (0, 0, 0, false);
			vp_LocalPlayer.Health += 20;
			H.painkillerAmountInGame -= 1;
			painkillerAmountText.text = H.painkillerAmountInGame.ToString ();
			StartVignetting ();
			StartPainkillerIndicator ();
			SlowTime();
			Invoke ("StopVignetting", 0.5f);
			Invoke ("StopPainkillerIndicator", 0.2f);
		}
	}

	void InitVignette ()
	{
		Vignette_Section = UICanvas.transform.FindChild ("Vignette").gameObject;
		vignette = Vignette_Section.GetComponent<Image> ();
	}

	/// <summary>
	/// Killing the running fade first lets a new painkiller cut off the previous fade-out.
	/// </summary>
	void StartVignetting ()
	{
		vignette.DOKill ();
		vignette.DOFade (1f, 0.25f);
	}

	void StopVignetting ()
	{
		vignette.DOFade (0f, 3f);
	}

	void StartPainkillerIndicator ()
	{
		painkillerIndicator.DOKill ();
		painkillerIndicator.DOFade (0.45f, 0.2f);
	}

	void StopPainkillerIndicator ()
	{
		painkillerIndicator.DOFade (0f, 0.75f);
	}

	#endregion

	#region Score and Money

	void InitMoney ()
	{
		Money_Section_A = UICanvas.transform.FindChild ("Money").gameObject;
		MoneyText = Money_Section_A.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		MoneyText.text = "0";
	}

	IEnumerator UpdateMoneyText()
	{
		while (IsUpdateMoneyText)
		{
			MoneyText.text = money.ToString ();
			yield return null;
		}
	}

	/// <summary>
	/// Counts the money label from its current value to moneyAmount over 0.5 seconds.
	/// UpdateMoneyText copies money into the label every frame until vp_Timer clears the flag after
	/// the same half second.
	/// </summary>
	void SetMoneyText(int moneyAmount)
	{
		prevMoney = money;
		IsUpdateMoneyText = true;
		StartCoroutine (UpdateMoneyText ());
		// The getter reads prevMoney, captured above, and the setter writes money, so the tween
		// runs from the old amount to the new one without feeding its own start value.
		DOTween.To (()=> prevMoney, x => money = x, moneyAmount, 0.5f);
		vp_Timer.In (0.5f, delegate {
			IsUpdateMoneyText = false;
		});
	}

	#endregion

	#region Damage Effects
	void InitDamageEffect ()
	{
        Damage_Section_A = UICanvas.transform.FindChild("DamageEffect").gameObject;
        damageEffect = Damage_Section_A.transform.GetComponent<Image>();
		timePassedAfterDamage = 0.0f;
		tmpColor = Color.white;
		tmpColor.a = 0f;
		damageEffect.color = tmpColor;
	}

	/// <summary>
	/// Fades the damage tint linearly from full to clear over two seconds: alpha is 1 - t / 2, so
	/// 0.5 seconds after a hit it is 0.75.
	/// </summary>
	void UpdateDamageEffect ()
	{
		if (countDamageTimer)
		{
			timePassedAfterDamage += Time.deltaTime;
			if (timePassedAfterDamage >= 2f)
			{
				countDamageTimer = false;
			}
			tmpColor.a = 1.0f - timePassedAfterDamage / 2f;
			damageEffect.color = tmpColor;
		}
	}

	/// <summary>
	/// A new hit restarts the fade from full opacity even while the previous one is running; the
	/// image check skips the colour write while no image is set.
	/// </summary>
	public void Damage ()
	{
		timePassedAfterDamage = 0.0f;
		countDamageTimer = true;
		tmpColor.a = 1f;
		if (damageEffect)
			damageEffect.color = tmpColor;
	}

	#endregion

	#region Splatter Effects

	/// <summary>
	/// Every child of Splatters must carry a CanvasGroup; all of them start invisible.
	/// </summary>
	void InitSplatterImages()
	{
		Transform _obj = UICanvas.transform.FindChild ("Splatters");
		splatters = new CanvasGroup[_obj.childCount];
		for (int i = 0; i < _obj.childCount; i++)
		{
			splatters [i] = _obj.GetChild (i).GetComponent<CanvasGroup> ();
			splatters [i].alpha = 0f;
		}
	}

	/// <summary>
	/// Picks one splatter at random; Random.Range with integers excludes the upper bound, so every
	/// index from 0 to Length - 1 can come up.
	/// </summary>
	public void ShowSplatter ()
	{
		int _x = Random.Range (0, splatters.Length);
		StartCoroutine (SplatterEnum (splatters [_x]));
	}

	/// <summary>
	/// Shows the splatter at full alpha instantly, holds one second, then fades it out over 1.2
	/// seconds. Killing earlier tweens lets the same splatter be reused while it is still fading.
	/// </summary>
	IEnumerator SplatterEnum (CanvasGroup cg)
	{
		cg.DOKill ();
		cg.DOFade (1f, 0f);
		yield return new WaitForSeconds (1f);
		cg.DOFade (0f, 1.2f);
	}
	#endregion

	#region Tooltip

	void InitModularToolTip()
	{
		modularTooltip = UICanvas.transform.FindChild ("ModularTooltip");
	}
	/// <summary>
	/// The icon and the text sit at fixed nested paths under the tooltip's first child; a null
	/// sprite hides the icon and shows the text alone.
	/// </summary>
	public void ShowTooltip(string _text, Sprite _iconSprite = null)
	{
		Image _tooltipImage = modularTooltip.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>();
		Text _tooltipText = modularTooltip.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>();

		if (_iconSprite == null)
		{
			_tooltipImage.gameObject.SetActive(false);
		}
		else
		{
			_tooltipImage.sprite = _iconSprite;
			_tooltipImage.gameObject.SetActive(true);
		}

		_tooltipText.text = _text;
		modularTooltip.gameObject.SetActive(true);
	}

	public void DisableTooltip()
	{
		modularTooltip.gameObject.SetActive(false);
	}
	#endregion

	#region Mission Functions

	#region Power

	/// <summary>
	/// Mission panels are fixed children of MissionNotifications: 1 assault, 2 defend, 3 supply, 4
	/// power, 5 destroy, 6 sentinel and 7 arena. Each mission starter, this one included, caches
	/// its panel, sets the starting values and runs the shared intro. Power starts at 40 percent.
	/// </summary>
	public void Power ()
	{
		PowerParent = MissionNotifications.transform.GetChild (4).gameObject;
		PowerStart = PowerParent.transform.GetChild (0).gameObject;
		PowerInfo = PowerParent.transform.GetChild(1).gameObject;
		PowerInfoHeader = PowerInfo.transform.GetChild(0).GetComponent<TextMeshProUGUI> ();
		PowerHeader ("Find Gasoline Container");
		PowerBarFill = PowerInfo.transform.GetChild (1).GetChild (0).GetChild (0).GetComponent<RectTransform>();
		powerPercentage = 40f;
		UpdatePowerBar();
		StartCoroutine (PowerEnum ());
		StartCoroutine (DecreasePowerPercentageEnum ());
	}

	/// <summary>
	/// After a four-second grace period the bar drains by half a percent per second of
	/// Time.deltaTime and never falls below 14, so from 40 it reaches the floor after 52 seconds.
	/// The drain stops when the round is decided.
	/// </summary>
	IEnumerator DecreasePowerPercentageEnum ()
	{
		yield return new WaitForSeconds (4f);
		while (H.ESuccess == H.SuccessTypes.unknown)
		{
			powerPercentage = powerPercentage - Time.deltaTime * 0.5f;
			if (powerPercentage < 14f)
				powerPercentage = 14f;
			UpdatePowerBar ();
			yield return null;
		}
	}

	public void PowerHeader (string txt)
	{
		PowerInfoHeader.text = txt;
	}

	/// <summary>
	/// Intro shared by every mission. It waits one frame and activates the panels, then after 1
	/// second fades the start banner in over 1 second and holds it for 2 seconds. The banner fades
	/// out in 0.5 seconds and is deactivated, and half a second later the info panel fades in. The
	/// info panel is fully visible about five seconds after the call.
	/// </summary>
	IEnumerator PowerEnum ()
	{
		yield return null;
		PowerParent.SetActive (true);
		PowerStart.SetActive (true);
		PowerInfo.SetActive (true);
		yield return new WaitForSeconds (1f);
		PowerStart.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
		yield return new WaitForSeconds (2f);
		PowerStart.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		PowerStart.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		PowerInfo.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
	}

	/// <summary>
	/// The fill's right anchor is set to percentage / 100 at once, so 40 percent puts it at 0.4 of
	/// the bar; offsetMax then keeps a one-unit inset from the anchored corner.
	/// </summary>
	public void UpdatePowerBar ()
	{
		PowerBarFill.DOAnchorMax(new Vector2(powerPercentage/100f, 1f), 0f);
		PowerBarFill.offsetMax = new Vector2(-1f, -1f);
	}
		

	#endregion

	#region Destroy

	/// <summary>
	/// Starts the remaining counter at 4.
	/// </summary>
	public void Destroy ()
	{
		DestroyParent = MissionNotifications.transform.GetChild (5).gameObject;
		DestroyStart = DestroyParent.transform.GetChild (0).gameObject;
		DestroyInfo = DestroyParent.transform.GetChild(1).gameObject;
		DestroyCount = DestroyInfo.transform.GetChild(1).GetChild(2).GetComponent<TextMeshProUGUI>();
		UpdateDestroyCount(4);
		StartCoroutine (DestroyEnum());
	}

	public void UpdateDestroyCount(int remaining)
	{
		DestroyCount.text = (remaining).ToString();
	}

	IEnumerator DestroyEnum()
	{
		yield return null;
		DestroyParent.SetActive (true);
		DestroyStart.SetActive (true);
		DestroyInfo.SetActive (true);
		yield return new WaitForSeconds (1f);
		DestroyStart.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
		yield return new WaitForSeconds (2f);
		DestroyStart.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		DestroyStart.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		DestroyInfo.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
	}
	#endregion

	#region Supply
	/// <summary>
	/// Starts at 4 crates in the seeking state.
	/// </summary>
	public void Supply ()
	{
		SupplyParent = MissionNotifications.transform.GetChild (3).gameObject;
		SupplyStart = SupplyParent.transform.GetChild (0).gameObject;
		SupplyInfo = SupplyParent.transform.GetChild(1).gameObject;
		SupplyInfoHeader = SupplyInfo.transform.GetChild (0).GetComponent<TextMeshProUGUI> ();
		SupplyCount = SupplyInfo.transform.GetChild(1).GetChild(2).GetComponent<TextMeshProUGUI>();
		UpdateSupplyCount (4, true);
		StartCoroutine (SupplyEnum());
	}

	IEnumerator SupplyEnum()
	{
		yield return null;
		SupplyParent.SetActive (true);
		SupplyStart.SetActive (true);
		SupplyInfo.SetActive (true);
		yield return new WaitForSeconds (1f);
		SupplyStart.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
		yield return new WaitForSeconds (2f);
		SupplyStart.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		SupplyStart.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		SupplyInfo.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
	}

	/// <summary>
	/// isSeeking picks the header: find a crate while true, deliver it while false.
	/// </summary>
	public void UpdateSupplyCount(int amount, bool isSeeking)
	{
		if (isSeeking)
		{
			SupplyInfoHeader.text = "Find Supply Crate";
		}
		else
		{
			SupplyInfoHeader.text = "Deliver Crate to Gathering Point";
		}
		SupplyCount.text = (amount).ToString();
	}
	#endregion

	#region Sentinel Functions

	/// <summary>
	/// Shows the formatted starting time at once; the countdown begins only after the intro in
	/// SentinelEnum.
	/// </summary>
	public void Sentinel (float timer)
	{
		SentinelParent = MissionNotifications.transform.GetChild (6).gameObject;
		SentinelStart = SentinelParent.transform.GetChild (0).gameObject;
		SentinelInfo = SentinelParent.transform.GetChild (1).gameObject;
		SentinelCount = SentinelInfo.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		SentinelCount.text = FormatSeconds (timer);
		StartCoroutine (SentinelEnum(timer));
	}

	IEnumerator SentinelEnum (float sentinelTimer)
	{
		yield return null;
		SentinelParent.SetActive (true);
		SentinelStart.SetActive (true);
		SentinelInfo.SetActive (true);
		yield return new WaitForSeconds (1f);
		SentinelStart.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
		yield return new WaitForSeconds (2f);
		SentinelStart.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		SentinelStart.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		SentinelInfo.GetComponent<CanvasGroup> ().DOFade (1f, 1f);

		StartCoroutine (SentinelTimerEnum(sentinelTimer));
	}

	/// <summary>
	/// Counts down only while not paused and ends when the round is decided. Reaching zero ends the
	/// round as a success; StartEndGameSequence sets H.ESuccess at once, so the loop exits at its
	/// next check.
	/// </summary>
	IEnumerator SentinelTimerEnum (float sentinelTimer)
	{
		yield return null;
		while (H.ESuccess == H.SuccessTypes.unknown)
		{
			if (!H.Paused)
			{
				sentinelTimer -= Time.deltaTime;
				SentinelCount.text = FormatSeconds (sentinelTimer);
				if (isSentinelTimeUp (sentinelTimer))
				{
					StartEndGameSequence (true, string.Empty);
				}
				yield return null;
			}
			else
			{
				yield return null;
			}
		}
	}

	bool isSentinelTimeUp ( float s)
	{
		if (s <= 0f)
			return true;
		return false;
	}
		
	public void SentinelEntranceWarning ()
	{

	}
	#endregion

	#region Defend Functions
	/// <summary>
	/// Mirrors the sentinel mission: the same formatting, the same intro, and success when the
	/// countdown runs out.
	/// </summary>
	public void Defend (float timer)
	{
		DefendParent = MissionNotifications.transform.GetChild (2).gameObject;
		DefendStart = DefendParent.transform.GetChild (0).gameObject;
		DefendInfo = DefendParent.transform.GetChild (1).gameObject;
		DefendCount = DefendInfo.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		DefendCount.text = FormatSeconds (timer);
		StartCoroutine (DefendEnum (timer));
	}

	IEnumerator DefendEnum (float defendTimer)
	{
		yield return null;
		DefendParent.SetActive (true);
		DefendStart.SetActive (true);
		DefendInfo.SetActive (true);
		yield return new WaitForSeconds (1f);
		DefendStart.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
		yield return new WaitForSeconds (2f);
		DefendStart.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		DefendStart.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		DefendInfo.GetComponent<CanvasGroup> ().DOFade (1f, 1f);

		StartCoroutine (DefendTimerEnum(defendTimer));
	}

	IEnumerator DefendTimerEnum (float defendTimer)
	{
		yield return null;
		while (H.ESuccess == H.SuccessTypes.unknown)
		{
			if (!H.Paused)
			{
				defendTimer -= Time.deltaTime;
				DefendCount.text = FormatSeconds (defendTimer);
				if (isDefendTimeUp (defendTimer))
				{
					StartEndGameSequence (true, string.Empty);
				}
				yield return null;
			}
			else
			{
				yield return null;
			}
		}
	}


	bool isDefendTimeUp ( float s)
	{
		if (s <= 0f)
			return true;
		return false;
	}
		
	#endregion

	/// <summary>
	/// Formats seconds, rounded up to whole seconds, as "0M:SS" for timers under ten minutes, for
	/// example 75 seconds gives "01:15" and 74.2 seconds too.
	/// </summary>
	string FormatSeconds (float seconds)
	{
		float _seconds = Mathf.CeilToInt (seconds);
		float _minutes = (int)_seconds / 60;

		// _minutes was taken from the rounded total first, so this loop only trims the seconds:
		// 125 seconds gives 2 minutes and 5 seconds, shown as 02:05.
		while (_seconds > 59f)
		{
			_seconds -= 60f;
		}

		if (_seconds < 10)
			return "0" + _minutes.ToString ("F0") + ":0" + _seconds.ToString ("F0");
		else
			return "0" + (int)_minutes + ":" + _seconds.ToString ("F0");
	}

	#region Assault
	/// <summary>
	/// killCount is shown as given; UpdateAssaultCount replaces it later.
	/// </summary>
	public void Assault (int killCount)
	{
		AssaultParent = MissionNotifications.transform.GetChild (1).gameObject;
		AssaultStart = AssaultParent.transform.GetChild (0).gameObject;
		AssaultInfo = AssaultParent.transform.GetChild (1).gameObject;
		AssaultCount = AssaultInfo.transform.GetChild (1).GetChild (2).GetComponent<TextMeshProUGUI> ();
		AssaultCount.text = killCount.ToString ();
		StartCoroutine (AssaultEnum ());
	}

	IEnumerator AssaultEnum ()
	{
		yield return null;
		AssaultParent.SetActive (true);
		AssaultStart.SetActive (true);
		AssaultInfo.SetActive (true);
		yield return new WaitForSeconds (1f);
		AssaultStart.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
		yield return new WaitForSeconds (2f);
		AssaultStart.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (0.5f);
		AssaultStart.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		AssaultInfo.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
	}

	public void UpdateAssaultCount (int _var)
	{
		AssaultCount.text = _var.ToString();
	}

	void HideAssaultUI ()
	{
		AssaultParent.SetActive(false);
	}
	#endregion

	#region Arena

	/// <summary>
	/// Arena panel children: 0 is the info panel with score and wave, 1 the wave-start banner with
	/// its countdown text, and 2 the wave-survived banner.
	/// </summary>
	public void Arena ()
	{
		ArenaParent = MissionNotifications.transform.GetChild (7).gameObject;
		ArenaInfo = ArenaParent.transform.GetChild (0).gameObject;
		ArenaWaveStart = ArenaParent.transform.GetChild (1).gameObject;
		ArenaWaveSurvived = ArenaParent.transform.GetChild (2).gameObject;
		ArenaWaveStartText = ArenaWaveStart.transform.GetChild (0).GetComponent<TextMeshProUGUI> ();
		ArenaScoreText = ArenaInfo.transform.GetChild (0).GetChild (1).GetComponent<TextMeshProUGUI> ();
		ArenaWaveText = ArenaInfo.transform.GetChild (1).GetChild (1).GetComponent<TextMeshProUGUI> ();
		ArenaWaveText.text = "1";
		ArenaCountDownText = ArenaWaveStart.transform.GetChild (1).GetComponent<TextMeshProUGUI> ();
		ArenaSurvivedText = ArenaWaveSurvived.transform.GetChild (0).GetComponent<TextMeshProUGUI> ();

		StartCoroutine (ArenaEnum ());
	}

	/// <summary>
	/// All three panels are activated at once and revealed by fading their CanvasGroups. The first
	/// wave counts down 3, 2, 1, 0 in one-second steps, then the banner fades and the info panel
	/// fades back in a second later.
	/// </summary>
	IEnumerator ArenaEnum ()
	{
		yield return null;
		ArenaParent.SetActive (true);
		ArenaInfo.SetActive (true);
		ArenaWaveStart.SetActive (true);
		ArenaWaveSurvived.SetActive (true);
		yield return new WaitForSeconds (1f);

		ArenaWaveStartText.text = "Wave 1";
		ArenaCountDownText.text = "3";

		ArenaWaveStart.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
		yield return new WaitForSeconds (1f);
		ArenaCountDownText.text = "2";
		yield return new WaitForSeconds (1f);
		ArenaCountDownText.text = "1";
		yield return new WaitForSeconds (1f);
		ArenaCountDownText.text = "0";
		ArenaWaveStart.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (1f);
		ArenaInfo.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
	}

	/// <summary>
	/// Adds 40 or 30 points with equal odds: Random.Range(0, 100) yields 0 to 99, and 50 of those
	/// are below 50.
	/// </summary>
	public void UpdateArenaScore ()
	{
		StopCoroutine (ArenaScoreUpdateEnum ());
		prevArenaScore = arenaScore;
		if (Random.Range (0, 100) < 50)
			arenaScore += 40;
		else
			arenaScore += 30;

		// The getter and the setter both use prevArenaScore, so it is the animated value and
		// arenaScore is the target; ArenaScoreUpdateEnum writes it to the label each frame.
		DOTween.To (()=> prevArenaScore, x => prevArenaScore = x, arenaScore, 1f);
		StartCoroutine (ArenaScoreUpdateEnum ());
	}

	/// <summary>
	/// Stops once the animated value reaches the target.
	/// </summary>
	IEnumerator ArenaScoreUpdateEnum ()
	{
		ArenaScoreText.text = prevArenaScore.ToString ("F0");
		while (prevArenaScore < arenaScore)
		{
			yield return null;
			ArenaScoreText.text = prevArenaScore.ToString ("F0");
		}
	}

	/// <summary>
	/// Expects H.statsArena.waveLevel to hold the new wave already: the survived text shows
	/// waveLevel - 1 and the next countdown shows waveLevel.
	/// </summary>
	public void WaveSurvived ()
	{
		StartCoroutine (WaveSurvivedEnum ());
		ArenaWaveText.text = (H.statsArena.waveLevel).ToString ();
	}

	IEnumerator WaveSurvivedEnum ()
	{
		ArenaInfo.GetComponent<CanvasGroup> ().DOFade (0f, 1f);
		ArenaSurvivedText.text = "Wave " + (H.statsArena.waveLevel - 1).ToString () + " Survived";
		ArenaWaveSurvived.GetComponent<CanvasGroup> ().DOFade (1f, 0.5f);

		yield return new WaitForSeconds (2f);
		ArenaWaveSurvived.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		ArenaWaveStartText.text = "Wave " + (H.statsArena.waveLevel).ToString ();
		ArenaCountDownText.text = "3";
		ArenaWaveStart.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
		yield return new WaitForSeconds (1f);
		ArenaCountDownText.text = "2";
		yield return new WaitForSeconds (1f);
		ArenaCountDownText.text = "1";
		yield return new WaitForSeconds (1f);
		ArenaCountDownText.text = "0";
		ArenaWaveStart.GetComponent<CanvasGroup> ().DOFade (0f, 0.5f);
		yield return new WaitForSeconds (1f);
		ArenaInfo.GetComponent<CanvasGroup> ().DOFade (1f, 1f);
	}
	#endregion

	#endregion

	#region Change Generic Info Text

	/// <summary>
	/// GenericInfos child 0 holds the three up slots and child 1 the three down slots. Their scene
	/// positions are copied into the static GenericInfo fields before any slot's Init runs.
	/// </summary>
	void InitGenericInfoText()
	{
		Generic_Section_A = UICanvas.transform.FindChild("GenericInfos").gameObject;

		GenericInfos = UICanvas.transform.FindChild ("GenericInfos");
		genericUp = new RectTransform[3];
		genericUp [0] = GenericInfos.GetChild (0).GetChild (0).GetComponent<RectTransform> ();
		genericUp [1] = GenericInfos.GetChild (0).GetChild (1).GetComponent<RectTransform> ();
		genericUp [2] = GenericInfos.GetChild (0).GetChild (2).GetComponent<RectTransform> ();

		genericDown = new RectTransform[3];
		genericDown [0] = GenericInfos.GetChild (1).GetChild (0).GetComponent<RectTransform> ();
		genericDown [1] = GenericInfos.GetChild (1).GetChild (1).GetComponent<RectTransform> ();
		genericDown [2] = GenericInfos.GetChild (1).GetChild (2).GetComponent<RectTransform> ();

        GenericInfo.downTopPos = genericDown[0].position;
		GenericInfo.downMiddlePos = genericDown[1].position;
		GenericInfo.downBottomPos = genericDown[2].position;

		GenericInfo.upPos = genericUp[0].position;
		GenericInfo.healthIcon = genericHealthIcon;

		genericDowns = new GenericDown[3];
		genericUps = new GenericUp[3];
		for (int i = 0; i < 3; i++)
		{
			genericDowns[i] = new GenericDown ();
			genericUps [i] = new GenericUp ();
		}
		genericDowns [0].Init (genericDown [0]);
		genericDowns [1].Init (genericDown [1]);
		genericDowns [2].Init (genericDown [2]);

		genericUps [0].Init (genericUp [0]);
		genericUps [1].Init (genericUp [1]);
		genericUps [2].Init (genericUp [2]);
	}

	/// <summary>
	/// Shows a down notification. A free slot from GetDownFromPool is reset, shown and tweened
	/// while the other two are pushed up. When all three are busy, the slot whose posIndex is 0 is
	/// reused the same way.
	/// </summary>
	public void GenericDown (int type, int amount, int index, bool isFull)
	{
		GenericDown _var = GetDownFromPool ();
		if (_var == null)
		{
			for (int i = 0; i < 3; i++)
			{
				if (genericDowns [i].posIndex == 0)
				{
					switch (i)
					{
					case 0:
						genericDowns [0].Reset ();
						genericDowns [1].PushUp ();
						genericDowns [2].PushUp ();

						genericDowns [0].Show (type, amount, index, isFull);
						StartCoroutine (DownTween (genericDowns [0]));
						break;
					case 1:
						genericDowns [1].Reset ();
						genericDowns [0].PushUp ();
						genericDowns [2].PushUp ();

						genericDowns [1].Show (type, amount, index, isFull);
						StartCoroutine (DownTween (genericDowns [1]));
						break;
					case 2:
						genericDowns [2].Reset ();
						genericDowns [1].PushUp ();
						genericDowns [0].PushUp ();

						genericDowns [2].Show (type, amount, index, isFull);
						StartCoroutine (DownTween (genericDowns [2]));
						break;
					}
				}
			}
		}
		else
		{
			// lastDownIndex was just set by GetDownFromPool to the free slot's index; that slot is
			// refilled and the other two are pushed up.
			switch (lastDownIndex)
			{
			case 0:
				genericDowns [0].Reset ();
				genericDowns [1].PushUp ();
				genericDowns [2].PushUp ();

				genericDowns [0].Show (type, amount, index, isFull);
				StartCoroutine (DownTween (genericDowns [0]));
				break;
			case 1:
				genericDowns [1].Reset ();
				genericDowns [2].PushUp ();
				genericDowns [0].PushUp ();

				genericDowns [1].Show (type, amount, index, isFull);
				StartCoroutine (DownTween (genericDowns [1]));
				break;
			case 2:
				genericDowns [2].Reset ();
				genericDowns [0].PushUp ();
				genericDowns [1].PushUp ();

				genericDowns [2].Show (type, amount, index, isFull);
				StartCoroutine (DownTween (genericDowns [2]));
				break;

			}
		}
	}

	/// <summary>
	/// Up notifications always get a slot: GetUpFromPool falls back to a random busy one, which is
	/// then reset and restarted.
	/// </summary>
	public void GenericUp (int type, int msgType, int moneyAmount)
	{
		GenericUp _var = GetUpFromPool ();
		_var.available = false;
		_var.Reset ();
		_var.Show (type, msgType, moneyAmount);
		StartCoroutine (UpTween (_var, moneyAmount));
	}

    /// <summary>
    /// Fades in over 0.2 seconds, scales to full size, holds 1.3 seconds, then drifts up while
    /// fading over 1.5 seconds. At 2.1 seconds after the start the amount is added to
    /// preCalculatedMoney and the money label counts toward it. The slot is free again after 2.9
    /// seconds.
    /// </summary>
    IEnumerator UpTween (GenericUp u, int moneyAmount)
	{
        u.canv.DOFade(1f, 0.2f);
        yield return new WaitForSeconds(0.1f);
        u.rect.DOScale(Vector3.one, 0.2f);
        yield return new WaitForSeconds(1.3f);
        // Moves 40 world units up from the slot's current position.
        u.rect.DOMoveY(u.rect.position.y + 40f, 1.5f);
        u.canv.DOFade(0f, 1.5f);
        yield return new WaitForSeconds(0.7f);
        preCalculatedMoney += moneyAmount;

        SetMoneyText(preCalculatedMoney);
        yield return new WaitForSeconds(0.8f);
        u.available = true;
    }

    /// <summary>
    /// Keeps the slot busy for about four seconds: visible after 0.1 seconds, and fading out from
    /// the 2-second mark over 2 more.
    /// </summary>
    IEnumerator DownTween(GenericDown d)
	{
		d.available = false;
		d.canv.DOFade (1f, 0.1f);
		yield return new WaitForSeconds (2f);
		d.canv.DOFade (0f, 2f);
		yield return new WaitForSeconds (2);
		d.available = true;
	}

	/// <summary>
	/// Marks the first free slot as busy and returns it; with none free it returns one of the three
	/// at random without marking it, and GenericUp then marks it.
	/// </summary>
	GenericUp GetUpFromPool()
	{
		for (int i = 0; i < 3; i++)
		{
			if (genericUps[i].available)
			{
				genericUps [i].available = false;
				return genericUps [i];
			}
		}
		return genericUps [Random.Range (0, 3)];
	}

	/// <summary>
	/// Returns null when all three slots are busy; otherwise it records the slot's index in
	/// lastDownIndex for GenericDown.
	/// </summary>
	GenericDown GetDownFromPool()
	{
		for (int i = 0; i < 3; i++)
		{
			if (genericDowns[i].available)
			{
				lastDownIndex = i;
				genericDowns [i].available = false;
				return genericDowns [i];
			}
		}
		return null;
	}
		

	#endregion

	#region Money Pickup Functions
	/// <summary>
	/// Each Register call adds one more subscription, so registering the same pickup twice shows
	/// two notifications per event.
	/// </summary>
	public void RegisterAmmoPickup (Pickup _var)
	{
		_var.OnAmmoPickup += OnAmmoPickup;
	}

	public void UnRegisterAmmoPickup (Pickup _var)
	{
		_var.OnAmmoPickup -= OnAmmoPickup;
	}

	/// <summary>
	/// index 0 means the primary ammo type and 1 the secondary; the notification is flagged full
	/// when that reserve equals its cap. Any other index leaves the flag false.
	/// </summary>
	void OnAmmoPickup (int amount, int index)
	{
		bool _fullCap = false;
		switch (index)
		{
		case 0:
			if (vp_LocalPlayer.Inventory.GetUnitCount (H.PrimaryUnitType) == vp_LocalPlayer.Inventory.GetItemCap (H.PrimaryUnitType))
				_fullCap = true;
			else
				_fullCap = false;
			break;

		case 1:
			if (vp_LocalPlayer.Inventory.GetUnitCount (H.SecondaryUnitType) == vp_LocalPlayer.Inventory.GetItemCap (H.SecondaryUnitType))
				_fullCap = true;
			else
				_fullCap = false;
			break;
		}
		GenericDown (1, amount, index, _fullCap);
	}

	public void RegisterMoneyPickup (Pickup _var)
	{
		_var.OnMoneyPickup += OnMoneyPickup;
	}

	public void UnRegisterMoneyPickup (Pickup _var)
	{
		_var.OnMoneyPickup -= OnMoneyPickup;
	}

	/// <summary>
	/// Money rewards come from the level table for H.PlayerLevel and H.Difficulty; pickups use up
	/// notification type 1 and headshot kills type 0.
	/// </summary>
	void OnMoneyPickup ()
	{
        GenericUp(1, 0, H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].moneyPickup);
	}
		
	public void OnHeadshotKill ()
	{
		GenericUp(0, 0, H.D.levels[H.PlayerLevel].difficulty[H.Difficulty].moneyHeadshot);
	}
	#endregion

	#region End Game


	/// <summary>
	/// EndGame children: 0 is the accomplished banner, 1 the failed banner and 2 the results
	/// screen. On the results screen, child 0 holds the header, the upper money panel at its child
	/// 1 and the lower score panel at its child 2. Children 1 to 4 of the results screen are Retry,
	/// End Game, Continue and Double. Everything starts hidden.
	/// </summary>
	void InitEndGame ()
	{
		EndParent = UICanvas.transform.FindChild ("EndGame").gameObject;
		Accomplished = EndParent.transform.GetChild (0).gameObject;
		Failed = EndParent.transform.GetChild (1).gameObject;
		EndScreen = EndParent.transform.GetChild (2).gameObject;

		EndHeader = EndScreen.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>();
		EndDown = EndScreen.transform.GetChild(0).GetChild(2).GetComponent<RectTransform> ();
		EndDownResultLabel = EndDown.transform.GetChild (7).GetComponent<RectTransform> ();
		EndDownResultAmount = EndDown.transform.GetChild (8).GetComponent<RectTransform> ();
		EndDownXPLabel = EndDown.transform.GetChild (9).GetComponent<RectTransform> ();
		EndDownXPAmount = EndDown.transform.GetChild (10).GetComponent<RectTransform> ();

		EndDownEntry1 = EndDown.transform.GetChild (2).GetComponent<RectTransform> ();
		EndDownEntry2 = EndDown.transform.GetChild (3).GetComponent<RectTransform> ();
		EndDownEntry3 = EndDown.transform.GetChild (4).GetComponent<RectTransform> ();
		EndDownEntry4 = EndDown.transform.GetChild (5).GetComponent<RectTransform> ();

		EndDownEntry1Amount = EndDownEntry1.transform.GetChild (1).GetComponent<TextMeshProUGUI> ();
		EndDownEntry2Amount = EndDownEntry2.transform.GetChild (1).GetComponent<TextMeshProUGUI> ();
		EndDownEntry3Amount = EndDownEntry3.transform.GetChild (1).GetComponent<TextMeshProUGUI> ();
		EndDownEntry4Amount = EndDownEntry4.transform.GetChild (1).GetComponent<TextMeshProUGUI> ();

		EndUp = EndScreen.transform.GetChild(0).GetChild(1).GetComponent<RectTransform> ();
		EndUpResult = EndUp.transform.GetChild (1).GetComponent<RectTransform> ();
		EndUpEntries = EndUp.transform.GetChild (0).GetComponent<RectTransform> ();
		EndUpEntry1 = EndUpEntries.transform.GetChild (0).GetComponent<RectTransform> ();
		EndUpEntry2 = EndUpEntries.transform.GetChild (1).GetComponent<RectTransform> ();
		EndUpEntry3 = EndUpEntries.transform.GetChild (2).GetComponent<RectTransform> ();
		EndUpEntry4 = EndUpEntries.transform.GetChild (3).GetComponent<RectTransform> ();

		EndUpEntry1Amount = EndUpEntry1.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		EndUpEntry2Amount = EndUpEntry2.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		EndUpEntry3Amount = EndUpEntry3.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		EndUpEntry4Amount = EndUpEntry4.transform.GetChild (1).GetChild (0).GetComponent<TextMeshProUGUI> ();
		EndUpResultAmount = EndUpResult.transform.GetChild (2).GetChild (1).GetComponent<TextMeshProUGUI> ();
		EndSingleBooster = EndUpResult.transform.GetChild (0).GetComponent<RectTransform> ();
		EndDoubleBooster = EndUpResult.transform.GetChild (1).GetComponent<RectTransform> ();
		EndSingleBoosterText = EndSingleBooster.GetComponent<TextMeshProUGUI> ();
		EndDoubleBoosterTextUp = EndDoubleBooster.transform.GetChild (0).GetComponent<TextMeshProUGUI> ();
		EndDoubleBoosterTextDown = EndDoubleBooster.transform.GetChild (1).GetComponent<TextMeshProUGUI> ();

		Acc_BG = Accomplished.transform.GetChild (0).GetComponent<RectTransform> ();
		Acc_Text = Acc_BG.transform.GetChild (0).GetComponent<RectTransform> ();
		Acc_Stars = Acc_BG.transform.GetChild (1).GetComponent<RectTransform> ();
		Star_L1 = Acc_Stars.transform.GetChild (0).GetComponent<RectTransform> ();
		Star_R1 = Acc_Stars.transform.GetChild (1).GetComponent<RectTransform> ();
		Failed_BG = Failed.transform.GetChild (0).GetComponent<RectTransform> ();
		Failed_TextGO = Failed_BG.transform.GetChild (0).gameObject;
		Failed_TextRect = Failed_TextGO.transform.GetChild (1).GetComponent<RectTransform> ();

		Accomplished.SetActive (false);
		Failed.SetActive (false);
		EndScreen.SetActive (false);
		EndParent.SetActive (false);
		Failed_TextGO.SetActive (false);
		Failed_TextRect.GetComponent<CanvasGroup> ().alpha = 0;
		Failed_BG.gameObject.SetActive (false);

		RetryBTN = EndScreen.transform.GetChild (1).GetComponent<Button>();
		EndGameBTN = EndScreen.transform.GetChild (2).GetComponent<Button>();
		ContinueBTN = EndScreen.transform.GetChild (3).GetComponent<Button>();
		DoubleBTN = EndScreen.transform.GetChild (4).GetComponent<Button>();
		RetryBTN.gameObject.SetActive (false);
		EndGameBTN.gameObject.SetActive (false);
		ContinueBTN.gameObject.SetActive (false);
		DoubleBTN.gameObject.SetActive (false);

		// Retry forces an interstitial attempt, resets H.ESuccess to unknown so the reloaded scene
		// starts undecided, and reloads the current scene by build index.
		RetryBTN.onClick.AddListener (delegate {
			InterCheck (true);

			H.ESuccess = H.SuccessTypes.unknown;

			StaticManager.instance.soundManager.PlayMenuButton ();
			SceneLoader.OpenScene (SceneManager.GetActiveScene ().buildIndex);

		});
		// End Game and Continue both go to the main menu; their interstitial is skipped when the
		// double-money video was watched this round.
		EndGameBTN.onClick.AddListener (delegate {
			InterCheck (false);
			SceneLoader.OpenScene ("MainMenu_test");
		});
		ContinueBTN.onClick.AddListener (delegate {
			InterCheck (false);
			SceneLoader.OpenScene ("MainMenu_test");
		});
		DoubleBTN.onClick.AddListener (delegate {
			DoubleButtonFunc();
		});

		// MissionNotifications is found only here, so the mission methods and SetGameInterface
		// need InitEndGame to have run.
		MissionNotifications = UICanvas.transform.FindChild ("MissionNotifications").gameObject;

		// The fourth money entry's label names the difficulty; any other difficulty value keeps
		// the scene text.
		LevelBonusDifficultyText = EndUpEntry4.transform.GetChild (0).GetChild (1).GetComponent<TextMeshProUGUI> ();
		switch (H.EDifficulty)
		{
		case H.Difficulties.easy:
			LevelBonusDifficultyText.text = "Difficulty Easy";
			break;
		case H.Difficulties.normal:
			LevelBonusDifficultyText.text = "Difficulty Normal";
			break;
		case H.Difficulties.hard:
			LevelBonusDifficultyText.text = "Difficulty Hard";
			break;
		}
	}

	/// <summary>
	/// Shows at most one interstitial and alternates providers. After LastInter.admob it tries the
	/// Chartboost call first, after LastInter.chartboost the AdMob call first, falling back to the
	/// same provider when the other is not ready. Nothing is shown when H.NoAds is set or when the
	/// last provider matches neither value. Without bypass, nothing is shown once doubleWatched is
	/// set.
	/// </summary>
	void InterCheck (bool bypass)
	{
		if (H.NoAds)
			return;

		if (bypass)
		{
			if (AdvertisementManager.Instance.ELastInter == AdvertisementManager.LastInter.admob)
			{
				if (AdvertisementManager.Instance.IsChartboostInterReady ())
					AdvertisementManager.Instance.ShowChartboostInter ();
				else if (AdvertisementManager.Instance.IsAdmobInterReady ())
					AdvertisementManager.Instance.ShowAdmobInter ();
			}
			else if (AdvertisementManager.Instance.ELastInter == AdvertisementManager.LastInter.chartboost)
			{
				if (AdvertisementManager.Instance.IsAdmobInterReady ())
					AdvertisementManager.Instance.ShowAdmobInter ();
				else if (AdvertisementManager.Instance.IsChartboostInterReady ())
					AdvertisementManager.Instance.ShowChartboostInter ();
			}
		}
		else if (!AdvertisementManager.Instance.doubleWatched)
		{
			if (AdvertisementManager.Instance.ELastInter == AdvertisementManager.LastInter.admob)
			{
				if (AdvertisementManager.Instance.IsChartboostInterReady ())
					AdvertisementManager.Instance.ShowChartboostInter ();
				else if (AdvertisementManager.Instance.IsAdmobInterReady ())
					AdvertisementManager.Instance.ShowAdmobInter ();
			}
			else if (AdvertisementManager.Instance.ELastInter == AdvertisementManager.LastInter.chartboost)
			{
				if (AdvertisementManager.Instance.IsAdmobInterReady ())
					AdvertisementManager.Instance.ShowAdmobInter ();
				else if (AdvertisementManager.Instance.IsChartboostInterReady ())
					AdvertisementManager.Instance.ShowChartboostInter ();
			}
		}
	}

	/// <summary>
	/// Marks the video as watched and tags the reason as double money, then tries the three video
	/// sources in a fixed order; if none is ready nothing plays, but doubleWatched is already set.
	/// </summary>
	void DoubleButtonFunc()
	{
		AdvertisementManager.Instance.doubleWatched = true;
		AdvertisementManager.Instance.EVideoReason = AdvertisementManager.VideoReason.doubleMoney;

		if (AdvertisementManager.Instance.IsUnityVideoReady())
		AdvertisementManager.Instance.ShowUnityVideo ();
		else if (AdvertisementManager.Instance.IsChartboostVideoReady())
		AdvertisementManager.Instance.ShowChartboostVideo ();
		else if (AdvertisementManager.Instance.IsAdColonyVideoReady())
		AdvertisementManager.Instance.ShowAdColonyVideo ();
	}

	/// <summary>
	/// Called through AdvertisementManager.OnDoubleMoney. The payout already on screen, after any
	/// booster, is doubled again, stored as earned money, and counted up from 0 over half a second.
	/// For example, 300 becomes 600.
	/// </summary>
	void DoubleMoneyFunc ()
	{
		DoubleBTN.gameObject.SetActive (false);
		totalAddition = totalAddition * 2;
        H.statsGameplay.earnedMoney = (int)totalAddition;
		StartCoroutine (DoubleResult(totalAddition, 0.5f));
	}

	/// <summary>
	/// The loop runs for 1.5 times the tween length, so the last write comes after the tween has
	/// finished.
	/// </summary>
	IEnumerator DoubleResult (float addition, float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		DOTween.To (()=> _amount, x => _amount = x, addition, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndUpResultAmount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// Ramps the RootParent clock to zero: the tween and the per-frame subtraction both lower
	/// _timeScale, which reaches 0 within half a second and is clamped so it never goes negative.
	/// </summary>
	IEnumerator EndGameTimeScaleStop ()
	{
		float _timeScale = 1f;

		DOTween.To (()=> _timeScale, x => _timeScale = x, 0, 0.5f);
		yield return null;
		while (_timeScale > 0f)
		{
			_timeScale -= Time.deltaTime;
			if (_timeScale < 0f)
				_timeScale = 0f;
			Timekeeper.instance.Clock ("RootParent").localTimeScale = _timeScale;
			yield return null;
		}
	}


	/// <summary>
	/// Setting H.ESuccess here at once ends the mission timers, the power drain and the low-health
	/// pulse, and makes PauseGame skip pausing; the visible sequence follows in EndGameSequence.
	/// </summary>
	public void StartEndGameSequence (bool isSuccess, string failMessage = "")
	{
		vp_LocalPlayer.EventHandler.GetComponent<PlayerInput> ().AttackStop ();

		StaticManager.instance.soundManager.StopGameTheme ();
		if (isSuccess)
		{
			H.ESuccess = H.SuccessTypes.won;
		}
		else
		{
			H.ESuccess = H.SuccessTypes.lost;
		}
		StartCoroutine (EndGameSequence(isSuccess, failMessage));
	}

	/// <summary>
	/// After 0.1 seconds the active mission's info panel fades out, then time stops and the HUD
	/// hides. A win slides the accomplished text in from x 1000, pops both stars from 5x to normal
	/// size and opens the results after 2 seconds. A loss freezes the clock outright, shows
	/// failMessage scaled down from 5x and opens the results after 1.5 seconds.
	/// </summary>
	public IEnumerator EndGameSequence (bool isSuccess, string failMessage)
	{
		yield return new WaitForSeconds (0.1f);
		// Only the arena panel and the assault, defend, supply, power and destroy panels are faded
		// here, each over 0.3 seconds and deactivated 0.45 seconds later.
		if (H.EGameplayType == H.GameplayTypes.arena)
		{
			ArenaInfo.GetComponent<CanvasGroup> ().DOFade (0f, 0.3f);
			yield return new WaitForSeconds (0.45f);
			ArenaParent.SetActive (false);
		}
		else
		{
			switch (H.EMissionType)
			{
			case H.MissionTypes.assault:
				AssaultInfo.GetComponent<CanvasGroup> ().DOFade (0f, 0.3f);
				yield return new WaitForSeconds (0.45f);
				AssaultParent.SetActive (false);
				break;
			case H.MissionTypes.defend:
				DefendInfo.GetComponent<CanvasGroup> ().DOFade (0f, 0.3f);
				yield return new WaitForSeconds (0.45f);
				DefendParent.SetActive (false);
				break;
			case H.MissionTypes.supply:
				SupplyInfo.GetComponent<CanvasGroup> ().DOFade (0f, 0.3f);
				yield return new WaitForSeconds (0.45f);
				SupplyParent.SetActive (false);
				break;
			case H.MissionTypes.power:
				PowerInfo.GetComponent<CanvasGroup> ().DOFade (0f, 0.3f);
				yield return new WaitForSeconds (0.45f);
				PowerParent.SetActive (false);
				break;
			case H.MissionTypes.destroy:
				DestroyInfo.GetComponent<CanvasGroup> ().DOFade (0f, 0.3f);
				yield return new WaitForSeconds (0.45f);
				DestroyParent.SetActive (false);
				break;
			}
		}
		StartCoroutine (EndGameTimeScaleStop ());
			
		SetGameInterface (false);

		if (isSuccess)
		{
			// The XP reward for winning is added before the results screen reads earnedXP.
			H.statsGameplay.earnedXP += H.D.levels [H.PlayerLevel].difficulty [H.Difficulty].xpWon;
			StaticManager.instance.soundManager.PlayFinishSound ();
			yield return new WaitForSeconds (0.5f);
			StaticManager.instance.soundManager.PlayWonSound ();

			EndParent.SetActive (true);
			Accomplished.SetActive (true);
			Acc_Text.anchoredPosition = new Vector2 (1000f, Acc_Text.anchoredPosition.y);
			Star_L1.GetComponent<CanvasGroup> ().alpha = 0f;
			Star_R1.GetComponent<CanvasGroup> ().alpha = 0f;
			Star_L1.transform.localScale = Vector3.one * 5;
			Star_R1.transform.localScale = Vector3.one * 5;

			Sequence s = DOTween.Sequence();

			Acc_BG.gameObject.SetActive (true);
			Acc_Text.gameObject.SetActive (true);
			Acc_Text.DOAnchorPosX (0f, 0.4f);
			yield return new WaitForSeconds (0.6f);
			Star_L1.GetComponent<CanvasGroup> ().DOFade (1f, 0.15f);
			Star_L1.DOScale (Vector3.one, 0.15f);
			Star_R1.GetComponent<CanvasGroup> ().DOFade (1f, 0.15f);
			Star_R1.DOScale (Vector3.one, 0.15f);
			yield return new WaitForSeconds (2f);
			StartCoroutine (ShowEndScreen ());
		}
		else
		{
			StaticManager.instance.soundManager.PlayLostSound ();
			yield return new WaitForSeconds (0.3f);
			Timekeeper.instance.Clock ("RootParent").localTimeScale = 0f;
			yield return new WaitForSeconds (0.5f);
			Failed_TextRect.GetComponent<TextMeshProUGUI> ().text = failMessage;
			EndParent.SetActive (true);
			Failed_TextGO.SetActive (true);
			Failed_TextRect.GetComponent<CanvasGroup> ().alpha = 0f;
			Failed_TextRect.transform.localScale = Vector3.one * 5;
			Failed_BG.gameObject.SetActive (true);

			Failed.SetActive (true);
			yield return new WaitForSeconds (0.5f);
			Failed_TextRect.DOScale (Vector3.one, 0.3f);
			Failed_TextRect.GetComponent<CanvasGroup> ().DOFade (1f, 0.15f);
			yield return new WaitForSeconds (1.5f);
			StartCoroutine (ShowEndScreen ());
		}
	}

	/// <summary>
	/// Entries start off-screen to the right, the upper ones at 700 and the lower ones at 621 or
	/// 910, and slide in pairs 0.1 seconds apart. Each counter adds to totalAddition or
	/// totalScoreAddition before its first yield, so the totals are complete when the later steps
	/// read them. The score multiplier in entry 4 therefore applies to the first three entries, and
	/// the payout counter starts after entry 4.
	/// </summary>
	IEnumerator ShowEndScreen ()
	{
		Accomplished.SetActive (false);
		Failed.SetActive (false);
		EndScreen.SetActive (true);

		EndDown.gameObject.SetActive (false);
		EndUpResult.gameObject.SetActive (false);
		EndSingleBooster.gameObject.SetActive (false);
		EndDoubleBooster.gameObject.SetActive (false);
		EndDownResultAmount.gameObject.SetActive (false);
		EndDownXPAmount.gameObject.SetActive (false);

		EndUpEntry1.DOAnchorPosX (700f, 0f);
		EndUpEntry2.DOAnchorPosX (700f, 0f);
		EndUpEntry3.DOAnchorPosX (700f, 0f);
		EndUpEntry4.DOAnchorPosX (700f, 0f);
		EndDownEntry1.DOAnchorPosX (621f, 0f);
		EndDownEntry2.DOAnchorPosX (621f, 0f);
		EndDownEntry3.DOAnchorPosX (910f, 0f);
		EndDownEntry4.DOAnchorPosX (910f, 0f);
		EndDownResultLabel.DOAnchorPosX (866f, 0f);
		EndDownXPLabel.DOAnchorPosX (-866f, 0f);

		EndUp.gameObject.SetActive (true);
		EndDown.gameObject.SetActive (true);

		EndUpEntry1.DOAnchorPosX (0F, 0.2f);
		yield return new WaitForSeconds (0.1f);
		EndDownEntry1.DOAnchorPosX (-173.5f, 0.1f);
		StartCoroutine (TextTweenEntry1 (0.3f));
		StartCoroutine (TextTweenScoreEntry1 (0.3f));

		EndUpEntry2.DOAnchorPosX (0F, 0.2f);
		yield return new WaitForSeconds (0.1f);
		EndDownEntry2.DOAnchorPosX (-173.5f, 0.1f);
		StartCoroutine (TextTweenEntry2 (0.3f));
		StartCoroutine (TextTweenScoreEntry2 (0.3f));

		StaticManager.instance.soundManager.PlayMoneyCount ();

		EndUpEntry3.DOAnchorPosX (0f, 0.2f);
		yield return new WaitForSeconds (0.1f);
		EndDownEntry3.DOAnchorPosX (115.5f, 0.1f);
		StartCoroutine (TextTweenEntry3 (0.3f));
		StartCoroutine (TextTweenScoreEntry3 (0.3f));

		EndUpEntry4.DOAnchorPosX (0f, 0.2f);
		yield return new WaitForSeconds (0.1f);
		EndDownEntry4.DOAnchorPosX (115.5f, 0.1f);
		EndDownResultLabel.gameObject.SetActive (true);
		EndDownResultLabel.DOAnchorPosX (72f, 0f);
		EndDownXPLabel.gameObject.SetActive (true);
		EndDownXPLabel.DOAnchorPosX (-216f, 0f);
		StartCoroutine (TextTweenEntry4 (0.3f));
		StartCoroutine (TextTweenScoreEntry4 (0.3f));

		yield return new WaitForSeconds (0.4f);

		// The upper result pops from 5x to normal size over 0.3 seconds.
		EndUpResult.localScale = Vector3.one * 5;
		EndUpResult.gameObject.SetActive (true);
		EndUpResult.DOScale (Vector3.one, 0.3f);
		EndDownResultAmount.gameObject.SetActive (true);
		EndDownXPAmount.GetComponent<TextMeshProUGUI> ().text = "0";
		EndDownXPAmount.gameObject.SetActive (true);
		EndDownResultLabel.DOScale (Vector3.one, 0.3f);
		EndDownResultAmount.DOScale (Vector3.one, 0.3f);


		// With the XP boost active the label changes and twice the earned XP is shown; otherwise
		// the earned XP is shown as it is.
		if (H.XPBoost == 1)
		{
			EndDownXPLabel.GetComponent<TextMeshProUGUI> ().text = "XP x2";
			EndDownXPAmount.GetComponent<TextMeshProUGUI> ().text = (H.statsGameplay.earnedXP * 2).ToString ();
		}
		else
		{
			EndDownXPAmount.GetComponent<TextMeshProUGUI> ().text = H.statsGameplay.earnedXP.ToString ();
		}


		yield return new WaitForSeconds (0.1f);
		StartCoroutine (TextEffectResult (totalAddition, 0.5f));
		StartCoroutine (TextTweenDownScore (0.3f));

		yield return new WaitForSeconds (0.5f);

		// With the money boost the payout is doubled and counted up again; either way earned money
		// ends up as the shown total, truncated to an integer.
		if (H.MoneyBoost == 1)
			moneyBoosterMultiplier = 2;
		else
			moneyBoosterMultiplier = 0;

		if (H.MoneyBoost == 1)
		{
			EndSingleBoosterText.gameObject.SetActive (true);
			EndDoubleBooster.gameObject.SetActive (false);
			switch (moneyBoosterMultiplier)
			{
			case 0:
				break;
			case 2:
				EndSingleBoosterText.text = "booster 2x";
				EndSingleBoosterText.GetComponent<RectTransform> ().DOScale (Vector3.one * 5f, 0f);
				EndSingleBoosterText.gameObject.SetActive (true);
				EndSingleBoosterText.GetComponent<RectTransform> ().DOScale (Vector3.one, 0.3f);
				yield return new WaitForSeconds (0.2f);
				totalAddition = totalAddition + totalAddition;
                H.statsGameplay.earnedMoney = (int)totalAddition;
				StartCoroutine (TextEffectResult (totalAddition, 0.5f));
				yield return new WaitForSeconds (0.6f);
				break;
			}
		}
        else
        {
            H.statsGameplay.earnedMoney = (int)totalAddition;
        }

		// Both result numbers get a short punch once the final amounts are in.
		EndUpResultAmount.GetComponent<RectTransform> ().DOPunchScale (Vector3.one * 1.02f, 0.8f * 0.25f);
		EndDownResultAmount.GetComponent<RectTransform> ().DOPunchScale (Vector3.one * 1.02f, 0.8f * 0.25f);

		// A win offers Continue and a loss offers Retry and End Game; in both cases the
		// double-money button appears only when a video is ready.
		switch (H.ESuccess)
		{
		case H.SuccessTypes.won:
			ContinueBTN.gameObject.SetActive (true);
			if (AdvertisementManager.Instance.IsAnyVideoReady ())
				DoubleBTN.gameObject.SetActive (true);
			else
				DoubleBTN.gameObject.SetActive (false);
			break;
		case H.SuccessTypes.lost:
			RetryBTN.gameObject.SetActive (true);
			EndGameBTN.gameObject.SetActive (true);
			if (AdvertisementManager.Instance.IsAnyVideoReady ())
				DoubleBTN.gameObject.SetActive (true);
			else
				DoubleBTN.gameObject.SetActive (false);
			break;
		}
	}

	/// <summary>
	/// Counts the result label from 0 to addition over duration; the loop runs for 1.5 times the
	/// duration, so the last write happens after the tween has finished.
	/// </summary>
	IEnumerator TextEffectResult (float addition, float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		DOTween.To (()=> _amount, x => _amount = x, addition, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndUpResultAmount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// Score entry 1 shows kills and adds 10 points per kill to the score total.
	/// </summary>
	IEnumerator TextTweenScoreEntry1 (float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		float _toTweenAmount = H.statsGameplay.killed;
		// Added before the first yield, so the total is ready as soon as the coroutine starts.
		totalScoreAddition = totalScoreAddition + _toTweenAmount * 10f;
		DOTween.To (()=> _amount, x => _amount = x, _toTweenAmount, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndDownEntry1Amount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// Score entry 2 shows headshots and adds 15 points per headshot.
	/// </summary>
	IEnumerator TextTweenScoreEntry2 (float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		float _toTweenAmount = H.statsGameplay.headshot;
		totalScoreAddition = totalScoreAddition + _toTweenAmount * 15f;
		DOTween.To (()=> _amount, x => _amount = x, _toTweenAmount, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndDownEntry2Amount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// The win reward counts toward the score only for a won round; a lost round shows 0.
	/// </summary>
	IEnumerator TextTweenScoreEntry3 (float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		float _toTweenAmount = 0f;
		if (H.ESuccess == H.SuccessTypes.won)
			_toTweenAmount = H.D.levels [H.PlayerLevel].difficulty [H.Difficulty].moneyWon;
		totalScoreAddition = totalScoreAddition + _toTweenAmount;
		DOTween.To (()=> _amount, x => _amount = x, _toTweenAmount, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndDownEntry3Amount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// Multiplies the score total by 2, 4 or 6 for easy, normal or hard, and by 2 for any other
	/// value. Example: 12 kills, 3 headshots and a win reward of 100 on normal give (120 + 45 +
	/// 100) * 4 = 1060. It relies on entries 1 to 3 having added their parts first.
	/// </summary>
	IEnumerator TextTweenScoreEntry4 (float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		float _toTweenAmount = 0f;
		switch (H.EDifficulty)
		{
		case H.Difficulties.easy:
			_toTweenAmount = 2;
			break;
		case H.Difficulties.normal:
			_toTweenAmount = 4;
			break;
		case H.Difficulties.hard:
			_toTweenAmount = 6;
			break;
		default:
			_toTweenAmount = 2;
			break;
		}
		totalScoreAddition = totalScoreAddition * _toTweenAmount;
		DOTween.To (()=> _amount, x => _amount = x, _toTweenAmount, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndDownEntry4Amount.text = _amount.ToString ("F0") + "x";
			yield return null;
		}
	}
	/// <summary>
	/// Counts the lower result label up to the final score total; it is started after all four
	/// score entries.
	/// </summary>
	IEnumerator TextTweenDownScore (float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;

		DOTween.To (()=> _amount, x => _amount = x, totalScoreAddition, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndDownResultAmount.GetComponent<TextMeshProUGUI> ().text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// Money entry 1 is the level's per-pickup amount times the money pickups found; 25 per pickup
	/// and 4 pickups add 100 to totalAddition.
	/// </summary>
	IEnumerator TextTweenEntry1 (float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		float _toTweenAmount = H.D.levels [H.PlayerLevel].difficulty [H.Difficulty].moneyPickup * H.statsGameplay.moneyFound;
		totalAddition = totalAddition + _toTweenAmount;
		DOTween.To (()=> _amount, x => _amount = x, _toTweenAmount, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndUpEntry1Amount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// Money entry 2 is the per-headshot amount times the headshots.
	/// </summary>
	IEnumerator TextTweenEntry2 (float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		float _toTweenAmount = H.D.levels [H.PlayerLevel].difficulty [H.Difficulty].moneyHeadshot * H.statsGameplay.headshot;
		totalAddition = totalAddition + _toTweenAmount;
		DOTween.To (()=> _amount, x => _amount = x, _toTweenAmount, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndUpEntry2Amount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// Money entry 3 is the per-prize amount times the prizes found.
	/// </summary>
	IEnumerator TextTweenEntry3 (float duration)
	{
		float _internalDuration = 0f;
		float _amount = 0f;
		float _toTweenAmount = H.D.levels [H.PlayerLevel].difficulty [H.Difficulty].moneyPrize * H.statsGameplay.prizeFound;
		totalAddition = totalAddition + _toTweenAmount;
		DOTween.To (()=> _amount, x => _amount = x, _toTweenAmount, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndUpEntry3Amount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	/// <summary>
	/// A lost round shows 0 and adds nothing; a win adds the level's win reward.
	/// </summary>
	IEnumerator TextTweenEntry4 (float duration)
	{
		if (H.ESuccess == H.SuccessTypes.lost)
		{
			EndUpEntry4Amount.text = "0";
			yield break;
		}

		float _internalDuration = 0f;
		float _amount = 0f;
		float _toTweenAmount = H.D.levels [H.PlayerLevel].difficulty [H.Difficulty].moneyWon;
		totalAddition = totalAddition + _toTweenAmount;
		DOTween.To (()=> _amount, x => _amount = x, _toTweenAmount, duration);
		while (_internalDuration <= duration*1.5f)
		{
			_internalDuration += Time.deltaTime;
			EndUpEntry4Amount.text = _amount.ToString ("F0");
			yield return null;
		}
	}

	#endregion

	#region Settings

	/// <summary>
	/// Setting the toggles fires their listeners, which save the keys again in the same encoding.
	/// Both keys are read before any toggle changes, so the saved state stays unchanged.
	/// </summary>
	void InitSettings ()
	{
		bool rightSide = ES2.Load<int> ("RightSide") == 1;
		if (ES2.Load<int> ("AutoFire") == 1)
		{
			autofireToggle.isOn = true;
			manualFireToggle.isOn = false;

			if (rightSide)
			{
				rightHandToggle.isOn = true;
				leftHandToggle.isOn = false;
			}
			else
			{
				rightHandToggle.isOn = false;
				leftHandToggle.isOn = true;
			}
		}
		else
		{
			autofireToggle.isOn = false;
			manualFireToggle.isOn = true;

			if (rightSide)
			{
				rightHandToggle.isOn = true;
				leftHandToggle.isOn = false;
			}
			else
			{
				rightHandToggle.isOn = false;
				leftHandToggle.isOn = true;
			}
		}
		audioMasterSlider.value = MainMenuManager.MasterValue;
		audioSoundSlider.value = MainMenuManager.SoundValue;
		audioVoiceSlider.value = MainMenuManager.VoiceValue;
		audioMusicSlider.value = MainMenuManager.MusicValue;
	}
	#endregion
}
