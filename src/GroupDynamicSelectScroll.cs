/*
 * Drives a horizontally scrolling strip of item objects that sit inside one of two groups, Upper
 * and Lower. Awake sizes the touch area, finds the item layer and the panda anchor objects, and
 * works out how many item objects to keep alive. Item configs are parsed from JSON held in a Lua
 * global, and the static sGroupSelectType chooses which table is read. Dragging moves
 * mItemLayerGo; each frame Update clamps it to the borders, moves items that leave the screen to
 * the other end, rescales items by their distance from world x 0, and starts idle prompt
 * animations after a spell with no touch. StartGroupState, the group clicks and the home button
 * switch between the group view and the item view, and the static fields keep the chosen group and
 * the centered item names across instances. Callers hook in their own behaviour through the
 * Set…Callback methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CustomerAttribute = InspectorNote.CustomerAttribute;
using XLua;
using LuaCore;
using Spine;
using Spine.Unity;
using DG.Tweening;
using AssetBundleBrowser.AssetBundlePacker;
using Lordevan.U2DPlcUtils;

public class GroupDynamicSelectScroll : MonoBehaviour
{
    /// <summary>
    /// One config row as parsed by JsonUtility, so the field names must match the JSON keys. The
    /// key decides the prefab type in CreateItem and becomes the object's name, which name lookups
    /// and the remembered centered item names later match against.
    /// </summary>
    [System.Serializable]
    public class ItemConfig
    {
        public string key;
        public int sequenceNum;
        public int lockType;
        public string itemMTKey;
        public string itemPicPath;
        public float itemPicScale;
        public string itemIdleSoundKey; //idle sound key
        public string itemSelectedSoundKey;//on selected sound key
        public string miniGameName001;
        public string miniGameName002;
        public string miniGameName003;
    }

    /// <summary>
    /// Orders configs by sequenceNum in ascending order; a null config passed in would throw on the
    /// field access.
    /// </summary>
    public class ItemConfigComparer : IComparer<ItemConfig>
    {
        public int Compare(ItemConfig config01, ItemConfig config02)
        {
            return config01.sequenceNum.CompareTo(config02.sequenceNum);
        }
    }

    /// <summary>
    /// Wraps the config array because GetItemConfigWrapper turns the Lua string into an object
    /// holding an "array" field before parsing. currentGroupType records which group the array was
    /// loaded for, and the cache is reused only while it still matches sGroupSelectType.
    /// </summary>
    [Serializable]
    public class ItemConfigWrapper
    {
        public GroupSelectType currentGroupType;
        public ItemConfig[] array;
    }

    /// <summary>
    /// CreateItemByPrefab compares these values against ItemConfig.lockType as ints.
    /// </summary>
    public enum ItemLockType
    {
        Unlock = 0,
        IapLock = 1
    }

    /// <summary>
    /// None means no group has been opened yet. Upper and Lower choose the Lua table, the group
    /// object that items fly out of, and which static centered item name is used.
    /// </summary>
    public enum GroupSelectType
    {
        None = 0,
        Upper,
        Lower
    }

    /// <summary>
    /// Signature shared by the touch, click and animation hooks; the code here passes null for the
    /// event data whenever the call does not come from a pointer event.
    /// </summary>
    public delegate void SelectScrollTouchEventCallback(GameObject go, PointerEventData data);

    public delegate void AutoMoveEndCallback();

    [Space(10)]
    [Header("---分组属性相关---")]
    [Tooltip("大写字母的分组的item")]
    [Customer("大写字母的分组")]
    public GameObject UpperGo;
    [Tooltip("小写字母的分组的item")]
    [Customer("小写字母的分组")]
    public GameObject LowerGo;
    [Tooltip("分组切换使用的home按钮")]
    [Customer("返回分组的home按钮")]
    public GameObject GroupHomeButtonGo;
    [Tooltip("熊猫的GameObject")]
    [Customer("熊猫的GameObject")]
    public GameObject PandaGo;
    [Tooltip("是否在模拟器上显示分组item的触摸区域大小，该方法仅模拟器有效")]
    [Customer("是否显示分组item的触摸区域")]
    public bool IsShowGroupTouchRectWithEditor = false;

    [Space(10)]
    [Header("---Item属性相关---")]
    [Tooltip("item预制体的路径")]
    [Customer("item预制体")]
    public GameObject ItemPrefabGo;
    [Tooltip("item类型的MoreGame的路径")]
    [Customer("moreGame预制体")]
    public GameObject ItemMoreGamePrefabGo;

    /// <summary>
    /// Listener on the scroll object itself; its PixelOffsetPos supplies the drag distance in the
    /// moving and touch-end handlers.
    /// </summary>
    private DeerUIEventListener mUIEvent;
    /// <summary>
    /// Live item objects. After recycling, list order no longer follows screen order; the two
    /// pointer fields below mark which list slots hold the leftmost and rightmost items.
    /// </summary>
    private List<GameObject> mAllItemList = new List<GameObject>();
    private GameObject mSelectScrollGo;
    private GameObject mItemLayerGo;
    /// <summary>
    /// Item nearest the center, set by UpdateItemSize and by the centering calls and cleared at
    /// touch begin. CheckIsNoTouch only fires while it is non-null.
    /// </summary>
    private GameObject mScreenMidItemGo;

    private bool mIsAuditChannel = false;
    private bool mIsHuaWeiChannel = false;

    [Header("---基础属性相关---")]
    [Tooltip("滚动栏触发事件的宽度")]
    [Customer("滚动栏触发事件的宽度")]
    public float ScrollWidth = 1663;
    [Tooltip("滚动栏触发事件的高度")]
    [Customer("滚动栏触发事件的高度")]
    public float ScrollHeight = 768;
    [Tooltip("item之间的间距")]
    [Customer("item之间的间距")]
    public float ItemSpacing = 460f;
    [Tooltip("是否会随Touch事件移动")]
    [Customer("是否会随Touch事件移动", "", false, true)]
    public bool IsMoveEnable = true;
    [Tooltip("是否是有尽头的滚动模式，如果为false，则是衔尾蛇一样的循环显示模式")]
    [Customer("滚动栏是否有尽头")]
    public bool IsHaveEndType = true;
    [Tooltip("滚动栏回弹的像素宽度")]
    [Customer("回弹的宽度", "IsHaveEndType")]
    public float SpringbackWidth = 40f;
    [Tooltip("没有选择分组时的提示动画的间隔时间")]
    [Customer("没有选择分组时的提示动画的时间间隔")]
    public float NoSelectGroupAniDelayTime = 3f;
    [Tooltip("提示玩家选择的动画的名称")]
    [Customer("分组的提示动画的名称")]
    public string GroupSkSelectPromptAniName = string.Empty;
    [Tooltip("大小写分组骨骼后面的熊猫，在骨骼Q弹时，出现的延时")]
    [Customer("分组熊猫出现的延时")]
    public float GroupPandaShowDelayTime = 0.5f;
    [Tooltip("item在屏幕中间时的比例")]
    [Customer("item的最大比例")]
    public float ItemMaxSize = 1.0f;
    [Tooltip("item在屏幕两边时的最小比例")]
    [Customer("item的最小比例")]
    public float ItemMinSize = 0.6f;
    [Tooltip("item在屏幕中的大小比例之间变化的快慢，数值越大，变化越慢")]
    [Customer("item在大小比例之间变化的速率")]
    public float ItemMinScreenWidth = 5f;
    [Tooltip("当玩家一段时间之后没有触摸屏幕时，会自动调用动画回调，需要播放动画时，请在回调中处理")]
    [Customer("没有触摸屏幕时，播放提示动画的时间间隔")]
    public float NoTouchAniDelayTime = 5f;

    [Space(10)]
    [Header("---自动滚动相关---")]
    [Tooltip("如果是大退之后的第一次展示，需要播放滚动效果，播放该滚动效果时的总时间")]
    [Customer("第一次自动滚动显示时，滚动的总时间")]
    public float ShowAutoMoveAniTime = 1f;
    [Tooltip("自动滚动显示item时，最开始显示的item的编号")]
    [Customer("自动滚动时，最开始显示的item的编号")]
    public int AutoMoveAniStartNum = 6;
    [Tooltip("自动滚动显示item时，最后停止在的item的编号，同时也是非第一次显示时，进入场景会看到的item的编号")]
    [Customer("最后停止在的item的编号")]
    public int AutoMoveAniEndNum = 3;
    [Tooltip("自动滚动显示item时，从开始位置回滚到结束位置时，回滚的item的编号")]
    [Customer("回滚的item的编号")]
    public int AutoMoveAniReverseNum = 1;

    /// <summary>
    /// Factor that turns screen pixels into UI units; mScreenWidth and the off-screen tests in the
    /// recycling checks both multiply by it.
    /// </summary>
    private float mPixelSizeAdjustment = 1f;
    private int mDynamicItemMaxCount = 1;
    /// <summary>
    /// Ring pointers into mAllItemList: the slots holding the leftmost and rightmost visible items.
    /// </summary>
    private int mLeftmostPointerNum = 0;
    private int mRightmostPointerNum = 1;

    /// <summary>
    /// Config indices shown by the leftmost and rightmost items. In loop mode they wrap at the
    /// array length.
    /// </summary>
    private int mLeftmostItemConfigNum = 0;
    private int mRightmostItemConfigNum = 1;

    private float mItemWidth;
    /// <summary>
    /// Overwritten in Awake. With the default sizes, (1.0 - 0.6) * 150 - 5 = 55, the same as this
    /// starting value.
    /// </summary>
    private float mMaxOffsetPosX = 55f;
    private Camera mMainCamera;

    /// <summary>
    /// Layer x sampled on odd frames and compared on even frames, so UpdateCirculateItem sees the
    /// movement over one frame.
    /// </summary>
    private float mItemLayerPrePosX;

    /// <summary>
    /// Layer x limits in end mode. The left border is the largest x the layer may reach (content
    /// pulled right) and the right border the smallest.
    /// </summary>
    private float mLeftBorderX = 0f;
    private float mRightBorderX = 0f;
    private float mScreenWidth = 1920f;

    /// <summary>
    /// Momentum marks an easing move after release. Springback stays true until StopSpringbackAni
    /// runs, and while it is true CheckLeftAndRightBorder does not clamp.
    /// </summary>
    private bool mIsMomentumAni = false;
    private bool mIsSpringbackAni = false;

    private TouchSwallowsTouches mEventMaskTouch = null;

    /// <summary>
    /// Update gates: size updates, all per-frame item work, and the idle prompt timer used while no
    /// group is chosen.
    /// </summary>
    private bool mIsUpdateItemSize = true;
    private bool mIsUpdateAllItemState = true;
    private bool mIsUpdateGroupPromptAni = false;

    /// <summary>
    /// Seconds without a group prompt, counted in CheckIsNoTouchWithGroup.
    /// </summary>
    private float mGroupUpdateTime = 0f;

    private ItemConfigWrapper mItemConfingArray = null;

    /// <summary>
    /// Vertical world offset of half a group's height, added to group positions so items fly from
    /// and back to that point.
    /// </summary>
    private Vector3 mGroupItemWorldOffsetPos = Vector3.zero;

    /// <summary>
    /// Round-robin counters: which group the panda next appears on, indexed into mGroupGoList, and
    /// which entry of mPandaAniArray plays next.
    /// </summary>
    private int mPandaPosCount = 0;
    private int mPandaAniCount = 0;
    private List<GameObject> mGroupGoList = new List<GameObject>();

    private string[] mPandaAniArray = new string[] { "spareidle3", "clap", "spareidle1" };

    /// <summary>
    /// DOTween target on the callback timers built in PlayAllSceneAutoMoveAni, so StopAutoMoveAni
    /// can kill them by this value.
    /// </summary>
    private string mDoTweenAniTargetString = "SceneScrollMoveAni";

    private GameObject mPandaUpperPosGo;
    private GameObject mPandaLowerPosGo;
    private GameObject mPandaOpenGroupPosGo;
    private GameObject mPandaOpenGroupLayer;

    /// <summary>
    /// Seconds with no mouse button or touch held; reset by input and by ResumeNoTouchAniVariable.
    /// </summary>
    private float mUpdateTime = 0f;
    private bool mIsPlayingItemThingAni = false;

    private SelectScrollTouchEventCallback mPlayItemThingAniCallback = null;
    private SelectScrollTouchEventCallback mGroupClickAniEndCallback = null;
    private AutoMoveEndCallback mGroupGoStartJumpInSceneAniCallback = null;
    private AutoMoveEndCallback mGroupGoStartClickCallback = null;
    private Action<GameObject> mGroupGoIdleJumpAniCallback = null;
    private System.Action mPandaOnSingleClickCallback = null;
    private System.Action<bool> mSetSceneTouchEnableCallback = null;
    private SelectScrollTouchEventCallback mGroupThingWithMTCallback = null;
    private SelectScrollTouchEventCallback mItemOnSingleClickCallback = null;
    private SelectScrollTouchEventCallback mItemOnTouchBeginCallback = null;
    private SelectScrollTouchEventCallback mItemOnMovingCallback = null;
    private SelectScrollTouchEventCallback mItemOnTouchEndCallback = null;

    /// <summary>
    /// Static, so the chosen group and the last centered item of each group outlive this component
    /// and are reused when a new instance opens a group.
    /// </summary>
    private static GroupSelectType sGroupSelectType = GroupSelectType.None;
    private static string sUpperMidItemName = "item001";
    private static string sLowerMidItemName = "item001";

    private void Awake()
    {
        mSelectScrollGo = gameObject;
        // The scroll object's rect becomes the drag area; the Image below is made fully
        // transparent but left on the object.
        mSelectScrollGo.GetComponent<RectTransform>().sizeDelta = new Vector2(ScrollWidth, ScrollHeight);
        DeerCSUtils.GetComponent<Image>(mSelectScrollGo).color = new Color(1f, 1f, 1f, 0f);
        mItemLayerGo = WJUtils.FindGameObjectByNameInAllChildren(mSelectScrollGo, "itemLayer");

        // Peak sideways nudge used by GetUpdateOffsetLocalPos, scaled from the size range.
        mMaxOffsetPosX = (ItemMaxSize - ItemMinSize) * 150f - 5f;
        mIsAuditChannel = WJUtils.GetChannelName() == "AUDIT";
        mIsHuaWeiChannel = true;

        mPixelSizeAdjustment = DeerCSUtils.GetPixelSizeAdjustment();
        // Screen width in UI units; it sets the item count and the off-screen limits.
        mScreenWidth = Screen.width * mPixelSizeAdjustment;
        mMainCamera = Camera.main;

        // Each anchor under GameUI is only a transform template copied onto PandaGo, so it is
        // hidden at once. All three must exist, or SetActive fails on a null object.
        String[] goName = { "PandaUpperPos", "PandaLowerPos", "PandaOpenGroupPos" };
        for (var i = 0; i < goName.Length; i++)
        {
            GameObject go = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("GameUI"), goName[i]);
            if (i == 0)
            {
                mPandaUpperPosGo = go;
            }
            else if (i == 1)
            {
                mPandaLowerPosGo = go;
            }
            else if (i == 2)
            {
                mPandaOpenGroupPosGo = go;
            }
            go.SetActive(false);
        }
        mPandaOpenGroupLayer = WJUtils.FindGameObjectByNameInAllChildren(GameObject.Find("GameUI"), "PandaOpenGroupLayer");

        //实际显示的item的数量需要 + 2， 因为存在item出现在屏幕两边时，实际显示情况是出现在屏幕外面了两个，虽然实际上只显示了半个
        int itemsNum = Mathf.CeilToInt(mScreenWidth / ItemSpacing);
        mDynamicItemMaxCount = itemsNum + 2;

        mUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(mSelectScrollGo);
        // Removed again in OnDestroy.
        mUIEvent.OnTouchBegin += SelectScrollOnTouchBegin;
        mUIEvent.OnMoving += SelectScrollOnMoving;
        mUIEvent.OnTouchEnd += SelectScrollOnTouchEnd;
    }

    void Start()
    {
        // With no group chosen the strip is not visible, so scaling stays off until
        // PlayGroupItemShowAni turns it back on.
        if (sGroupSelectType == GroupSelectType.None)
        {
            SetIsUpdateItemSize(false);
        }

        if (!mEventMaskTouch)
        {
            GameObject maskGo = GameObject.Find("EventMask");
            if (maskGo)
            {
                mEventMaskTouch = maskGo.GetComponent<TouchSwallowsTouches>();
            }
        }
    }

    private void SetSceneTouchEnable(bool isEnable)
    {
        if (mSetSceneTouchEnableCallback != null)
        {
            mSetSceneTouchEnableCallback(isEnable);
        }
    }

    /// <summary>
    /// Maps the i-th created item to a config index, starting at initItemConfigNum. In loop mode it
    /// wraps once; for example, with 10 configs, start -2 and i 0, it gives 8. In end mode it does
    /// not wrap, so the caller must keep the start index and the item count inside the array.
    /// </summary>
    private int GetInitDynamicItemCreateNum(int initItemConfigNum, int currCreatenNum)
    {
        int itemCreateNum = currCreatenNum + initItemConfigNum;
        if (!IsHaveEndType && itemCreateNum < 0)
        {
            itemCreateNum = mItemConfingArray.array.Length + itemCreateNum;
        }
        else if (!IsHaveEndType && itemCreateNum > mItemConfingArray.array.Length - 1)
        {
            itemCreateNum -= mItemConfingArray.array.Length;
        }
        return itemCreateNum;
    }

    /// <summary>
    /// Builds the first set of items only when the list is empty; ShowGameObjectToScreenCenterByNum
    /// empties it before calling. It then lays the items out, sets the ring pointers and config
    /// bounds, and clamps the auto-move numbers.
    /// </summary>
    private void InitDynamicItem(int initItemConfigNum = 0)
    {
        if (mAllItemList.Count != 0)
        {
            return;
        }

        mItemConfingArray = GetItemConfigWrapper();
        int itemCreateNum = 0;
        GameObject itemGo = null;
        for (var i = 0; i < mDynamicItemMaxCount; i++)
        {
            itemGo = CreateItem(mItemConfingArray.array[GetInitDynamicItemCreateNum(initItemConfigNum, i)]);
            if (itemGo)
            {
                mAllItemList.Add(itemGo);
            }
            // Counts every slot, including ones where CreateItem returned null, so the rightmost
            // config index tracks config positions and not list size.
            itemCreateNum++;
        }

        // Must run after the list is filled, because it reads the width of mAllItemList[0].
        RefreshItemPosAndEvent(initItemConfigNum);

        mLeftmostPointerNum = 0;
        mRightmostPointerNum = mAllItemList.Count - 1;
        mLeftmostItemConfigNum = initItemConfigNum;
        // Example: start 0 with 7 slots gives a rightmost config index of 6; in loop mode, start 8
        // with 10 configs gives 14, which wraps to 4 below.
        mRightmostItemConfigNum = itemCreateNum - 1 + initItemConfigNum;

        if (!IsHaveEndType && mLeftmostItemConfigNum < 0)
        {
            mLeftmostItemConfigNum = mItemConfingArray.array.Length + mLeftmostItemConfigNum;
        }

        if (!IsHaveEndType && mRightmostItemConfigNum > mItemConfingArray.array.Length - 1)
        {
            mRightmostItemConfigNum = mRightmostItemConfigNum - mItemConfingArray.array.Length;
        }

        // The auto-move numbers are 1-based; out-of-range start and end values fall back to the
        // last config, and the reverse value falls back to 1.
        if (AutoMoveAniStartNum > mItemConfingArray.array.Length || AutoMoveAniStartNum < 0)
        {
            AutoMoveAniStartNum = mItemConfingArray.array.Length;
        }
        if (AutoMoveAniEndNum > mItemConfingArray.array.Length || AutoMoveAniEndNum < 0)
        {
            AutoMoveAniEndNum = mItemConfingArray.array.Length;
        }
        if (AutoMoveAniReverseNum > mItemConfingArray.array.Length || AutoMoveAniReverseNum < 0)
        {
            AutoMoveAniReverseNum = 1;
        }
    }

    /// <summary>
    /// Lays items out one ItemSpacing apart from a left start x, all at item 0's y, and saves each
    /// state. UpdateItemSize and the recycling code work from these saved positions, not from the
    /// live transforms.
    /// </summary>
    private void RefreshItemPosAndEvent(int initItemConfigNum = 0)
    {
        mItemWidth = mAllItemList[0].GetComponent<RectTransform>().sizeDelta.x;

        // Example: 7 items, spacing 460 and width 1920 give -3 * 460 + 960 = -420 for the first
        // item.
        float itemPosX = -Mathf.Floor(mDynamicItemMaxCount * 0.5f) * ItemSpacing + mScreenWidth * 0.5f;
        Vector3 itemPos = new Vector3(itemPosX, 0f, 0f);
        for (var i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            Transform itemTransform = itemGo.transform;

            if (i == 0)
            {
                itemPos.y = itemTransform.localPosition.y;
                itemTransform.localPosition = itemPos;
            }
            else
            {
                itemTransform.localPosition = itemPos + new Vector3(ItemSpacing * i, 0f, 0f);
            }

            DeerUIEventListener itemUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(itemGo);
            itemUIEvent.IsRaycastToParentEvent = true;

            GameObjectInfo itemInfo = DeerCSUtils.GetComponent<GameObjectInfo>(itemGo);
            itemInfo.SaveAllCurrentState();
        }

        // The borders are in layer x. Example: SpringbackWidth 40, first item at -420 and start 0
        // give a left border of 460; 20 configs give a right border of -9200 - 80 - 960 = -10240.
        mLeftBorderX = SpringbackWidth - itemPosX + initItemConfigNum * ItemSpacing;
        mRightBorderX = -ItemSpacing * mItemConfingArray.array.Length - SpringbackWidth * 2f - mScreenWidth * 0.5f;
    }

    /// <summary>
    /// Replace changes every '.', so "ui/data.json" becomes "ui/data_Chinese.json", but a path
    /// holding more than one dot gets the suffix before each dot.
    /// </summary>
    private string GetLocalizeJsonPath(string assetPath)
    {
        if (DeerCSUtils.IsChinese())
        {
            assetPath = assetPath.Replace(".", "_Chinese.");
        }
        return assetPath;
    }

    /// <summary>
    /// Returns the cached configs while the group is unchanged; otherwise it clears the old array
    /// and parses the Lua global for the current group. The global must hold comma-separated JSON
    /// objects, because the brackets and the "array" field are added here.
    /// </summary>
    private ItemConfigWrapper GetItemConfigWrapper()
    {
        if (mItemConfingArray != null && mItemConfingArray.currentGroupType == sGroupSelectType)
        {
            return mItemConfingArray;
        }

        if (mItemConfingArray != null && mItemConfingArray.array != null)
        {
            Array.Clear(mItemConfingArray.array, 0, mItemConfingArray.array.Length);
            mItemConfingArray.array = null;
            mItemConfingArray = null;
        }

        LuaEnv luaEnv = XLuaManager.Instance.GetLuaEnv();

        string itemTable = "DataManagerMainSceneSelectItem";
        // Upper and None both read the default table; only Lower reads the lower-case table.
        if (sGroupSelectType == GroupSelectType.Lower)
        {
            itemTable = "DataManagerMainSceneSelectItemLower";
        }

        string strJson = luaEnv.Global.Get<string>(itemTable);
        string dataJson = "{ \"array\": [" + strJson + "]}";
        ItemConfigWrapper arrayWapperInstance = UnityEngine.JsonUtility.FromJson<ItemConfigWrapper>(dataJson);

        // On the audit channel every config whose key contains moreGame is dropped, so config
        // indices and the 1-based show numbers count only the remaining entries.
        if (mIsAuditChannel)
        {
            List<ItemConfig> arrayWapperInstanceList = new List<ItemConfig>();
            for (var i = 0; i < arrayWapperInstance.array.Length; i++)
            {
                if (!arrayWapperInstance.array[i].key.Contains("moreGame"))
                {
                    arrayWapperInstanceList.Add(arrayWapperInstance.array[i]);
                }
            }
            arrayWapperInstance.array = arrayWapperInstanceList.ToArray();
        }

        arrayWapperInstance.currentGroupType = sGroupSelectType;
        return arrayWapperInstance;
    }

    /// <summary>
    /// Creates one item under the item layer, passes the config to its MainSceneItemConfig, loads
    /// the picture asset from itemPicPath and scales it, and sets the lock badge. It returns null
    /// when no prefab is assigned, and the prefab must hold an itemPic child and a lock child.
    /// </summary>
    private GameObject CreateItemByPrefab(ItemConfig config)
    {
        if (ItemPrefabGo == null) return null;

        GameObject itemGo = Instantiate(ItemPrefabGo, mItemLayerGo.transform);

        if (itemGo.GetComponent<Animator>())
        {
            itemGo.GetComponent<Animator>().enabled = false;
        }
        GameObject itemPicPanel = WJUtils.FindGameObjectByNameInAllChildren(itemGo, "itemPic");

        MainSceneItemConfig itemConfigComp = DeerCSUtils.GetComponent<MainSceneItemConfig>(itemGo);
        itemConfigComp.itemConfig = config;

        DynamicAsset itemPicDynAsset = itemPicPanel.GetComponent<DynamicAsset>();
        itemPicDynAsset.assetData = (DynamicAssetData)ResourcesManager.LoadByRelativePath(config.itemPicPath);
        itemPicPanel.transform.localScale = Vector3.one * config.itemPicScale;

        GameObjectInfo itemLoadInfo = DeerCSUtils.GetComponent<GameObjectInfo>(itemPicPanel);
        // The picture's scale is saved after it is set, so later restores keep the per-config
        // scale.
        itemLoadInfo.SaveAllCurrentState();

        itemGo.transform.localPosition = Vector3.zero;
        itemGo.transform.localScale = Vector3.one;
        // Names the object after the config key; lookups by name then use it, so keys should be
        // unique within a table.
        itemGo.name = config.key;

        GameObjectInfo itemInfo = DeerCSUtils.GetComponent<GameObjectInfo>(itemGo);

        GameObject lockGo = WJUtils.FindGameObjectByNameInAllChildren(itemGo, "lock");
        if (mIsHuaWeiChannel)
        {
            // The lock shows only for IapLock configs when the channel flag set in Awake is true,
            // the purchase check fails, and the stored pref is not 1. Every other case hides it.
            if (config.lockType == (int)ItemLockType.IapLock
                && !WJUtils.IsInAppPurchased("lb20200507kagetall", null)
                && PlayerPrefs.GetInt("kidsabc_gameSceneGetFree", 0) != 1
            )
            {
                lockGo.SetActive(true);
            }
            else
            {
                lockGo.SetActive(false);
            }
        }
        else
        {
            lockGo.SetActive(false);
        }

        DeerUIEventListener itemUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(itemGo);
        itemUIEvent.IsRaycastToParentEvent = true;
        // Unsubscribed in OnDestroy, but only for items still in the list at that time.
        itemUIEvent.OnSingleClick += ItemOnSingleClick;
        return itemGo;
    }

    /// <summary>
    /// Creates the moreGame tile; unlike an item it gets no config component, no picture and no
    /// lock badge.
    /// </summary>
    private GameObject CreateMoreGameByPrefab(ItemConfig config)
    {
        if (ItemMoreGamePrefabGo == null) return null;
        GameObject moreGameGo = Instantiate(ItemMoreGamePrefabGo, mItemLayerGo.transform);
        moreGameGo.transform.localScale = Vector3.one;
        moreGameGo.transform.localPosition = Vector3.zero;
        moreGameGo.name = config.key;

        GameObjectInfo itemInfo = DeerCSUtils.GetComponent<GameObjectInfo>(moreGameGo);

        DeerUIEventListener moreGameUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(moreGameGo);
        moreGameUIEvent.IsRaycastToParentEvent = true;
        moreGameUIEvent.OnSingleClick += ItemOnSingleClick;
        return moreGameGo;
    }

    /// <summary>
    /// Keys containing "item" are tested first, so a key holding both substrings gets the item
    /// prefab. A key holding neither returns null, and InitDynamicItem leaves that slot out of the
    /// list.
    /// </summary>
    private GameObject CreateItem(ItemConfig config)
    {
        GameObject itemGo = null;
        string key = config.key;
        if (key.Contains("item"))
        {
            itemGo = CreateItemByPrefab(config);
        }
        else if (key.Contains("moreGame"))
        {
            itemGo = CreateMoreGameByPrefab(config);
        }

        return itemGo;
    }

    /// <summary>
    /// Recycles one item that has left the screen. It destroys the item, moves both config bounds
    /// one step with wraparound, builds the next config at the opposite end one ItemSpacing past
    /// that end's saved position, and inserts it at the freed index so the list length stays the
    /// same.
    /// </summary>
    private void RefreshItemState(GameObject itemGo, bool isLeftmost)
    {
        if (isLeftmost)
        {
            //往左循环
            GameObject lastRightItemGo = mAllItemList[mRightmostPointerNum];
            mAllItemList.Remove(itemGo);
            // DestroyImmediate takes the object out of the hierarchy at once, so a name search
            // under the layer in the same frame cannot find it.
            DestroyImmediate(itemGo);

            mRightmostItemConfigNum++;
            if (mRightmostItemConfigNum > mItemConfingArray.array.Length - 1)
            {
                // Example with 10 configs: a rightmost index of 9 becomes 10 here and wraps to 0,
                // so config 0 follows config 9.
                mRightmostItemConfigNum = 0;
            }

            mLeftmostItemConfigNum++;
            if (mLeftmostItemConfigNum > mItemConfingArray.array.Length - 1)
            {
                mLeftmostItemConfigNum = 0;
            }

            GameObject newItemGo = CreateItem(mItemConfingArray.array[mRightmostItemConfigNum]);
            newItemGo.transform.localPosition = lastRightItemGo.GetComponent<GameObjectInfo>().GetSavedLocalPos() + new Vector3(ItemSpacing, 0f, 0f);
            // Saved because UpdateItemSize and later recycling read positions from the saved
            // state.
            newItemGo.GetComponent<GameObjectInfo>().SaveAllCurrentState();

            // Inserting at the index just vacated puts the new item back in that slot; the caller
            // then marks this slot as the rightmost.
            mAllItemList.Insert(mLeftmostPointerNum, newItemGo);
        }
        else
        {
            //往右循环
            GameObject lastLeftItemGo = mAllItemList[mLeftmostPointerNum];
            mAllItemList.Remove(itemGo);
            DestroyImmediate(itemGo);

            mLeftmostItemConfigNum--;
            if (mLeftmostItemConfigNum < 0)
            {
                mLeftmostItemConfigNum = mItemConfingArray.array.Length - 1;
            }

            mRightmostItemConfigNum--;
            if (mRightmostItemConfigNum < 0)
            {
                mRightmostItemConfigNum = mItemConfingArray.array.Length - 1;
            }

            GameObject newItemGo = CreateItem(mItemConfingArray.array[mLeftmostItemConfigNum]);
            newItemGo.transform.localPosition = lastLeftItemGo.GetComponent<GameObjectInfo>().GetSavedLocalPos() - new Vector3(ItemSpacing, 0f, 0f);
            newItemGo.GetComponent<GameObjectInfo>().SaveAllCurrentState();

            mAllItemList.Insert(mRightmostPointerNum, newItemGo);
        }
    }

    private void CheckCirculateItemLeftMove()
    {
        // In end mode, once the last config exists, no more recycling happens. The right border is
        // locked to that item's laid-out position, less the springback margin.
        if (IsHaveEndType && mRightmostItemConfigNum == mItemConfingArray.array.Length - 1)
        {
            mRightBorderX = -mAllItemList[mRightmostPointerNum].GetComponent<GameObjectInfo>().GetSavedLocalPos().x - SpringbackWidth;
            return;
        }

        // The item counts as gone once its screen x, converted to UI units, plus one full item
        // width is still below 0.
        var leftGo = mAllItemList[mLeftmostPointerNum];
        if (mMainCamera.WorldToScreenPoint(leftGo.transform.position).x * mPixelSizeAdjustment + mItemWidth < 0f)
        {
            RefreshItemState(leftGo, true);
            // The refilled slot now holds the rightmost item and the next slot becomes leftmost.
            // Example with 7 items: leftmost 0 becomes rightmost 0, and leftmost moves to 1.
            mRightmostPointerNum = mLeftmostPointerNum;
            mLeftmostPointerNum++;
            if (mLeftmostPointerNum > mAllItemList.Count - 1)
            {
                mLeftmostPointerNum = 0;
            }
        }
    }

    /// <summary>
    /// Mirror of the left-move check. In end mode, once config 0 is on screen, nothing more is
    /// recycled and the left border is locked to that item's saved x plus the springback margin.
    /// </summary>
    private void CheckCirculateItemRightMove()
    {
        if (IsHaveEndType && mLeftmostItemConfigNum == 0)
        {
            mLeftBorderX = SpringbackWidth - mAllItemList[mLeftmostPointerNum].GetComponent<GameObjectInfo>().GetSavedLocalPos().x;
            return;
        }

        var rightGo = mAllItemList[mRightmostPointerNum];
        // The item counts as gone once its screen x is more than one item width past the right
        // edge.
        if (mMainCamera.WorldToScreenPoint(rightGo.transform.position).x * mPixelSizeAdjustment > mScreenWidth + mItemWidth)
        {
            RefreshItemState(rightGo, false);
            // The refilled slot becomes leftmost, and the rightmost pointer steps back one place,
            // wrapping to the last index when it drops below 0.
            mLeftmostPointerNum = mRightmostPointerNum;
            mRightmostPointerNum--;
            if (mRightmostPointerNum < 0)
            {
                mRightmostPointerNum = mAllItemList.Count - 1;
            }
        }
    }

    /// <summary>
    /// Picks the recycling direction from one frame's layer movement; no movement means no check.
    /// At most one item is recycled per call, so a jump of several items is caught up over the
    /// following even frames.
    /// </summary>
    private void UpdateCirculateItem()
    {
        float itemLayerCurrPosX = mItemLayerGo.transform.localPosition.x;
        if (mItemLayerPrePosX > itemLayerCurrPosX)
        {
            //向左增加
            CheckCirculateItemLeftMove();
        }
        else if (mItemLayerPrePosX < itemLayerCurrPosX)
        {
            //向右增加
            CheckCirculateItemRightMove();
        }
    }

    /// <summary>
    /// Gives the Spine animation's length in seconds, or 0 when the object, its SkeletonGraphic or
    /// the named animation is missing. A 0 result makes later waits close to immediate.
    /// </summary>
    private float GetSkAniDurationTime(GameObject skGo,string aniName)
    {
        if(skGo==null || skGo.GetComponent<SkeletonGraphic>() == null)
        {
            return 0;
        }
        var skeletonData = skGo.GetComponent<SkeletonGraphic>().SkeletonData;
        if (skeletonData.FindAnimation(aniName) == null)
        {
            return 0;
        }
        return skGo.GetComponent<SkeletonGraphic>().SkeletonData.FindAnimation(aniName).Duration;
    }

    /// <summary>
    /// Plays an Animator state on the panda. Update(0) applies the new state at once, so the clip
    /// info read below belongs to the new clip. The callback runs 0.1 s after that clip's length;
    /// with no PandaGo it never runs.
    /// </summary>
    private void PlayPandaGoAni(string aniName,AutoMoveEndCallback callback = null)
    {
        if (PandaGo == null)
        {
            return;
        }

        Animator pandaAni = PandaGo.GetComponentInChildren<Animator>();
        pandaAni.IsInTransition(0);
        pandaAni.Play(aniName);
        pandaAni.Update(0);

        if (callback != null)
        {
            var aniTime = pandaAni.GetCurrentAnimatorClipInfo(0)[0].clip.length;
            Sequence seqAni = DOTween.Sequence();
            seqAni.AppendInterval(aniTime + 0.1f);
            seqAni.AppendCallback(() =>
            {
                callback();
            });
            // PlayOpenGroupAni kills sequences by this id, so a pending panda callback cannot act
            // during the group opening.
            seqAni.SetId("GroupDynamicPlayPandaGoAni");
        }
    }

    /// <summary>
    /// Idle panda routine: parents the panda to the group chosen by mPandaPosCount, copies that
    /// group's anchor transform, pops it in after GroupPandaShowDelayTime, plays two animations
    /// from mPandaAniArray in turn, then drops it 180 units and hides it. ResumeNoTouchAniVariable
    /// at the end restarts the idle timers.
    /// </summary>
    private void PlayPandaNoTouchAni()
    {
        if (PandaGo)
        {
            Vector3 pandaLocalScale = PandaGo.GetComponent<GameObjectInfo>().GetSavedLocalScale();
            Vector3 pandaLocalRotate = PandaGo.GetComponent<GameObjectInfo>().GetSavedLocalRotate();

            //先设置动画的名称
            string pandaAniName = "spareidle3";

            //设置位置大小和旋转信息
            Transform parentTransform = mGroupGoList[mPandaPosCount].transform;
            PandaGo.transform.SetParent(parentTransform);
            // Slot 0 of mGroupGoList is UpperGo (see InitGroupThing), so it takes the upper
            // anchor; any other slot takes the lower one.
            if (mPandaPosCount == 0)
            {
                PandaGo.transform.localPosition = mPandaUpperPosGo.transform.localPosition;
                PandaGo.transform.localScale = mPandaUpperPosGo.transform.localScale;
                PandaGo.transform.localEulerAngles = mPandaUpperPosGo.transform.localEulerAngles;
            }
            else
            {
                PandaGo.transform.localPosition = mPandaLowerPosGo.transform.localPosition;
                PandaGo.transform.localScale = mPandaLowerPosGo.transform.localScale;
                PandaGo.transform.localEulerAngles = mPandaLowerPosGo.transform.localEulerAngles;
            }

            mPandaPosCount++;

            if (mPandaPosCount > mGroupGoList.Count - 1)
            {
                mPandaPosCount = 0;
            }

            //设置动画名称
            pandaAniName = mPandaAniArray[mPandaAniCount];
            mPandaAniCount++;
            if (mPandaAniCount > mPandaAniArray.Length - 1)
            {
                mPandaAniCount = 0;
            }

            //开始显示动画
            PandaGo.transform.localEulerAngles = pandaLocalRotate;
            // Starts at zero scale so the DOScale below grows it back to the saved scale.
            PandaGo.transform.localScale = Vector3.zero;
            PandaGo.SetActive(true);

            Sequence seqPandaShowAni = DOTween.Sequence();
            seqPandaShowAni.AppendInterval(GroupPandaShowDelayTime);
            seqPandaShowAni.Append(PandaGo.transform.DOScale(pandaLocalScale, 0.3f).SetEase(Ease.OutBack));
            seqPandaShowAni.AppendCallback(() =>
            {
                PlayPandaGoAni(pandaAniName, () =>
                {
                    //播放下一个动画
                    string nextAniName = mPandaAniArray[mPandaAniCount];
                    mPandaAniCount++;
                    if (mPandaAniCount > mPandaAniArray.Length - 1)
                    {
                        mPandaAniCount = 0;
                    }
                    PlayPandaGoAni(nextAniName, () =>
                    {
                        PandaGo.transform.DOLocalMove(PandaGo.transform.localPosition + new Vector3(0, -180, 0), 0.1f)
                        .OnComplete(() => {
                            ResumeNoTouchAniVariable();
                            PandaGo.SetActive(false);
                        });
                    });
                });
            });
            // The id lets PlayOpenGroupAni cancel the whole chain, and with it the
            // ResumeNoTouchAniVariable call at its end.
            seqPandaShowAni.SetId("GroupDynamic:PlayGroupNoTouchAniWithPanda");
        }
    }

    /// <summary>
    /// Group-view idle prompt. It sets the playing flag and pauses the group timer, then plays the
    /// prompt on the group that PlayPandaNoTouchAni is about to use, because both read
    /// mPandaPosCount before it advances. The panda part runs even when no prompt name is set.
    /// </summary>
    private void PlayGroupNoTouchAni()
    {
        if (GroupSkSelectPromptAniName != string.Empty)
        {
            mIsPlayingItemThingAni = true;
            mIsUpdateGroupPromptAni = false;

            GameObject groupSkGo = mGroupGoList[mPandaPosCount].GetComponentInChildren<SkeletonGraphic>().gameObject;
            var aniTime = GetSkAniDurationTime(groupSkGo, GroupSkSelectPromptAniName);

            Sequence seqGroupAni = DOTween.Sequence();
            // Runs inside a sequence, so StopGroupNoTouchAni can still kill it by the per-group id
            // before it takes effect.
            seqGroupAni.AppendCallback(() =>
            {
                if (mGroupGoIdleJumpAniCallback != null)
                {
                    mGroupGoIdleJumpAniCallback(groupSkGo);
                }

                groupSkGo.GetComponent<SkeletonGraphic>().Skeleton.SetBonesToSetupPose();
                Spine.AnimationState aniState = groupSkGo.GetComponent<SkeletonGraphic>().AnimationState;
                aniState.ClearTrack(0);
                aniState.SetAnimation(0, GroupSkSelectPromptAniName, false);
                // Queues the looping aniIdle to start once the prompt's measured duration has
                // passed.
                aniState.AddAnimation(0, "aniIdle", true, aniTime);
            });
            seqGroupAni.SetId("PlayGroupNoTouchAni" + groupSkGo.name);
        }

        PlayPandaNoTouchAni();
    }

    /// <summary>
    /// Cancels pending prompt sequences and returns every group skeleton to setup pose with a
    /// looping aniIdle; the panda is not touched here.
    /// </summary>
    private void StopGroupNoTouchAni()
    {
        for (var i = 0; i < mGroupGoList.Count; i++)
        {
            GameObject groupSkGo = mGroupGoList[i].GetComponentInChildren<SkeletonGraphic>().gameObject;
            DOTween.Kill("PlayGroupNoTouchAni" + groupSkGo.name);

            groupSkGo.GetComponent<SkeletonGraphic>().Skeleton.SetBonesToSetupPose();
            Spine.AnimationState aniState = groupSkGo.GetComponent<SkeletonGraphic>().AnimationState;
            aniState.ClearTrack(0);
            aniState.SetAnimation(0, "aniIdle", true);
        }
    }

    /// <summary>
    /// Fires once the group timer reaches NoSelectGroupAniDelayTime with nothing playing;
    /// PlayGroupNoTouchAni sets the flags that stop it firing again until the reset.
    /// </summary>
    private void CheckIsNoTouchWithGroup()
    {
        mGroupUpdateTime += Time.deltaTime;
        if (mGroupUpdateTime >= NoSelectGroupAniDelayTime && !mIsPlayingItemThingAni)
        {
            PlayGroupNoTouchAni();
        }
    }

    /// <summary>
    /// Order matters. The group prompt check runs even when item updates are off; the border clamp
    /// runs before recycling so recycling sees the clamped x; size updates run after movement so
    /// scales match the final layer position.
    /// </summary>
    private void Update()
    {
        if (mIsUpdateGroupPromptAni && sGroupSelectType == GroupSelectType.None)
        {
            CheckIsNoTouchWithGroup();
        }

        if (!mIsUpdateAllItemState)
        {
            return;
        }

        if (IsHaveEndType)
        {
            CheckLeftAndRightBorder();
        }

        // Even frames compare the layer x with the value stored on the previous odd frame, so
        // direction is measured across one frame.
        if (Time.frameCount % 2 == 0)
        {
            UpdateCirculateItem();
        }
        else
        {
            mItemLayerPrePosX = mItemLayerGo.transform.localPosition.x;
        }

        if (mIsUpdateItemSize)
        {
            UpdateItemSize();
        }

        CheckIsNoTouch();
    }

    /// <summary>
    /// Removes the scroll handlers and the click handler of each item still in the list; items
    /// already destroyed are not touched.
    /// </summary>
    void OnDestroy()
    {
        mUIEvent.OnTouchBegin -= SelectScrollOnTouchBegin;
        mUIEvent.OnMoving -= SelectScrollOnMoving;
        mUIEvent.OnTouchEnd -= SelectScrollOnTouchEnd;

        for (var i = 0; i < mAllItemList.Count; i++)
        {
            mAllItemList[i].GetComponent<DeerUIEventListener>().OnSingleClick -= ItemOnSingleClick;
        }
    }

    /// <summary>
    /// Holding the left mouse button or any touch resets the timer. After NoTouchAniDelayTime idle
    /// seconds the centered item's animation plays, and PlayItemThingAni's 1 s reset zeroes the
    /// timer, so the animation repeats about every NoTouchAniDelayTime + 1 s while nothing is
    /// touched.
    /// </summary>
    private void CheckIsNoTouch()
    {
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            mUpdateTime = 0f;
        }
        else
        {
            mUpdateTime += Time.deltaTime;
        }

        if (mUpdateTime >= NoTouchAniDelayTime && !mIsPlayingItemThingAni && mScreenMidItemGo != null)
        {
            PlayItemThingAni(mScreenMidItemGo);
        }
    }

    /// <summary>
    /// For each item, sets its local x to its saved position plus the neighbour nudge, then scales
    /// it by world |x|. Example: max 1, min 0.6 and ItemMinScreenWidth 5 give a scale of 0.8 at
    /// world x 2.5, and 0.6 at any |x| above 5.
    /// </summary>
    private void UpdateItemSize()
    {
        for (var i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            Vector3 itemSaveLocalPos = itemGo.GetComponent<GameObjectInfo>().GetSavedLocalPos();
            Vector3 itemUpdateLocalPos = itemSaveLocalPos + GetUpdateOffsetLocalPos(itemGo, i, itemSaveLocalPos);
            itemGo.transform.localPosition = itemUpdateLocalPos;

            Vector3 itemPosition = itemGo.transform.position;
            float itemToCenterOffsetX = Mathf.Abs(itemPosition.x);
            if (itemToCenterOffsetX > ItemMinScreenWidth)
            {
                itemGo.transform.localScale = Vector3.one * ItemMinSize;
            }
            else
            {
                float itemScaleOffsetRate = ItemMaxSize - ItemMinSize;
                itemGo.transform.localScale = Vector3.one * ItemMaxSize - (Vector3.one * itemScaleOffsetRate) * (itemToCenterOffsetX / ItemMinScreenWidth);
            }

            // Only an item within 1 world unit of x 0 becomes the centered item; when none is that
            // close, the previous value stays.
            if (itemGo.transform.position.x < 1)
            {
                if (itemGo.transform.position.x > -1)
                {
                    mScreenMidItemGo = itemGo;
                }
            }
        }
    }

    /// <summary>
    /// Nudges items near the centered slot sideways. t = (layer x + saved item x) / ItemSpacing,
    /// and t is 0 when the layer sits where ShowGameObjectToScreenCenter would put it for this
    /// item. For |t| from 0.1 to 1 the offset is mMaxOffsetPosX * t; for 1 &lt; |t| &lt; 2 it falls
    /// back toward 0 (at t 1.5 it is 55 * 0.5 = 27.5); anything else gives 0.
    /// </summary>
    private Vector3 GetUpdateOffsetLocalPos(GameObject itemGo, int itemNum, Vector3 currentItemSaveLocalPos)
    {
        Vector3 offsetPos = Vector3.zero;
        //当前mItemLayerGo的坐标
        float itemLayerPosX = mItemLayerGo.transform.localPosition.x;
        //当前item的坐标
        float itemSavePosX = -currentItemSaveLocalPos.x;
        //得到偏差值
        float compareOffsetPosX = itemLayerPosX - itemSavePosX;
        //得到需要偏移itemSpacing的倍数
        float itemSpacingOffsetTime = compareOffsetPosX / ItemSpacing;

        float absItemSpacingOffsetTime = Mathf.Abs(itemSpacingOffsetTime);
        if (absItemSpacingOffsetTime <= 1f && absItemSpacingOffsetTime >= 0.1f)
        {
            offsetPos = new Vector3(mMaxOffsetPosX * (itemSpacingOffsetTime), 0f, 0f);
        }
        else if (itemSpacingOffsetTime > 1f && itemSpacingOffsetTime < 2f)
        {
            //从左到右
            offsetPos = new Vector3(mMaxOffsetPosX * (2f - itemSpacingOffsetTime), 0f, 0f);
        }
        else if (itemSpacingOffsetTime < -1f && itemSpacingOffsetTime > -2f)
        {
            //从右到左
            offsetPos = new Vector3(mMaxOffsetPosX * (-2f - itemSpacingOffsetTime), 0f, 0f);
        }
        return offsetPos;
    }

    /// <summary>
    /// Returns false when the layer is at or past a border. During momentum that starts a
    /// springback; otherwise the layer snaps exactly onto the border, with y and z set to 0. While
    /// a springback is running it returns true without checking.
    /// </summary>
    private bool CheckLeftAndRightBorder()
    {
        if (mIsSpringbackAni)
        {
            return true;
        }

        if (mItemLayerGo.transform.localPosition.x >= mLeftBorderX)
        {
            if (mIsMomentumAni)
            {
                PlaySpringbackAni(GetSpringbackMovePos());
            }
            else
            {
                mItemLayerGo.transform.localPosition = new Vector3(mLeftBorderX, 0f, 0f);
            }
            return false;
        }
        else if (mItemLayerGo.transform.localPosition.x <= mRightBorderX)
        {
            if (mIsMomentumAni)
            {
                PlaySpringbackAni(GetSpringbackMovePos());
            }
            else
            {
                mItemLayerGo.transform.localPosition = new Vector3(mRightBorderX, 0f, 0f);
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Sets up the group objects. The list is filled once with Upper at index 0 and Lower at index
    /// 1, an order the panda code relies on. Each group, the home button and the panda get click
    /// handlers and saved state and start hidden. When a group is already chosen, it ends by
    /// opening that group with no animation.
    /// </summary>
    private void InitGroupThing(bool isWillShowGroup)
    {
        //初始化group相关
        if (mGroupGoList.Count == 0)
        {
            mGroupGoList.Add(UpperGo);
            mGroupGoList.Add(LowerGo);
        }

        for (var i = 0; i < mGroupGoList.Count; i++)
        {
            GameObject groupGo = mGroupGoList[i];

            DeerUIEventListener groupUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(groupGo);
            groupUIEvent.OnSingleClick += GroupOnSingleClick;

            GameObjectInfo groupInfo = DeerCSUtils.GetComponent<GameObjectInfo>(groupGo);
            groupInfo.SaveAllCurrentState();

            GameObject skGo = groupGo.transform.GetComponentInChildren<SkeletonGraphic>().gameObject;
            GameObjectInfo skInfo = DeerCSUtils.GetComponent<GameObjectInfo>(skGo);
            skInfo.SaveAllCurrentState();

            groupGo.SetActive(false);
        }

        // Example: a group height of 400, a GameUI y scale of 0.01 and an UpperGo y scale of 1
        // give a world offset of 2 units.
        float groupGoHalfHeight = UpperGo.GetComponent<RectTransform>().sizeDelta.y * 0.5f * GameObject.Find("GameUI").transform.localScale.y * UpperGo.transform.localScale.y;
        mGroupItemWorldOffsetPos = new Vector3(0f, groupGoHalfHeight, 0f);

        if (GroupHomeButtonGo)
        {
            DeerUIEventListener groupUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(GroupHomeButtonGo);
            groupUIEvent.OnSingleClick += GroupHomeButtonOnSingleClick;
            GameObjectInfo groupInfo = DeerCSUtils.GetComponent<GameObjectInfo>(GroupHomeButtonGo);
            groupInfo.SaveAllCurrentState();
            GroupHomeButtonGo.SetActive(false);
        }

        if (PandaGo)
        {
            // Clicks go to the panda's child named Event, so that child must exist whenever
            // PandaGo is set.
            GameObject pandaEventGo = WJUtils.FindGameObjectByNameInAllChildren(PandaGo, "Event");
            DeerUIEventListener pandaUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(pandaEventGo);
            pandaUIEvent.OnSingleClick += PandaOnSingleClick;
            pandaUIEvent.IsRaycastToParentEvent = true;
            PandaGo.SetActive(false);

            GameObjectInfo pandaInfo = DeerCSUtils.GetComponent<GameObjectInfo>(PandaGo);
            pandaInfo.SaveAllCurrentState();
        }

        if (!isWillShowGroup)
        {
            //直接从场景idle状态进入分组，不需要点击分组出现的动画
            PlayOpenGroupAni(false);
        }
    }

    private void GroupHomeButtonOnSingleClick(GameObject go, PointerEventData data)
    {
        PlayCloseGroupAni();
    }

    /// <summary>
    /// Slides an object between its saved position and saved position + offset over 0.3 s. Show
    /// runs only if the object is inactive, and hide only if it is active, deactivating it at the
    /// end. In any other state nothing happens and the callback is not called. DOKill first drops
    /// any slide still running on the transform.
    /// </summary>
    private void PlayGoMoveToAni(GameObject go,Vector3 offsetPos,bool isShow,AutoMoveEndCallback callback = null)
    {
        if (!go)
        {
            return;
        }

        go.transform.DOKill();

        Vector3 saveLocalPos = go.GetComponent<GameObjectInfo>().GetSavedLocalPos();
        if (isShow && !go.activeSelf)
        {
            go.transform.localPosition = saveLocalPos + offsetPos;
            go.SetActive(true);

            go.transform.DOLocalMove(saveLocalPos, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                if (callback != null)
                {
                    callback();
                }
            });
        }
        else if (!isShow && go.activeSelf)
        {
            go.transform.localPosition = saveLocalPos;

            go.transform.DOLocalMove(saveLocalPos + offsetPos, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                go.SetActive(false);
                if (callback != null)
                {
                    callback();
                }
            });
        }
    }

    /// <summary>
    /// Each item starts at the group's point plus the half-height offset, at the group's scale, and
    /// after delayTime moves and scales to the spot UpdateItemSize would give it. 0.1 s after
    /// landing the end sequence stops the group prompts, resets the idle timers, turns item updates
    /// and touch back on, and reports the group.
    /// </summary>
    private void PlayGroupItemShowAni(GameObject groupGo, float delayTime)
    {
        float jumpAniTime = 0.5f;
        for (var i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            itemGo.transform.position = groupGo.transform.position + mGroupItemWorldOffsetPos;
            itemGo.transform.localScale = groupGo.transform.localScale;

            Vector3 itemSaveLocalPos = itemGo.GetComponent<GameObjectInfo>().GetSavedLocalPos();
            Vector3 itemUpdateLocalPos = itemSaveLocalPos + GetUpdateOffsetLocalPos(itemGo, i, itemSaveLocalPos);
            // The scale rule works on world x, so the local target is converted through the layer
            // before measuring.
            Vector3 itemUpdateWorldPos = itemGo.transform.parent.TransformPoint(itemUpdateLocalPos);

            float itemToCenterOffsetX = Mathf.Abs(itemUpdateWorldPos.x);
            Vector3 itemUpdateScale = Vector3.zero;
            if (itemToCenterOffsetX > ItemMinScreenWidth)
            {
                itemUpdateScale = Vector3.one * ItemMinSize;
            }
            else
            {
                float itemScaleOffsetRate = ItemMaxSize - ItemMinSize;
                itemUpdateScale = Vector3.one * ItemMaxSize - (Vector3.one * itemScaleOffsetRate) * (itemToCenterOffsetX / ItemMinScreenWidth);
            }

            Sequence seqItemShowAni = DOTween.Sequence();
            seqItemShowAni.AppendInterval(delayTime);
            seqItemShowAni.Append(itemGo.transform.DOLocalMove(itemUpdateLocalPos, jumpAniTime));
            // Inserted at delayTime so the scale runs alongside the move, not after it.
            seqItemShowAni.Insert(delayTime, itemGo.transform.DOScale(itemUpdateScale, jumpAniTime));
        }

        Sequence seqEndAni = DOTween.Sequence();
        // This waits 0.1 s after the items land. Per-frame updates and touch resume at that point.
        seqEndAni.AppendInterval(delayTime + jumpAniTime + 0.1f);
        seqEndAni.AppendCallback(() =>
        {
            StopGroupNoTouchAni();
            ResumeNoTouchAniVariable();

            SetIsUpdateAllItemState(true);
            SetIsUpdateItemSize(true);

            SetSceneTouchEnable(true);
            if (mGroupClickAniEndCallback != null)
            {
                mGroupClickAniEndCallback(groupGo, null);
            }
        });
    }

    /// <summary>
    /// Opens the chosen group; any type but Upper is handled as Lower. The animated path freezes
    /// touch and item updates, plays the prompt and squash on the chosen group, then after the
    /// prompt length plus 0.1 s shows the home button and the panda, hides both groups, builds
    /// items around the remembered name and flies them out. The instant path sets the same end
    /// state at once.
    /// </summary>
    private void PlayOpenGroupAni(bool isAni = true)
    {
        if (isAni)
        {
            SetSceneTouchEnable(false);
            SetIsUpdateAllItemState(false);

            StopGroupNoTouchAni();

            if (mGroupGoStartClickCallback != null)
            {
                mGroupGoStartClickCallback();
            }

            //触发组的回调
            float promptAniTime = 1f;
            GameObject groupSkGo = null;
            if (sGroupSelectType == GroupSelectType.Upper)
            {
                groupSkGo = UpperGo.GetComponentInChildren<SkeletonGraphic>().gameObject;

                promptAniTime = GetSkAniDurationTime(groupSkGo, GroupSkSelectPromptAniName);
                if (mGroupThingWithMTCallback != null)
                {
                    mGroupThingWithMTCallback(UpperGo, null);
                }
            }
            else
            {
                groupSkGo = LowerGo.GetComponentInChildren<SkeletonGraphic>().gameObject;

                promptAniTime = GetSkAniDurationTime(groupSkGo, GroupSkSelectPromptAniName);
                if (mGroupThingWithMTCallback != null)
                {
                    mGroupThingWithMTCallback(LowerGo, null);
                }
            }

            groupSkGo.GetComponent<SkeletonGraphic>().Skeleton.SetBonesToSetupPose();
            Spine.AnimationState aniState = groupSkGo.GetComponent<SkeletonGraphic>().AnimationState;
            aniState.ClearTrack(0);
            aniState.SetAnimation(0, GroupSkSelectPromptAniName, false);
            aniState.AddAnimation(0, "aniIdle", true, promptAniTime);

            PlayQAni(groupSkGo, groupSkGo.GetComponent<GameObjectInfo>().GetSavedLocalScale());

            //控制熊猫的左右出现
            if (PandaGo)
            {
                // Stops any idle panda chain so its callbacks cannot move, re-parent or hide the
                // panda while the group opens.
                DOTween.Kill("GroupDynamicPlayPandaGoAni");
                DOTween.Kill("GroupDynamic:PlayGroupNoTouchAniWithPanda");
                PandaGo.transform.DOScale(Vector3.zero, promptAniTime);
            }

            //播放分组之后的动画
            Sequence seqJumpAni = DOTween.Sequence();
            seqJumpAni.AppendInterval(promptAniTime + 0.1f);
            seqJumpAni.AppendCallback(() =>
            {
                if (GroupHomeButtonGo && !GroupHomeButtonGo.activeSelf)
                {
                    PlayGoMoveToAni(GroupHomeButtonGo, new Vector3(0, 150f, 0), true, null);
                }

                //熊猫打开分组的外观及出现
                if (PandaGo)
                {
                    PandaGo.transform.SetParent(mPandaOpenGroupLayer.transform);
                    PandaGo.transform.localEulerAngles = mPandaOpenGroupPosGo.transform.localEulerAngles;
                    // The panda starts 400 units below its anchor and slides up in the DOLocalMove
                    // below.
                    PandaGo.transform.localPosition = mPandaOpenGroupPosGo.transform.localPosition + new Vector3(0, -400, 0);
                    PandaGo.transform.localScale = mPandaOpenGroupPosGo.transform.localScale;
                    PandaGo.SetActive(true);

                    PlayPandaGoAni("idle");
                    PandaGo.transform.DOLocalMove(mPandaOpenGroupPosGo.transform.localPosition, 0.3f).SetEase(Ease.OutBack);
                }

                if (sGroupSelectType == GroupSelectType.Upper)
                {
                    UpperGo.SetActive(false);
                    PlayGoMoveToAni(LowerGo, new Vector3(0, -600f, 0), false);
                    // A zero-time call rebuilds the items around the remembered name and places
                    // the layer at once; this must happen first, because PlayGroupItemShowAni
                    // moves every object in mAllItemList back to the group for the fly-out.
                    ShowGameObjectToScreenCenterByName(sUpperMidItemName, 0);
                    PlayGroupItemShowAni(UpperGo, 0.15f);
                }
                else
                {
                    LowerGo.SetActive(false);
                    PlayGoMoveToAni(UpperGo, new Vector3(0, -600f, 0), false);
                    ShowGameObjectToScreenCenterByName(sLowerMidItemName, 0);
                    PlayGroupItemShowAni(LowerGo, 0.15f);
                }
            });
        }
        else
        {
            if (GroupHomeButtonGo && !GroupHomeButtonGo.activeSelf)
            {
                GroupHomeButtonGo.transform.localPosition = GroupHomeButtonGo.GetComponent<GameObjectInfo>().GetSavedLocalPos();
                GroupHomeButtonGo.SetActive(true);
            }

            //熊猫打开分组的外观及出现
            if (PandaGo)
            {
                PandaGo.transform.SetParent(mPandaOpenGroupLayer.transform);
                PandaGo.transform.localEulerAngles = mPandaOpenGroupPosGo.transform.localEulerAngles;
                PandaGo.transform.localPosition = mPandaOpenGroupPosGo.transform.localPosition;
                PandaGo.transform.localScale = mPandaOpenGroupPosGo.transform.localScale;
                PandaGo.SetActive(true);
                PlayPandaGoAni("idle");
            }

            //作用于从场景直接进入分组，没有点击动画，直接触发动画播放
            if (sGroupSelectType == GroupSelectType.Upper)
            {
                UpperGo.SetActive(false);

                // The other group is left inactive 600 units below its saved spot, the same place
                // the animated hide leaves it.
                LowerGo.transform.localPosition = LowerGo.GetComponent<GameObjectInfo>().GetSavedLocalPos() + new Vector3(0, -600f, 0);
                LowerGo.SetActive(false);

                ShowGameObjectToScreenCenterByName(sUpperMidItemName, 0);
            }
            else
            {
                LowerGo.SetActive(false);

                UpperGo.transform.localPosition = UpperGo.GetComponent<GameObjectInfo>().GetSavedLocalPos() + new Vector3(0, -600f, 0);
                UpperGo.SetActive(false);

                ShowGameObjectToScreenCenterByName(sLowerMidItemName, 0);
            }
        }
    }

    /// <summary>
    /// Reverses the fly-out. Items move to the group's saved world point at its saved scale over
    /// 0.5 s and are destroyed. At 0.25 s the other group slides up; at 0.5 s the timers reset, the
    /// static type returns to None, the list empties, the layer returns to 0 and this group shows
    /// again. At 0.6 s touch returns and the group prompt starts.
    /// </summary>
    private void PlayGroupItemHideAni(GameObject groupGo, GameObject otherGroupGo)
    {
        float jumpAniTime = 0.5f;
        Vector3 groupPos = groupGo.GetComponent<GameObjectInfo>().GetSavedWorldPos() + mGroupItemWorldOffsetPos;
        Vector3 groupScale = groupGo.GetComponent<GameObjectInfo>().GetSavedLocalScale();
        for (var i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            Sequence seqItemHide = DOTween.Sequence();
            seqItemHide.Append(itemGo.transform.DOMove(groupPos, jumpAniTime));
            seqItemHide.Insert(0, itemGo.transform.DOScale(groupScale, jumpAniTime));
            seqItemHide.AppendCallback(() =>
            {
                // Destroy is deferred, unlike the DestroyImmediate used when rebuilding.
                Destroy(itemGo);
            });
        }

        float halfJumpAniTime = jumpAniTime * 0.5f;
        Sequence seqTotalAni = DOTween.Sequence();
        seqTotalAni.AppendInterval(halfJumpAniTime);
        seqTotalAni.AppendCallback(() =>
        {
            PlayGoMoveToAni(otherGroupGo, new Vector3(0,-600f,0), true);
        });
        seqTotalAni.AppendInterval(halfJumpAniTime);
        seqTotalAni.AppendCallback(() =>
        {
            ResumeNoTouchAniVariable();

            sGroupSelectType = GroupSelectType.None;
            // An empty list makes CheckIsInitItem or InitDynamicItem rebuild the items the next
            // time a group opens.
            mAllItemList.Clear();
            mItemLayerGo.transform.localPosition = Vector3.zero;
            groupGo.SetActive(true);
        });
        seqTotalAni.AppendInterval(0.1f);
        seqTotalAni.AppendCallback(() =>
        {
            SetSceneTouchEnable(true);
            PlayGroupNoTouchAni();
        });

        if (PandaGo)
        {
            //熊猫的外观及隐藏
            PandaGo.transform.DOLocalMove(PandaGo.transform.localPosition + new Vector3(0, -400f, 0), 0.3f).OnComplete(() => {
                PandaGo.SetActive(false);
            });
        }
    }

    /// <summary>
    /// Closes the item view: freezes touch and item updates, hides the home button upward, saves
    /// the centered item's name for the current group so reopening centers it again, then runs the
    /// hide animation. Any type but Upper is handled as Lower.
    /// </summary>
    private void PlayCloseGroupAni()
    {
        SetSceneTouchEnable(false);
        SetIsUpdateAllItemState(false);

        if (mGroupThingWithMTCallback != null)
        {
            mGroupThingWithMTCallback(GroupHomeButtonGo, null);
        }

        if (GroupHomeButtonGo && GroupHomeButtonGo.activeSelf)
        {
            PlayGoMoveToAni(GroupHomeButtonGo, new Vector3(0, 150f, 0), false);
        }

        if (sGroupSelectType == GroupSelectType.Upper)
        {
            if(mScreenMidItemGo != null)
            {
                sUpperMidItemName = mScreenMidItemGo.name;
            }
            PlayGroupItemHideAni(UpperGo, LowerGo);
        }
        else
        {
            if (mScreenMidItemGo != null)
            {
                sLowerMidItemName = mScreenMidItemGo.name;
            }
            PlayGroupItemHideAni(LowerGo, UpperGo);
        }
    }

    #region UIEvent

    private void PandaOnSingleClick(GameObject go, PointerEventData data)
    {
        // Clicks within 3 s of the last accepted one are dropped by the shared CanClick key, and
        // clicks are ignored while no group is open.
        if (!WJUtils.CanClick("GroupDynamic:PandaOnSingleClick", 3f) || sGroupSelectType == GroupSelectType.None)
        {
            return;
        }

        if (mPandaOnSingleClickCallback != null)
        {
            mPandaOnSingleClickCallback();
        }

        PlayPandaGoAni("spareidle3");
    }

    /// <summary>
    /// A case-sensitive check on the object's name: names containing "upper" choose Upper and all
    /// others choose Lower. The static must be set first, because PlayOpenGroupAni and the config
    /// loader both read it.
    /// </summary>
    private void GroupOnSingleClick(GameObject go, PointerEventData data)
    {
        if (go.name.Contains("upper"))
        {
            sGroupSelectType = GroupSelectType.Upper;
            PlayOpenGroupAni();
        }
        else
        {
            sGroupSelectType = GroupSelectType.Lower;
            PlayOpenGroupAni();
        }
    }

    /// <summary>
    /// Does nothing while IsMoveEnable is false. Otherwise it records the clicked item as the one
    /// to center when its group reopens; with no group chosen the name goes to the lower slot. It
    /// then forwards the click.
    /// </summary>
    private void ItemOnSingleClick(GameObject go, PointerEventData data)
    {
        if (!IsMoveEnable)
        {
            return;
        }

        if (sGroupSelectType == GroupSelectType.Upper)
        {
            sUpperMidItemName = go.name;
        }
        else
        {
            sLowerMidItemName = go.name;
        }

        if (mItemOnSingleClickCallback != null)
        {
            mItemOnSingleClickCallback(go, data);
        }
    }

    /// <summary>
    /// Clearing the centered item pauses the idle item animation until a new item is centered. Both
    /// stop calls kill every tween on the layer, so a drag always takes over from any running move.
    /// </summary>
    private void SelectScrollOnTouchBegin(GameObject go, PointerEventData data)
    {
        if (!IsMoveEnable || mAllItemList == null || mAllItemList.Count == 0)
        {
            return;
        }

        if (mItemOnTouchBeginCallback != null)
        {
            mItemOnTouchBeginCallback(go, data);
        }

        mScreenMidItemGo = null;

        StopMomentumAni();
        StopSpringbackAni();
    }

    private void SelectScrollOnMoving(GameObject go, PointerEventData data)
    {
        if (!IsMoveEnable || mAllItemList == null || mAllItemList.Count == 0)
        {
            return;
        }

        if (mItemOnMovingCallback != null)
        {
            mItemOnMovingCallback(go, data);
        }

        // Only the horizontal drag delta is used; it moves the layer at once, and Update applies
        // the border clamp and recycling afterwards.
        Vector2 deltaPos = new Vector2(mUIEvent.PixelOffsetPos.x, 0f);
        PlayAllSceneAutoMoveAni(new Vector3(deltaPos.x, 0f, 0f), 0f, true);
    }

    private void SelectScrollOnTouchEnd(GameObject go, PointerEventData data)
    {
        if (!IsMoveEnable || mAllItemList == null || mAllItemList.Count == 0)
        {
            return;
        }

        if (mItemOnTouchEndCallback != null)
        {
            mItemOnTouchEndCallback(go, data);
        }

        // The last frame's drag delta decides how far the strip coasts before snapping an item to
        // the center.
        Vector2 offset = mUIEvent.PixelOffsetPos;
        PlayAutoMoveAniWithMaxSizeItem(offset);
    }

    /// <summary>
    /// DOKill removes every tween on the layer transform, whoever started it; the callback timers
    /// with the string target are left running.
    /// </summary>
    private void StopMomentumAni()
    {
        mIsMomentumAni = false;

        mItemLayerGo.transform.DOKill();
    }

    private void StopSpringbackAni()
    {
        mIsSpringbackAni = false;

        mItemLayerGo.transform.DOKill();
    }

    /// <summary>
    /// Moves the layer to toPos, or by toPos when isAddCurrentPos is true, easing with OutQuint or
    /// Linear. The callback runs on a separate timer of the same length, tagged with
    /// mDoTweenAniTargetString, so killing the layer's tweens alone does not cancel it;
    /// StopAutoMoveAni does.
    /// </summary>
    private void PlayAllSceneAutoMoveAni(Vector3 toPos, float moveTime, bool isAddCurrentPos, bool isLinerAni = false, AutoMoveEndCallback callback = null)
    {
        if (callback != null)
        {
            if (moveTime > 0f)
            {
                Sequence seqAllSceneMoveAni = DOTween.Sequence();
                seqAllSceneMoveAni.AppendInterval(moveTime);
                seqAllSceneMoveAni.AppendCallback(() =>
                {
                    callback();
                });
                seqAllSceneMoveAni.SetTarget(mDoTweenAniTargetString);
            }
        }

        if (isAddCurrentPos)
        {
            toPos = mItemLayerGo.transform.localPosition + toPos;
        }

        if (moveTime > 0f)
        {
            if (!isLinerAni)
            {
                mItemLayerGo.transform.DOLocalMove(toPos, moveTime).SetEase(Ease.OutQuint);
            }
            else
            {
                mItemLayerGo.transform.DOLocalMove(toPos, moveTime).SetEase(Ease.Linear);
            }
        }
        else
        {
            mItemLayerGo.transform.localPosition = toPos;
        }

        // With no duration the callback runs once the layer has moved.
        if (callback != null && moveTime <= 0f)
        {
            callback();
        }
    }

    /// <summary>
    /// Coasts the layer three times the last delta over |dx| * 0.01 s; for example a delta of 50
    /// moves 150 over 0.5 s. Near a border it springs back instead.
    /// </summary>
    private void PlayMomentumAni(Vector2 changePos)
    {
        Vector2 springbackMovePos = GetSpringbackMovePos();
        if (springbackMovePos.x == 0f)
        {
            mIsMomentumAni = true;
            Vector3 toPos = new Vector3(changePos.x * 3f, 0f, 0f);
            float moveTime = Mathf.Abs(changePos.x) * 0.01f;
            PlayAllSceneAutoMoveAni(toPos, moveTime, true);
        }
        else
        {
            PlaySpringbackAni(springbackMovePos);
        }
    }

    /// <summary>
    /// Snap after release. Inside the borders it predicts the item nearest the center after a move
    /// of a tenth of the last delta, then centers that item over |dx| * 0.005 s clamped to 0.3–1 s.
    /// Example: a delta of 120 gives 0.6 s; 20 gives 0.3 s; 400 gives 1 s. Near a border it springs
    /// back and then plays the nearest item's animation.
    /// </summary>
    private void PlayAutoMoveAniWithMaxSizeItem(Vector2 changePos)
    {
        Vector2 springbackMovePos = GetSpringbackMovePos();
        if (springbackMovePos.x == 0f)
        {
            //播放动画
            mIsMomentumAni = true;
            Vector3 toPos = new Vector3(changePos.x * 0.1f, 0f, 0f);
            float moveTime = Mathf.Abs(changePos.x) * 0.005f;
            moveTime = Mathf.Max(moveTime, 0.3f);
            moveTime = Mathf.Min(moveTime, 1f);
            GameObject midItemGo = GetScreenMidItemGo(toPos);

            // The centered item is set and animated only after the move finishes.
            ShowGameObjectToScreenCenter(midItemGo, moveTime, 0, false, () =>
            {
                mScreenMidItemGo = midItemGo;
                PlayItemThingAni(midItemGo);
            }
            );
        }
        else
        {
            mScreenMidItemGo = GetScreenMidItemGo(Vector3.zero);

            PlaySpringbackAni(springbackMovePos, () =>
            {
                PlayItemThingAni(mScreenMidItemGo);
            });
        }
    }

    /// <summary>
    /// Restarts the item idle timer and clears the playing flag; the track entry is not read.
    /// </summary>
    private void ItemSkAniComplete(TrackEntry trackEntry)
    {
        mUpdateTime = 0f;
        mIsPlayingItemThingAni = false;
    }

    /// <summary>
    /// Resets both idle timers, clears the playing flag and re-enables the group prompt check. The
    /// parameter is not read.
    /// </summary>
    private void ResumeNoTouchAniVariable(TrackEntry trackEntry =null)
    {
        mGroupUpdateTime = 0f;
        mUpdateTime = 0f;
        mIsPlayingItemThingAni = false;
        mIsUpdateGroupPromptAni = true;
    }

    /// <summary>
    /// Only items with an itemPic child respond, so moreGame tiles are skipped. Killing the earlier
    /// 1 s reset by id before starting a new one means repeated calls push the reset back rather
    /// than stacking. The callback receives the picture child, not the item.
    /// </summary>
    private void PlayItemThingAni(GameObject itemGo)
    {
        if (itemGo == null)
        {
            return;
        }

        GameObject itemSkGo = WJUtils.FindGameObjectByNameInAllChildren(itemGo, "itemPic");
        if (itemSkGo)
        {
            mIsPlayingItemThingAni = true;
            DOTween.Kill("PlayItemThingAni->ResumeNoTouchAniVariable");
            Sequence seqItemThingfinish = DOTween.Sequence();
            seqItemThingfinish.AppendInterval(1f);
            seqItemThingfinish.AppendCallback(() =>
            {
                ResumeNoTouchAniVariable();
            });
            seqItemThingfinish.SetId("PlayItemThingAni->ResumeNoTouchAniVariable");

            if (mPlayItemThingAniCallback != null)
            {
                mPlayItemThingAniCallback(itemSkGo, null);
            }
        }
    }

    /// <summary>
    /// Finds the layer x to spring back to in end mode. Within SpringbackWidth of the left border
    /// the target is leftBorder - width; within it of the right border the target is rightBorder +
    /// width, and the right test wins if both hold. Example: border 460 and width 40 with the layer
    /// at 430 give 420. Callers treat an x of 0 as no springback needed.
    /// </summary>
    private Vector2 GetSpringbackMovePos()
    {
        if (!IsHaveEndType)
        {
            return Vector2.zero;
        }
        Vector3 moveToPos = Vector3.zero;

        float moveX = mItemLayerGo.transform.localPosition.x;
        if (moveX >= mLeftBorderX - SpringbackWidth)
        {
            moveToPos = new Vector3(mLeftBorderX - SpringbackWidth, 0f, 0f);
        }
        if (moveX <= mRightBorderX + SpringbackWidth)
        {
            moveToPos = new Vector3(mRightBorderX + SpringbackWidth, 0f, 0f);
        }

        return moveToPos;
    }

    /// <summary>
    /// Does nothing for an x of 0, and then the callback never runs. Otherwise it stops momentum
    /// and moves the layer to the absolute x over 0.5 s; the springback flag stays set until the
    /// next touch begin.
    /// </summary>
    private void PlaySpringbackAni(Vector2 movePos, AutoMoveEndCallback callback = null)
    {
        if (movePos.x != 0)
        {
            mIsSpringbackAni = true;

            //停止当前的动画
            float moveTime = 0.5f;
            StopMomentumAni();
            PlayAllSceneAutoMoveAni(movePos, moveTime, false, false, callback);
        }
    }

    /// <summary>
    /// Picks the item whose world |x| after the given shift is smallest. It returns null for an
    /// empty list, and any item beyond 10000 world units is never picked.
    /// </summary>
    private GameObject GetScreenMidItemGo(Vector3 moveOffsetPos)
    {
        GameObject selectGo = null;
        float minOffsetX = 10000f;
        for (var i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            Vector3 itemWillMoveWorldPos = itemGo.transform.position + moveOffsetPos;
            float itemAbsOffset = Mathf.Abs(itemWillMoveWorldPos.x);
            if (itemAbsOffset < minOffsetX)
            {
                selectGo = itemGo;
                minOffsetX = itemAbsOffset;
            }
        }
        return selectGo;
    }
    #endregion

    #region PublicFunc
    private void CheckIsInitItem()
    {
        if (mAllItemList.Count == 0)
        {
            InitDynamicItem();
        }
    }

    /// <summary>
    /// Clamps a target layer x in end mode to the range from rightBorder + width to leftBorder -
    /// width; loop mode returns it unchanged. Example: border 460 and width 40 turn 600 into 420.
    /// </summary>
    private float GetWillMovePosX(float moveX)
    {
        if (!IsHaveEndType)
        {
            return moveX;
        }

        if (moveX >= mLeftBorderX - SpringbackWidth)
        {
            moveX = mLeftBorderX - SpringbackWidth;
        }
        else if (moveX <= mRightBorderX + SpringbackWidth)
        {
            moveX = mRightBorderX + SpringbackWidth;
        }

        return moveX;
    }

    /// <summary>
    /// Centers the config at 1-based showNum; out-of-range numbers, including 0, do nothing. With
    /// no time it rebuilds the whole strip around the target and centers it at once. With a time it
    /// only moves the layer to a position worked out from the left border, and Update's recycling
    /// creates items as the layer passes.
    /// </summary>
    private void ShowGameObjectToScreenCenterByNum(int showNum, float moveTime = 0, float offsetPosX = 0, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        if (showNum < 1 || showNum > mItemConfingArray.array.Length)
        {
            return;
        }

        if (moveTime <= 0)//直接显示
        {
            if (mAllItemList.Count != 0)
            {
                for (var i = 0; i < mAllItemList.Count; i++)
                {
                    DestroyImmediate(mAllItemList[i]);
                }
                mAllItemList.Clear();
            }

            // Example: 7 items and showNum 3 give 3 - 4 = -1, which end mode clamps to 0. With 12
            // configs, showNum 10 gives 6, and 6 + 7 > 11, so it becomes 12 - 7 = 5.
            int startShowIndex = showNum - (int)Mathf.Ceil(mDynamicItemMaxCount * 0.5f);
            if (IsHaveEndType)
            {
                //判断是否超出边界
                if (startShowIndex < 0)
                {
                    startShowIndex = 0;
                }
                else if (startShowIndex + mDynamicItemMaxCount > mItemConfingArray.array.Length - 1)
                {
                    startShowIndex = mItemConfingArray.array.Length - mDynamicItemMaxCount;
                }
            }

            // InitDynamicItem returns early on a non-empty list, which is why the old items are
            // destroyed and cleared above.
            InitDynamicItem(startShowIndex);

            GameObject findItemGo = WJUtils.FindGameObjectByNameInAllChildren(mItemLayerGo, mItemConfingArray.array[showNum - 1].key);
            if (findItemGo != null)
            {
                ShowGameObjectToScreenCenter(findItemGo, moveTime, offsetPosX, isAddCurrentPos, callback);
            }
        }
        else//动画滚动显示
        {
            // Example: left border 460, spacing 460, width 40 and showNum 3 give 460 - 920 - 40 =
            // -500.
            float willMoveOffsetPoxX = mLeftBorderX - (showNum - 1) * ItemSpacing - SpringbackWidth;
            willMoveOffsetPoxX += offsetPosX;
            PlayAllSceneAutoMoveAni(new Vector3(willMoveOffsetPoxX, 0f, 0f), moveTime, isAddCurrentPos, true, callback);
        }
    }

    /// <summary>
    /// Replaces all items with configs leftNum to rightNum inclusive; it sets no positions and
    /// leaves the ring pointers and config bounds unchanged.
    /// </summary>
    private void CreateAssignRangeItem(int leftNum, int rightNum)
    {
        for (var i = 0; i < mAllItemList.Count; i++)
        {
            DestroyImmediate(mAllItemList[i]);
        }
        mAllItemList.Clear();

        GameObject itemGo = null;
        for (var i = leftNum; i <= rightNum; i++)
        {
            itemGo = CreateItem(mItemConfingArray.array[i]);
            if (itemGo)
            {
                mAllItemList.Add(itemGo);
            }
        }
    }

    //多次循环Q弹动画
    private void PlayGoShowAni001(GameObject go, float delayTime, float jumpAniTime)
    {
        // Entry jump: after delayTime an optional callback runs, then the object jumps 400 units
        // up and lands on its saved position while scaling to its saved size. Four squash-stretch
        // pulses of 0.2 s each follow, then touch is switched back on; the total is delayTime +
        // jumpAniTime + 0.8 s.
        GameObjectInfo goInfo = go.GetComponent<GameObjectInfo>();
        Vector3 defaultGoScale = goInfo.GetSavedLocalScale();

        Sequence seqJumpAni = DOTween.Sequence();
        seqJumpAni.AppendInterval(delayTime);

        if (mGroupGoStartJumpInSceneAniCallback != null)
        {
            seqJumpAni.AppendCallback(() =>
            {
                mGroupGoStartJumpInSceneAniCallback();
            });
        }

        seqJumpAni.Append(go.transform.DOLocalJump(goInfo.GetSavedLocalPos(), 400, 1, jumpAniTime));
        // Inserted at delayTime so the scale runs alongside the jump.
        seqJumpAni.Insert(delayTime, go.transform.DOScale(goInfo.GetSavedLocalScale(), jumpAniTime));

        //Q弹效果
        seqJumpAni.Append(go.transform.DOScale(new Vector3(defaultGoScale.x * 1.2f, defaultGoScale.y * 0.9f, defaultGoScale.z), 0.1f).SetEase(Ease.OutSine));
        seqJumpAni.Append(go.transform.DOScale(defaultGoScale, 0.1f).SetEase(Ease.InSine));

        seqJumpAni.Append(go.transform.DOScale(new Vector3(defaultGoScale.x * 0.95f, defaultGoScale.y * 1.05f, defaultGoScale.z), 0.1f).SetEase(Ease.OutSine));
        seqJumpAni.Append(go.transform.DOScale(defaultGoScale, 0.1f).SetEase(Ease.InSine));

        seqJumpAni.Append(go.transform.DOScale(new Vector3(defaultGoScale.x * 1.1f, defaultGoScale.y * 0.95f, defaultGoScale.z), 0.1f).SetEase(Ease.OutSine));
        seqJumpAni.Append(go.transform.DOScale(defaultGoScale, 0.1f).SetEase(Ease.InSine));

        seqJumpAni.Append(go.transform.DOScale(new Vector3(defaultGoScale.x * 0.98f, defaultGoScale.y * 1.02f, defaultGoScale.z), 0.1f).SetEase(Ease.OutSine));
        seqJumpAni.Append(go.transform.DOScale(defaultGoScale, 0.1f).SetEase(Ease.InSine));

        seqJumpAni.AppendCallback(() =>
        {
            go.GetComponent<DeerUIEventListener>().TouchEnabled = true;
        });
    }

    private void PlayGoShowAni002(GameObject go, float delayTime, float jumpAniTime)
    {
        // Lighter entry: a 200-unit OutBack jump to the saved position with a parallel scale, then
        // touch on, with no squash pulses.
        GameObjectInfo goInfo = go.GetComponent<GameObjectInfo>();
        Vector3 defaultGoScale = goInfo.GetSavedLocalScale();

        Sequence seqJumpAni = DOTween.Sequence();
        seqJumpAni.AppendInterval(delayTime);
        seqJumpAni.Append(go.transform.DOLocalJump(goInfo.GetSavedLocalPos(), 200, 1, jumpAniTime).SetEase(Ease.OutBack));
        seqJumpAni.Insert(delayTime, go.transform.DOScale(goInfo.GetSavedLocalScale(), jumpAniTime));
        seqJumpAni.AppendCallback(() =>
        {
            go.GetComponent<DeerUIEventListener>().TouchEnabled = true;
        });
    }

    /// <summary>
    /// Resets the scale to defaultScale, then pulses it to 1.2, 1.12 and 1.05 times and back, 0.6 s
    /// in all. The targets are read while building, before any tween runs, so each is relative to
    /// defaultScale. Killing by the shared id first means only one such sequence runs at a time
    /// across all objects.
    /// </summary>
    private void PlayQAni(GameObject go, Vector3 defaultScale, AutoMoveEndCallback callback = null)
    {
        if (go == null) return;

        DOTween.Kill("GroupDynamic:PlayQAni");
        go.transform.DOKill();
        go.transform.localScale = defaultScale;
        Sequence seqJumpAni = DOTween.Sequence();

        seqJumpAni.Append(go.transform.DOScale(go.transform.localScale * 1.2f, 0.1f));
        seqJumpAni.Append(go.transform.DOScale(go.transform.localScale * 1f, 0.1f));

        seqJumpAni.Append(go.transform.DOScale(go.transform.localScale * 1.12f, 0.1f));
        seqJumpAni.Append(go.transform.DOScale(go.transform.localScale * 1f, 0.1f));

        seqJumpAni.Append(go.transform.DOScale(go.transform.localScale * 1.05f, 0.1f));
        seqJumpAni.Append(go.transform.DOScale(go.transform.localScale * 1f, 0.1f));
        if (callback != null)
        {
            seqJumpAni.AppendCallback(() =>
            {
                callback();
            });
        }

        seqJumpAni.SetId("GroupDynamic:PlayQAni");
    }

    public List<GameObject> GetAllItemList()
    {
        // Returns the live list; recycling and rebuilds change it in place.
        return mAllItemList;
    }

    /// <summary>
    /// Moves the layer so the object's saved x lands at the center, clamped to the borders, plus
    /// offsetPosX, with linear easing. The object becomes the centered item before the move ends.
    /// Objects without a GameObjectInfo are logged and skipped.
    /// </summary>
    public void ShowGameObjectToScreenCenter(GameObject go, float moveTime = 0, float offsetPosX = 0, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        if (go == null) return;
        mScreenMidItemGo = go;

        GameObjectInfo goInfo = go.GetComponent<GameObjectInfo>();
        if (goInfo == null)
        {
            Debug.LogError("当前GameObject没有GameObjectInfo组件，请检查原因");
            return;
        }

        //先获得到item要移动到中间需要的偏移量
        float childRightMoveToLeftPosX = -goInfo.GetSavedLocalPos().x;
        childRightMoveToLeftPosX = GetWillMovePosX(childRightMoveToLeftPosX);
        childRightMoveToLeftPosX += offsetPosX;
        PlayAllSceneAutoMoveAni(new Vector3(childRightMoveToLeftPosX, 0f, 0f), moveTime, isAddCurrentPos, true, callback);
    }

    public void ShowAutoMoveAniStartItem(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();

        // Uses the start number as clamped in InitDynamicItem.
        ShowGameObjectToScreenCenterByNum(AutoMoveAniStartNum, moveTime, 0, false, callback);
    }

    public void ShowAutoMoveAniEndItem(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();

        ShowGameObjectToScreenCenterByNum(AutoMoveAniEndNum, moveTime, 0, false, callback);
    }

    /// <summary>
    /// Intro scroll in two halves. After 0.1 s it moves to AutoMoveAniReverseNum over half of
    /// ShowAutoMoveAniTime, then after that half plus 0.01 s moves to AutoMoveAniEndNum over the
    /// other half and calls back. With a time of 1 it finishes about 1.11 s after the call.
    /// </summary>
    public void ShowAutoMoveAniWithFirstShowAni(AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();

        float everyAniTime = ShowAutoMoveAniTime * 0.5f;
        Sequence seqShowAutoMoveAni = DOTween.Sequence();
        seqShowAutoMoveAni.AppendInterval(0.1f);
        seqShowAutoMoveAni.AppendCallback(() =>
        {
            ShowGameObjectToScreenCenterByNum(AutoMoveAniReverseNum, everyAniTime);
        });
        seqShowAutoMoveAni.AppendInterval(everyAniTime + 0.01f);
        seqShowAutoMoveAni.AppendCallback(() =>
        {
            ShowGameObjectToScreenCenterByNum(AutoMoveAniEndNum, everyAniTime, 0, false, callback);
        });
    }

    public void ShowMapLeftPos(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();

        // Config indices are 0-based here and the callee counts from 1.
        ShowGameObjectToScreenCenterByNum(mLeftmostItemConfigNum + 1, moveTime, 0, false, callback);
    }

    public void ShowMapRightPos(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();

        // The rightmost config index is 0-based here, as in ShowMapLeftPos.
        ShowGameObjectToScreenCenterByNum(mRightmostItemConfigNum + 1, moveTime, 0, false, callback);
    }

    /// <summary>
    /// Finds the 1-based number of the first config whose key equals the name. An unknown or empty
    /// name leaves 0, which the callee ignores, so nothing moves, although the items are still
    /// built.
    /// </summary>
    public void ShowGameObjectToScreenCenterByName(string itemName, float moveTime = 0, float offsetPosX = 0, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();

        int showNum = 0;
        for (var i = 0; i < mItemConfingArray.array.Length; i++)
        {
            if (mItemConfingArray.array[i].key == itemName)
            {
                showNum = i + 1;
                break;
            }
        }

        ShowGameObjectToScreenCenterByNum(showNum, moveTime, offsetPosX, isAddCurrentPos, callback);
    }

    //停止当前的滚动动画
    public void StopAutoMoveAni()
    {
        // Kills the callback timers by target, then every tween on the layer.
        DOTween.Kill(mDoTweenAniTargetString);
        mItemLayerGo.transform.DOKill();
    }

    /// <summary>
    /// The setters below store one delegate each; a later call replaces the earlier one, and null
    /// turns the hook off.
    /// </summary>
    public void SetGroupClickAniEndCallback(SelectScrollTouchEventCallback callback)
    {
        mGroupClickAniEndCallback = callback;
    }

    public void SetGroupStartJumpInSceneAniCallback(AutoMoveEndCallback callback)
    {
        mGroupGoStartJumpInSceneAniCallback = callback;
    }

    public void SetGroupStartClickCallback(AutoMoveEndCallback callback)
    {
        mGroupGoStartClickCallback = callback;
    }

    public void SetGroupGoIdleJumpAniCallback(Action<GameObject> callback)
    {
        mGroupGoIdleJumpAniCallback = callback;
    }

    public void SetPandaOnSingleClickCallback(System.Action callback)
    { 
        mPandaOnSingleClickCallback = callback;
    }

    public void SetGroupThingWithMTCallback(SelectScrollTouchEventCallback callback)
    {
        mGroupThingWithMTCallback = callback;
    }

    public void SetItemOnSingleClickCallback(SelectScrollTouchEventCallback callback)
    {
        mItemOnSingleClickCallback = callback;
    }

    public void SetItemOnTouchBeginCallback(SelectScrollTouchEventCallback callback)
    {
        mItemOnTouchBeginCallback = callback;
    }

    public void SetItemOnMovingCallback(SelectScrollTouchEventCallback callback)
    {
        mItemOnMovingCallback = callback;
    }

    public void SetItemOnTouchEndCallback(SelectScrollTouchEventCallback callback)
    {
        mItemOnTouchEndCallback = callback;
    }

    /// <summary>
    /// Called with false when a group open or close begins and with true when its animation ends.
    /// </summary>
    public void SetSceneTouchEnableCallback(Action<bool> callback)
    {
        mSetSceneTouchEnableCallback = callback;
    }

    /// <summary>
    /// Update skips UpdateItemSize while this is false.
    /// </summary>
    public void SetIsUpdateItemSize(bool isUpdate)
    {
        mIsUpdateItemSize = isUpdate;
    }

    /// <summary>
    /// While false, Update skips the border clamp, recycling, resizing and the item idle timer; the
    /// group prompt timer keeps running.
    /// </summary>
    public void SetIsUpdateAllItemState(bool isUpdate)
    {
        mIsUpdateAllItemState = isUpdate;
    }

    public GameObject GetScreenMidItemGo()
    {
        return mScreenMidItemGo;
    }

    public void SetPlayItemSkAniCallback(SelectScrollTouchEventCallback callback)
    {
        mPlayItemThingAniCallback = callback;
    }

    /// <summary>
    /// Entry point for the group view. With no group chosen, the groups are set up hidden and
    /// PlayGroupShowAni is expected to reveal them. Otherwise a non-empty key replaces the
    /// remembered centered item of the current group, and the group reopens with no animation.
    /// </summary>
    public void StartGroupState(string itemKey="")
    {
        if(sGroupSelectType == GroupSelectType.None)
        {
            InitGroupThing(true);
        }
        else
        {
            //重新刷新GroupItem相关状态信息
            if (itemKey != string.Empty)
            {
                if (sGroupSelectType == GroupSelectType.Upper)
                {
                    sUpperMidItemName = itemKey;
                }
                else if (sGroupSelectType == GroupSelectType.Lower)
                {
                    sLowerMidItemName = itemKey;
                }
            }
            InitGroupThing(false);
        }
    }

    public void PlayGroupShowAni()
    {
        // Reveals the hidden groups with PlayGoShowAni001, touch off and scale 0 until each
        // landing. After jumpAniTime + the largest delay + 0.1 s (0.9 s for two groups) the group
        // prompt plays, scene touch returns and the group timer runs.
        float jumpAniTime = 0.2f;
        float maxDelayTime = 0f;
        for (var i = 0; i < mGroupGoList.Count; i++)
        {
            GameObject groupGo = mGroupGoList[i];
            groupGo.GetComponent<DeerUIEventListener>().TouchEnabled = false;
            groupGo.transform.localScale = Vector3.zero;
            groupGo.SetActive(true);

            // Groups enter 0.3 s apart (0.3, 0.6). The 0.2 jumpAniTime is passed as the jump
            // duration.
            float currDelayTime = 0.3f + 0.3f * i;
            maxDelayTime = Mathf.Max(maxDelayTime, currDelayTime);
            PlayGoShowAni001(groupGo, currDelayTime, jumpAniTime);
        }

        if (mGroupThingWithMTCallback != null)
        {
            // The home-button hook is called here too, passing GroupHomeButtonGo even though that
            // button stays hidden in this step.
            mGroupThingWithMTCallback(GroupHomeButtonGo, null);
        }

        Sequence seqFinishAni = DOTween.Sequence();
        seqFinishAni.AppendInterval(jumpAniTime + maxDelayTime + 0.1f);
        seqFinishAni.AppendCallback(() =>
        {
            PlayGroupNoTouchAni();
            SetSceneTouchEnable(true);
            mIsUpdateGroupPromptAni = true;
        });
        return;
    }

    public GroupSelectType GetSelectGroupType()
    {
        return sGroupSelectType;
    }

    #endregion
}
