using UnityEngine;
using XLua;

/// <summary>
/// Lua 脚本组件：唤醒时在 XLuaManager 的 LuaEnv 中运行 luaScript，GetTable 返回脚本返回的表。
/// </summary>
public class LuaBehaviour : MonoBehaviour
{
    public TextAsset luaScript;

    private LuaTable scriptTable;

    void Awake()
    {
        if (luaScript == null)
        {
            return;
        }
        object[] results = XLuaManager.Instance.GetLuaEnv().DoString(luaScript.text, luaScript.name);
        scriptTable = results.Length > 0 ? results[0] as LuaTable : null;
    }

    public LuaTable GetTable()
    {
        return scriptTable;
    }
}
