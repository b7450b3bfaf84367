using UnityEngine;

/// <summary>
/// 日志：转给 Unity 的 Debug。
/// </summary>
public static class GLDebug
{
    public static void LogWarning(string message)
    {
        Debug.LogWarning(message);
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }
}
