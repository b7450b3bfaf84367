using UnityEngine;

public class WJUtils
{
    public enum ChartboostLocation
    {
        Default,
        Startup,
        HomeScreen,
        LevelComplete,
    }

    // 应用商店审核状态
    public enum ReviewStatus
    {
        Uninitialized,
        NotInReview,
        InReview,
    }

    // 设备号
    public static string GetDeviceUID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    // 弹出系统提示框（原生对话框）
    public static void ShowMessageBox(string message)
    {
        Debug.Log("[MessageBox] " + message);
    }
}
