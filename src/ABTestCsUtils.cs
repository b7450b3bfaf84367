/*
 * Picks and persists an A/B test group, held in the static sABType and cached in PlayerPrefs.
 * InitABConfVersion stops once sABType is not NoneType. Otherwise a user without this version's
 * install flag is put in A; failing that, a saved group is reloaded; only then is a group derived
 * from the device UID and saved. SetInstallABConfVersion must run for the current version before
 * initialization, or the user counts as old.
 */
using System;
using UnityEngine;

// 各个项目AB测试从这里开始
public class ABTestCsUtils
{
    public enum ABConfVersionType
    {
        AType = 0,
        BType = 1,
        CType = 2,
        DType = 3,
        EType = 4,
        FType = 5,
        OldUserType = 10,
        NoneType = 100,
    }

    /// <summary>
    /// NoneType (100) means not yet initialized; any other value ends initialization for the rest
    /// of the session.
    /// </summary>
    public static ABTestCsUtils.ABConfVersionType sABType = ABConfVersionType.NoneType;
    /// <summary>
    /// Modulus for bucketing the device number; with 10 the bucket is 0–9.
    /// </summary>
    private static int sIosGroupModInt = 10;
    private static int sAndroidGroupModInt = 10;

    private static ABTestCsUtils s_instance;
    public static ABTestCsUtils SharedInstance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new ABTestCsUtils();
            }
            return s_instance;
        }
    }

    // 返回当前AB测试的类型
    public static ABConfVersionType GetCurrentABType()
    {
        InitABConfVersion();
        if (sABType == ABConfVersionType.NoneType)
        {
            Debug.LogError("AB测试数据初始化失败，请检查 DeerCSUtils.InitABConfVersion，查找原因");
        }
        return sABType;
    }

    // 初始化AB测试版本
    private const string SAVE_ABCONFVERSION_KEY = "DeerParty_ABConfVersion";
    private const string ABCONFVERSION_INSTALL_KEY = "DeerParty_InstallABConfVersion";
    private const string ABCONFVERSION_INSTALL_DEFAULT_VALUE = "0000";
    public static void InitABConfVersion()
    {
        if (sABType != ABConfVersionType.NoneType)
        {
            // 已经初始化过了
            return;
        }

        // 判断是老用户还是新用户
        if (IsOldUser() == true)
        {
            // The old-user check comes before the saved value, so while the install flag is
            // missing, any saved group is overwritten with A.
            sABType = ABConfVersionType.AType;
            PlayerPrefs.SetInt(SAVE_ABCONFVERSION_KEY, (int)sABType);
            PlayerPrefs.Save();
            Debug.Log("<color=red>当前用户为老用户，将直接分配到A组</color>");
            Debug.Log("<color=yellow>当前项目的AB测试版本为：</color><color=#69d7f7>" + sABType.ToString() + "</color>");
            return;
        }

        // -1 means nothing was saved; no group uses that value.
        int saved = PlayerPrefs.GetInt(SAVE_ABCONFVERSION_KEY, -1);
        if (saved != -1)
        {
            // 有保存过AB值
            sABType = (ABConfVersionType)saved;
            Debug.Log("<color=yellow>当前项目的AB测试版本为：</color><color=#69d7f7>" + sABType.ToString() + "</color>");
            return;
        }

        InitABConfVersionByDeviceUID();
    }

    /// <summary>
    /// 内部创建AB值组
    /// </summary>
    private static void ABGroup(int modInt, bool isIosGroup)
    {
        // Both branches set AType, so every iOS or Android device gets group A whatever its
        // modulus.
        if (isIosGroup)
        {
            sABType = ABConfVersionType.AType;
        }
        else
        {
            sABType = ABConfVersionType.AType;
        }
    }

    /// <summary>
    /// 依据当前设备号获取AB测试初始化值（内部函数，仅在ABConfVersion为none类型时调用）
    /// </summary>
    private static void InitABConfVersionByDeviceUID()
    {
        // 将设备号16进制字符串的后6位截出来呢
        string uidString = WJUtils.GetDeviceUID();
        // The UID needs at least 6 characters for Substring. Six hex digits are at most 16777215
        // and fit an int; for example, a UID ending in 00001A gives 26, and 26 % 10 = 6.
        uidString = uidString.Substring(uidString.Length - 6, 6);

        // 将16进制的字符串转换成10进制数字
        int inputDeviceIdNum = Convert.ToInt32(uidString, 16);

        //各个平台分别进行AB测试组分配
        RuntimePlatform smPlatform = Application.platform;

        // windows editor
        if (smPlatform == RuntimePlatform.WindowsEditor)
        {
        }
        // ios
        else if (smPlatform == RuntimePlatform.IPhonePlayer)
        {
            int modInt = inputDeviceIdNum % sIosGroupModInt;
            ABGroup(modInt, true);
        }
        // android
        else if (smPlatform == RuntimePlatform.Android)
        {
            int modInt = inputDeviceIdNum % sAndroidGroupModInt;
            ABGroup(modInt, false);
        }
        else
        {
            Debug.LogError("ABTestCsUtils:InitABConfVersionByDeviceUID，初始化错误！");
            sABType = ABConfVersionType.NoneType;
        }

        // In the Windows editor no branch assigns a group, so NoneType (100) is saved. A later
        // launch with the install flag set reloads it, and GetCurrentABType then logs the error.
        Debug.Log("<color=yellow>当前项目的AB测试版本为：</color><color=#69d7f7>" + sABType.ToString() + "</color>");
        // 初始化完毕将AB值存起来
        PlayerPrefs.SetInt(SAVE_ABCONFVERSION_KEY, (int)sABType);
        PlayerPrefs.Save();
    }

    //--------------------------------------------------------------->
    /// <summary>
    /// 这个版本是否为老用户
    /// </summary>
    public static bool IsOldUser()
    {
        // GetInt defaults to 0, so each new app version counts as old until
        // SetInstallABConfVersion runs.
        return GetInstallABConfVersion() == 0;
    }

    /// <summary>
    /// 获取到此版本号的安装情况 
    /// </summary>
    /// <returns>0为老用户，1为新用户</returns>
    public static int GetInstallABConfVersion()
    {
        return PlayerPrefs.GetInt(Application.version, 0);
    }

    /// <summary>
    /// 设置此版本已安装情况
    /// </summary>
    public static void SetInstallABConfVersion()
    {
        PlayerPrefs.SetInt(Application.version, 1);
        PlayerPrefs.Save();
    }

    public static void ChangeDeviceABConfVersion(ABConfVersionType type)
    {
        if (Debug.isDebugBuild)
        {
            // Initializing first puts the normal path's PlayerPrefs write before the override. On
            // the next launch an old user is still reset to A before the saved value is read.
            InitABConfVersion();
            sABType = type;
            PlayerPrefs.SetInt(SAVE_ABCONFVERSION_KEY, (int)sABType);
            PlayerPrefs.Save();
            Debug.LogWarning("<color=yellow>当前项目的AB测试版本被强制修改了，请注意是否为测试操作：</color>\n<color=#69d7f7>" + sABType.ToString() + "</color>");
            WJUtils.ShowMessageBox("当前项目的AB测试被强制修改为了：\n" + sABType.ToString() + "\n重启生效");
        }
    }
    //---------------------------------------------------------------<

    /// <summary>
    /// 获取AB版本号的字符串
    /// </summary>
    public static string GetABConfVersionEndNumString()
    {
        ABConfVersionType abType = GetCurrentABType();
        int finalInt = (int)abType;
        //---------强制A、B版本-------------------
        if (TORVILOR.WJChannelUtils.IsForceGetFreeItem() == true)
        {
            // With the channel flag set, the result is "0"; otherwise it is the enum number, so
            // BType gives "1" and NoneType "100".
            finalInt = (int)ABConfVersionType.AType;
        }

        return finalInt.ToString();
    }
}
