using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class SceneVariable
{
    /// <summary>
    /// 备注，方便理解该配置的意思，可以使用中文
    /// </summary>
    [Tooltip("备注，方便理解该配置的意思，可以使用中文")]
    public string Remark = string.Empty;
    /// <summary>
    /// 程序用Key值，定义时请跟程序商量
    /// </summary>
    [Tooltip("程序用Key值，定义时请跟程序商量")]
    public string Key = string.Empty;
    /// <summary>
    /// 具体数值，可以使用小数
    /// </summary>
    [Tooltip("具体数值，可以使用小数")]
    public string Value = string.Empty;
}

/// <summary>
/// 场景中的数值配置组件，提供外部获取实时的配置的数值
/// </summary>
public class SceneVariables : MonoBehaviour
{
    /// <summary>
    /// 配置列表，需要添加时，请在下放的Size中添加数值，就会产生新的可配置项目
    /// </summary>
    [Tooltip("配置列表，需要添加时，请在下放的Size中添加数值，就会产生新的可配置项目")]
    public List<SceneVariable> SceneVariablesList = new List<SceneVariable>();
    /// <summary>
    /// 根据Key值获取对应的Value值
    /// </summary>
    /// <param name="key">SceneVariable中的Key</param>
    /// <returns></returns>
    public string GetValueStringByKey(string key)
    {
        // Keys match exactly and case-sensitively; with duplicates the first entry wins.
        foreach (SceneVariable item in SceneVariablesList)
        {
            if (key == item.Key)
            {
                return item.Value;
            }
        }
        // A missing key yields "-1", which reads the same as a stored "-1".
        return "-1";
    }
    /// <summary>
    /// 根据Key值获取对应的Value值
    /// </summary>
    /// <param name="key">SceneVariable中的Key</param>
    /// <returns></returns>
    public float GetValueFloatByKey(string key)
    {
        string value = GetValueStringByKey(key);
        // float.Parse reads the invariant culture's decimal point whatever the device's locale, and
        // throws FormatException on an empty or non-numeric Value.
        return float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
    }
}
