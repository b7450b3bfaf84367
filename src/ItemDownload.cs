/*
 * Drives one selectable card in a scroll list. Awake finds its child objects by name and hides the
 * progress widgets. Start then shows either the card's own picture or a default picture, and shows
 * a download marker when the card's mini-game scenes are not all on the device. StartDownload
 * collects the bundle names for those scenes and hands them to a GameDownloader it adds to the
 * card. Progress from the downloader drives the wave image's material, and on success the card
 * checks its state again and redraws. The marker's visibility also serves as the card's playable
 * flag.
 */
using AssetBundleBrowser.AssetBundlePacker;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ItemDownload : MonoBehaviour
{
    [Header("---item的相关属性---")]
    public SelectScroll.ItemConfig itemConfig;
    /// <summary>
    /// When false, the content always counts as on the device, so the marker stays hidden and the
    /// card is playable.
    /// </summary>
    public bool isUseDownloadProperty;

    private GameObject mDefaultPicGo;
    private GameObject mSkGo;
    private GameObject mItemNameGo;

    private GameObject mDownloadStateGo;
    private GameObject mDownloadProgressTextGo;
    private GameObject mDownloadingTextGo;
    private GameObject mWaveProgressGo;



    private float mUpdateTime;
    private bool mIsUpdateDownloadData;

    public void StartDownload()
    {
        // 下载卡片的小游戏场景所在的AssetBundle
        List<string> assetBundles = new List<string>();
        foreach (string sceneName in GetMiniGameNames(itemConfig))
        {
            // Adds one entry per scene, so two scenes in the same bundle give a duplicate name.
            assetBundles.Add(AssetBundleManager.Instance.FindAssetBundleNameByScene(sceneName));
        }

        mDownloadingTextGo.SetActive(true);
        mWaveProgressGo.SetActive(true);
        // Resets the wave to zero before the downloader reports any progress.
        StartDownloadUpdateCallback(0);
        // Each call adds another GameDownloader component to the card.
        gameObject.AddComponent<GameDownloader>().StartDownload(assetBundles, StartDownloadUpdateCallback, StartDownloadEndCallback);
    }

    public bool IsCanPlayThisItem()
    {
        // Depends on RefreshItemDownloadState having set the marker: the card is playable exactly
        // when the marker is hidden.
        return !mDownloadStateGo.activeSelf;
    }

    public void RefreshItemDownloadState()
    {
        mDownloadStateGo.SetActive(!IsItemContentOnDevice(itemConfig));
    }

    // 卡片的内容：它的小游戏场景
    private static IEnumerable<string> GetMiniGameNames(SelectScroll.ItemConfig config)
    {
        // Skips empty or null slots; with only 001 and 003 set, it yields two names.
        foreach (string sceneName in new[] { config.miniGameName001, config.miniGameName002, config.miniGameName003 })
        {
            if (!string.IsNullOrEmpty(sceneName))
            {
                yield return sceneName;
            }
        }
    }

    // 不用下载属性的卡片总可以玩；否则要它的小游戏场景都已在设备上
    private bool IsItemContentOnDevice(SelectScroll.ItemConfig config)
    {
        if (!isUseDownloadProperty)
        {
            return true;
        }
        foreach (string sceneName in GetMiniGameNames(config))
        {
            // Stops at the first scene that is not ready. A card with no scenes counts as on the
            // device.
            if (!AssetBundleManager.Instance.CheckIsSceneReady(sceneName))
            {
                return false;
            }
        }
        return true;
    }

    public void StartDownloadUpdateCallback(float progress)
    {
        mWaveProgressGo.GetComponent<Image>().material.SetFloat("_Progress", progress);
    }

    private void StartDownloadEndCallback(bool isComplete)
    {
        // On failure the downloading text and wave stay visible and nothing is refreshed.
        if (isComplete)
        {
            mDownloadingTextGo.SetActive(false);
            mWaveProgressGo.SetActive(false);
            RefreshItemDownloadState();
            // Redraws so the card's own picture replaces the default one.
            InitItem(gameObject, itemConfig);
        }
    }

    private void Awake()
    {
        // These lookups must run before Start and the download methods, which all use these
        // fields.
        mDefaultPicGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "defaultPic");
        mDefaultPicGo.SetActive(false);
        mSkGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "itemSk");
        mItemNameGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "itemName");


        mDownloadStateGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "downloadState");
        mDownloadProgressTextGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "downloadProgressText");
        mDownloadProgressTextGo.SetActive(false);
        mDownloadingTextGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "dowloadingText");
        mDownloadingTextGo.SetActive(false);
        mWaveProgressGo = WJUtils.FindGameObjectByNameInAllChildren(gameObject, "waveProgress");
        mWaveProgressGo.SetActive(false);
    }

    private void InitItem(GameObject itemGo, SelectScroll.ItemConfig config)
    {
        itemGo.name = config.key;
        mItemNameGo.GetComponent<Text>().text = config.itemMTKey;

        // 内容在设备上时显示卡片自己的图，否则显示默认图
        mSkGo.GetComponent<DynamicAsset>().assetData = (DynamicAssetData)ResourcesManager.LoadByRelativePath(config.itemPicPath);
        mSkGo.transform.localScale = Vector3.one * config.itemPicScale;
        bool isOnDevice = IsItemContentOnDevice(config);
        mSkGo.SetActive(isOnDevice);
        mDefaultPicGo.SetActive(!isOnDevice);
    }

    private void InitItemAllThing()
    {
        InitItem(gameObject, itemConfig);
        RefreshItemDownloadState();
    }

    private void Start()
    {
        InitItemAllThing();
    }
}
