// Stand-in for UFPS's timer (vp_Timer) and layers (vp_Layer): In calls back after a delay on scaled
// time, from a hidden updater object; the zombie body mask is the layer of the zombies' hit
// colliders.
using System.Collections.Generic;
using UnityEngine;

public static class vp_Timer
{
    public delegate void Callback();

    static readonly List<(float at, Callback callback)> timers = new List<(float, Callback)>();
    static Ticker ticker;

    sealed class Ticker : MonoBehaviour
    {
        private void Update()
        {
            foreach (var t in timers.ToArray())
                if (t.at <= Time.time && timers.Remove(t))
                    t.callback();
        }
    }

    public static void In(float delay, Callback callback)
    {
        if (!ticker)
        {
            timers.Clear();
            var go = new GameObject("[vp_Timer]");
            Object.DontDestroyOnLoad(go);
            ticker = go.AddComponent<Ticker>();
        }
        timers.Add((Time.time + delay, callback));
    }
}

public static class vp_Layer
{
    public const int ZombieBody = 11;

    public static class Mask
    {
        public const int ZombieBodyMask = 1 << ZombieBody;
    }
}
