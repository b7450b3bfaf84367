using System;
using LitJson;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 兑换面板：输入兑换码点提交，兑换时按钮变灰、显示 loading；成功显示恭喜并以奖励调用 onRedeemUsed，
/// 失败在标题上显示原因。兑换由同一物体上的 WelrovoRedeemCodeManager 完成。
/// </summary>
public class RedeemCodeScript : MonoBehaviour
{
    public Image submitBtn;
    public InputField inputBar;
    public Text titleText;
    public Text btnText;
    public SkeletonGraphic loadingAnim;
    public Sprite enableSprite;
    public Sprite disableSprite;
    public RawImage congratImg;
    public RawImage congratContainer;
    public Action<int> onRedeemUsed;

    /// <summary>
    /// 显示（flag 为 true）或隐藏面板；给了 parent 就放到它下面。
    /// </summary>
    public void Show(bool flag, Transform parent)
    {
        if (parent != null)
            transform.SetParent(parent, false);
        gameObject.SetActive(flag);
        if (!flag)
            return;
        loadingAnim.gameObject.SetActive(false);
        congratContainer.gameObject.SetActive(false);
        congratImg.gameObject.SetActive(false);
        submitBtn.sprite = enableSprite;
    }

    private void Start()
    {
        WelrovoRedeemCodeManager codeManager = gameObject.AddComponent<WelrovoRedeemCodeManager>();
        codeManager.callBack = OnRedeemed;
        UGUITools.AddClickEvent(submitBtn.gameObject, (PointerEventData sender) =>
        {
            submitBtn.sprite = disableSprite;
            loadingAnim.gameObject.SetActive(true);
            codeManager.Redeem(inputBar.text);
        });
    }

    private void OnRedeemed(string code, JsonData answer)
    {
        submitBtn.sprite = enableSprite;
        loadingAnim.gameObject.SetActive(false);
        if ((int)answer["result"] != WelrovoRedeemCodeManager.RESULT_OK)
        {
            titleText.text = (string)answer["msg"];
            return;
        }
        congratContainer.gameObject.SetActive(true);
        congratImg.gameObject.SetActive(true);
        if (onRedeemUsed != null)
            onRedeemUsed((int)answer["reward"]);
    }
}
