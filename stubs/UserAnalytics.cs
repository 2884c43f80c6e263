// Analytics service stand-in: logs each message instead of sending it.
using UnityEngine;

public static class UserAnalytics
{
    public static void PushMessageSent(string message) => Debug.Log("Analytics: " + message);
}
