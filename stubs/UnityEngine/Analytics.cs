// Stand-in for Unity Analytics (UnityEngine.Analytics), a service that is not rebuilt: it records
// each custom event with its values.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        /// <summary>The events sent, in order.</summary>
        public static readonly List<(string name, IDictionary<string, object> data)> Sent = new List<(string, IDictionary<string, object>)>();

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Sent.Add((customEventName, eventData));
            return AnalyticsResult.Ok;
        }
    }
}
