// Stand-in for Google Analytics for Unity v4 (GoogleAnalyticsV4, EventHitBuilder), an analytics
// service that is not rebuilt: it records each event logged.
using System.Collections.Generic;

public class EventHitBuilder
{
    public string Category { get; private set; }
    public string Action { get; private set; }
    public string Label { get; private set; }

    public EventHitBuilder SetEventCategory(string category)
    {
        Category = category;
        return this;
    }

    public EventHitBuilder SetEventAction(string action)
    {
        Action = action;
        return this;
    }

    public EventHitBuilder SetEventLabel(string label)
    {
        Label = label;
        return this;
    }
}

public class GoogleAnalyticsV4
{
    static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

    /// <summary>The events logged, in order.</summary>
    public readonly List<EventHitBuilder> Logged = new List<EventHitBuilder>();

    public static GoogleAnalyticsV4 getInstance() => instance;

    public void LogEvent(EventHitBuilder builder) => Logged.Add(builder);
}
