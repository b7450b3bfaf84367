using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂在 UI 画布上：界面放在它下面；canvas 是画布的大小，versionText 是界面上显示的版本号。
/// </summary>
[RequireComponent(typeof(GraphicRaycaster))]
public class ThingManager : MonoSingleton<ThingManager>
{
    public Rect canvas
    {
        get { return ((RectTransform)transform).rect; }
    }

    public string versionText
    {
        get { return Application.version; }
    }
}
