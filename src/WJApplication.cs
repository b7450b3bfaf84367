using System;
using UnityEngine;

/// <summary>
/// 应用对象：原生层通过它通知进入后台、回到前台和“更多游戏”页面的事件，Lua 订阅这些事件。
/// </summary>
public class WJApplication : MonoBehaviour
{
    public enum MoreGameEvent
    {
        Open,
        Close,
    }

    public delegate void OnApplicationDidEnterBackground();
    public delegate void OnApplicationWillEnterForeground();
    public delegate void OnMoreGameEventCallback(MoreGameEvent gameAction);

    public event OnApplicationDidEnterBackground onApplicationDidEnterBackground;
    public event OnApplicationWillEnterForeground onApplicationWillEnterForeground;
    public event OnMoreGameEventCallback onMoreGameEventCallback;

    public static WJApplication AppInstance { get; private set; }

    void Awake()
    {
        AppInstance = this;
    }

    void OnDestroy()
    {
        if (AppInstance == this)
        {
            AppInstance = null;
        }
    }

    // 原生层发来的消息：消息名就是要调用的事件，“更多游戏”事件写作 MoreGameEvent 的名字
    public void Native_Callback(string txt)
    {
        Debug.Log("[WJApplication] Native_Callback: " + txt);
        MoreGameEvent gameAction;
        if (txt == "ApplicationDidEnterBackground")
        {
            ApplicationDidEnterBackground();
        }
        else if (txt == "ApplicationWillEnterForeground")
        {
            ApplicationWillEnterForeground();
        }
        else if (Enum.TryParse(txt, out gameAction))
        {
            OnMoreGameEvent(gameAction);
        }
    }

    public void ApplicationDidEnterBackground()
    {
        if (onApplicationDidEnterBackground != null)
        {
            onApplicationDidEnterBackground();
        }
    }

    public void ApplicationWillEnterForeground()
    {
        if (onApplicationWillEnterForeground != null)
        {
            onApplicationWillEnterForeground();
        }
    }

    public void OnMoreGameEvent(MoreGameEvent gameAction)
    {
        if (onMoreGameEventCallback != null)
        {
            onMoreGameEventCallback(gameAction);
        }
    }
}
