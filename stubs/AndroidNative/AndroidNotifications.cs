// Stand-in for Android Native's local notifications (SA.Common.Pattern, SA.Common.Util,
// AndroidNotificationManager, AndroidNotificationBuilder), a device service: it records the
// notifications scheduled and cancelled.
using System.Collections.Generic;

namespace SA.Common.Pattern
{
    public abstract class Singleton<T> where T : new()
    {
        static T instance;

        public static T Instance => instance == null ? instance = new T() : instance;
    }
}

namespace SA.Common.Util
{
    public static class IdFactory
    {
        static int last;

        public static int NextId => ++last;
    }
}

public class AndroidNotificationBuilder
{
    public AndroidNotificationBuilder(int id, string title, string message, int time)
    {
        Id = id;
        Title = title;
        Message = message;
        Time = time;
    }

    public int Id { get; }
    public string Title { get; }
    public string Message { get; }
    /// <summary>Seconds from now.</summary>
    public int Time { get; }
}

public class AndroidNotificationManager : SA.Common.Pattern.Singleton<AndroidNotificationManager>
{
    /// <summary>Notifications waiting to show, by id.</summary>
    public readonly Dictionary<int, AndroidNotificationBuilder> Scheduled = new Dictionary<int, AndroidNotificationBuilder>();
    public readonly List<int> Cancelled = new List<int>();

    public void ScheduleLocalNotification(AndroidNotificationBuilder builder) => Scheduled[builder.Id] = builder;

    public void CancelLocalNotification(int id, bool clearFromPrefs = true)
    {
        Scheduled.Remove(id);
        Cancelled.Add(id);
    }
}
