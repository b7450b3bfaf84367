using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 兑换码列表：每次兑换的结果加一行（码、结果，成功时加上奖励）。
/// </summary>
public class WelrovoRedeemCodeListItemManager : MonoBehaviour
{
    public void OpenCodeOption(string code, JsonData answer)
    {
        GameObject item = new GameObject(code, typeof(RectTransform), typeof(Text));
        item.transform.SetParent(transform, false);
        string text = code + " " + (string)answer["msg"];
        if ((int)answer["result"] == WelrovoRedeemCodeManager.RESULT_OK)
            text += " +" + (int)answer["reward"];
        item.GetComponent<Text>().text = text;
    }
}
