/*
 * Builds and runs one level of a first-person zombie game. Awake instantiates the player,
 * canvases, mission props and helper objects from serialized prefabs and wires them into
 * StaticManager, then equips the chosen weapons over the next frames. Start launches the zombie
 * spawn coroutines and then the mode selected in H (assault, defend, supply, power, destroy or
 * arena), reporting it to Google Analytics and Unity Analytics. The supply, power and destroy
 * modes share missionSpawnPosList-style point lists and a countdown of four targets; the public
 * progress methods advance it, and each step retargets the player's navigation agent. Spawning
 * draws random pool keys and spawn points and skips occupied ones, paced by the checkSpawnIf and
 * forindexIncreased fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

/// <summary>
/// Every serialized prefab and position array must be set in the Inspector, since Awake and the
/// mode setups use them directly.
/// </summary>
public class GameManager : MonoBehaviour
{

    //Prefabs to instantiate
    [Header("Prefabs To Instantiate")]
    [SerializeField]
    private GameObject __Player;
    [SerializeField]
    private GameObject __TCKCanvas;
    [SerializeField]
    private GameObject __UICanvas;
    [SerializeField]
    private GameObject __OpeningFade;
    [SerializeField]
    private GameObject __SpecialObjects;
    [SerializeField]
    private GameObject __NavMeshArrorCamera;
    [SerializeField]
    private GameObject __TimeKeeper;
    [SerializeField]
    private GameObject __EventSystem;
    [SerializeField]
    private GameObject __PlayerInteraction;
    [SerializeField]
    private GameObject __PlayerNavAgent;

    //Objects To Indicate
    [Space(5)]
    [Header("Object to Indicate From Editor")]
    [SerializeField]
    private Transform _PlayerStartPosition;
    [SerializeField]
    private Transform SpawnPositionParent;
    [SerializeField]
    private Transform[] missionSpawnPosPool;
    [SerializeField]
    private Transform[] destroySpawnPosPool;
    [SerializeField]
    private Transform[] destroyNavigationPosPool;
    [SerializeField]
    private Transform[] missionTargetPosPool;
    public GameObject __Grenade;

    //Weapon and GrenadeObjects
    [HideInInspector]
    public GameObject[] WeaponsGO;
    [HideInInspector]
    public vp_FPWeaponShooter[] FP_Shooters;
    [HideInInspector]
    public vp_WeaponShooter[] Shooters;
    [HideInInspector]
    public vp_FPWeapon[] Weapons;

    //Sentinel Object
    [HideInInspector]
    public SentinelObject sentinelScript;

    //Spawn Objects
    private GameObject _SpecialObjects;
    private GameObject _NavMeshArrowCamera;
    private GameObject _PlayerNavAgent;
    private GameObject supplySpawnPrefab;
    private GameObject supplyTargetPrefab;
    private GameObject powerSpawnPrefab;
    private GameObject powerTargetPrefab;
    private GameObject sentinelPrefab;
    private GameObject destroySpawnPrefab;

    //Missions Objects Pool
    private List<Transform> destroySpawnPosList;
    private List<Transform> destroyNavigationPosList;
    private List<Transform> missionSpawnPosList;

    //Spawn Variables
    private Dictionary<int, int> GetZombie;
    [HideInInspector]
    public Dictionary<int, SpawnPos> SpawnPositions;

    //Misc
    private float primarySpreadMax;
    private float primarySpreadMin;
    private float secondarySpreadMax;
    private float secondarySpreadMin;
    private int remainingDestroy;
    private int remainingSupply;
    private int remainingPower;
    private int sentinelTimer;
    /// <summary>
    /// Counts skipped spawn draws since the last pause. It is a field, so every running SpawnZombie
    /// coroutine reads and resets the same counter.
    /// </summary>
    private int forindexIncreased;
    private int assaultKillCount;
    /// <summary>
    /// These two flags record which kill handler was subscribed, so OnDisable removes only a
    /// handler that was actually added.
    /// </summary>
    private bool IsOnZombieKilledArenaRegistered;
    private bool IsOnZombieKilledAssaultRegistered;
    /// <summary>
    /// Keeps the _SpawnSequence loop running. StartSpawnSequence sets it to true before starting
    /// the coroutine.
    /// </summary>
    private bool IsSpawnSequenceActive;

    public int zombieAmount;
    public float spawnDelay;

    /// <summary>
    /// Random duration chosen per difficulty and handed to interfaceManager.Defend.
    /// </summary>
    private int defendTimer;

    /// <summary>
    /// True while PowerCountDownToFail is counting. Clearing it makes the countdown loop exit on
    /// its next check without ending the game.
    /// </summary>
    private bool powerCoroutineIsActive;

    /// <summary>
    /// Starts false. It is set to true two seconds after a SpawnZombie batch completes, and
    /// _SpawnSequence clears it as soon as it starts a new batch. The loop therefore cannot start
    /// another batch until one has finished.
    /// </summary>
    private bool checkSpawnIf;

    /// <summary>
    /// Must run before anything reads StaticManager's canvases, nav arrow or player nav agent.
    /// Awake calls it first.
    /// </summary>
    private void CreateGameEnvironment()
    {
        var player = Instantiate(__Player, _PlayerStartPosition.position, Quaternion.identity);

        // There are 24 slots: 22 named weapons at 0 to 21, the grenade at 22, and the knife at
        // H.KnifeIndex. InitWeaponScripts calls GetComponent on every slot, so all of them must be
        // filled.
        WeaponsGO = new GameObject[24];
        for (int i = 0; i < 22; i++)
        {
            // FindChild returns null for a missing name, and .gameObject then throws. Every
            // inventoryName must therefore match a child exactly.
            WeaponsGO[i] = player.transform.GetChild(0).FindChild(H.D.weapons[i].inventoryName).gameObject;
        }
        WeaponsGO[22] = player.transform.GetChild(0).FindChild(H.GrenadeName).gameObject;
        WeaponsGO[H.KnifeIndex] = player.transform.GetChild(0).FindChild(H.KnifeName).gameObject;

        StaticManager.instance.interfaceManager.TCKCanvas = Instantiate(__TCKCanvas);
        // Each canvas's local scale is reset to one right after it is instantiated.
        StaticManager.instance.interfaceManager.TCKCanvas.transform.localScale = Vector3.one;
        StaticManager.instance.interfaceManager.UICanvas = Instantiate(__UICanvas);
        StaticManager.instance.interfaceManager.UICanvas.transform.localScale = Vector3.one;
        StaticManager.instance.interfaceManager.weaponReloader = player.GetComponent<WeaponReloader>();

        var initFade = Instantiate(__OpeningFade);
        initFade.transform.localScale = Vector3.one ;
        // The fade's CanvasGroup is handed to the interface manager, which drives the opening
        // fade.
        StaticManager.instance.interfaceManager.initialFade = initFade.GetComponent<CanvasGroup>();

        _SpecialObjects = Instantiate(__SpecialObjects);
        _NavMeshArrowCamera = Instantiate(__NavMeshArrorCamera);

        Instantiate(__TimeKeeper);
        Instantiate(__EventSystem);
        Instantiate(__PlayerInteraction);

        _PlayerNavAgent = Instantiate(__PlayerNavAgent, _PlayerStartPosition.position, Quaternion.identity);
        // The child order of the special objects prefab fixes which prop is which. All six are
        // hidden here, and each mode setup activates only its own.
        supplySpawnPrefab = _SpecialObjects.transform.GetChild(0).gameObject;
        supplyTargetPrefab = _SpecialObjects.transform.GetChild(1).gameObject;
        powerTargetPrefab = _SpecialObjects.transform.GetChild(2).gameObject;
        powerSpawnPrefab = _SpecialObjects.transform.GetChild(3).gameObject;
        destroySpawnPrefab = _SpecialObjects.transform.GetChild(4).gameObject;
        sentinelPrefab = _SpecialObjects.transform.GetChild(5).gameObject;

        supplySpawnPrefab.SetActive(false);
        supplyTargetPrefab.SetActive(false);
        powerTargetPrefab.SetActive(false);
        powerSpawnPrefab.SetActive(false);
        destroySpawnPrefab.SetActive(false);
        sentinelPrefab.SetActive(false);

        // UI objects are found by name and child path under the UI canvas. Renaming or reordering
        // these children breaks the lookups.
        StaticManager.instance.panelIndicator = StaticManager.instance.interfaceManager.UICanvas.transform.FindChild("IndicatorPanel").transform;
        StaticManager.instance.navArrowBehavior = StaticManager.instance.interfaceManager.UICanvas.transform.FindChild("NavArrow").GetChild(0).GetComponent<NavArrowBehavior>();
        StaticManager.instance.navArrowBehavior.arrowMesh = _NavMeshArrowCamera.transform.GetChild(0);
        StaticManager.instance.playerNavMesh = _PlayerNavAgent.GetComponent<PlayerNavMeshAgent>();

        // The same PauseMenu path (children 3, 0, 1, 3) is resolved twice: once to store the
        // slider on the input manager, and once to route its changes to OnLookSensitivityChanged.
        StaticManager.instance.inputManager.AimSensitivitySlider = StaticManager.instance.interfaceManager.UICanvas.transform.FindChild("PauseMenu").GetChild(3).GetChild(0).GetChild(1).GetChild(3).GetComponent<Slider>();
        StaticManager.instance.interfaceManager.UICanvas.transform.FindChild("PauseMenu").GetChild(3).GetChild(0).GetChild(1).GetChild(3).GetComponent<Slider>().onValueChanged.AddListener((float val) =>
        {
            OnLookSensitivityChanged(val);
        });
    }

    void OnLookSensitivityChanged(float val)
    {
        // Every slider change is written to the Easy Save key "Sensitivity" and sets both aim pads.
        StaticManager.instance.inputManager.SetAimSensitivity();
    }

    /// <summary>
    /// CreateGameEnvironment must run first so the later steps find the player and the UI.
    /// InitWeaponScripts runs synchronously while _AddWeapons only starts working a frame later, so
    /// FP_Shooters is filled before AddWeapon reads it. Player health is set 0.1 seconds later
    /// rather than immediately.
    /// </summary>
    void Awake()
    {
        CreateGameEnvironment();

        // Switches to full screen at StaticManager.GameResolution, with each axis truncated to
        // int.
        Screen.SetResolution(((int)StaticManager.GameResolution.x), ((int)StaticManager.GameResolution.y), true);

        InitItems();
        H.GameStarted();
        DG.Tweening.DOTween.Init(null, null, null);

        Invoke("SetPlayerHealth", 0.1f);
        StartCoroutine(_AddWeapons());
        InitWeaponScripts();
    }

    /// <summary>
    /// Unsubscribes from the static H.OnZombieKilled event, which would otherwise keep calling this
    /// component after it is disabled.
    /// </summary>
    void OnDisable()
    {
        if (IsOnZombieKilledAssaultRegistered)
            H.OnZombieKilled -= OnZombieKilledAssault;

        if (IsOnZombieKilledArenaRegistered)
            H.OnZombieKilled -= OnZombieKilledArena;
    }

    /// <summary>
    /// The spawn sequence starts before the mode setup. InitMissionType's arena branch then creates
    /// H.statsArena, which the arena spawn loop reads five seconds later.
    /// </summary>
    void Start()
    {
        StartSpawnSequence();
        InitMissionType();
        StaticManager.instance.inputManager.InitAimSensitivity(MainMenuManager.SensitivityValue);
    }

    /// <summary>
    /// Caps the grenades and painkillers taken into a match at 20 each. For example, 35 owned
    /// grenades give 20 in game, and 7 give 7.
    /// </summary>
    void InitItems()
    {
        if (H.D.grenadeAmount > 20)
            H.grenadeAmountInGame = 20;
        else
            H.grenadeAmountInGame = H.D.grenadeAmount;

        if (H.D.painkillerAmount > 20)
            H.painkillerAmountInGame = 20;
        else
            H.painkillerAmountInGame = H.D.painkillerAmount;
    }

    /// <summary>
    /// Builds the three component arrays at the same length and index as WeaponsGO. A slot whose
    /// object lacks a component simply holds null.
    /// </summary>
    void InitWeaponScripts()
    {
        FP_Shooters = new vp_FPWeaponShooter[WeaponsGO.Length];
        Shooters = new vp_WeaponShooter[WeaponsGO.Length];
        Weapons = new vp_FPWeapon[WeaponsGO.Length];

        for (int i = 0; i < Weapons.Length; i++)
        {
            FP_Shooters[i] = WeaponsGO[i].GetComponent<vp_FPWeaponShooter>();
            Shooters[i] = WeaponsGO[i].GetComponent<vp_WeaponShooter>();
            Weapons[i] = WeaponsGO[i].GetComponent<vp_FPWeapon>();
        }
    }

    #region Game Mode Initializations

    /// <summary>
    /// Runs the chosen mode's setup and builds one "Gameplay" event: the action names the mode and
    /// the label names the map. A mode or map not covered by these switches leaves its action or
    /// label unset and its string empty.
    /// </summary>
    void InitMissionType()
    {
        EventHitBuilder builder = new EventHitBuilder();
        builder.SetEventCategory("Gameplay");

        string Mode = string.Empty;
        switch (H.EGameplayType)
        {
            case H.GameplayTypes.missions:
                switch (H.EMissionType)
                {
                    case H.MissionTypes.assault:
                        builder.SetEventAction("Assault");
                        Mode = "Assault";
                        InitAssaultMode();
                        break;
                    case H.MissionTypes.defend:
                        builder.SetEventAction("Defend");
                        Mode = "Defend";
                        InitDefendMode();
                        break;
                    case H.MissionTypes.supply:
                        builder.SetEventAction("Supply");
                        Mode = "Supply";
                        InitSupplyMode();
                        break;
                    case H.MissionTypes.power:
                        builder.SetEventAction("Power");
                        Mode = "Power";
                        InitPowerMode();
                        break;
                    case H.MissionTypes.destroy:
                        builder.SetEventAction("Destroy");
                        Mode = "Destroy";
                        InitDestroyMode();
                        break;
                }
                break;
            case H.GameplayTypes.arena:
                builder.SetEventAction("Arena");
                Mode = "Arena";
                InitArenaMode();
                break;
        }

        string MapName = string.Empty;
        switch (H.EMap)
        {
            case H.Maps.day2:
                builder.SetEventLabel("Day");
                MapName = "Day";
                break;
            case H.Maps.night2:
                builder.SetEventLabel("Night");
                MapName = "Night";
                break;
            case H.Maps.day3:
                builder.SetEventLabel("Map3");
                MapName = "Map3";
                break;
        }

        // The weapon events send the primary and secondary weapon indices as text, labelled
        // Primary and Secondary.
        GoogleAnalyticsV4.getInstance().LogEvent(builder);

        EventHitBuilder weaponPrimary = new EventHitBuilder().SetEventCategory("Weapons").SetEventAction(H.D.primaryWeapon.ToString()).SetEventLabel("Primary");
        EventHitBuilder weaponSecondary = new EventHitBuilder().SetEventCategory("Weapons").SetEventAction(H.D.secondaryWeapon.ToString()).SetEventLabel("Secondary");

        GoogleAnalyticsV4.getInstance().LogEvent(weaponPrimary);
        GoogleAnalyticsV4.getInstance().LogEvent(weaponSecondary);

        // UnityAnalytics
        Analytics.CustomEvent("GamePlay", new Dictionary<string, object> { { "GameMode", Mode }, { "Map", MapName } });
        Analytics.CustomEvent("Weapon", new Dictionary<string, object> { { "Index", H.D.primaryWeapon.ToString() }, { "Type", "Primary" } });
        Analytics.CustomEvent("Weapon", new Dictionary<string, object> { { "Index", H.D.secondaryWeapon.ToString() }, { "Type", "Secondary" } });


    }


    #region Defend

    /// <summary>
    /// The integer Random.Range excludes its upper bound, so easy gives 80 to 129, normal 110 to
    /// 259 and hard 220 to 329. Any other difficulty leaves defendTimer unchanged, which is 0 at
    /// the start of a match.
    /// </summary>
    void InitDefendMode()
    {
        switch (H.EDifficulty)
        {
            case H.Difficulties.easy:
                defendTimer = Random.Range(80, 130);
                break;
            case H.Difficulties.normal:
                defendTimer = Random.Range(110, 260);
                break;
            case H.Difficulties.hard:
                defendTimer = Random.Range(220, 330);
                break;
        }

        StaticManager.instance.interfaceManager.Defend(defendTimer);

    }

    #endregion Defend

    #region Supply

    /// <summary>
    /// Picks two distinct indices from 0 to 5 to drop, drawing again until they differ. The four
    /// survivors keep their pool order. For example, dropping 1 and 4 leaves pool entries 0, 2, 3
    /// and 5 as list entries 0 to 3.
    /// </summary>
    void InitSupplyMode()
    {
        int removedPoint1 = Random.Range(0, 6);
        int removedPoint2 = removedPoint1;

        while (removedPoint2 == removedPoint1)
            removedPoint2 = Random.Range(0, 6);


        missionSpawnPosList = new List<Transform>();
        for (int i = 0; i < 6; i++)
        {
            if (i != removedPoint1 && i != removedPoint2)
            {
                missionSpawnPosList.Add(missionSpawnPosPool[i]);
            }
        }

        StaticManager.instance.interfaceManager.Supply();

        // The supply target is moved across the ground plane only; its y stays at the prefab's
        // height.
        Vector3 tempVector = supplyTargetPrefab.transform.position;
        int pos = Random.Range(0, missionTargetPosPool.Length);
        tempVector.x = missionTargetPosPool[pos].position.x;
        tempVector.z = missionTargetPosPool[pos].position.z;
        supplyTargetPrefab.transform.position = tempVector;

        // The first pickup appears at list entry 0. Four deliveries are needed to win, and the nav
        // arrow points at the pickup.
        supplySpawnPrefab.transform.position = missionSpawnPosList[0].position;
        supplySpawnPrefab.SetActive(true);
        remainingSupply = 4;
        StaticManager.instance.playerNavMesh.SetTargetPosition(supplySpawnPrefab.transform.position);
    }
    /// <summary>
    /// The remaining count is unchanged here. Only the pickup is swapped for the target, the count
    /// display is refreshed with false, and navigation is pointed at the target.
    /// </summary>
    public void SupplyPickedUp()
    {
        StaticManager.instance.soundManager.PlayMissionObjectAction();

        supplyTargetPrefab.SetActive(true);
        supplySpawnPrefab.SetActive(false);
        StaticManager.instance.interfaceManager.UpdateSupplyCount(remainingSupply, false);
        StaticManager.instance.playerNavMesh.SetTargetPosition(supplyTargetPrefab.transform.position);
    }
    /// <summary>
    /// Each delivery lowers the count. After the fourth delivery the count reaches 0 and the match
    /// is won. Otherwise the pickup moves to the next list entry: 3 remaining uses entry 1, 2 uses
    /// entry 2, and 1 uses entry 3.
    /// </summary>
    public void SupplyDelivered()
    {
        StaticManager.instance.soundManager.PlayMissionObjectAction();

        supplyTargetPrefab.SetActive(false);
        remainingSupply--;

        StaticManager.instance.interfaceManager.UpdateSupplyCount(remainingSupply, true);

        if (remainingSupply <= 0)
        {
            StaticManager.instance.interfaceManager.StartEndGameSequence(true);
            return;
        }

        switch (remainingSupply)
        {
            case 3:
                supplySpawnPrefab.transform.position = missionSpawnPosList[1].position;
                supplySpawnPrefab.SetActive(true);
                break;
            case 2:
                supplySpawnPrefab.transform.position = missionSpawnPosList[2].position;
                supplySpawnPrefab.SetActive(true);
                break;
            case 1:
                supplySpawnPrefab.transform.position = missionSpawnPosList[3].position;
                supplySpawnPrefab.SetActive(true);
                break;
        }

        // Points navigation at the pickup's new position. The early return above skips this when
        // the match is won.
        StaticManager.instance.playerNavMesh.SetTargetPosition(supplySpawnPrefab.transform.position);
    }

    #endregion Supply

    #region Power

    /// <summary>
    /// Uses the same four-of-six point selection as supply. The power target stays visible from the
    /// start, but its collider and first child are off, so it cannot be used until a container is
    /// picked up.
    /// </summary>
    private void InitPowerMode()
    {
        int removedPoint1 = Random.Range(0, 6);
        int removedPoint2 = removedPoint1;

        while (removedPoint2 == removedPoint1)
            removedPoint2 = Random.Range(0, 6);


        missionSpawnPosList = new List<Transform>();
        for (int i = 0; i < 6; i++)
        {
            if (i != removedPoint1 && i != removedPoint2)
            {
                missionSpawnPosList.Add(missionSpawnPosPool[i]);
            }
        }

        StaticManager.instance.interfaceManager.Power();

        Vector3 tempVector = powerTargetPrefab.transform.position;
        int pos = Random.Range(0, missionTargetPosPool.Length);
        tempVector.x = missionTargetPosPool[pos].position.x;
        tempVector.z = missionTargetPosPool[pos].position.z;
        powerTargetPrefab.transform.position = tempVector;

        powerSpawnPrefab.transform.position = missionSpawnPosList[0].position;
        powerSpawnPrefab.SetActive(true);
        powerTargetPrefab.SetActive(true);
        powerTargetPrefab.GetComponent<Collider>().enabled = false;
        powerTargetPrefab.transform.GetChild(0).gameObject.SetActive(false);
        remainingPower = 4;
        StaticManager.instance.playerNavMesh.SetTargetPosition(powerSpawnPrefab.transform.position);
    }
    /// <summary>
    /// Turning on the generator's collider and first child makes it usable. The pickup is hidden
    /// until the next delivery moves it.
    /// </summary>
    public void PowerPickedUp()
    {
        StaticManager.instance.soundManager.PlayMissionObjectAction();
        StaticManager.instance.interfaceManager.PowerHeader("Fill Generator with Gasoline Container");

        powerTargetPrefab.GetComponent<Collider>().enabled = true;
        powerTargetPrefab.transform.GetChild(0).gameObject.SetActive(true);
        powerSpawnPrefab.SetActive(false);
        StaticManager.instance.playerNavMesh.SetTargetPosition(powerTargetPrefab.transform.position);
    }
    /// <summary>
    /// Each delivery adds 40 to powerPercentage, capped at 100, and the match is won at 100 percent
    /// or after four deliveries. Starting from 0 percent, the bar reads 40, 80 and then 100 after
    /// the third delivery, which wins before a fourth is needed.
    /// </summary>
    public void PowerDelivered()
    {
        StaticManager.instance.soundManager.PlayMissionObjectAction();

        StaticManager.instance.interfaceManager.PowerHeader("Find Gasoline Container");
        powerTargetPrefab.GetComponent<Collider>().enabled = false;
        powerTargetPrefab.transform.GetChild(0).gameObject.SetActive(false);
        remainingPower--;

        if (remainingPower > 0)
        {
            switch (remainingPower)
            {
                case 3:
                    powerSpawnPrefab.transform.position = missionSpawnPosList[1].position;
                    powerSpawnPrefab.SetActive(true);
                    break;
                case 2:
                    // After the second delivery a 120-second countdown starts. The third delivery
                    // must be made before it runs out.
                    StartCoroutine(PowerCountDownToFail());
                    powerSpawnPrefab.transform.position = missionSpawnPosList[2].position;
                    powerSpawnPrefab.SetActive(true);
                    break;
                case 1:
                    // Clearing the flag is what ends the countdown loop on its next frame, so the
                    // game is not lost.
                    if (powerCoroutineIsActive)
                    {
                        powerCoroutineIsActive = false;
                        StopCoroutine(PowerCountDownToFail());
                    }
                    powerSpawnPrefab.transform.position = missionSpawnPosList[3].position;
                    powerSpawnPrefab.SetActive(true);
                    break;
            }
            StaticManager.instance.playerNavMesh.SetTargetPosition(powerSpawnPrefab.transform.position);
        }

        // The bar update runs after the pickup has moved, whether or not this delivery ends the
        // match.
        StaticManager.instance.interfaceManager.powerPercentage += 40;
        if (StaticManager.instance.interfaceManager.powerPercentage > 100)
        {
            StaticManager.instance.interfaceManager.powerPercentage = 100;
        }
        StaticManager.instance.interfaceManager.UpdatePowerBar();

        if (remainingPower == 0 || StaticManager.instance.interfaceManager.powerPercentage >= 100)
        {
            powerSpawnPrefab.SetActive(false);
            // Winning ends the refill countdown, so a won match cannot turn to lost later.
            powerCoroutineIsActive = false;
            StaticManager.instance.interfaceManager.StartEndGameSequence(true);
        }
    }
    /// <summary>
    /// Adds Time.deltaTime once per frame. If the total reaches 120 seconds while the flag is still
    /// set, the match is lost with the given message. Time.deltaTime is zero while the time scale
    /// is zero, so a paused game does not advance the countdown.
    /// </summary>
    IEnumerator PowerCountDownToFail()
    {
        powerCoroutineIsActive = true;
        float timer = 0F;
        while (timer < 120F && powerCoroutineIsActive)
        {
            timer += Time.deltaTime;
            if (timer >= 120F)
            {
                StaticManager.instance.interfaceManager.StartEndGameSequence(false, "Time is up to refill generator");
                yield break;
            }
            yield return null;
        }
    }

    #endregion Power

    #region Sentinel

    /// <summary>
    /// Activates the sentinel prop, keeps its SentinelObject for other scripts to use, and draws
    /// the timer from the same per-difficulty ranges as defend.
    /// </summary>
    void InitSentinelMode()
    {
        sentinelPrefab.SetActive(true);
        sentinelScript = sentinelPrefab.GetComponent<SentinelObject>();

        switch (H.EDifficulty)
        {
            case H.Difficulties.easy:
                sentinelTimer = Random.Range(80, 130);
                break;
            case H.Difficulties.normal:
                sentinelTimer = Random.Range(110, 260);
                break;
            case H.Difficulties.hard:
                sentinelTimer = Random.Range(220, 330);
                break;
        }

        StaticManager.instance.interfaceManager.Sentinel(sentinelTimer);
    }

    #endregion Sentinel

    #region Destroy

    /// <summary>
    /// Drops two of the six indices, as supply does. The kept spawn and navigation points stay
    /// paired at matching list indices.
    /// </summary>
    void InitDestroyMode()
    {
        int removedPoint1 = Random.Range(0, 6);
        int removedPoint2 = removedPoint1;

        while (removedPoint2 == removedPoint1)
            removedPoint2 = Random.Range(0, 6);


        destroySpawnPosList = new List<Transform>();
        destroyNavigationPosList = new List<Transform>();
        for (int i = 0; i < 6; i++)
        {
            if (i != removedPoint1 && i != removedPoint2)
            {
                destroySpawnPosList.Add(destroySpawnPosPool[i]);
                destroyNavigationPosList.Add(destroyNavigationPosPool[i]);
            }
        }

        StaticManager.instance.interfaceManager.Destroy();

        // The prop is parented to the spawn point so that local position (0, 0, 0.5) and zero
        // local rotation place it relative to that point. It is then unparented and keeps that
        // world pose.
        destroySpawnPrefab.transform.SetParent(destroySpawnPosList[0]);
        Vector3 destroyPos = new Vector3(0, 0, 0.5f);
        destroySpawnPrefab.transform.localPosition = destroyPos;
        destroySpawnPrefab.transform.localEulerAngles = Vector3.zero;
        destroySpawnPrefab.SetActive(true);
        remainingDestroy = 4;
        StaticManager.instance.playerNavMesh.SetTargetPosition(destroyNavigationPosList[0].position);
        destroySpawnPrefab.transform.parent = null;
    }
    /// <summary>
    /// Each destroyed object lowers the count and reuses the same prop. For 3, 2 or 1 remaining,
    /// the prop moves to list entry 1, 2 or 3, its health is reset, and navigation points at the
    /// paired navigation point. At 0 the prop is hidden and the match is won.
    /// </summary>
    public void DestroyObjectDestroyed()
    {
        remainingDestroy--;
        StaticManager.instance.interfaceManager.UpdateDestroyCount(remainingDestroy);

        if (remainingDestroy <= 0)
        {
            destroySpawnPrefab.SetActive(false);
            StaticManager.instance.interfaceManager.StartEndGameSequence(true);
            return;
        }
        Vector3 destroyPos = new Vector3(0, 0, 0.5f);
        switch (remainingDestroy)
        {
            case 3:
                destroySpawnPrefab.transform.SetParent(destroySpawnPosList[1]);
                destroySpawnPrefab.transform.localPosition = destroyPos;
                destroySpawnPrefab.transform.localEulerAngles = Vector3.zero;
                destroySpawnPrefab.SetActive(true);
                destroySpawnPrefab.GetComponent<DestroyObject>().ResetHealth();
                StaticManager.instance.playerNavMesh.SetTargetPosition(destroyNavigationPosList[1].position);
                break;
            case 2:
                destroySpawnPrefab.transform.SetParent(destroySpawnPosList[2]);
                destroySpawnPrefab.transform.localPosition = destroyPos;
                destroySpawnPrefab.transform.localEulerAngles = Vector3.zero;
                destroySpawnPrefab.SetActive(true);
                destroySpawnPrefab.GetComponent<DestroyObject>().ResetHealth();
                StaticManager.instance.playerNavMesh.SetTargetPosition(destroyNavigationPosList[2].position);
                break;
            case 1:
                destroySpawnPrefab.transform.SetParent(destroySpawnPosList[3]);
                destroySpawnPrefab.transform.localPosition = destroyPos;
                destroySpawnPrefab.transform.localEulerAngles = Vector3.zero;
                destroySpawnPrefab.SetActive(true);
                destroySpawnPrefab.GetComponent<DestroyObject>().ResetHealth();
                StaticManager.instance.playerNavMesh.SetTargetPosition(destroyNavigationPosList[3].position);
                break;
        }
        // Detaches the prop from the spawn point after it has been positioned, so it keeps its
        // world pose.
        destroySpawnPrefab.transform.parent = null;
    }

    #endregion Destroy

    #region Arena

    /// <summary>
    /// Arena starts with fresh stats at wave 1 and subscribes to kill events. OnDisable uses the
    /// flag to unsubscribe later.
    /// </summary>
    void InitArenaMode()
    {
        H.statsArena = new StatsArena();
        H.statsArena.waveLevel = 1;

        H.OnZombieKilled += OnZombieKilledArena;
        IsOnZombieKilledArenaRegistered = true;

        StaticManager.instance.interfaceManager.Arena();
    }

    void OnZombieKilledArena()
    {
        StaticManager.instance.interfaceManager.UpdateArenaScore();
    }

    /// <summary>
    /// Called by _SpawnSequenceArena when no zombies remain. It raises the wave number before the
    /// next wave size is computed from it.
    /// </summary>
    void IncreaseArenaWave()
    {
        H.statsArena.waveLevel++;
        H.ArenaNewLevel();
        StaticManager.instance.interfaceManager.WaveSurvived();
    }

    #endregion Arena

    #region Assault

    /// <summary>
    /// The kill goal is drawn per difficulty with an exclusive upper bound: easy 15 to 24, normal
    /// 20 to 39, hard 35 to 59.
    /// </summary>
    void InitAssaultMode()
    {
        H.OnZombieKilled += OnZombieKilledAssault;
        IsOnZombieKilledAssaultRegistered = true;

        switch (H.EDifficulty)
        {
            case H.Difficulties.easy:
                assaultKillCount = Random.Range(15, 25);
                break;
            case H.Difficulties.normal:
                assaultKillCount = Random.Range(20, 40);
                break;
            case H.Difficulties.hard:
                assaultKillCount = Random.Range(35, 60);
                break;
        }

        StaticManager.instance.interfaceManager.Assault(assaultKillCount);
    }

    void OnZombieKilledAssault()
    {
        // Shows the goal minus the kills in H.statsGameplay.killed. For example, a goal of 20 with
        // 7 kills shows 13.
        StaticManager.instance.interfaceManager.UpdateAssaultCount(assaultKillCount - H.statsGameplay.killed);
        if (H.statsGameplay.killed >= assaultKillCount)
        {
            // The goal ends the match once: later kills no longer reach this handler.
            H.OnZombieKilled -= OnZombieKilledAssault;
            vp_LocalPlayer.EventHandler.Attack.Stop();
            H.ESuccess = H.SuccessTypes.won;
            GetComponent<InterfaceManager>().StartEndGameSequence(true);
        }
    }

    #endregion Assault

    #endregion Game Mode Initializations

    #region Zombie Spawn Section

    /// <summary>
    /// Both dictionaries must be built before either coroutine starts, because SpawnZombie reads
    /// GetZombie and SpawnPositions.
    /// </summary>
    void StartSpawnSequence()
    {
        InitZombiePoolDictionary();
        InitSpawnPosDictionary();

        IsSpawnSequenceActive = true;
        if (H.EGameplayType == H.GameplayTypes.arena)
            StartCoroutine(_SpawnSequenceArena());
        else
            StartCoroutine(_SpawnSequence());
    }

    /// <summary>
    /// Nine entries, one for each result of Random.Range(0, 9) in SpawnZombie.
    /// </summary>
    void InitZombiePoolDictionary()
    {
        GetZombie = new Dictionary<int, int>(9);
        GetZombie[0] = 4692;
        GetZombie[1] = 3754;
        GetZombie[2] = 4166;
        GetZombie[3] = 6003;
        GetZombie[4] = 4724;
        GetZombie[5] = 2863;
        GetZombie[6] = 8912;
        GetZombie[7] = 159;
        GetZombie[8] = 2311;
    }

    /// <summary>
    /// Each spawn point starts as available, and the spawn markers are hidden during play.
    /// </summary>
    void InitSpawnPosDictionary()
    {
        SpawnPositions = new Dictionary<int, SpawnPos>(SpawnPositionParent.childCount);
        for (int i = 0; i < SpawnPositionParent.childCount; i++)
        {
            SpawnPositions[i] = new SpawnPos(SpawnPositionParent.GetChild(i), true);
            SpawnPositionParent.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
            SpawnPositionParent.GetChild(i).GetChild(0).GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// The first wave has 10 zombies. Every 5 seconds, if no zombies remain, the wave number rises
    /// and, after 3 seconds, 10 + (wave - 1) * 2 zombies spawn. Wave 2 gives 12 and wave 5 gives
    /// 18.
    /// </summary>
    IEnumerator _SpawnSequenceArena()
    {
        StartCoroutine(SpawnZombie(10));
        yield return new WaitForSeconds(5);
        // Checked every 5 seconds until the match result is no longer unknown.
        while (H.ESuccess == H.SuccessTypes.unknown)
        {
            if (H.zombieAmountInGame < 1)
            {
                IncreaseArenaWave();
                yield return new WaitForSeconds(3);
                StartCoroutine(SpawnZombie(10 + (H.statsArena.waveLevel - 1) * 2));
                yield return null;
            }
            yield return new WaitForSeconds(5);
        }
    }

    /// <summary>
    /// Spawns one zombie and then a batch of 15 to 24. Every 4 seconds, a new batch of 15 to 24
    /// starts if 5 or fewer zombies are in the game and checkSpawnIf is set. Whichever batch
    /// finishes first sets that flag.
    /// </summary>
    IEnumerator _SpawnSequence()
    {
        yield return null;
        StartCoroutine(SpawnZombie(1));

        // One WaitForSeconds instance is reused for every 4-second wait in the loop.
        WaitForSeconds waitfor4seconds = new WaitForSeconds(4);
        int amount= Random.Range(15, 25);
        StartCoroutine(SpawnZombie(amount));
        while (IsSpawnSequenceActive)
        {
            if (H.zombieAmountInGame <= 5 && checkSpawnIf)
            {
                checkSpawnIf = false;
                int newAmount = Random.Range(15, 25);
                StartCoroutine(SpawnZombie(newAmount));
            }
                yield return waitfor4seconds;
            
        }
    }

    /// <summary>
    /// Spawns exactly `amount` zombies. Each draw that hits an occupied point adds one to forIndex
    /// and waits a frame. After more than five such misses the coroutine pauses 3 seconds. For
    /// example, with amount 3 and one miss on a spawned Door2, forIndex becomes 4 and three zombies
    /// still spawn.
    /// </summary>
    public IEnumerator SpawnZombie(int amount)
    {
        yield return null;
        int prevRandomSpawnPoint = -1;
        int randomSpawnPoint = -1;
        int forIndex = amount;
        forindexIncreased = 0;
        for (int i = 0; i < forIndex; i++)
        {
            if (forindexIncreased > 5)
            {
                forindexIncreased = 0;
                yield return new WaitForSeconds(3);
            }
            // Picks which of the nine pools the zombie comes from.
            int randomZombie = Random.Range(0, 9);
            randomSpawnPoint = Random.Range(0, SpawnPositions.Count);
            while (prevRandomSpawnPoint == randomSpawnPoint)
            {
                randomSpawnPoint = Random.Range(0, SpawnPositions.Count);
                prevRandomSpawnPoint = randomSpawnPoint;
            }

            // Points tagged Obstacle, Crawl2 or Door2 are blocked by their own component's spawned
            // flag and hold one zombie until that flag clears. Untagged points are blocked only by
            // SpawnPos.available.
            if (SpawnPositions[randomSpawnPoint].tr.CompareTag("Obstacle") && SpawnPositions[randomSpawnPoint].tr.GetComponent<ConnectedObstacle>().Spawned)
            {
                forIndex += 1;
                forindexIncreased += 1;
                yield return null;
            }
            else if (SpawnPositions[randomSpawnPoint].tr.CompareTag("Obstacle"))
            {
                SpawnPositions[randomSpawnPoint].tr.GetComponent<ConnectedObstacle>().Spawned = true;
                SpawnPositions[randomSpawnPoint].available = false;
                // Obstacle spawns use identity rotation. Crawl2, Door2 and plain points use the
                // point's rotation.
                GameObject spawnedZombie = FastPoolManager.GetPool(GetZombie[randomZombie]).FastInstantiate(SpawnPositions[randomSpawnPoint].tr.position, Quaternion.identity);
                spawnedZombie.GetComponent<ZombieBehavior>().Target = SpawnPositions[randomSpawnPoint].tr;
                // For tagged points, the spawn point index is recorded on the zombie's
                // ZombieInformation. Plain points do not record it.
                spawnedZombie.GetComponent<ZombieInformation>().SpawnPositionIndex = randomSpawnPoint;
            }
            else if (SpawnPositions[randomSpawnPoint].tr.CompareTag("Crawl2") && SpawnPositions[randomSpawnPoint].tr.GetComponent<Crawl2>().spawned)
            {
                forIndex += 1;
                forindexIncreased += 1;
                yield return null;
            }
            else if (SpawnPositions[randomSpawnPoint].tr.CompareTag("Crawl2"))
            {
                SpawnPositions[randomSpawnPoint].tr.GetComponent<Crawl2>().SetSpawned(true);
                SpawnPositions[randomSpawnPoint].available = false;
                GameObject spawnedZombie = FastPoolManager.GetPool(GetZombie[randomZombie]).FastInstantiate(SpawnPositions[randomSpawnPoint].tr.position, SpawnPositions[randomSpawnPoint].tr.rotation);
                spawnedZombie.GetComponent<ZombieBehavior>().Target = SpawnPositions[randomSpawnPoint].tr;
                spawnedZombie.GetComponent<ZombieInformation>().SpawnPositionIndex = randomSpawnPoint;
            }
            else if (SpawnPositions[randomSpawnPoint].tr.CompareTag("Door2") && SpawnPositions[randomSpawnPoint].tr.GetComponent<Door2>().spawned)
            {

                forIndex += 1;
                forindexIncreased += 1;
                yield return null;
            }
            else if (SpawnPositions[randomSpawnPoint].tr.CompareTag("Door2"))
            {
                SpawnPositions[randomSpawnPoint].tr.GetComponent<Door2>().SetSpawned(true);
                SpawnPositions[randomSpawnPoint].available = false;
                GameObject spawnedZombie = FastPoolManager.GetPool(GetZombie[randomZombie]).FastInstantiate(SpawnPositions[randomSpawnPoint].tr.position, SpawnPositions[randomSpawnPoint].tr.rotation);
                spawnedZombie.GetComponent<ZombieBehavior>().Target = SpawnPositions[randomSpawnPoint].tr;
                spawnedZombie.GetComponent<ZombieInformation>().SpawnPositionIndex = randomSpawnPoint;
            }
            else if (SpawnPositions[randomSpawnPoint].available)
            {
                // Plain points spawn with the point's rotation and record no index on the zombie.
                GameObject spawnedZombie = FastPoolManager.GetPool(GetZombie[randomZombie]).FastInstantiate(SpawnPositions[randomSpawnPoint].tr.position, SpawnPositions[randomSpawnPoint].tr.rotation);
                spawnedZombie.GetComponent<ZombieBehavior>().Target = SpawnPositions[randomSpawnPoint].tr;
                SpawnPositions[randomSpawnPoint].available = false;
                // _ToggleAvailable marks this plain point available again only on the next frame,
                // so later draws in this frame miss it.
                StartCoroutine(_ToggleAvailable(SpawnPositions[randomSpawnPoint]));
            }
            else
            {
                forIndex += 1;
                forindexIncreased += 1;
                yield return null;
            }
        }
        // checkSpawnIf is set two seconds after the whole batch has been placed.
        yield return new WaitForSeconds(2);
        
            checkSpawnIf = true;
        
    }

    /// <summary>
    /// Sets the point available on the next frame.
    /// </summary>
    IEnumerator _ToggleAvailable(SpawnPos sPos)
    {
        yield return null;
        sPos.available = true;
    }

    /// <summary>
    /// SpawnPos is a class, so _ToggleAvailable changes the same instance that SpawnPositions
    /// holds.
    /// </summary>
    public class SpawnPos
    {
        public Transform tr;
        public bool available;

        public SpawnPos(Transform _tr, bool _available)
        {
            tr = _tr;
            available = _available;
        }
    }

    #endregion Zombie Spawn Section

    /// <summary>
    /// Health comes from the level table entry at H.PlayerLevel.
    /// </summary>
    void SetPlayerHealth()
    {
        vp_LocalPlayer.DamageHandler.CurrentHealth = H.D.levels[H.PlayerLevel].health;
    }

    /// <summary>
    /// Waits one frame before each weapon and once more before caching the spreads, so
    /// InitAccuracyValues runs only after both weapons are set up.
    /// </summary>
    IEnumerator _AddWeapons()
    {
        yield return null;
        AddWeapon(H.D.primaryWeapon);
        yield return null;
        AddWeapon(H.D.secondaryWeapon);
        yield return null;
        InitAccuracyValues();
    }

    /// <summary>
    /// Fills the weapon's bank to capacity and adds 2000 spare units. Firing rate, spread, damage
    /// and range come from levels[currentLevel - 1], so levels count from 1. A currentLevel of 0
    /// would index -1.
    /// </summary>
    void AddWeapon(int _weaponIndex)
    {
        vp_LocalPlayer.Inventory.TryGiveUnitBank(H.D.weapons[_weaponIndex].bank, H.D.weapons[_weaponIndex].bank.Capacity);
        vp_LocalPlayer.Inventory.TryGiveUnits(H.D.weapons[_weaponIndex].unit, 2000);
        vp_FPWeaponShooter FPShooter = FP_Shooters[_weaponIndex];
        FPShooter.ProjectileTapFiringRate = H.D.weapons[_weaponIndex].levels[H.D.weapons[_weaponIndex].currentLevel - 1].funcRate;
        FPShooter.ProjectileFiringRate = H.D.weapons[_weaponIndex].levels[H.D.weapons[_weaponIndex].currentLevel - 1].funcRate;
        FPShooter.ProjectileSpread = H.D.weapons[_weaponIndex].levels[H.D.weapons[_weaponIndex].currentLevel - 1].funcSpreadMinimum;
        // Damage and range are written onto the weapon's bullet data in H.D, not onto the shooter.
        H.D.weapons[_weaponIndex].bullet.Damage = H.D.weapons[_weaponIndex].levels[H.D.weapons[_weaponIndex].currentLevel - 1].funcDamage;
        H.D.weapons[_weaponIndex].bullet.Range = H.D.weapons[_weaponIndex].levels[H.D.weapons[_weaponIndex].currentLevel - 1].funcRange;
    }

    /// <summary>
    /// weaponIndex 0 adds to the primary weapon's units and 1 to the secondary's. Any other value
    /// adds nothing.
    /// </summary>
    public void AddAmmoFromPickup(int weaponIndex, int amountToAdd)
    {
        switch (weaponIndex)
        {
            case 0:
                vp_LocalPlayer.Inventory.TryGiveUnits(H.D.weapons[H.D.primaryWeapon].unit, amountToAdd);
                break;
            case 1:
                vp_LocalPlayer.Inventory.TryGiveUnits(H.D.weapons[H.D.secondaryWeapon].unit, amountToAdd);
                break;
        }
    }

    /// <summary>
    /// Uses the same levels[currentLevel - 1] entry as AddWeapon, so the cached minimum spread
    /// matches the spread AddWeapon set.
    /// </summary>
    void InitAccuracyValues()
    {
        primarySpreadMax = H.D.weapons[H.D.primaryWeapon].levels[H.D.weapons[H.D.primaryWeapon].currentLevel - 1].funcSpreadMaximum;
        primarySpreadMin = H.D.weapons[H.D.primaryWeapon].levels[H.D.weapons[H.D.primaryWeapon].currentLevel - 1].funcSpreadMinimum;
        secondarySpreadMax = H.D.weapons[H.D.secondaryWeapon].levels[H.D.weapons[H.D.secondaryWeapon].currentLevel - 1].funcSpreadMaximum;
        secondarySpreadMin = H.D.weapons[H.D.secondaryWeapon].levels[H.D.weapons[H.D.secondaryWeapon].currentLevel - 1].funcSpreadMinimum;
    }

    /// <summary>
    /// Does nothing for the first 2 seconds after the level loads. After that, moving sets the
    /// current shooter to the maximum spread and standing still sets the minimum. Only the primary
    /// and secondary weapons are changed, so the grenade and knife keep their spread.
    /// </summary>
    public void UpdateAccuracy(bool onTheMove)
    {
        if (Time.timeSinceLevelLoad < 2)
        {
            return;
        }

        if (H.CurrentWeaponIndex.Equals(H.D.primaryWeapon))
        {
            if (onTheMove)
                vp_LocalPlayer.WeaponHandler.CurrentShooter.ProjectileSpread = primarySpreadMax;
            else
                vp_LocalPlayer.WeaponHandler.CurrentShooter.ProjectileSpread = primarySpreadMin;
        }
        else if (H.CurrentWeaponIndex.Equals(H.D.secondaryWeapon))
        {
            if (onTheMove)
                vp_LocalPlayer.WeaponHandler.CurrentShooter.ProjectileSpread = secondarySpreadMax;
            else
                vp_LocalPlayer.WeaponHandler.CurrentShooter.ProjectileSpread = secondarySpreadMin;
        }
    }

}
