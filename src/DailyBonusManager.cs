/*
 * Creates a fresh UI object with a DailyBonusMainScript, passes every argument to its Init and
 * returns the script.
 */
using System;
using TORVILOR.MODULE.DailyBonus;
using UnityEngine;

/// <summary>
/// 每日奖励：打开每日奖励界面。
/// </summary>
public class DailyBonusManager
{
    public static DailyBonusMainScript Show(Texture2D[] texturesLong, Texture2D[] texturesDay, int[] itemIDList, string maidNode,
        Action<RectTransform> onCreate, Action<int, int> onReceive, bool isItemLeft, Action onShowAnimCompletedCallback, Camera cameraObj)
    {
        // The RectTransform is required because Init casts transform to RectTransform.
        GameObject go = new GameObject("DailyBonus", typeof(RectTransform));
        DailyBonusMainScript script = go.AddComponent<DailyBonusMainScript>();
        script.Init(texturesLong, texturesDay, itemIDList, maidNode, onCreate, onReceive, isItemLeft, onShowAnimCompletedCallback, cameraObj);
        return script;
    }
}
