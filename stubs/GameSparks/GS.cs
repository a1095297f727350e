// Stand-in for the GameSparks SDK's connection (GameSparks.Core.GS): the backend is available a
// second after it becomes reachable over the device's internet, until the game disconnects;
// Reconnect connects again.
using UnityEngine;

namespace GameSparks.Core
{
    public static class GS
    {
        static bool disconnected;
        static float connectedAt = -1;

        public static bool Available
        {
            get
            {
                if (!GSBackend.Reachable || disconnected || Application.internetReachability == NetworkReachability.NotReachable)
                {
                    connectedAt = -1;
                    return false;
                }
                if (connectedAt < 0)
                    connectedAt = Time.realtimeSinceStartup + 1;
                return Time.realtimeSinceStartup >= connectedAt;
            }
        }

        public static void Disconnect() => disconnected = true;

        public static void Reconnect()
        {
            disconnected = false;
            connectedAt = -1;
        }

        internal static void Reset()
        {
            disconnected = false;
            connectedAt = -1;
        }
    }
}
