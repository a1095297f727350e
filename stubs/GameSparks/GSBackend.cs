// Stand-in for the game's GameSparks backend, a game's server that is not rebuilt: one player record
// in memory, each script event applied to it by its name and attributes, reads answered from it, and
// every answer delivered on a later frame. Whether it is reachable is a switch the host and tests set.
using System;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Api.Responses;
using UnityEngine;

namespace GameSparks.Core
{
    public static class GSBackend
    {
        const int Weapons = 22;
        static readonly List<Action> answers = new List<Action>();
        static Courier courier;

        /// <summary>Whether the backend can be reached at all.</summary>
        public static bool Reachable = true;
        /// <summary>Whether this device has signed in before.</summary>
        public static bool AccountExists;
        /// <summary>The player's record, as the events have left it.</summary>
        public static Dictionary<string, object> Record = new Dictionary<string, object>();
        /// <summary>The server's clock in milliseconds at the start of the run.</summary>
        public static long ClockStart = 1_800_000_000_000;

        public static long Now => ClockStart + (long)(Time.realtimeSinceStartup * 1000);

        /// <summary>A fresh backend: reachable, no account, an empty record.</summary>
        public static void Reset()
        {
            Reachable = true;
            AccountExists = false;
            Record = new Dictionary<string, object>();
            answers.Clear();
            GS.Reset();
        }

        sealed class Courier : MonoBehaviour
        {
            private void Update()
            {
                Action[] due = answers.ToArray();
                answers.Clear();
                foreach (Action a in due)
                    try
                    {
                        a();
                    }
                    catch (Exception e)
                    {
                        Engine.Report(e);
                    }
            }
        }

        /// <summary>The answer is worked out and delivered on the next frame, if the backend is there.</summary>
        internal static void Answer<T>(Func<T> work, Action<T> callback) where T : GSResponse, new()
        {
            if (!courier)
            {
                answers.Clear();
                var go = new GameObject("[GameSparks]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                courier = go.AddComponent<Courier>();
            }
            answers.Add(() =>
            {
                T response;
                if (!GS.Available)
                    response = new T { Errors = Data(("error", "timeout")) };
                else
                    try
                    {
                        response = work();
                    }
                    catch (KeyNotFoundException e)
                    {
                        response = new T { Errors = Data(("error", e.Message)) };
                    }
                callback(response);
            });
        }

        internal static AuthenticationResponse Authenticate()
        {
            bool isNew = !AccountExists;
            AccountExists = true;
            return new AuthenticationResponse { NewPlayer = isNew };
        }

        internal static LogEventResponse Event(string key, Dictionary<string, object> a)
        {
            switch (key)
            {
                case "NewPlayer":
                    NewPlayer();
                    return Ok();
                case "GetPlayer":
                    return Subset(p => !p.StartsWith("w") || p.StartsWith("weapon"));
                case "GetAllWeaponProcesses":
                    return Subset(p => p.StartsWith("w") && !p.StartsWith("weapon"));
                case "GetServerTime":
                    return Ok(("ServerTime", Now));
                case "GetWeaponProcess":
                    return Ok(("StartTime", Record[$"w{a["Value"]}StartTime"]), ("ServerTime", Now));
                case "CreditMoney":
                    return Add("pMoney", Int(a["Value"]));
                case "DebitMoney":
                    return Add("pMoney", -Int(a["Value"]));
                case "CreditGold":
                    return Add("pGold", Int(a["Value"]));
                case "DebitGold":
                    return Add("pGold", -Int(a["Value"]));
                case "SetXP":
                    return Set(("pXP", a["Value"]));
                case "LevelUp":
                    return Add("pLevel", 1);
                case "SetWeapons":
                    return Set(("pPrimary", a["Primary"]), ("pSecondary", a["Secondary"]));
                case "SaveItemAmounts":
                    return Set(("gAmount", a["Grenade"]), ("pAmount", a["Painkiller"]));
                case "SetGrenadeInfo":
                    return Set(("gAmount", a["Amount"]));
                case "SetPainkillerInfo":
                    return Set(("pAmount", a["Amount"]));
                case "SetXPBoost":
                    return Set(("pXPBoost", a["Value"]));
                case "SetMoneyBoost":
                    return Set(("pMoneyBoost", a["Value"]));
                case "SetNoAds":
                    return Set(("NoAds", a["Value"]));
                case "SetPushID":
                    return Set(("PushID", a["Value"]));
                case "SetWeaponLevel":
                    Add($"weapon{a["Value"]}Level", 1);
                    return Set(($"w{a["Value"]}IsInProcess", 0L));
                case "SetWeaponProcess":
                    return Set(($"w{a["Value"]}IsInProcess", 1L), ($"w{a["Value"]}StartTime", Now));
                default:
                    throw new KeyNotFoundException("unknown event " + key);
            }
        }

        /// <summary>The starting record, the same that Authorization.SaveNewPlayer writes locally.</summary>
        static void NewPlayer()
        {
            Record = new Dictionary<string, object>
            {
                ["pLevel"] = 1L, ["pXP"] = 100L, ["pMoney"] = 25000L, ["pGold"] = 50L, ["gAmount"] = 5L, ["pAmount"] = 5L,
                ["pPrimary"] = 0L, ["pSecondary"] = 5L, ["pXPBoost"] = 0L, ["pMoneyBoost"] = 0L, ["NoAds"] = 0L
            };
            for (int i = 0; i < Weapons; i++)
            {
                Record[$"weapon{i}Level"] = i == 0 || i == 5 ? 1L : 0L;
                Record[$"w{i}IsInProcess"] = 0L;
                Record[$"w{i}StartTime"] = 0L;
            }
        }

        static long Int(object v) => Convert.ToInt64(v);

        /// <summary>Adds to a count; the backend refuses to take it below zero.</summary>
        static LogEventResponse Add(string key, long amount)
        {
            long now = Int(Record[key]);
            if (now + amount < 0)
                return new LogEventResponse { Errors = Data(("error", "insufficient " + key)) };
            Record[key] = now + amount;
            return Ok();
        }

        static LogEventResponse Set(params (string key, object value)[] values)
        {
            foreach (var (key, value) in values)
                Record[key] = value;
            return Ok();
        }

        /// <summary>The record's values whose keys pass the test.</summary>
        static LogEventResponse Subset(Func<string, bool> keys) =>
            new LogEventResponse { ScriptData = new GSData(Record.Where(p => keys(p.Key)).ToDictionary(p => p.Key, p => p.Value)) };

        static LogEventResponse Ok(params (string key, object value)[] values) =>
            new LogEventResponse { ScriptData = Data(values) };

        static GSData Data(params (string key, object value)[] values) =>
            new GSData(values.ToDictionary(p => p.key, p => p.value));
    }
}
