using UnityEngine;
using XLua;

/// <summary>
/// 游戏唯一的 LuaEnv：第一次 GetLuaEnv 时创建，之后每帧 Tick。
/// </summary>
public class XLuaManager : MonoSingleton<XLuaManager>
{
    private LuaEnv luaEnv;

    public LuaEnv GetLuaEnv()
    {
        if (luaEnv == null)
        {
            luaEnv = new LuaEnv();
        }
        return luaEnv;
    }

    void Update()
    {
        if (luaEnv != null)
        {
            luaEnv.Tick();
        }
    }

    void OnDestroy()
    {
        if (luaEnv != null)
        {
            luaEnv.Dispose();
            luaEnv = null;
        }
    }
}
