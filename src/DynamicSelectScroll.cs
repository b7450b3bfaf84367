/*
 * Runs a horizontal, touch-driven carousel of items built from a JSON config held in a Lua global.
 * It keeps only a few item objects alive and recycles them as they scroll off screen. Touch events
 * from a DeerUIEventListener on this object move the child "itemLayer" directly. On release, the
 * item nearest the centre is tweened to the middle with DOTween, and in end mode the layer springs
 * back from the ends. Each frame, Update clamps borders, recycles an item that left the screen
 * (every other frame), rescales and nudges items by their distance from the centre, and fires a
 * hint callback after a stretch without touch. Public methods centre an item by 1-based number or
 * by key, either rebuilding the items at once or tweening the layer.
 */
using DeerFramework;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using DG.Tweening;
using Spine.Unity;
using GlobalUtility;
using InspectorNote;

public class DynamicSelectScroll : MonoBehaviour
{
    [Space(10)]
    [Header("---Item属性相关---")]
    [Tooltip("item预制体的路径")]
    [Customer("item预制体")]
    public GameObject ItemPrefabGo;

    [Tooltip("item类型的MoreGame的路径")]
    [Customer("moreGame预制体")]
    public GameObject ItemMoreGamePrefabGo;

    /// <summary>
    /// Listener on this object whose OnTouchBegin, OnMoving and OnTouchEnd drive scrolling; its
    /// PixelOffsetPos supplies the drag delta both while moving and on release.
    /// </summary>
    private DeerUIEventListener mUIEvent;
    private GameObject mSelectScrollGo;
    /// <summary>
    /// Parent of every item. Its local x is the scroll offset, so moving it moves all items at
    /// once.
    /// </summary>
    private GameObject mItemLayerGo;

    // 当前处于屏幕中点附近的item
    private GameObject mScreenMidItemGo;

    private bool mIsAuditChannel;
    private ItemConfigWrapper mItemConfingArray;
    /// <summary>
    /// Width of the first item's RectTransform, used as the margin an item must pass beyond a
    /// screen edge before it is recycled.
    /// </summary>
    private float mItemWidth;
    private Camera mMainCamera;
    /// <summary>
    /// Layer x sampled on odd frames and compared on even frames to tell which way the layer moved.
    /// </summary>
    private float mItemLayerPrePosX;

    private List<GameObject> mAllItemList = new List<GameObject>();

    // 最左边的item的索引号，也就是mAllItemList这个元素的索引号
    private int mLeftmostPointerNum;

    // 最左边的item的结构体的索引号，也就是mItemConfingArray.array这个元素的索引号
    private int mLeftmostItemConfigNum;

    /// <summary>
    /// Hard limits for the layer's local x in end mode. The resting positions that springbacks
    /// return to lie SpringbackWidth inside them.
    /// </summary>
    private float mLeftBorderX;
    private float mRightBorderX;
    /// <summary>
    /// Screen width scaled by mPixelSizeAdjustment so it can be compared with UI sizes such as
    /// ItemSpacing.
    /// </summary>
    private float mScreenWidth;
    /// <summary>
    /// Set while the post-release glide runs and cleared by StopMomentumAni. While it is set,
    /// reaching a hard limit starts a springback instead of pinning the layer.
    /// </summary>
    private bool mIsMomentumAni;
    /// <summary>
    /// Set when a springback starts and cleared only by StopSpringbackAni on the next touch. While
    /// it is set, CheckLeftAndRightBorder does nothing.
    /// </summary>
    private bool mIsSpringbackAni;
    /// <summary>
    /// Seconds since mouse button 0 or a touch was last down, or since the last hint animation
    /// finished.
    /// </summary>
    private float mUpdateTime;
    /// <summary>
    /// True from the start of a hint until ItemPicPlayAniComplete runs one second later; it blocks
    /// overlapping hints.
    /// </summary>
    private bool mIsPlayingItemThingAni;
    /// <summary>
    /// Multiplier applied to screen-pixel values (Screen.width and the WorldToScreenPoint x) before
    /// they are compared with UI sizes.
    /// </summary>
    private float mPixelSizeAdjustment = 1;

    // 动态生成DynamicItem最大的数量
    private int mDynamicItemMaxCount = 1;

    // 最右边的item的索引号，也就是mAllItemList这个元素的索引号
    private int mRightmostPointerNum = 1;

    // 最右边的item的结构体的索引号，也就是mItemConfingArray.array这个元素的索引号
    private int mRightmostItemConfigNum = 1;

    // 当滚动栏往一个方向一直滑动时，到达该位置则停止偏移，
    // 因为这个时候的item大小比例已经达到了最小，越往左滑动，item只会进行左右偏移动画
    private float mMaxOffsetPosX = 55;

    // 是否要循环播放item的动画，玩家没有点击的时候
    private bool mIsUpdateItemSize = true;
    /// <summary>
    /// DOTween target given to the delayed-callback sequences, so StopAutoMoveAni can kill them by
    /// this id.
    /// </summary>
    private string mDoTweenAniTargetString = "SceneScrollMoveAni";

    #region 基础属性
    [Header("---基础属性相关---")]
    [Tooltip("滚动栏触发事件的宽度")]
    [Customer("滚动栏触发事件的宽度")]
    public float ScrollWidth = 1663;

    [Tooltip("滚动栏触发事件的高度")]
    [Customer("滚动栏触发事件的高度")]
    public float ScrollHeight = 768;

    [Tooltip("item之间的间距")]
    [Customer("item之间的间距")]
    public float ItemSpacing = 460;

    [Tooltip("是否会随Touch事件移动")]
    [Customer("是否会随Touch事件移动", "", false, true)]
    public bool IsMoveEnable = true;

    [Tooltip("是否是有尽头的滚动模式，如果为false，则是衔尾蛇一样的循环显示模式")]
    [Customer("滚动栏是否有尽头")]
    public bool IsHaveEndType = true;

    [Tooltip("滚动栏回弹的像素宽度")]
    [Customer("回弹的宽度", "IsHaveEndType")]
    public float SpringbackWidth = 40;

    [Tooltip("item在屏幕中间时的比例")]
    [Customer("item的最大比例")]
    public float ItemMaxSize = 1;

    [Tooltip("item在屏幕两边时的最小比例")]
    [Customer("item的最小比例")]
    public float ItemMinSize = 0.6f;

    [Tooltip("item在屏幕中的大小比例之间变化的快慢，数值越大，变化越慢")]
    [Customer("item在大小比例之间变化的速率")]
    public float ItemMinScreenWidth = 3;

    [Tooltip("当玩家一段时间之后没有触摸屏幕时，会自动调用动画回调，需要播放动画时，请在回调中处理")]
    [Customer("没有触摸屏幕时，播放提示动画的时间间隔")]
    public float NoTouchAniDelayTime = 5;
    #endregion

    #region 自动移动相关
    [Space(10)]
    [Header("---自动滚动相关---")]
    [Tooltip("如果是大退之后的第一次展示，需要播放滚动效果，播放该滚动效果时的总时间")]
    [Customer("第一次自动滚动显示时，滚动的总时间")]
    public float ShowAutoMoveAniTime = 1.0f;

    [Tooltip("自动滚动显示item时，最开始显示的item的编号")]
    [Customer("自动滚动时，最开始显示的item的编号")]
    public int AutoMoveAniStartNum = 6;

    [Tooltip("自动滚动显示item时，最后停止在的item的编号，同时也是非第一次显示时，进入场景会看到的item的编号")]
    [Customer("最后停止在的item的编号")]
    public int AutoMoveAniEndNum = 3;
    [Tooltip("自动滚动显示item时，从开始位置回滚到结束位置时，回滚的item的编号")]
    [Customer("回滚的item的编号")]
    public int AutoMoveAniReverseNum = 1;
    #endregion

    #region 回调相关
    /// <summary>
    /// Called with no arguments when a scroll move finishes, or right away when the move has no
    /// duration.
    /// </summary>
    public delegate void AutoMoveEndCallback();

    /// <summary>
    /// Signature shared by the touch and hint callbacks. The hint callback receives the itemPic
    /// object and null data.
    /// </summary>
    public delegate void SelectScrollTouchEventCallback(GameObject go, PointerEventData data);

    // 玩家单击item时的回调
    private SelectScrollTouchEventCallback mItemOnSingleClickCallback;

    // 玩家开始点击在SelectScroll上时的回调
    private SelectScrollTouchEventCallback mItemOnTouchBeginCallback;

    // 玩家一直点击在SelectScroll上移动时的回调
    private SelectScrollTouchEventCallback mItemOnMovingCallback;

    // 玩家结束点击在SelectScroll上时的回调
    private SelectScrollTouchEventCallback mItemOnTouchEndCallback;

    // 当玩家一段时间之后没有触摸屏幕时，会自动调用回调
    private SelectScrollTouchEventCallback mPlayItemThingAniCallback;
    #endregion

    #region Json解析相关
    [System.Serializable]
    public class ItemConfigWrapper
    {
        /// <summary>
        /// JsonUtility cannot parse a bare JSON array, so the config list is wrapped in an object
        /// with this field.
        /// </summary>
        public ItemConfig[] array;
    }

    /// <summary>
    /// One carousel entry. Its key becomes the object's name, is what
    /// ShowGameObjectToScreenCenterByName matches, and picks the prefab by whether it contains
    /// "item" or "moreGame".
    /// </summary>
    [System.Serializable]
    public class ItemConfig
    {
        // item的名称
        public string key;

        // 排位号
        public int sequenceNum;

        // item的MTkey
        public string itemMTKey;

        // itempic图片的资源路径
        public string itemPicPath;

        // item的缩放比例
        public float itemPicScale;

        // item待机状态时播放的声音
        public string itemIdleSoundKey;

        // item被选中时播放的声音
        public string itemSelectedSoundKey;

        // item播放的小游戏1
        public string miniGameName001;

        // item播放的小游戏2
        public string miniGameName002;

        // item播放的小游戏3
        public string miniGameName003;
    }

    public class ItemConfigComparer : IComparer<ItemConfig>
    {
        /// <summary>
        /// Orders configs by ascending sequenceNum.
        /// </summary>
        public int Compare(ItemConfig config01, ItemConfig config02)
        {
            return config01.sequenceNum.CompareTo(config02.sequenceNum);
        }
    }
    #endregion
    /// <summary>
    /// Requires a RectTransform, an Image and a descendant named "itemLayer" on this object.
    /// mMaxOffsetPosX is (max - min) * 150 - 5; sizes 1 and 0.6 give 55.
    /// </summary>
    void Awake()
    {
        mSelectScrollGo = gameObject;
        mSelectScrollGo.GetComponent<RectTransform>().sizeDelta = new Vector2(ScrollWidth, ScrollHeight);
        // Alpha 0 hides the Image while the component stays on the object.
        DeerCSUtils.GetComponent<UnityEngine.UI.Image>(mSelectScrollGo).color = new Vector4(1, 1, 1, 0);
        mItemLayerGo = WJUtils.FindGameObjectByNameInAllChildren(mSelectScrollGo, "itemLayer");

        // 当SelectScroll滚动到边界时，item图片不会一直靠死在边界位置
        // 而是左右有一个偏移量，mMaxOffsetPosX就是这个偏移量的最大像素数
        // 玩家再继续往同个方向滑动，也不会再偏移（因为这时候已经接近后台不显示的地方了），只会播放左右偏移动画
        mMaxOffsetPosX = (ItemMaxSize - ItemMinSize) * 150 - 5;
        // Only the exact channel name "AUDIT" turns on the moreGame filtering in
        // GetItemConfigWrapper.
        mIsAuditChannel = WJUtils.GetChannelName() == "AUDIT";

        // 换算系数
        mPixelSizeAdjustment = DeerCSUtils.GetPixelSizeAdjustment();

        mScreenWidth = Screen.width * mPixelSizeAdjustment;
        // Cached camera used to turn item world positions into screen x for the recycling checks.
        mMainCamera = Camera.main;

        // 屏幕中点可以同时装载的item数量
        int tempItemMaxCountInScreen = Mathf.CeilToInt(mScreenWidth / ItemSpacing);
        // The two extra items let one wait off each screen edge. A 1663-wide screen with 460
        // spacing gives ceil(3.62) = 4, so 6 items.
        mDynamicItemMaxCount = tempItemMaxCountInScreen + 2;

        mUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(mSelectScrollGo);
        mUIEvent.OnTouchBegin += SelectScrollOnTouchBegin;
        mUIEvent.OnMoving += SelectScrollOnMoving;
        mUIEvent.OnTouchEnd += SelectScrollOnTouchEnd;
    }

    void Start()
    {
        // Builds from config index 0 unless a public Show call already filled the list, in which
        // case InitDynamicItem returns at once.
        InitDynamicItem();
    }

    /* Item动态化的做法分析：
     * 
     * 1、首先制作一个规定长度的item链表(mAllItemList)，一开始是生成规定数量的item(动态创建)，然后大小这个链表的中间有屏幕大小的区域
     * （一些item会游离在这个屏幕大小区域的左右两边），然后开始玩家的鼠标或者Touch控制，
     * 2、x轴往右边移动时，链表最左边(mAllItemList[0])的item会动态化，即删除它，然后再在链表的最右端生成一个新的item
     * 3、x轴往左边移动时，链表最右边(mAllItemList[mAllItemList.Count - 1])的item会动态化，即删除它，然后再在链表的最左端生成一个新的item
     */

    private int GetInitDynamicItemCreateNum(int initItemConfigNum, int currCreatenNum)
    {
        // Config index for the currCreatenNum-th new item counted from initItemConfigNum. In loop
        // mode one wrap by the array length is applied: with length 10, start -2 and i 0 give 8,
        // and start 7 and i 4 give 1. In end mode the sum is returned unchanged.
        int tempStartItemConfigNum = currCreatenNum + initItemConfigNum;

        if (!IsHaveEndType && tempStartItemConfigNum < 0)
        {
            tempStartItemConfigNum = mItemConfingArray.array.Length + tempStartItemConfigNum;
        }
        else if (!IsHaveEndType && tempStartItemConfigNum > mItemConfingArray.array.Length - 1)
        {
            tempStartItemConfigNum = tempStartItemConfigNum - mItemConfingArray.array.Length;
        }

        return tempStartItemConfigNum;
    }
    /// <summary>
    /// Fills an empty list with mDynamicItemMaxCount items from consecutive config indices, lays
    /// them out, and sets the ring pointers and the config indices at both ends. It does nothing
    /// while items exist, so any rebuild must clear mAllItemList first.
    /// </summary>
    private void InitDynamicItem(int initItemConfigNum = 0)
    {
        if (mAllItemList.Count != 0)
        {
            return;
        }
        mItemConfingArray = GetItemConfigWrapper();
        int createItemNum = 0;

        GameObject tempItemGo = null;

        // 创建ItemGo
        for (int i = 0; i < mDynamicItemMaxCount; i++)
        {
            tempItemGo = CreateItem(mItemConfingArray.array[GetInitDynamicItemCreateNum(initItemConfigNum, i)]);
            // A key matching neither prefab, or a missing prefab, yields null and is skipped.
            // createItemNum still counts it, so mRightmostItemConfigNum follows the config index
            // rather than the list size.
            if (tempItemGo)
            {
                mAllItemList.Add(tempItemGo);
            }
            createItemNum++;
        }

        // 设置ItemGo的初始位置与点击事件
        RefreshItemPosAndEvent(initItemConfigNum);

        // 设置一些初始化的数据
        mLeftmostPointerNum = 0;
        mRightmostPointerNum = mAllItemList.Count - 1;
        mLeftmostItemConfigNum = initItemConfigNum;
        // Example: start 8 with 6 items in a 10-entry loop gives 13, wrapped below to 3.
        mRightmostItemConfigNum = (createItemNum - 1) + initItemConfigNum;

        if (!IsHaveEndType && mLeftmostItemConfigNum < 0)
        {
            mLeftmostItemConfigNum = mItemConfingArray.array.Length + mLeftmostItemConfigNum;
        }

        if (!IsHaveEndType && mRightmostItemConfigNum > mItemConfingArray.array.Length - 1)
        {
            mRightmostItemConfigNum = mRightmostItemConfigNum - mItemConfingArray.array.Length;
        }

        // 处理一些错误的边界数据
        if (AutoMoveAniStartNum > mItemConfingArray.array.Length || AutoMoveAniStartNum < 0)
        {
            // Because the numbers are 1-based, an out-of-range start or end falls back to the last
            // item.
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
    /// Places items left to right, ItemSpacing apart, and saves each one's state so UpdateItemSize
    /// has a base position. It then recomputes both borders.
    /// </summary>
    private void RefreshItemPosAndEvent(int initItemConfigNum = 0)
    {
        mItemWidth = mAllItemList[0].GetComponent<RectTransform>().sizeDelta.x;

        // x of the first item: half the items, rounded down, left of half the screen width. With 6
        // items, 460 spacing and a 1663 screen: -3 * 460 + 831.5 = -548.5.
        float tempPosX = -Mathf.Floor(mDynamicItemMaxCount * 0.5f) * ItemSpacing + mScreenWidth * 0.5f;

        Vector3 tempPos = new Vector3(tempPosX, 0, 0);
        Transform tempTransform;
        for (int i = 0; i < mAllItemList.Count; i++)
        {
            GameObject tempGo = mAllItemList[i];
            tempTransform = tempGo.transform;

            if (i == 0)
            {
                // Every item takes the first item's current y, because tempPos carries it into the
                // later iterations.
                tempPos.y = tempTransform.localPosition.y;
                tempTransform.localPosition = tempPos;
            }
            else
            {
                tempTransform.localPosition = tempPos + new Vector3(ItemSpacing * i, 0, 0);
            }

            DeerUIEventListener tempUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(tempGo);
            tempUIEvent.IsRaycastToParentEvent = true;

            GameObjectInfo tempGoInfo = DeerCSUtils.GetComponent<GameObjectInfo>(tempGo);
            // Saves the laid-out position. GetSavedLocalPos later returns it as the base that
            // per-frame offsets are added to.
            tempGoInfo.SaveAllCurrentState();
        }

        // Left hard limit: the layer x that brings config 0 to the layer parent's origin, plus
        // SpringbackWidth. Config 0 sits initItemConfigNum spacings left of the first item. With
        // the example above, start 0 and springback 40, this is 588.5.
        mLeftBorderX = SpringbackWidth - tempPosX + initItemConfigNum * ItemSpacing;
        // Provisional right limit past the last item. CheckCirculateItemLeftMove replaces it once
        // the last config item is in the list and the layer moves left.
        mRightBorderX = -ItemSpacing * mItemConfingArray.array.Length - SpringbackWidth * 2 - mScreenWidth * 0.5f;
    }

    /// <summary>
    /// Inserts "_Chinese" before every dot when the language is Chinese, so "cfg/items.json"
    /// becomes "cfg/items_Chinese.json". Otherwise the path is returned unchanged.
    /// </summary>
    private string GetLocalizeJsonPath(string assetPath)
    {
        if (DeerCSUtils.IsChinese())
        {
            assetPath = assetPath.Replace(".", "_Chinese.");
        }

        return assetPath;
    }

    private ItemConfigWrapper GetItemConfigWrapper()
    {
        // Returns the cached config once loaded. Otherwise it reads a comma-separated object list
        // from the Lua global, wraps it for JsonUtility and, in AUDIT, drops entries whose key
        // contains "moreGame". Entries keep the order of the Lua string.
        if (mItemConfingArray != null)
        {
            return mItemConfingArray;
        }
        var luaEnv = XLuaManager.Instance.GetLuaEnv();
        var tempDataManagerMainSceneSelectItem = luaEnv.Global.Get<string>("DataManagerMainSceneSelectItem");
        string tempJson = "{ \"array\": [" + tempDataManagerMainSceneSelectItem + "]}";

        ItemConfigWrapper tempConfigWrapper = JsonUtility.FromJson<ItemConfigWrapper>(tempJson);

        if (mIsAuditChannel)
        {
            List<ItemConfig> tempItemConfigList = new List<ItemConfig>();
            for (int i = 0; i < tempConfigWrapper.array.Length; i++)
            {
                if (!tempConfigWrapper.array[i].key.Contains("moreGame"))
                {
                    tempItemConfigList.Add(tempConfigWrapper.array[i]);
                }
            }

            tempConfigWrapper.array = tempItemConfigList.ToArray();
        }

        return tempConfigWrapper;
    }

    private GameObject CreateItemByPrefab(ItemConfig config)
    {
        // Builds a standard item: the Animator is disabled, the picture asset and scale come from
        // the config, and clicks are forwarded to ItemOnSingleClick.
        if (ItemPrefabGo == null)
        {
            return null;
        }

        GameObject tempItemGo = Instantiate(ItemPrefabGo, mItemLayerGo.transform);

        // 关闭动画组件
        if (tempItemGo.GetComponent<Animator>())
        {
            tempItemGo.GetComponent<Animator>().enabled = false;
        }

        GameObject tempItemImageGo = WJUtils.FindGameObjectByNameInAllChildren(tempItemGo, "itemPic");
        // The loaded resource is cast to DynamicAssetData and assigned to the itemPic's
        // DynamicAsset.
        tempItemImageGo.GetComponent<DynamicAsset>().assetData = (DynamicAssetData)AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath(config.itemPicPath);
        tempItemImageGo.transform.localScale = Vector3.one * config.itemPicScale;
        // Saves the picture's scaled state separately from the item's own state.
        DeerCSUtils.GetComponent<GameObjectInfo>(tempItemImageGo).SaveAllCurrentState();

        tempItemGo.transform.localPosition = Vector3.zero;
        tempItemGo.transform.localScale = Vector3.one;
        // Naming the object after its key lets ShowGameObjectToScreenCenterByNum find it by name.
        tempItemGo.name = config.key;

        GameObjectInfo tempInfo = DeerCSUtils.GetComponent<GameObjectInfo>(tempItemGo);

        DeerUIEventListener tempUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(tempItemGo);
        tempUIEvent.IsRaycastToParentEvent = true;
        tempUIEvent.OnSingleClick += ItemOnSingleClick;

        return tempItemGo;
    }

    private GameObject CreateMoreGameByPrefab(ItemConfig config)
    {
        // Same as CreateItemByPrefab, minus the picture setup and Animator handling.
        if (ItemMoreGamePrefabGo == null)
        {
            return null;
        }

        GameObject tempItemGo = Instantiate(ItemMoreGamePrefabGo, mItemLayerGo.transform);

        tempItemGo.transform.localScale = Vector3.one;
        tempItemGo.transform.localPosition = Vector3.zero;
        tempItemGo.name = config.key;

        GameObjectInfo tempInfo = DeerCSUtils.GetComponent<GameObjectInfo>(tempItemGo);

        DeerUIEventListener tempUIEvent = DeerCSUtils.GetComponent<DeerUIEventListener>(tempItemGo);
        tempUIEvent.IsRaycastToParentEvent = true;
        tempUIEvent.OnSingleClick += ItemOnSingleClick;

        return tempItemGo;
    }

    // 动态创建一个ItemGo
    private GameObject CreateItem(ItemConfig config)
    {
        // "item" is tested first, so a key holding both words gets the standard prefab. Any other
        // key returns null.
        GameObject tempItemGo = null;
        string tempItemGoName = config.key;

        if (tempItemGoName.Contains("item"))
        {
            tempItemGo = CreateItemByPrefab(config);
        }
        else if (tempItemGoName.Contains("moreGame"))
        {
            tempItemGo = CreateMoreGameByPrefab(config);
        }

        return tempItemGo;
    }

    // 刷新链表
    private void RefreshItemState(GameObject itemGo, bool isLeftmost)
    {
        // Recycles one end of the ring. It destroys the item that left the screen, steps both end
        // config indices, and creates the next config's item one spacing beyond the opposite end.
        // Each new item reuses the removed item's slot, so the other slots stay put and list order
        // differs from screen order. Both indices wrap here; end mode avoids wrapping by stopping
        // recycling earlier.
        if (isLeftmost)
        {
            // 得到链表尾结点
            GameObject rightmostItemGo = mAllItemList[mRightmostPointerNum];

            mAllItemList.Remove(itemGo);
            // DestroyImmediate removes the object now, so lookups later in the same frame cannot
            // find it.
            DestroyImmediate(itemGo);

            // 改变链表尾结点的值
            mRightmostItemConfigNum += 1;
            if (mRightmostItemConfigNum > mItemConfingArray.array.Length - 1)
            {
                mRightmostItemConfigNum = 0;
            }

            // 改变链表头结点的值
            mLeftmostItemConfigNum += 1;
            if (mLeftmostItemConfigNum > mItemConfingArray.array.Length - 1)
            {
                mLeftmostItemConfigNum = 0;
            }

            // 创建新的itemGo
            GameObject newItemGo = CreateItem(mItemConfingArray.array[mRightmostItemConfigNum]);

            // Placed from the saved position, not the current one, so the per-frame bump offset
            // does not leak into the layout.
            newItemGo.transform.localPosition = rightmostItemGo.GetComponent<GameObjectInfo>().GetSavedLocalPos() + new Vector3(ItemSpacing, 0, 0);
            newItemGo.GetComponent<GameObjectInfo>().SaveAllCurrentState();

            // 将新的item加到链表尾端
            mAllItemList.Insert(mLeftmostPointerNum, newItemGo);
        }
        else
        {
            // 得到链表头结点
            GameObject leftmostItemGo = mAllItemList[mLeftmostPointerNum];

            mAllItemList.Remove(itemGo);
            DestroyImmediate(itemGo);

            // 改变链表头结点的值
            mLeftmostItemConfigNum -= 1;
            if (mLeftmostItemConfigNum < 0)
            {
                mLeftmostItemConfigNum = mItemConfingArray.array.Length - 1;
            }

            // 改变链表尾结点的值
            mRightmostItemConfigNum -= 1;
            if (mRightmostItemConfigNum < 0)
            {
                mRightmostItemConfigNum = mItemConfingArray.array.Length - 1;
            }

            // 创建新的itemGo
            GameObject newItemGo = CreateItem(mItemConfingArray.array[mLeftmostItemConfigNum]);

            newItemGo.transform.localPosition = leftmostItemGo.GetComponent<GameObjectInfo>().GetSavedLocalPos() - new Vector3(ItemSpacing, 0, 0);
            newItemGo.GetComponent<GameObjectInfo>().SaveAllCurrentState();

            // 将新的item加到链表首端
            mAllItemList.Insert(mRightmostPointerNum, newItemGo);
        }
    }

    private void CheckCirculateItemLeftMove()
    {
        // In end mode, once the last config item is loaded no more recycling happens and the right
        // limit is taken from that item's laid-out position.
        if (IsHaveEndType && mRightmostItemConfigNum == mItemConfingArray.array.Length - 1)
        {
            // Right hard limit: the layer x that centres the last item, minus SpringbackWidth.
            mRightBorderX = -mAllItemList[mRightmostPointerNum].GetComponent<GameObjectInfo>().GetSavedLocalPos().x - SpringbackWidth;
            return;
        }

        // Recycles once the leftmost item's screen x plus one item width falls below 0, meaning it
        // is at least an item width past the left edge.
        GameObject leftmostItemGo = mAllItemList[mLeftmostPointerNum];

        // item离开了SelectScroll的左边框（相对于SelectScroll的左边框）
        if (mMainCamera.WorldToScreenPoint(leftmostItemGo.transform.position).x * mPixelSizeAdjustment + mItemWidth < 0)
        {
            // 刷新链表，动态化链表
            RefreshItemState(leftmostItemGo, true);

            // 设置最右边的item的索引号
            mRightmostPointerNum = mLeftmostPointerNum;

            // 设置最左边的item的索引号
            mLeftmostPointerNum += 1;
            // The freed slot now holds the new rightmost item, so the leftmost pointer moves to
            // the next slot and wraps. With 6 slots and leftmost 5, rightmost becomes 5 and
            // leftmost becomes 0.
            if (mLeftmostPointerNum > mAllItemList.Count - 1)
            {
                mLeftmostPointerNum = 0;
            }
        }
    }

    private void CheckCirculateItemRightMove()
    {
        // In end mode the first config item ends recycling on the left, and the left limit is set
        // from its laid-out position.
        if (IsHaveEndType && mLeftmostItemConfigNum == 0)
        {
            // Left hard limit: the layer x that centres the first config item, plus
            // SpringbackWidth.
            mLeftBorderX = SpringbackWidth - mAllItemList[mLeftmostPointerNum].GetComponent<GameObjectInfo>().GetSavedLocalPos().x;
            return;
        }

        // Recycles once the rightmost item's screen x exceeds the screen width by more than one
        // item width.
        GameObject rightmostItemGo = mAllItemList[mRightmostPointerNum];

        // item离开了SelectScroll的右边框（相对于SelectScroll的右边框）
        if (mMainCamera.WorldToScreenPoint(rightmostItemGo.transform.position).x * mPixelSizeAdjustment > mScreenWidth + mItemWidth)
        {
            // 刷新链表，动态化链表
            RefreshItemState(rightmostItemGo, false);

            // 设置最左边的item的索引号
            mLeftmostPointerNum = mRightmostPointerNum;

            // 设置最右边的item的索引号
            mRightmostPointerNum -= 1;
            // Mirror of the left case: the freed slot holds the new leftmost item and the
            // rightmost pointer steps back, wrapping to the last slot.
            if (mRightmostPointerNum < 0)
            {
                mRightmostPointerNum = mAllItemList.Count - 1;
            }
        }
    }

    private void UpdateCirculateItem()
    {
        // A falling layer x sends items off the left edge, so that side is checked; no movement
        // checks nothing. At most one item is recycled per call.
        float tempItemLayerPosX = mItemLayerGo.transform.localPosition.x;

        if (mItemLayerPrePosX > tempItemLayerPosX)
        {
            CheckCirculateItemLeftMove();
        }
        else if (mItemLayerPrePosX < tempItemLayerPosX)
        {
            CheckCirculateItemRightMove();
        }
    }

    void Update()
    {
        // Per-frame order: border clamp in end mode, then recycling or sampling, then sizing, then
        // the idle timer.
        if (IsHaveEndType)
        {
            CheckLeftAndRightBorder();
        }

        // 每执行两次UpdateCirculateItem再执行一次UpdateItemSize，主要也是为了优化性能
        // 这里会稍微卡一瞬，因为执行UpdateCirculateItem时会动态化mAllItemList里面的元素
        if (Time.frameCount % 2 == 0)
        {
            // Even frames compare against the x sampled on the previous odd frame, so the
            // direction reflects one frame of motion.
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

    void OnDestroy()
    {
        // Unhooks the scroll's and every current item's listeners.
        mUIEvent.OnTouchBegin -= SelectScrollOnTouchBegin;
        mUIEvent.OnMoving -= SelectScrollOnMoving;
        mUIEvent.OnTouchEnd -= SelectScrollOnTouchEnd;

        for (int i = 0; i < mAllItemList.Count; i++)
        {
            mAllItemList[i].GetComponent<DeerUIEventListener>().OnSingleClick -= ItemOnSingleClick;
        }
    }

    private void CheckIsNoTouch()
    {
        // Holding mouse button 0 or any touch resets the timer. The hint needs a recorded centre
        // item, which SelectScrollOnTouchBegin clears until the next snap ends. Starting the hint
        // does not reset the timer; its one-second completion does.
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            mUpdateTime = 0;
        }
        else
        {
            mUpdateTime += Time.deltaTime;
        }

        if (mUpdateTime >= NoTouchAniDelayTime)
        {
            if (!mIsPlayingItemThingAni)
            {                
                if (mScreenMidItemGo != null)
                {
                    PlayItemThingAni(mScreenMidItemGo);
                }
            }
        }
    }

    private void UpdateItemSize()
    {
        // Rebuilds each item's position from its saved base plus the bump offset. It then scales
        // the item by world x distance from 0, linearly from ItemMaxSize to ItemMinSize at
        // ItemMinScreenWidth. With sizes 1 and 0.6 and width 3, x 0.75 gives 1 - 0.4 * 0.25 = 0.9.
        for (int i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            Vector3 savedLocalPos = itemGo.GetComponent<GameObjectInfo>().GetSavedLocalPos();
            itemGo.transform.localPosition = savedLocalPos + GetUpdateOffsetLocalPos(itemGo, i, savedLocalPos);

            // World x is read after the offset is applied, so the bump affects scale in the same
            // frame.
            Vector3 worldPos = itemGo.transform.position;
            float tempOffsetX = Mathf.Abs(worldPos.x);
            if (tempOffsetX > ItemMinScreenWidth)
            {
                itemGo.transform.localScale = Vector3.one * ItemMinSize;
            }
            else
            {
                float subSize = ItemMaxSize - ItemMinSize;
                itemGo.transform.localScale = Vector3.one * ItemMaxSize - Vector3.one * subSize * (tempOffsetX / ItemMinScreenWidth);
            }
        }
    }

    // 获取当前偏移机制
    private Vector3 GetUpdateOffsetLocalPos(GameObject itemGo, int itemNum, Vector3 currentItemSaveLocalPos)
    {
        // The item's position along the scroll in spacings is (layer x + saved x) / ItemSpacing.
        // The push is a tent: 0 below 0.1, peaking at mMaxOffsetPosX at ±1, back to 0 at ±2 and
        // beyond, signed away from the origin. With 55 and 460, distance 230 or 690 gives 27.5,
        // and -345 gives -41.25.
        Vector3 retLocalPos = Vector3.zero;

        //itemLayerGo局部坐标的x即为整个滚动条偏移的偏移量
        float itemLayerGoLocalPosX = mItemLayerGo.transform.localPosition.x;

        //当前直接的偏移量
        float tempCurrentBeforeOffsetX = -currentItemSaveLocalPos.x;

        //当前到itemLayerGo的距离
        float tempCurrentDistance = itemLayerGoLocalPosX - tempCurrentBeforeOffsetX;

        float tempItemNum = tempCurrentDistance / ItemSpacing;

        float tempAbs = Mathf.Abs(tempItemNum);

        // Below 0.1 the push drops straight to 0, a step of one tenth of mMaxOffsetPosX (5.5 with
        // the defaults).
        if (tempAbs <= 1 && tempAbs >= 0.1) //为了过度自然，
        {
            retLocalPos = new Vector3(mMaxOffsetPosX * tempItemNum, 0, 0);
        }
        else if (tempItemNum > 1 && tempItemNum < 2)
        {
            retLocalPos = new Vector3(mMaxOffsetPosX * (2 - tempItemNum), 0, 0);
        }
        else if (tempItemNum < -1 && tempItemNum > -2)
        {
            retLocalPos = new Vector3(mMaxOffsetPosX * (-2 - tempItemNum), 0, 0);
        }

        return retLocalPos;
    }

    private bool CheckLeftAndRightBorder()
    {
        // Returns false at or past a hard limit, and true otherwise or while a springback runs.
        // During a glide it starts a springback to the resting position. Otherwise it pins the
        // layer to the limit with y 0, which also bounds dragging, since drags move the layer
        // instantly.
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
                mItemLayerGo.transform.localPosition = new Vector3(mLeftBorderX, 0, 0);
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
                mItemLayerGo.transform.localPosition = new Vector3(mRightBorderX, 0, 0);
            }

            return false;
        }

        return true;
    }

    private void ItemOnSingleClick(GameObject go, PointerEventData data)
    {
        // Forwards item clicks to the registered callback unless movement is disabled.
        if (!IsMoveEnable)
        {
            return;
        }

        if (mItemOnSingleClickCallback != null)
        {
            mItemOnSingleClickCallback(go, data);
        }
    }

    private void SelectScrollOnTouchBegin(GameObject go, PointerEventData data)
    {
        // Cancels any glide or springback and clears the centre item, which stops idle hints until
        // the next snap. Both stop calls kill every tween on the layer transform.
        if (!IsMoveEnable)
        {
            return;
        }

        // 顺利跳转回调
        if (mItemOnTouchBeginCallback != null)
        {
            mItemOnTouchBeginCallback(go, data);
        }

        // 取消mScreenMidItemGo的指向
        mScreenMidItemGo = null;

        // 停止所有正在滚动的动画
        StopMomentumAni();
        StopSpringbackAni();
    }

    private void SelectScrollOnMoving(GameObject go, PointerEventData data)
    {
        // Applies the listener's drag delta to the layer instantly and relative to its position.
        // Border clamping happens in Update.
        if (!IsMoveEnable)
        {
            return;
        }

        if (mItemOnMovingCallback != null)
        {
            mItemOnMovingCallback(go, data);
        }

        // 对ItemLayer进行偏移，不会偏移到滚动栏外边
        PlayAllSceneAutoMoveAni(new Vector3(mUIEvent.PixelOffsetPos.x, 0, 0), 0, true);
    }

    private void SelectScrollOnTouchEnd(GameObject go, PointerEventData data)
    {
        // On release, the same drag delta picks the snap target and its duration.
        if (!IsMoveEnable)
        {
            return;
        }

        if (mItemOnTouchEndCallback != null)
        {
            mItemOnTouchEndCallback(go, data);
        }

        // 播放缓动动画
        PlayAutoMoveAniWithMaxSizeItem(mUIEvent.PixelOffsetPos);
    }

    private void StopMomentumAni()
    {
        // DOKill on the transform stops movement tweens but not the delayed-callback sequences,
        // which target mDoTweenAniTargetString.
        mIsMomentumAni = false;
        mItemLayerGo.transform.DOKill();
    }

    private void StopSpringbackAni()
    {
        mIsSpringbackAni = false;
        mItemLayerGo.transform.DOKill();
    }

    // 滚动栏自动滚动动画,最终定位在屏幕中点,如果是稍微滑动一点，可能会在屏幕显示左右各有一个物品
    private void PlayAllSceneAutoMoveAni(Vector3 toPos, float moveTime, bool isAddCurrentPos, bool isLinerAni = false, AutoMoveEndCallback callback = null)
    {
        // Moves the layer to toPos, or by it when isAddCurrentPos, either at once or as a tween
        // with OutQuint or Linear easing. The callback runs from a separate timed sequence, so
        // killing the movement tween does not cancel it.
        if (callback != null)
        {
            // The callback is timed by its own sequence tagged with mDoTweenAniTargetString so
            // StopAutoMoveAni can cancel it. With no move time it runs once the position is set.
            if (moveTime > 0)
            {
                var seq = DOTween.Sequence();
                seq.AppendInterval(moveTime);
                seq.AppendCallback(() =>
                {
                    callback();
                });
                seq.SetTarget(mDoTweenAniTargetString);
            }
        }

        if (isAddCurrentPos)
        {
            // The current position is read at call time, so a relative call during a tween adds to
            // the mid-tween position.
            toPos = mItemLayerGo.transform.localPosition + toPos;
        }

        if (moveTime > 0)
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

        if (callback != null && moveTime <= 0)
        {
            callback();
        }
    }

    /* 
     * 滚动延生动画
     * 1、执行移动factor * 3的距离之后，会进行0.5秒的Out的移动动画
     * 2、动画时间cast由移动距离以及factor计算而来
     * 3、动画最后调用回弹动画函数
     */
    private void PlayMomentumAni(Vector2 changePos)
    {
        // 判断是否会超过边界，如果不会超过，则执行动量动画
        Vector2 tempSpringbackMovePos = GetSpringbackMovePos();
        // Away from a border it glides three times the delta over |delta| * 0.01 s; a delta of 200
        // moves 600 over 2 s. Near a border it springs back instead.
        if (tempSpringbackMovePos.x == 0)
        {
            mIsMomentumAni = true;
            Vector3 tempToPos = new Vector3(changePos.x * 3, 0, 0);
            float tempMoveTime = Mathf.Abs(changePos.x) * 0.01f;
            PlayAllSceneAutoMoveAni(tempToPos, tempMoveTime, true);
        }
        // 会超过边界，则执行回弹动画
        else
        {
            PlaySpringbackAni(tempSpringbackMovePos);
        }
    }

    /* 
     * 滚动延生动画,必定将大的Item显示在屏幕中
     * 1、左右滑动则将最大的item滑动到屏幕中
     * 2、上下滑动则将最接近中点的item滑动到屏幕中
     */
    private void PlayAutoMoveAniWithMaxSizeItem(Vector2 changePos)
    {
        // 判断是否会超过边界，如果不会超过，则执行动量动画
        Vector2 tempSpringbackMovePos = GetSpringbackMovePos();

        // Away from a border, and always in loop mode where the springback position is zero, it
        // snaps to the item nearest the centre after a tenth of the delta. The snap lasts |delta|
        // * 0.005 s clamped to 0.3–1 s: a delta of 120 gives 0.6, 20 gives 0.3, and 400 gives 1.
        if (tempSpringbackMovePos.x == 0)
        {
            mIsMomentumAni = true;
            Vector3 tempToPos = new Vector3(changePos.x * 0.1f, 0, 0);
            float tempMoveTime = Mathf.Abs(changePos.x) * 0.005f;
            tempMoveTime = Mathf.Max(tempMoveTime, 0.3f);
            tempMoveTime = Mathf.Min(tempMoveTime, 1f);

            // 滑动后最终显示在屏幕上的Item
            GameObject resultGo = GetScreenMidItemGo(tempToPos);

            // 滑动时带有位移的偏移动画，结束的时候，式样最终显示Item
            ShowGameObjectToScreenCenter(resultGo, tempMoveTime, 0, false, () =>
            {
                // mScreenMidItemGo指向滑动结束后会处于ScreenMidItem的那个Item
                mScreenMidItemGo = resultGo;
                PlayItemThingAni(resultGo);
            });
        }
        // 会超过边界，则执行回弹动画
        else
        {
            // Near a border the current centre item is recorded first, so the hint plays on it
            // once the springback ends.
            mScreenMidItemGo = GetScreenMidItemGo(Vector3.zero);
            PlaySpringbackAni(tempSpringbackMovePos, () =>
            {
                PlayItemThingAni(mScreenMidItemGo);
            });
        }
    }

    private void ItemSkAniComplete(Spine.TrackEntry trackEntry)
    {
        // Matches the Spine TrackEntry completion signature and resets the same state as
        // ItemPicPlayAniComplete.
        mUpdateTime = 0;
        mIsPlayingItemThingAni = false;
    }

    private void ItemPicPlayAniComplete()
    {
        // Runs one second after a hint starts. Resetting the timer means the next hint needs a
        // full NoTouchAniDelayTime without input.
        mUpdateTime = 0;
        mIsPlayingItemThingAni = false;
    }

    private void PlayItemThingAni(GameObject itemGo)
    {
        // An item without an "itemPic" descendant gets no hint and no callback.
        if (itemGo == null)
        {
            return;
        }

        GameObject tempItemPicGo = WJUtils.FindGameObjectByNameInAllChildren(itemGo, "itemPic");

        if (tempItemPicGo)
        {
            mIsPlayingItemThingAni = true;
            // Invoke looks the method up by this exact name, so the string must match
            // ItemPicPlayAniComplete.
            Invoke("ItemPicPlayAniComplete", 1f);
            if (mPlayItemThingAniCallback != null)
            {
                mPlayItemThingAniCallback(tempItemPicGo, null);
            }
        }
    }

    /// <returns>滚动栏需要回弹返回的坐标，如果返回Vector2.zero，滚动栏则不需要回弹</returns>
    private Vector2 GetSpringbackMovePos()
    {
        // Returns the absolute resting x when the layer is within SpringbackWidth of a hard limit,
        // and zero otherwise; it is always zero in loop mode. The right check runs last, so it
        // wins if the two bands overlap.
        if (!IsHaveEndType)
        {
            return Vector2.zero;
        }

        Vector3 retSpringbackPos = Vector3.zero;

        // 滚动栏频繁前后滑动时，要及时更换回弹的距离，否则会出现回弹距离偏离的情况
        float itemLayerGoLocalPosX = mItemLayerGo.transform.localPosition.x;
        if (itemLayerGoLocalPosX >= mLeftBorderX - SpringbackWidth)
        {
            retSpringbackPos = new Vector3(mLeftBorderX - SpringbackWidth, 0, 0);
        }
        if (itemLayerGoLocalPosX <= mRightBorderX + SpringbackWidth)
        {
            retSpringbackPos = new Vector3(mRightBorderX + SpringbackWidth, 0, 0);
        }

        return retSpringbackPos;
    }

    private void PlaySpringbackAni(Vector2 movePos, AutoMoveEndCallback callback = null)
    {
        // A zero movePos means no springback. Otherwise it stops the glide and tweens to the
        // absolute position over 0.5 s with OutQuint.
        if (movePos.x != 0)
        {
            mIsSpringbackAni = true;
            float tempMoveTime = 0.5f;

            StopMomentumAni();
            PlayAllSceneAutoMoveAni(movePos, tempMoveTime, false, false, callback);
        }
    }

    // 获取屏幕中点附近的Item
    private GameObject GetScreenMidItemGo(Vector3 moveOffsetPos)
    {
        // Picks the item whose world x plus moveOffsetPos.x is closest to 0, treating world x 0 as
        // the screen middle. It returns null when the list is empty or every item is 10000 or more
        // away.
        GameObject retItemGo = null;
        float tempMinScreenMoveOffsetX = 10000;
        for (int i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            Vector3 itemGoPos = itemGo.transform.position + moveOffsetPos;

            float tempAbsScreenPos = Mathf.Abs(itemGoPos.x);
            if (tempAbsScreenPos < tempMinScreenMoveOffsetX)
            {
                retItemGo = itemGo;
                tempMinScreenMoveOffsetX = tempAbsScreenPos;
            }
        }

        return retItemGo;
    }

    // 检查当前有没有初始化item
    private void CheckIsInitItem()
    {
        // Lets public calls made before Start build the items on demand.
        if (mAllItemList.Count == 0)
        {
            InitDynamicItem();
        }
    }

    // 返回当前mItemLayerGo将要切换到的x轴坐标
    private float GetWillMovePosX(float moveX)
    {
        // In end mode, clamps a target layer x to the resting end positions so a show call never
        // lands in the springback band.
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

    private void ShowGameObjectToScreenCenterByNum(int showNum, float moveTime = 0, float offsetPosX = 0, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        // showNum is 1-based; 0 or anything above the array length does nothing. With no move
        // time, the items are rebuilt around the target and it is centred at once. With a move
        // time, the layer tweens linearly to a position derived from the left limit, and items
        // recycle on the way.
        if (showNum < 1 || showNum > mItemConfingArray.array.Length)
        {
            return;
        }

        if (moveTime <= 0)
        {
            // 重置链表
            if (mAllItemList.Count != 0)
            {
                // Destroying immediately keeps old objects out of the by-name search below.
                for (int i = 0; i < mAllItemList.Count; i++)
                {
                    DestroyImmediate(mAllItemList[i]);
                }

                mAllItemList.Clear();
            }

            //往左重置链表
            int tempResetLinkTableNum = showNum - Mathf.CeilToInt(mDynamicItemMaxCount * 0.5f);

            // The rebuild starts half the ring, rounded up, left of the target. In end mode, with
            // length 10 and 6 items, showNum 9 gives 6, and 6 + 6 > 9 moves it to 4; showNum 2
            // gives -1, raised to 0. In loop mode a negative start wraps in InitDynamicItem.
            if (IsHaveEndType)
            {
                if (tempResetLinkTableNum < 0)
                {
                    tempResetLinkTableNum = 0;
                }
                else if (tempResetLinkTableNum + mDynamicItemMaxCount > mItemConfingArray.array.Length - 1)
                {
                    tempResetLinkTableNum = mItemConfingArray.array.Length - mDynamicItemMaxCount;
                }
            }

            // 开始创建item
            InitDynamicItem(tempResetLinkTableNum);

            // The item is found by its key name. If its item was not created, the layer stays
            // where it is.
            GameObject tempItemGo = WJUtils.FindGameObjectByNameInAllChildren(mItemLayerGo, mItemConfingArray.array[showNum - 1].key);

            // 执行滚动条自动移动动画
            if (tempItemGo != null)
            {
                ShowGameObjectToScreenCenter(tempItemGo, moveTime, offsetPosX, isAddCurrentPos, callback);
            }
        }
        else
        {
            // The resting left position minus (showNum - 1) spacings centres that config item.
            // With 460 spacing and 40 springback, showNum 3 targets mLeftBorderX - 960.
            float tempPosX = mLeftBorderX - (showNum - 1) * ItemSpacing - SpringbackWidth;
            tempPosX += offsetPosX;
            PlayAllSceneAutoMoveAni(new Vector3(tempPosX, 0, 0), moveTime, isAddCurrentPos, true, callback);
        }
    }

    private void CreateAssignRangeItem(int leftNum, int rightNum)
    {
        // Replaces all items with those for config indices leftNum to rightNum inclusive. It sets
        // no positions, saved state or ring pointers.
        for (int i = 0; i < mAllItemList.Count; i++)
        {
            DestroyImmediate(mAllItemList[i]);
        }
        mAllItemList.Clear();

        GameObject tempItemGo = null;
        for (int i = leftNum; i <= rightNum; i++)
        {
            tempItemGo = CreateItem(mItemConfingArray.array[i]);
            if (tempItemGo)
            {
                mAllItemList.Add(tempItemGo);
            }
        }
    }

    public List<GameObject> GetAllItemList()
    {
        // Returns the live list in ring order, not screen order, and it changes as items recycle.
        return mAllItemList;
    }

    public void ShowGameObjectToScreenCenter(GameObject go, float moveTime = 0, float offsetPosX = 0, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        // Records go as the centre item, then moves the layer so go's saved x lands at the layer
        // parent's origin, clamped to the resting ends, plus offsetPosX. Without a GameObjectInfo
        // an error is logged, after mScreenMidItemGo has already been set.
        if (go == null)
        {
            return;
        }

        mScreenMidItemGo = go;

        GameObjectInfo tempInfo = go.GetComponent<GameObjectInfo>();
        if (tempInfo == null)
        {
            Debug.LogError("当前GameObject没有GameObjectInfo组件，请检查原因");
            return;
        }

        float tempPosX = -tempInfo.GetSavedLocalPos().x;
        tempPosX = GetWillMovePosX(tempPosX);
        tempPosX += offsetPosX;

        PlayAllSceneAutoMoveAni(new Vector3(tempPosX, 0, 0), moveTime, isAddCurrentPos, true, callback);
    }

    public void ShowAutoMoveAniStartItem(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        // Builds items if needed, then centres AutoMoveAniStartNum.
        CheckIsInitItem();
        ShowGameObjectToScreenCenterByNum(AutoMoveAniStartNum, moveTime, 0, false, callback);
    }

    public void ShowAutoMoveAniEndItem(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();
        ShowGameObjectToScreenCenterByNum(AutoMoveAniEndNum, moveTime, 0, false, callback);
    }

    // 如果是大退之后的第一次展示，需要播放滚动效果
    public void ShowAutoMoveAniWithFirstShowAni(AutoMoveEndCallback callback = null)
    {
        // After 0.1 s it tweens to AutoMoveAniReverseNum over half of ShowAutoMoveAniTime, then
        // 0.01 s after that ends it tweens to AutoMoveAniEndNum and runs the callback. With 1 s,
        // the second move starts at 0.61 s. This outer sequence has no target, so StopAutoMoveAni
        // does not stop its later steps.
        CheckIsInitItem();
        float everyAniTime = ShowAutoMoveAniTime * 0.5f;
        var seq = DOTween.Sequence();
        seq.AppendInterval(0.1f);
        seq.AppendCallback(() =>
        {
            ShowGameObjectToScreenCenterByNum(AutoMoveAniReverseNum, everyAniTime, 0, false);
        });
        seq.AppendInterval(everyAniTime + 0.01f);
        seq.AppendCallback(() =>
        {
            ShowGameObjectToScreenCenterByNum(AutoMoveAniEndNum, everyAniTime, 0, false, callback);
        });
    }

    // 恢复到滚动栏最左边位置
    public void ShowMapLeftPos(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();
        // Converts the 0-based config index to a 1-based number. With no move time, the items are
        // rebuilt around it.
        ShowGameObjectToScreenCenterByNum(mLeftmostItemConfigNum + 1, moveTime, 0, false, callback);
    }

    // 恢复到滚动栏最右边位置
    public void ShowMapRightPos(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();
        // Same conversion for the rightmost loaded config item.
        ShowGameObjectToScreenCenterByNum(mRightmostItemConfigNum + 1, moveTime, 0, false, callback);
    }

    public void ShowGameObjectToScreenCenterByName(string itemName, float moveTime = 0, float offsetPosX = 0, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();
        // Stays 0 when no key matches, which ShowGameObjectToScreenCenterByNum treats as a no-op.
        int itemNum = 0;

        for (int i = 0; i < mItemConfingArray.array.Length; i++)
        {
            if (mItemConfingArray.array[i].key == itemName)
            {
                itemNum = i + 1;
                break;
            }
        }

        ShowGameObjectToScreenCenterByNum(itemNum, moveTime, offsetPosX, isAddCurrentPos, callback);
    }

    public void StopAutoMoveAni()
    {
        // Kills the tagged sequences without completing them, so their pending callbacks never
        // run, then stops the layer's tweens.
        DOTween.Kill(mDoTweenAniTargetString, false);
        mItemLayerGo.transform.DOKill();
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

    // 设置是否要更新item的尺寸，如果不需要更新，则对应的item则会以其本身大小计算
    public void SetIsUpdateItemSize(bool isUpdate)
    {
        // When false, item positions and scales stay as last set instead of being rebuilt each
        // frame.
        mIsUpdateItemSize = isUpdate;
    }

    // 获取当前ScreenMidItemGo
    public GameObject GetScreenMidItemGo()
    {
        return mScreenMidItemGo;
    }

    /// <summary>
    /// 设置滚动栏播放Item特效的时候的回调，可以用于播放音效等
    /// </summary>
    /// <param name="callback"></param>
    public void SetPlayItemSkAniCallback(SelectScrollTouchEventCallback callback)
    {
        // Called with the item's itemPic object and null event data when a hint starts.
        mPlayItemThingAniCallback = callback;
    }
}
