// The four level scenes (Level_2, Level3, Level2_Night, C2), one flat map each: the managers'
// object, the prefabs GameManager instantiates (player, touch and UI canvases, fade, mission props,
// nav arrow camera, time keeper, event system, interaction trigger, nav agent, grenade), the spawn
// points of every kind, the mission position pools, the zombie, ragdoll, indicator and drop pools,
// a prize crate, an ammo station and a barricade.
using Chronos;
using TMPro;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Game
{
    /// <summary>Zombie pool ids as GameManager asks for them; the ones at odd places are female.</summary>
    public static readonly int[] ZombiePools = { 4692, 3754, 4166, 6003, 4724, 2863, 8912, 159, 2311 };

    static void Level()
    {
        GameObject managers = Obj("Managers");
        StaticManager statics = managers.AddComponent<StaticManager>();
        GameManager gameManager = managers.AddComponent<GameManager>();
        InterfaceManager interfaceManager = managers.AddComponent<InterfaceManager>();
        Add<InputManager>(managers);
        GameObject sounds = Obj("Sounds", managers);
        SoundManager soundManager = Add<SoundManager>(managers, new
        {
            effectsSource = Add<AudioSource>(Obj("Effects", sounds)),
            voiceSource = Add<AudioSource>(Obj("Voice", sounds)),
            themeSource = Add<AudioSource>(Obj("Theme", sounds), new { clip = Clip("GameTheme", 180) }),
            Zm_Moan = Clips("ZmMoan", 3, 2), Zf_Moan = Clips("ZfMoan", 3, 2),
            Zm_Death = Clips("ZmDeath", 2, 1.5f), Zf_Death = Clips("ZfDeath", 2, 1.5f),
            Zm_Attack = Clips("ZmAttack", 2, 1), Zf_Attack = Clips("ZfAttack", 2, 1),
            ammoFillClosed = Clip("AmmoFillClosed"), prize = Clip("Prize"), moneyPickup = Clip("MoneyPickup"),
            ammoPickup = Clip("AmmoPickup"), missionObjectAction = Clip("MissionObject"), menuButton = Clip("MenuButton", 0.2f),
            moneyCount = Clip("MoneyCount", 1.5f), finish = Clip("Finish", 2), won = Clip("Won", 3), lost = Clip("Lost", 3)
        });
        SettingsManager settingsManager = Add<SettingsManager>(managers);
        GameObject explosion = Prefab("Explosion");
        explosion.AddComponent<ParticleSystem>();
        CustomParticlePoolManager particles = Add<CustomParticlePoolManager>(managers, new { grenadeExplosions = new[] { explosion } });
        Add<AnimationManager>(managers, new
        {
            AttackAnims = AnimClips("Attack", 3), SeekAnims = AnimClips("Seek", 2), RunAnims = AnimClips("Run", 4),
            DeathForwardAnims = AnimClips("DeathForward", 1), DeathRightAnims = AnimClips("DeathRight", 1), DeathLeftAnims = AnimClips("DeathLeft", 1),
            HeadShotAnims = AnimClips("HeadShot", 1), HitLeftAnims = AnimClips("HitLeft", 1), HitRightAnims = AnimClips("HitRight", 1),
            HitChestAnims = AnimClips("HitChest", 1), IdleAnims = AnimClips("Idle", 1)
        });
        Add<FastPoolManager>(managers, new { Pools = Pools() });
        Set(interfaceManager, new
        {
            AnimSprites = new[] { Art("ui/hammer0"), Art("ui/hammer1"), Art("ui/hammer2"), Art("ui/hammer3") },
            genericHealthIcon = Art("ui/health")
        });
        Set(statics, new
        {
            interfaceManager, gameManager, soundManager, particlePoolManager = particles, inputManager = managers.GetComponent<InputManager>(), settingsManager,
            indicatorAlphaRef = AnimationCurve.Linear(0, 0.2f, 1, 1),
            indicatorDistance = 20f,
            indicatorColor = IndicatorColors()
        });

        // The map: the player's start, the spawn points and the mission position pools.
        Transform start = Obj("PlayerStart").transform;
        Transform spawns = Obj("SpawnPositions").transform;
        Obstacle barricade = Barricade(new Vector3(0, 0, -19));
        SpawnPoint(spawns, "Vault", "Vault", new Vector3(18, 0, 18), 3);
        SpawnPoint(spawns, "Crawl", "Crawl", new Vector3(-18, 0, -10), 3);
        SpawnPoint(spawns, "Door", "Door", new Vector3(20, 0, -12), 3);
        Add<ConnectedObstacle>(SpawnPoint(spawns, "Obstacle", "Obstacle", new Vector3(0, 0, -25), 5), new { Obstacle = barricade });
        Add<Crawl2>(SpawnPoint(spawns, "Crawl2", "Crawl2", new Vector3(-25, 0, 0), 0.4f));
        Add<Door2>(SpawnPoint(spawns, "Door2", "Door2", new Vector3(25, 0, 5), 0.4f));
        Transform[] missionSpawns = Ring("MissionSpawn", 12, 0), destroySpawns = Ring("DestroySpawn", 14, 30), destroyNavigation = Ring("DestroyNavigation", 12, 30);
        Transform[] missionTargets = { Obj("MissionTarget1").transform, Obj("MissionTarget2").transform };
        missionTargets[0].position = new Vector3(0, 0, 6);
        missionTargets[1].position = new Vector3(6, 0, 0);
        PrizeCrate(new Vector3(-6, 0.5f, 6));
        AmmoStation(new Vector3(6, 0, -6));

        Set(gameManager, new
        {
            __Player = PlayerPrefab(),
            __TCKCanvas = TouchCanvas(),
            __UICanvas = UiCanvas(),
            __OpeningFade = Prefab("OpeningFade", typeof(CanvasGroup)),
            __SpecialObjects = SpecialObjects(),
            __NavMeshArrorCamera = NavArrowCamera(),
            __TimeKeeper = TimeKeeper(),
            __EventSystem = Prefab("EventSystem", typeof(EventSystem)),
            __PlayerInteraction = Interaction(),
            __PlayerNavAgent = Prefab("PlayerNavAgent", typeof(NavMeshAgent), typeof(PlayerNavMeshAgent)),
            __Grenade = GrenadePrefab(),
            _PlayerStartPosition = start,
            SpawnPositionParent = spawns,
            missionSpawnPosPool = missionSpawns,
            destroySpawnPosPool = destroySpawns,
            destroyNavigationPosPool = destroyNavigation,
            missionTargetPosPool = missionTargets
        });
    }

    /// <summary>StaticManager wakes first, then GameManager builds the level, then InterfaceManager.</summary>
    static void LevelExecutionOrder()
    {
        Engine.ExecutionOrder.Add(typeof(StaticManager));
        Engine.ExecutionOrder.Add(typeof(FastPoolManager));
        Engine.ExecutionOrder.Add(typeof(GameManager));
        Engine.ExecutionOrder.Add(typeof(InterfaceManager));
    }

    // ---- assets ----

    static GameObject Prefab(string name, params System.Type[] components)
    {
        GameObject go = Engine.Prefab(name);
        foreach (System.Type t in components)
            go.AddComponent(t);
        return go;
    }

    static Sprite Art(string path) => Resources.Load<Sprite>(path);

    static AudioClip[] Clips(string name, int count, float seconds)
    {
        var clips = new AudioClip[count];
        for (int i = 0; i < count; i++)
            clips[i] = Clip(name + i, seconds);
        return clips;
    }

    static AnimationClip[] AnimClips(string name, int count)
    {
        var clips = new AnimationClip[count];
        for (int i = 0; i < count; i++)
            clips[i] = new AnimationClip { name = name + i };
        return clips;
    }

    static Gradient IndicatorColors()
    {
        var g = new Gradient();
        g.SetKeys(new[] { new GradientColorKey(Color.yellow, 0), new GradientColorKey(Color.red, 1) },
            new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
        return g;
    }

    static T Sphere<T>(GameObject go, float radius, bool trigger = false) where T : Collider
    {
        T c = go.AddComponent<T>();
        c.radius = radius;
        c.isTrigger = trigger;
        return c;
    }

    // ---- the player ----

    static GameObject PlayerPrefab()
    {
        GameObject player = Prefab("Player", typeof(vp_FPPlayerEventHandler), typeof(vp_FPController));
        player.tag = "Player";
        var caps = new System.Collections.Generic.List<vp_PlayerInventory.ItemCap>();
        foreach (HWeapon w in PlayerAsset.weapons)
            caps.Add(new vp_PlayerInventory.ItemCap { Type = w.unit, Cap = 2000 });
        Add<vp_PlayerInventory>(player, new { ItemCaps = caps });
        player.AddComponent<vp_FPWeaponHandler>();
        player.AddComponent<vp_FPPlayerDamageHandler>();
        player.AddComponent<PlayerInput>();
        player.AddComponent<WeaponReloader>();
        GameObject weapons = Obj("Weapons", player);
        for (int i = 0; i < 24; i++)
        {
            GameObject weapon = Obj(WeaponName(i), weapons);
            weapon.AddComponent<vp_FPWeapon>();
            Add<vp_FPWeaponShooter>(weapon, new { ProjectilePrefab = PlayerAsset.weapons[i].bullet.gameObject });
            weapon.AddComponent<vp_WeaponShooter>();
        }
        GameObject view = Obj("FPSCamera", player);
        view.transform.localPosition = new Vector3(0, 1.7f, 0);
        view.AddComponent<vp_FPCamera>();
        view.AddComponent<Camera>();
        Add<FPSCameraLayerFix>(view, new { layers = (LayerMask)~(1 << 12) });
        return player;
    }

    static GameObject Interaction()
    {
        GameObject go = Prefab("PlayerInteraction", typeof(PlayerInteraction));
        go.tag = "PlayerHit";
        Sphere<SphereCollider>(go, 1, true);
        return go;
    }

    static GameObject GrenadePrefab()
    {
        GameObject g = Prefab("Grenade", typeof(GrenadeBehavior), typeof(Rigidbody));
        Sphere<SphereCollider>(g, 0.1f);
        Add<AudioSource>(g, new { clip = Clip("Explosion", 2) });
        Obj("Body", g).AddComponent<MeshRenderer>();
        Obj("Pin", g).AddComponent<MeshRenderer>();
        return g;
    }

    // ---- the canvases ----

    /// <summary>Children 1 to 8 are the controls InterfaceManager takes by index.</summary>
    static GameObject TouchCanvas()
    {
        GameObject canvas = Prefab("TCKCanvas", typeof(Canvas));
        Obj("Background", canvas);
        Obj("MoveRight", canvas).AddComponent<TCKJoystick>();
        Obj("AimRight", canvas).AddComponent<TCKTouchpad>();
        Obj("FireRight", canvas).AddComponent<TCKButton>();
        Obj("MoveLeft", canvas).AddComponent<TCKJoystick>();
        Obj("AimLeft", canvas).AddComponent<TCKTouchpad>();
        Obj("FireLeft", canvas).AddComponent<TCKButton>();
        foreach (string side in new[] { "ReloadRight", "ReloadLeft" })
        {
            GameObject reload = Obj(side, canvas);
            reload.AddComponent<TCKButton>();
            Group("Icon", Group("Frame", reload));
        }
        return canvas;
    }

    static GameObject Group(string name, GameObject parent) => Add<CanvasGroup>(Obj(name, parent)).gameObject;

    /// <summary>A HUD section whose label sits at child 1, child 0.</summary>
    static GameObject Labelled(string name, GameObject parent, string label)
    {
        GameObject go = Obj(name, parent);
        Img("Icon", go);
        Tmp(label, Obj("Box", go));
        return go;
    }

    static GameObject UiCanvas()
    {
        GameObject ui = Prefab("UICanvas", typeof(Canvas));
        Obj("IndicatorPanel", ui);
        GameObject arrow = Group("NavArrow", ui);
        Obj("Arrow", arrow).AddComponent<NavArrowBehavior>();
        Obj("Image", Group("NavArrowMeshParent", ui)).AddComponent<RawImage>();

        // Buttons and their labels.
        Labelled("Painkiller", ui, "PainkillerAmount").AddComponent<Button>();
        Labelled("Grenade", ui, "GrenadeAmount").AddComponent<Button>();
        Btn("PauseButton", ui);
        GameObject weapon = Btn("ChangeWeapon", ui).gameObject;
        GameObject weaponInfo = Obj("Info", weapon);
        Img("WeaponIcon", weaponInfo);
        GameObject ammo = Obj("Ammo", weaponInfo);
        Tmp("Reserve", ammo);
        Tmp("Slash", ammo, "/");
        Tmp("Magazine", ammo);
        Img("Fill", Obj("Visualizer", ammo));
        Labelled("Health", ui, "HealthText");
        Add<CustomFPSCounter>(Obj("FPSCounter", ui), new { fpsText = Tmp("FPS", ui) });
        Labelled("Money", ui, "MoneyText");
        Img("DamageEffect", ui);
        // The low-health overlays start clear; the HUD fades them in.
        Img("Vignette", ui).color = new Color(1, 1, 1, 0);
        Img("LowHealthSkull", ui).color = new Color(1, 1, 1, 0);
        Group("PainkillerIndicator", ui);
        GameObject splatters = Obj("Splatters", ui);
        for (int i = 0; i < 3; i++)
            Group("Splatter" + i, splatters);
        Obj("Hand", Obj("Dial", Obj("AnalogTimer", ui)));

        GameObject crosshair = Img("Crosshair", ui).gameObject;
        GameObject outOfRange = Obj("CrosshairOutOfRange", ui);
        foreach (string line in new[] { "Right", "Left", "Up", "Down" })
        {
            Img(line, crosshair);
            Img(line, outOfRange);
        }

        // Repair and refill panels.
        GameObject interact = Obj("InteractUI", ui);
        GameObject repair = Obj("Repair", interact);
        Img("Hammer", repair);
        Img("Fill", Obj("Bar", repair));
        Tmp("RepairText", repair);
        GameObject fill = Obj("FillAmmo", interact);
        Img("Icon", fill);
        Img("Fill", Obj("Bar", fill));
        Tmp("FillAmmoText", fill);

        // Popups: three up slots at one place, three down slots stacked.
        GameObject generic = Obj("GenericInfos", ui);
        GameObject ups = Obj("Ups", generic), downs = Obj("Downs", generic);
        for (int i = 0; i < 3; i++)
        {
            Popup("Up" + i, ups, new Vector3(0, 100, 0));
            Popup("Down" + i, downs, new Vector3(0, -200 - 40 * i, 0));
        }
        GameObject tooltip = Obj("Panel", Obj("Box", Obj("ModularTooltip", ui)));
        Img("Icon", tooltip);
        Add<Text>(Obj("TooltipText", tooltip));

        PauseMenu(ui);
        MissionNotifications(ui);
        EndGame(ui);
        return ui;
    }

    static void Popup(string name, GameObject parent, Vector3 position)
    {
        GameObject slot = Group(name, parent);
        slot.transform.position = position;
        Img("Icon", slot);
        Tmp("Text", slot);
    }

    /// <summary>PauseMenu: 0 the menu, 1 the objective, 2 the main-menu modal, 3 the settings panel.</summary>
    static void PauseMenu(GameObject ui)
    {
        GameObject pause = Group("PauseMenu", ui);
        GameObject menu = Group("Menu", pause);
        Btn("Resume", menu);
        Btn("PauseSettings", menu);
        Btn("PauseMainMenu", menu);
        Tmp("Objective", pause, "COMPLETE THE MISSION");
        GameObject modal = Obj("MainMenuModal", pause);
        Tmp("Question", modal, "RETURN TO MAIN MENU?");
        Btn("ModalYes", modal);
        Btn("ModalNo", modal);
        GameObject window = Obj("Window", Obj("SettingsPanel", pause));
        GameObject tabs = Obj("Tabs", window);
        Btn("ControlsTab", tabs);
        Btn("AudioTab", tabs);
        Btn("Close", tabs);
        GameObject controls = Obj("ControlsSection", window);
        GameObject hands = Obj("Hands", controls), fire = Obj("FireMode", controls);
        ToggleGroup handGroup = hands.AddComponent<ToggleGroup>(), fireGroup = fire.AddComponent<ToggleGroup>();
        Add<Toggle>(Obj("LeftHand", hands), new { isOn = false, group = handGroup });
        Add<Toggle>(Obj("RightHand", hands), new { isOn = true, group = handGroup });
        Add<Toggle>(Obj("AutoFire", fire), new { isOn = true, group = fireGroup });
        Add<Toggle>(Obj("ManualFire", fire), new { isOn = false, group = fireGroup });
        Tmp("SensitivityLabel", controls, "AIM SENSITIVITY");
        Add<Slider>(Obj("AimSensitivity", controls), new { minValue = 1f, maxValue = 10f });
        GameObject audio = Obj("AudioSection", window);
        foreach (string volume in new[] { "Master", "Sound", "Voice", "Music" })
        {
            GameObject row = Obj(volume, audio);
            Tmp("Label", row, volume.ToUpper());
            GameObject holder = Obj("Holder", row);
            Obj("Icon", holder);
            Add<Slider>(Obj(volume + "Volume", holder), new { minValue = 0f, maxValue = 5f });
        }
    }

    /// <summary>Children 1 to 7: assault, defend, supply, power, destroy, sentinel, arena.</summary>
    static void MissionNotifications(GameObject ui)
    {
        GameObject notes = Obj("MissionNotifications", ui);
        Obj("Header", notes);
        foreach (string mission in new[] { "Assault", "Defend", "Supply", "Power", "Destroy", "Sentinel" })
        {
            GameObject parent = Obj(mission, notes, false);
            Group(mission + "Start", parent);
            GameObject info = Group(mission + "Info", parent);
            Tmp(mission + "Header", info);
            GameObject box = Obj("Box", info);
            if (mission == "Defend" || mission == "Sentinel")
                Tmp(mission + "Count", box);
            else if (mission == "Power")
                Rect("PowerBarFill", Obj("Bar", box));
            else
            {
                Img("Icon", box);
                Tmp("Of", box);
                Tmp(mission + "Count", box);
            }
        }
        GameObject arena = Obj("Arena", notes, false);
        GameObject arenaInfo = Group("ArenaInfo", arena);
        GameObject score = Obj("Score", arenaInfo), wave = Obj("Wave", arenaInfo);
        Tmp("Label", score, "SCORE");
        Tmp("ArenaScore", score, "0");
        Tmp("Label", wave, "WAVE");
        Tmp("ArenaWave", wave);
        GameObject waveStart = Group("ArenaWaveStart", arena);
        Tmp("WaveStartText", waveStart);
        Tmp("CountDown", waveStart);
        Tmp("SurvivedText", Group("ArenaWaveSurvived", arena));
    }

    /// <summary>EndGame: 0 accomplished, 1 failed, 2 the end screen with its entries and buttons.</summary>
    static void EndGame(GameObject ui)
    {
        GameObject end = Obj("EndGame", ui);
        GameObject accomplished = Obj("AccomplishedBG", Obj("Accomplished", end));
        Tmp("AccomplishedText", accomplished, "MISSION ACCOMPLISHED");
        GameObject stars = Obj("Stars", accomplished);
        Group("StarLeft", stars);
        Group("StarRight", stars);
        GameObject failedText = Obj("FailedText", Obj("FailedBG", Obj("Failed", end)));
        Obj("Icon", failedText);
        Add<TextMeshProUGUI>(Group("FailMessage", failedText));

        GameObject screen = Obj("EndScreen", end);
        GameObject panel = Obj("Panel", screen);
        Tmp("EndHeader", panel, "MISSION REPORT");
        GameObject up = Obj("EndUp", panel);
        GameObject entries = Obj("Entries", up);
        string[] moneyEntries = { "Pickups", "Headshots", "Prizes", "LevelBonus" };
        foreach (string entry in moneyEntries)
        {
            GameObject row = Obj(entry, entries);
            GameObject label = Obj("Label", row);
            Tmp("Name", label, entry.ToUpper());
            Tmp("Detail", label);
            Tmp(entry + "Money", Obj("Amount", row));
        }
        GameObject result = Obj("EndUpResult", up);
        Tmp("SingleBooster", result);
        GameObject doubled = Obj("DoubleBooster", result);
        Tmp("Up", doubled);
        Tmp("Down", doubled);
        GameObject total = Obj("Total", result);
        Tmp("Label", total, "TOTAL");
        Tmp("TotalMoney", total);

        GameObject down = Obj("EndDown", panel);
        Tmp("Title", down, "SCORE");
        Obj("Line", down);
        foreach (string entry in new[] { "Kills", "HeadshotKills", "Win", "Difficulty" })
        {
            GameObject row = Obj(entry, down);
            Tmp("Name", row, entry.ToUpper());
            Tmp(entry + "Score", row);
        }
        Obj("Line2", down);
        Tmp("ResultLabel", down, "SCORE");
        Tmp("ResultScore", down);
        Tmp("XPLabel", down, "XP");
        Tmp("XPAmount", down);

        Btn("Retry", screen);
        Btn("EndGameButton", screen);
        Btn("Continue", screen);
        Btn("DoubleMoney", screen);
    }

    // ---- the level's other prefabs ----

    /// <summary>0 supply crate, 1 supply target, 2 generator, 3 gas container, 4 destroy target, 5 sentinel.</summary>
    static GameObject SpecialObjects()
    {
        GameObject root = Prefab("SpecialObjects");
        (string name, string tag)[] props = { ("SupplyCrate", "SupplyCrate"), ("SupplyTarget", "SupplyTarget"), ("Generator", "Generator"), ("GasContainer", "GasContainer") };
        foreach (var (name, tag) in props)
        {
            GameObject prop = Obj(name, root);
            prop.tag = tag;
            Sphere<SphereCollider>(prop, 1.5f, true);
        }
        Obj("Glow", root.transform.GetChild(2).gameObject);
        GameObject target = Obj("DestroyTarget", root);
        Add<DestroyObject>(target, new { maxHealth = 1000f });
        Sphere<SphereCollider>(target, 0.6f).center = new Vector3(0, 1.7f, 0);
        Obj("Sentinel", root).AddComponent<SentinelObject>();
        return root;
    }

    static GameObject NavArrowCamera()
    {
        GameObject go = Prefab("NavArrowCamera", typeof(Camera));
        Obj("ArrowMesh", go).AddComponent<MeshRenderer>();
        return go;
    }

    static GameObject TimeKeeper()
    {
        GameObject go = Prefab("TimeKeeper", typeof(Timekeeper));
        Add<GlobalClock>(Obj("RootParent", go), new { key = "RootParent" });
        Add<GlobalClock>(Obj("Root", go), new { key = "Root", parentKey = "RootParent" });
        Add<GlobalClock>(Obj("Interface", go), new { key = "Interface" });
        return go;
    }

    // ---- the map ----

    static Transform[] Ring(string name, float radius, float firstAngle)
    {
        var points = new Transform[6];
        for (int i = 0; i < 6; i++)
        {
            points[i] = Obj(name + i).transform;
            float a = (firstAngle + 60 * i) * Mathf.Deg2Rad;
            points[i].position = new Vector3(Mathf.Sin(a) * radius, 0, Mathf.Cos(a) * radius);
            points[i].rotation = Quaternion.LookRotation(-points[i].position);
        }
        return points;
    }

    /// <summary>A spawn point facing the middle, its reach point (child 0) that far in front of it.</summary>
    static GameObject SpawnPoint(Transform parent, string name, string tag, Vector3 position, float reach)
    {
        GameObject point = Obj(name, parent.gameObject);
        point.tag = tag;
        point.transform.position = position;
        point.transform.rotation = Quaternion.LookRotation(-new Vector3(position.x, 0, position.z));
        point.AddComponent<MeshRenderer>();
        GameObject reachPoint = Obj("Reach", point);
        reachPoint.transform.localPosition = new Vector3(0, 0, reach);
        reachPoint.AddComponent<MeshRenderer>();
        return point;
    }

    /// <summary>Four pieces that fall and rise, and the trigger where the player repairs them.</summary>
    static Obstacle Barricade(Vector3 position)
    {
        GameObject go = Obj("Barricade");
        go.transform.position = position;
        for (int i = 1; i <= 4; i++)
            Obj("Plank" + i, go).AddComponent<Animator>();
        Sphere<SphereCollider>(Obj("RepairZone", go), 2, true);
        return go.AddComponent<Obstacle>();
    }

    static void PrizeCrate(Vector3 position)
    {
        GameObject crate = Obj("PrizeCrate");
        crate.transform.position = position;
        Img("Bar", Obj("Frame", Obj("CrateUI", crate)));
        Sphere<BoxCollider>(crate, 0.5f);
        crate.AddComponent<PrizeHealth>();
    }

    /// <summary>Child 0 its world UI (ring and fill), child 1 its trigger, child 2 its lid.</summary>
    static void AmmoStation(Vector3 position)
    {
        GameObject station = Obj("AmmoStation");
        station.transform.position = position;
        GameObject ui = Group("StationUI", station);
        Img("Ring", ui);
        Img("Fill", Obj("Meter", ui));
        Sphere<SphereCollider>(Obj("Trigger", station), 1.5f, true);
        Obj("Lid", station);
        station.AddComponent<AmmoFill>();
        station.AddComponent<AmmoFillAnim>();
    }

    // ---- zombies and drops ----

    static System.Collections.Generic.List<FastPool> Pools()
    {
        var pools = new System.Collections.Generic.List<FastPool>();
        for (int i = 0; i < ZombiePools.Length; i++)
        {
            bool female = i % 2 == 1;
            pools.Add(new FastPool { ID = ZombiePools[i], sourcePrefab = ZombiePrefab("Zombie" + i, ZombiePools[i], 9000 + i, female) });
            pools.Add(new FastPool { ID = 9000 + i, sourcePrefab = RagdollPrefab("Ragdoll" + i) });
        }
        pools.Add(new FastPool { ID = 5044, sourcePrefab = IndicatorPrefab() });
        pools.Add(new FastPool { ID = 9615, sourcePrefab = DropPrefab("MoneyDrop", 0) });
        pools.Add(new FastPool { ID = 1605, sourcePrefab = DropPrefab("AmmoDrop", 1) });
        return pools;
    }

    /// <summary>Hit colliders on the zombie body layer: head, chest, left and right.</summary>
    static void Body(GameObject root, bool ragdoll)
    {
        (string name, string tag, Vector3 at, float radius)[] parts =
        {
            ("Hips", "chest", new Vector3(0, 1.1f, 0), 0.3f), ("Head", "head", new Vector3(0, 1.65f, 0), 0.15f),
            ("LeftArm", "left", new Vector3(-0.35f, 1.2f, 0), 0.12f), ("RightArm", "right", new Vector3(0.35f, 1.2f, 0), 0.12f)
        };
        foreach (var (name, tag, at, radius) in parts)
        {
            GameObject part = Obj(name, root);
            part.tag = tag;
            part.layer = ragdoll ? 0 : vp_Layer.ZombieBody;
            part.transform.localPosition = at;
            Sphere<CapsuleCollider>(part, radius);
            if (ragdoll)
                Add<Rigidbody>(part, new { isKinematic = true });
        }
    }

    static GameObject ZombiePrefab(string name, int pool, int ragdollPool, bool female)
    {
        GameObject z = Prefab(name);
        z.tag = "Zombie";
        Body(z, false);
        GameObject bar = Obj("ZombieUI", z);
        bar.transform.localPosition = new Vector3(0, 2, 0);
        Img("Fill", Obj("Bar", bar));
        Obj("Eyes", z).AddComponent<CheckIfVisible>().transform.localPosition = new Vector3(0, 1.6f, 0);
        Add<ZombieInformation>(z, new { ZombiePoolNumber = pool, RagdollPoolNumber = ragdollPool, isFemale = female, rootObject = z });
        Add<NavMeshAgent>(z, new { speed = 1.5f });
        z.AddComponent<AudioSource>();
        Animator animator = z.AddComponent<Animator>();
        animator.AddClipEvent("Attack", "ApplyDamageToPlayer", 0.6f, 1.5f);
        foreach (string hit in new[] { "leftShot", "rightShot", "chestShot" })
        {
            animator.AddClipEvent(hit, "InHitAnimTrue", 0.05f);
            animator.AddClipEvent(hit, "InHitAnimFalse", 0.6f);
        }
        foreach (string death in new[] { "headShot", "deadBack", "deadRight", "deadLeft", "deadForth" })
            animator.AddClipEvent(death, "deathEnd", 2.5f);
        Add<Timeline>(z, new { globalClockKey = "Root" });
        z.AddComponent<ZombieAnimation>();
        z.AddComponent<ZombieHealth>();
        z.AddComponent<ZombieBehavior>();
        z.AddComponent<ZombieSound>();
        z.AddComponent<ZombieUI>();
        z.AddComponent<ZombieDrop>();
        z.AddComponent<ZombieRagdoll>();
        z.AddComponent<ZombieIndicator>();
        return z;
    }

    static GameObject RagdollPrefab(string name)
    {
        GameObject r = Prefab(name, typeof(RagdollScript));
        Body(r, true);
        return r;
    }

    static GameObject IndicatorPrefab()
    {
        GameObject go = Prefab("Indicator", typeof(CanvasGroup));
        Img("Marker", Obj("Pivot", go));
        go.AddComponent<IndicatorBehavior>();
        return go;
    }

    static GameObject DropPrefab(string name, int type)
    {
        GameObject drop = Prefab(name);
        Sphere<SphereCollider>(drop, 1, true);
        foreach (string piece in new[] { "Piece1000", "Piece500", "Piece250", "Piece100" })
            Add<Rigidbody>(Obj(piece, drop), new { isKinematic = true });
        Add<Pickup>(drop, new { type });
        return drop;
    }
}
