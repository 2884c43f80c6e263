using System;
using UnityEngine;

public static class EditorDebugError
{
    /// <summary>
    /// Logs the message with the name of the type it comes from, as an error or as a plain log.
    /// </summary>
    public static void AnyError(Type type, string message, bool isError)
    {
        string text = type.Name + ": " + message;
        if (isError)
            Debug.LogError(text);
        else
            Debug.Log(text);
    }
}
