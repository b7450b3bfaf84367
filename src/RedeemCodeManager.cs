using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using Logic.Core;
using SpineAnim;
using Spine.Unity;
using TMPro;
using UI.Components;
using UI.Login;
using XLua;

using LitJson;
using UnityEngine.Networking;
using WebJson;
using Random = UnityEngine.Random;

#if ADDRESS_TEST
using Address;
#endif

/// <summary>
/// 兑换码界面管理
/// </summary>
[LuaCallCSharp]
public class RedeemCodeManager
{
	#region Fields
	private static GameObject s_showingGo;
	private static Action<int> s_closeCallBack;
	private static int s_currentSelectCount;
	#endregion

	#region Public Methods

	public static GameObject Show(bool isClose, Action<int> closeCallBack = null, Canvas parentCanvas = null, Transform targetTransform = null)
	{
		if (s_showingGo != null)
		{
			GLDebug.LogWarning("【WARNING】RedeemCodeManager dialog is already open, old one will be destroyed.");
			Close();
			GameObject.Destroy(s_showingGo);
		}

		string resPath = "Assets/Resources_moved/Prefab_Thing/TestWarriorRedeemCode.prefab";

		s_showingGo = GameObject.Instantiate(ResModuleManger.LoadAsset(resPath)) as GameObject;


		if (targetTransform != null)
		{
			s_showingGo.transform.SetParent(targetTransform);
			s_showingGo.transform.localScale = Vector3.one;
			s_showingGo.transform.localPosition = Vector3.zero;
		}
		else if (parentCanvas != null)
        {
			s_showingGo.transform.SetParent(parentCanvas.transform);
			s_showingGo.transform.localScale = Vector3.one;
			s_showingGo.transform.localPosition = Vector3.zero;
		}
		else
			WelrovoUtils.AdjustCanvasAndReset(s_showingGo.transform);
		s_closeCallBack = closeCallBack;

		GameObject closeBtnGO = s_showingGo.transform.Find("BackBtn").gameObject;
		UGUITools.AddClickEvent(closeBtnGO, DoClose);
		SkeletonAnimationManager.Instance.StopPostureChange(closeBtnGO.GetComponent<SkeletonGraphic>());

		//尺寸自适应：顶部，列表
		if (ThingManager.Instance.canvas.width == 2480 && ThingManager.Instance.canvas.height < 1754)
		{
			GameObject topGO = s_showingGo.transform.Find("Top").gameObject;
			RectTransform rectTrans = topGO.GetComponent<RectTransform>();
			rectTrans.offsetMax = Vector2.zero;
			rectTrans.offsetMin = new Vector2(0, rectTrans.offsetMin.y);
			RectTransform tipsRect = topGO.transform.Find("Text_Tips").GetComponent<RectTransform>();
			RectTransform inputFieldRect = topGO.transform.Find("inputField").GetComponent<RectTransform>();
			inputFieldRect.anchoredPosition3D = new Vector3(tipsRect.localPosition.x + inputFieldRect.localPosition.x,
			inputFieldRect.localPosition.y, inputFieldRect.localPosition.z);
		}
		else if (ThingManager.Instance.canvas.width >= 2480 && ThingManager.Instance.canvas.height >= 1754
			&& !(ThingManager.Instance.canvas.width == 2732 && ThingManager.Instance.canvas.height > 2048))
		{
			GameObject bottomGO = s_showingGo.transform.Find("Bottom").gameObject;
			RectTransform rectTrans = bottomGO.GetComponent<RectTransform>();
			rectTrans.offsetMax = Vector2.zero;
			rectTrans.offsetMin = new Vector2(0, rectTrans.offsetMin.y);
		}
		else if (ThingManager.Instance.canvas.width == 2732 && ThingManager.Instance.canvas.height > 2048)
		{
			GameObject topGO = s_showingGo.transform.Find("Top").gameObject;
			RectTransform rectTrans = topGO.GetComponent<RectTransform>();
			rectTrans.offsetMax = Vector2.zero;
			rectTrans.offsetMin = new Vector2(0, rectTrans.offsetMin.y);
			RectTransform tipsRect = topGO.transform.Find("Text_Tips").GetComponent<RectTransform>();
			RectTransform inputFieldRect = topGO.transform.Find("inputField").GetComponent<RectTransform>();
			inputFieldRect.anchoredPosition3D = new Vector3(tipsRect.localPosition.x + inputFieldRect.localPosition.x,
			inputFieldRect.localPosition.y, inputFieldRect.localPosition.z);
		}
		else if(ThingManager.Instance.canvas.width == 2249)
        {
			GameObject topGO = s_showingGo.transform.Find("Top").gameObject;
			RectTransform rectTrans = topGO.GetComponent<RectTransform>();
			rectTrans.offsetMax = Vector2.zero;
			rectTrans.offsetMin = new Vector2(0, rectTrans.offsetMin.y);
			RectTransform tipsRect = topGO.transform.Find("Text_Tips").GetComponent<RectTransform>();
			RectTransform inputFieldRect = topGO.transform.Find("inputField").GetComponent<RectTransform>();
			inputFieldRect.anchoredPosition3D = new Vector3(tipsRect.localPosition.x + inputFieldRect.localPosition.x,
			inputFieldRect.localPosition.y, inputFieldRect.localPosition.z);
		}
		else if (ThingManager.Instance.canvas.width == 3200 && ThingManager.Instance.canvas.height < 2049)
        {
			GameObject topGO = s_showingGo.transform.Find("Top").gameObject;
			RectTransform rectTrans = topGO.GetComponent<RectTransform>();
			rectTrans.offsetMax = Vector2.zero;
			rectTrans.offsetMin = new Vector2(0, rectTrans.offsetMin.y);
			RectTransform tipsRect = topGO.transform.Find("Text_Tips").GetComponent<RectTransform>();
			RectTransform inputFieldRect = topGO.transform.Find("inputField").GetComponent<RectTransform>();
			inputFieldRect.anchoredPosition3D = new Vector3(tipsRect.localPosition.x + inputFieldRect.localPosition.x,
			inputFieldRect.localPosition.y, inputFieldRect.localPosition.z);
		}



		GameObject editorGo = s_showingGo.transform.Find("Top/inputField").gameObject;
		WelrovoRedeemCodeManager codeManager = editorGo.AddComponent<WelrovoRedeemCodeManager>();


		TMP_InputField redeemInputField = editorGo.GetComponent<TMP_InputField>();


		GameObject sumbitBtnGO = s_showingGo.transform.Find("Top/RedeemCode").gameObject;
		GameObject listViewGo = s_showingGo.transform.Find("Bottom/RedeemCodeListView").gameObject;
		WelrovoRedeemCodeListItemManager redeemCodeListItem = listViewGo.GetComponent<WelrovoRedeemCodeListItemManager>();

		codeManager.callBack = redeemCodeListItem.OpenCodeOption;
		UGUITools.AddClickEvent(sumbitBtnGO, (PointerEventData sender) =>
		{
			ADEvent inputEvent = new ADEvent(ADEvents.MENU_INPUT);
			inputEvent.gos.Add(redeemInputField);
			EventDispatcher.TriggerEvent(ADEvents.MENU_INPUT, inputEvent);

			codeManager.RedeemCode();
		});


		if (isClose == true)
        {
			DoClose(null);

			return s_showingGo;
		}

		SetBottomInfo();


		s_currentSelectCount = 0;

		return s_showingGo;
	}

	public static void Close()
	{
		DoClose(null);
	}
	#endregion

	#region Private Methods
	/// <summary>
	/// 设置底部信息 
	/// </summary>
	private static void SetBottomInfo()
	{
		GameObject serverLabel = s_showingGo.transform.Find("Bottom/ServerInfo/Label").gameObject;
		Text serverText = serverLabel.GetComponent<Text>();

		CountryServerInfo currentServer = GameServerInfoCenter.currentServerInfo;
		if (currentServer == null)
        {
			GLDebug.LogError("RedeemCodeManager.SetBottomInfo :: currentServer is null...");
			return;
        }

		GameObject dataLabel = s_showingGo.transform.Find("Top/VersionLabel").gameObject;
		Text dataText = dataLabel.GetComponent<Text>();
		dataText.text = ThingManager.Instance.versionText;
		string serverId = currentServer.entryId + "服";
		if (!serverId.Equals(currentServer.name))
		    serverId += "（" + currentServer.name + "）";
		serverText.text = serverId;

	}

	private static void DoClose(BaseEventData sender)
	{
		if (s_showingGo == null)
		{
			GLDebug.LogError("RedeemCodeManager.Close :: s_showingGo is null...");
			return;
		}

		s_showingGo.SetActive(false);


		if (s_closeCallBack != null)
        {
			s_closeCallBack(0);
			s_closeCallBack = null;
        }


	}
	#endregion
}
