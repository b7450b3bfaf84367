using System;
using System.Collections.Generic;
using LitJson;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// 兑换码：把码 POST 到当前服务器（GameServerInfoCenter，地址来自游戏设置）的 redeem，服务器答
/// {"result", "msg", "reward"}：0 兑换成功（reward 是奖励），其他是拒绝的原因。空码就地拒绝（-1），
/// 连不上服务器是 -2。答复交给 callBack(码, 答复)。兑换码界面和兑换面板都用它兑换。
/// </summary>
public class WelrovoRedeemCodeManager : MonoBehaviour
{
    public const int RESULT_OK = 0;
    public const int RESULT_EMPTY = -1;
    public const int RESULT_NETWORK_ERROR = -2;

    public Action<string, JsonData> callBack;

    private UnityWebRequest m_request;
    private string m_code;

    /// <summary>
    /// 兑换同一物体上 TMP_InputField 里输入的码。
    /// </summary>
    public void RedeemCode()
    {
        Redeem(GetComponent<TMP_InputField>().text);
    }

    public void Redeem(string code)
    {
        code = code.Trim();
        if (code.Length == 0)
        {
            Answer(code, RESULT_EMPTY, "请输入兑换码");
            return;
        }
        m_code = code;
        m_request = UnityWebRequest.Post(GameServerInfoCenter.currentServerInfo.url + "redeem",
            new Dictionary<string, string> { { "code", code } });
        m_request.SendWebRequest();
    }

    private void Update()
    {
        if (m_request == null || !m_request.isDone)
            return;
        UnityWebRequest request = m_request;
        m_request = null;
        if (request.result != UnityWebRequest.Result.Success)
        {
            GLDebug.LogError("WelrovoRedeemCodeManager.Redeem :: " + request.error);
            Answer(m_code, RESULT_NETWORK_ERROR, "网络连接失败，请稍后再试");
        }
        else if (callBack != null)
            callBack(m_code, JsonMapper.ToObject(request.downloadHandler.text));
        request.Dispose();
    }

    private void Answer(string code, int result, string msg)
    {
        JsonData answer = new JsonData();
        answer["result"] = result;
        answer["msg"] = msg;
        if (callBack != null)
            callBack(code, answer);
    }
}
