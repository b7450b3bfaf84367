/*
 * Lazily reads the current server's entry ID, name and URL from a JSON settings asset with LitJson
 * and caches the result; a missing asset yields null, and the read is tried again on each access.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// 服务器信息：entryId 是服号，name 是服名，url 是该服的地址。
/// </summary>
public class CountryServerInfo
{
    public int entryId;
    public string name;
    public string url;
}

/// <summary>
/// 当前服务器：读游戏设置 Resources/GameServerInfo.json。
/// </summary>
public static class GameServerInfoCenter
{
    private static CountryServerInfo s_currentServerInfo;

    public static CountryServerInfo currentServerInfo
    {
        get
        {
            if (s_currentServerInfo == null)
            {
                TextAsset settings = Resources.Load("GameServerInfo") as TextAsset;
                if (settings != null)
                    s_currentServerInfo = JsonMapper.ToObject<CountryServerInfo>(settings.text);
            }
            return s_currentServerInfo;
        }
    }
}
