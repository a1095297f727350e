/*
 * Holds game-wide state as static members: the chosen connection, difficulty, mode, mission, map,
 * result and control scheme, plus per-session counters and the two stats objects. The level and
 * weapon properties all read the player data in D, so D must be set before any of them are used.
 * GameStarted resets the session and must come before ZombieKilled, which counts the kill and then
 * raises its event. Currency changes go out as server log events and update the local balance and
 * its save only when the response has no errors.
 */
using UnityEngine;
using GameSparks.Api.Requests;

public class H : MonoBehaviour
{
    /// <summary>
    /// Player data read by every level, weapon and currency member here; none of them check it for
    /// null.
    /// </summary>
    public static HPlayerScriptableObject D;

    public static ConnectionTypes EConnectionType;
    public enum ConnectionTypes { offline, onlyAds, online }

    public static Difficulties EDifficulty;
    public enum Difficulties { easy, normal, hard }

    public static GameplayTypes EGameplayType;
    public enum GameplayTypes { missions, arena }

    public static MissionTypes EMissionType;
    public enum MissionTypes { assault, defend, supply, power, destroy }

    public static Maps EMap;
    public enum Maps { day2, night2, day3, c2 }

    public static SuccessTypes ESuccess = SuccessTypes.unknown;
    public enum SuccessTypes { unknown, won, lost }

    public static ControlType EControlType = ControlType.standard;
    public enum ControlType { standard, _fixed }

    public static long[] weaponProcessCountdown = new long[22];

    public static bool Paused = false;
    public static bool NoAds = false;
    public static int grenadeAmountInGame;
    public static int painkillerAmountInGame;
    public static int zombieAmountInGame;
    public static int grenadePrice = 1500;
    public static int painkillerPrice = 1000;
    public static int XPBoost = 0;
    public static int MoneyBoost = 0;
    public static int CurrentWeaponIndex = 0;
    public static string KnifeName = "27_KNIFE";
    public static string GrenadeName = "26_GRENADE";
    public static string WeaponNameBeforeGrenade = string.Empty;
    public static int KnifeIndex = 23;
    public static StatsGameplay statsGameplay;
    public static StatsArena statsArena;

    public static long ServerTimeWeapons;

    public delegate void ZombieKilledDelegate();

    public static event ZombieKilledDelegate OnZombieKilled;

    public delegate void ArenaLevelDelegate();

    public static event ArenaLevelDelegate OnNewArenaLevel;

    /// <summary>
    /// Resets the zombie count and replaces both stats objects, discarding anything recorded in an
    /// earlier session.
    /// </summary>
    public static void GameStarted()
    {
        zombieAmountInGame = 0;
        statsGameplay = new StatsGameplay();
        statsArena = new StatsArena();
    }

    public static void ZombieKilled()
    {
        // Counted before the event is raised, so subscribers already see the new total; this
        // throws if GameStarted has not run yet, because statsGameplay starts null.
        statsGameplay.killed++;

        // Raising an event with no subscribers would throw, hence the null check; ArenaNewLevel
        // uses the same guard.
        if (OnZombieKilled != null)
        {
            OnZombieKilled();
        }
    }

    public static void ArenaNewLevel()
    {
        if (OnNewArenaLevel != null)
        {
            OnNewArenaLevel();
        }
    }

    public static int PlayerLevel
    {
        get
        {
            // The stored level is one-based; for example, D.level 1 gives PlayerLevel 0.
            return D.level - 1;
        }
    }

    public static int Difficulty
    {
        get
        {
            // Enum order gives easy 0, normal 1 and hard 2.
            return (int)EDifficulty;
        }
    }

    public static string CurrentWeaponName
    {
        get
        {
            // The current-weapon properties index D.weapons with CurrentWeaponIndex, and the
            // primary and secondary ones use D.primaryWeapon and D.secondaryWeapon; an index
            // outside the list throws.
            return D.weapons[CurrentWeaponIndex].inventoryName;
        }
    }

    public static int CurrentWeaponMagCapacity
    {
        get
        {
            return D.weapons[CurrentWeaponIndex].bank.Capacity;
        }
    }

    public static vp_UnitType CurrentUnitType
    {
        get
        {
            return D.weapons[CurrentWeaponIndex].unit;
        }
    }

    public static string PrimaryWeaponName
    {
        get
        {
            return D.weapons[D.primaryWeapon].inventoryName;
        }
    }

    public static int PrimaryWeaponMagCapacity
    {
        get
        {
            return D.weapons[D.primaryWeapon].bank.Capacity;
        }
    }

    public static vp_UnitType PrimaryUnitType
    {
        get
        {
            return D.weapons[D.primaryWeapon].unit;
        }
    }

    public static string SecondaryWeaponName
    {
        get
        {
            return D.weapons[D.secondaryWeapon].inventoryName;
        }
    }

    public static int SecondaryWeaponMagCapacity
    {
        get
        {
            return D.weapons[D.secondaryWeapon].bank.Capacity;
        }
    }

    public static vp_UnitType SecondaryUnitType
    {
        get
        {
            return D.weapons[D.secondaryWeapon].unit;
        }
    }

    public static void CreditMoney(int value)
    {
        // The callback runs when the server replies, so the balance changes later, not when this
        // method returns; if the response has errors, nothing changes in memory or on disk. Debit,
        // gold credit and gold debit follow the same pattern.
        new LogEventRequest().SetEventKey("CreditMoney").SetEventAttribute("Value", value).Send((response) =>
        {
            if (!response.HasErrors)
            {
                D.money += value;
                // Saved right after the change so the stored copy under pMoney matches memory;
                // gold uses pGold instead.
                ES2.Save(D.money, "pMoney");
            }
        });
    }

    public static void DebitMoney(int value)
    {
        new LogEventRequest().SetEventKey("DebitMoney").SetEventAttribute("Value", value).Send((response) =>
        {
            if (!response.HasErrors)
            {
                D.money -= value;
                ES2.Save(D.money, "pMoney");
            }
        });
    }

    public static void CreditGold(int value)
    {
        new LogEventRequest().SetEventKey("CreditGold").SetEventAttribute("Value", value).Send((response) =>
        {
            if (!response.HasErrors)
            {
                D.gold += value;
                ES2.Save(D.gold, "pGold");
            }
        });
    }

    public static void DebitGold(int value)
    {
        new LogEventRequest().SetEventKey("DebitGold").SetEventAttribute("Value", value).Send((response) =>
        {
            if (!response.HasErrors)
            {
                D.gold -= value;
                ES2.Save(D.gold, "pGold");
            }
        });
    }
}
