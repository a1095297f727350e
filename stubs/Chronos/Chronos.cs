// Stand-in for the Chronos time plug-in: a Timekeeper holding named global clocks, each with a
// local time scale; a clock's time scale is its own times its parent's.
using System.Collections.Generic;
using UnityEngine;

namespace Chronos
{
    public class Clock : MonoBehaviour
    {
        public string key;
        public string parentKey;
        public float localTimeScale = 1;

        public float timeScale
        {
            get
            {
                Clock parent = string.IsNullOrEmpty(parentKey) ? null : Timekeeper.instance.Clock(parentKey);
                return localTimeScale * (parent != null ? parent.timeScale : 1);
            }
        }
    }

    public class GlobalClock : Clock { }

    public class Timekeeper : MonoBehaviour
    {
        static Timekeeper current;

        public static Timekeeper instance
        {
            get
            {
                if (!current)
                    current = FindObjectOfType<Timekeeper>();
                return current;
            }
        }

        public GlobalClock Clock(string key)
        {
            foreach (GlobalClock c in GetComponentsInChildren<GlobalClock>(true))
                if (c.key == key)
                    return c;
            throw new KeyNotFoundException("Unknown global clock '" + key + "'");
        }
    }
}
