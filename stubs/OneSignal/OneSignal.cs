// Stand-in for the OneSignal push SDK, a push service that is not rebuilt: it records the app it was
// started for and hands this device's push id to whoever asks for it.
using UnityEngine;

public class OSNotificationOpenedResult { }

public static class OneSignal
{
    public delegate void NotificationOpened(OSNotificationOpenedResult result);
    public delegate void IdsAvailableCallback(string playerID, string pushToken);

    /// <summary>The app id of the last StartInit.</summary>
    public static string AppId { get; private set; }

    public class Builder
    {
        public Builder HandleNotificationOpened(NotificationOpened handler) => this;
        public void EndInit() { }
    }

    public static Builder StartInit(string appId, string googleProjectNumber)
    {
        AppId = appId;
        return new Builder();
    }

    /// <summary>This device's push id, handed over at once: the device is registered.</summary>
    public static void IdsAvailable(IdsAvailableCallback callback) =>
        callback("push-" + SystemInfo.deviceUniqueIdentifier, "token-" + SystemInfo.deviceUniqueIdentifier);
}
