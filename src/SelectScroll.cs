/*
 * Runs a horizontally scrolling strip of selectable items. Start builds one GameObject per entry
 * of a JSON array held in a Lua global, lays them out at a fixed spacing and derives the layer's
 * scroll limits from its BoxCollider2D. Dragging shifts the local x of a single layer object that
 * holds every item. Touch end then tweens that layer so the item nearest the screen centre lands
 * there, or springs it back from an edge. Update clamps the layer, offsets and rescales each item
 * by its distance from the centre, and starts the centred item's animation callback after an idle
 * period. Public methods centre a chosen item, optionally over time with a callback, and
 * initialise the items first if Start has not run yet.
 */
using AssetBundleBrowser.AssetBundlePacker;
using DG.Tweening;
using InspectorNote;
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using XLua;

/// <summary>
/// Items never move for scrolling; only the layer's local x changes, and each item keeps the
/// laid-out local position saved in its GameObjectInfo.
/// </summary>
public class SelectScroll : MonoBehaviour
{
    /// <summary>
    /// Invoked when a positioning move finishes: at once for zero-time moves, otherwise from a
    /// DOTween sequence after the move time.
    /// </summary>
    public delegate void AutoMoveEndCallback();

    /// <summary>
    /// Signature of the touch events forwarded from DeerUIEventListener; PlayItemSkAni calls it
    /// with null data.
    /// </summary>
    public delegate void SelectScrollTouchEventCallback(GameObject go, PointerEventData data);

    /// <summary>
    /// Overwritten with the layer collider's width during item initialisation, so the inspector
    /// value only matters before then.
    /// </summary>
    [Tooltip("场景层的最大宽度，用于判断左右边界使用，可以使用DeerTools/Attach Collider添加大致的，然后手动调节")]
    [Customer("滚动组件的宽度", "", false, true)]
    public float SceneScrollWidth;

    [Space(10)]
    [Header("---Item属性相关---")]
    [Tooltip("item预制体的路径")]
    [Customer("item预制体")]
    public GameObject ItemPrefabGo;

    [Tooltip("item类型的MoreGame的路径")]
    [Customer("moreGame预制体")]
    public GameObject ItemMoreGamePrefabGo;

    [Space(10)]
    [Header("---后台下载相关---")]
    [Tooltip("是否需要配置下载功能的属性")]
    [Customer("是否需要配置下载功能的属性")]
    public bool IsUseDownloadProperty;

    /// <summary>
    /// Listener on this object that delivers drag events; Awake adds one if missing and OnDestroy
    /// unsubscribes through it.
    /// </summary>
    private DeerUIEventListener mUIEvent;
    private GameObject mSelectScrollGo;
    /// <summary>
    /// Child named "itemLayer" that parents every item; its local x is the scroll position, and an
    /// item is centred when that x equals minus the item's saved local x.
    /// </summary>
    private GameObject mItemLayerGo;
    /// <summary>
    /// Item treated as centred: set by centring and touch-end snaps, cleared on touch begin, and
    /// used as the idle animation target.
    /// </summary>
    private GameObject mScreenMidItemGo;
    /// <summary>
    /// Largest layer x allowed, which already includes SpringbackWidth of overshoot past the
    /// resting limit.
    /// </summary>
    private float mLeftBorderX;
    /// <summary>
    /// Smallest layer x allowed, likewise widened by SpringbackWidth below the resting limit.
    /// </summary>
    private float mRightBorderX;
    private float mScreenWidth;

    /// <summary>
    /// Set while a post-touch move plays; a border crossing then starts a springback instead of a
    /// hard clamp.
    /// </summary>
    private bool mIsMomentumAni;
    /// <summary>
    /// While set, CheckLeftAndRightBorder skips clamping; only StopSpringbackAni, called on touch
    /// begin, clears it.
    /// </summary>
    private bool mIsSpringbackAni;

    /// <summary>
    /// Seconds with no mouse button or touch held; reset by input and by the animation-complete
    /// handlers.
    /// </summary>
    private float mUpdateTime;
    /// <summary>
    /// Stops the idle check from restarting the centred item's animation until the one-second
    /// Invoke clears it.
    /// </summary>
    private bool mIsPlayingItemSkAni;

    /// <summary>
    /// Each of these holds one callback; the setters replace the previous value rather than adding
    /// to it.
    /// </summary>
    private SelectScrollTouchEventCallback mPlayItemSkAniCallback;
    private SelectScrollTouchEventCallback mItemOnSingleClickCallback;
    private SelectScrollTouchEventCallback mItemOnTouchBeginCallback;
    private SelectScrollTouchEventCallback mItemOnMovingCallback;
    private SelectScrollTouchEventCallback mItemOnTouchEndCallback;

    [Header("---基础属性相关---")]
    [Tooltip("滚动栏触发事件的宽度")]
    [Customer("滚动栏触发事件的宽度")]
    public float ScrollWidth = 1663f;

    [Tooltip("滚动栏触发事件的高度")]
    [Customer("滚动栏触发事件的高度")]
    public float ScrollHeight = 768f;

    /// <summary>
    /// Overshoot distance: the layer may be dragged this far past a resting limit and is then
    /// tweened back to that limit.
    /// </summary>
    [Tooltip("滚动栏回弹的像素宽度")]
    [Customer("滚动栏回弹的像素宽度")]
    public float SpringbackWidth = 40f;

    /// <summary>
    /// Distance in layer units between neighbouring items; it is also the divisor in
    /// GetUpdateOffsetLocalPos, so it must be non-zero.
    /// </summary>
    [Tooltip("item之间的间距")]
    [Customer("item之间的间距")]
    public float ItemSpacing = 460f;

    [Tooltip("是否会随Touch事件移动")]
    [Customer("是否会随Touch事件移动", "", false, true)]
    public bool IsMoveEnable = true;

    /// <summary>
    /// Scale of an item at world x 0; together with ItemMinSize it sets mMaxOffsetPosX in Awake.
    /// </summary>
    [Tooltip("item的尺寸的最大值")]
    [Customer("item的最大比例")]
    public float ItemMaxSize = 1f;

    [Tooltip("item的尺寸的最小值")]
    [Customer("item的最小比例")]
    public float ItemMinSize = 0.6f;

    /// <summary>
    /// Compared against world-space x, so it is in world units: at this distance from x 0 or
    /// beyond, an item shows at ItemMinSize.
    /// </summary>
    [Tooltip("item在屏幕中显示最小值时的范围宽度，最大值在屏幕中间，从中间往两边开始计算宽度")]
    [Customer("item在屏幕中显示最小值时的范围宽度")]
    public float ItemMinScreenWidth = 3f;

    /// <summary>
    /// Idle seconds before CheckIsNoTouch plays the centred item's animation.
    /// </summary>
    [Tooltip("没有触摸屏幕时，需要播放动画的时间间隔")]
    [Customer("没有触摸屏幕时，自动播放动画的时间间隔")]
    public float NoTouchAniDelayTime = 5f;

    /// <summary>
    /// Raised to 1 if lower when the first-show animation runs; half of it goes to each of that
    /// animation's two moves.
    /// </summary>
    [Space(10)]
    [Header("---自动滚动相关---")]
    [Tooltip("第一次自动滚动显示时，滚动的总共时间")]
    [Customer("第一次自动滚动显示时，滚动的总时间")]
    public float ShowAutoMoveAniTime = 1f;

    /// <summary>
    /// The three item numbers are 1-based indexes into mAllItemList and are clamped after the items
    /// are built.
    /// </summary>
    [Tooltip("自动滚动显示item时，最开始显示的item的编号")]
    [Customer("最开始显示的item的编号")]
    public int AutoMoveAniStartNum = 6;

    [Tooltip("自动滚动显示item时，最后停止在的item的编号，同时也是非第一次显示时，进入场景会看到的item的编号")]
    [Customer("最后停止在的item的编号")]
    public int AutoMoveAniEndNum = 3;

    [Tooltip("自动滚动显示item时，从开始位置回滚到结束位置时，回滚的item的编号")]
    [Customer("回滚的item的编号")]
    public int AutoMoveAniReverseNum = 1;

    [Tooltip("默认的主场景的配置表所在的AB包，因为很容易出错，所以属性只读，如果有修改请联系程序修改代码")]
    [Customer("AB包的名称", "IsUseDownloadProperty", true, true)]
    public string DownloadAssetBundleName = "downloadasset/mainsceneconfig";

    [Tooltip("默认的主场景的json配置表所在的路径，因为很容易出错，所以属性只读，如果有修改请联系程序修改代码")]
    [Customer("json配置表的路径", "IsUseDownloadProperty", true, true)]
    public string DownloadAssetJsonPath = "download/ConfigData/MainSceneSelectItem.json";

    /// <summary>
    /// Items in config order, built once; an empty list is what marks the strip as not initialised
    /// yet.
    /// </summary>
    private List<GameObject> mAllItemList = new List<GameObject>();
    /// <summary>
    /// Replaced in Awake: with the default sizes, (1 - 0.6) * 150 - 5 = 55.
    /// </summary>
    private float mMaxOffsetPosX = 55f;

    private bool mIsUpdateItemSize = true;

    /// <summary>
    /// DOTween id given to the callback sequences so StopAutoMoveAni can kill them by id.
    /// </summary>
    private string mDoTweenAniTargetString = "SceneScrollMoveAni";

    #region// 结构体

    /// <summary>
    /// JsonUtility fills these fields by exact field name; key picks the item kind and becomes the
    /// GameObject name.
    /// </summary>
    [System.Serializable]
    public class ItemConfig
    {
        public string key;
        public int sequenceNum;

        public string itemMTKey;
        public string itemPicPath;
        public float itemPicScale;
        public string itemIdleSoundKey;
        public string itemSelectedSoundKey;

        public string miniGameName001;
        public string miniGameName002;
        public string miniGameName003;
    }

    /// <summary>
    /// Orders configs by ascending sequenceNum; equal numbers compare as 0.
    /// </summary>
    public class ItemConfigComparer : IComparer<ItemConfig>
    {
        public int Compare(ItemConfig config01, ItemConfig config02)
        {
            return config01.sequenceNum.CompareTo(config02.sequenceNum);
        }
    }

    /// <summary>
    /// JsonUtility cannot parse a top-level JSON array, so the entries are wrapped in an object
    /// with an "array" field.
    /// </summary>
    [System.Serializable]
    public class ItemConfigWrapper
    {
        public ItemConfig[] array;
    }

    #endregion

    #region// 初始化

    /// <summary>
    /// A missing BoxCollider2D on the layer makes Awake return before the touch handlers are
    /// subscribed, so dragging then does nothing.
    /// </summary>
    private void Awake()
    {
        mSelectScrollGo = this.gameObject;

        mItemLayerGo = WJUtils.FindGameObjectByNameInAllChildren(mSelectScrollGo, "itemLayer");

        BoxCollider2D box = mItemLayerGo.GetComponent<BoxCollider2D>();
        if (box == null)
        {
            Debug.LogError("没有在主层级中找到BoxCollider2D组件，请查看是否添加");
            return;
        }

        mMaxOffsetPosX = (ItemMaxSize - ItemMinSize) * 150 - 5;

        mUIEvent = mSelectScrollGo.GetComponent<DeerUIEventListener>();
        if (mUIEvent == null)
        {
            mUIEvent = mSelectScrollGo.AddComponent<DeerUIEventListener>();
        }

        mUIEvent.OnTouchBegin += SelectScrollOnTouchBegin;
        mUIEvent.OnMoving += SelectScrollOnMoving;
        mUIEvent.OnTouchEnd += SelectScrollOnTouchEnd;
    }

    /// <summary>
    /// The item starts at the layer origin; RefreshItemPosAndBoxSize places it later, and its name
    /// is the config key so ShowGameObjectToScreenCenterByName can find it.
    /// </summary>
    private GameObject CreateItemGo(ItemConfig config)
    {
        GameObject go = GameObject.Instantiate(ItemPrefabGo, mItemLayerGo.transform);
        if (go.GetComponent<Animator>())
        {
            go.GetComponent<Animator>().enabled = false;
        }

        GameObject picGo = WJUtils.FindGameObjectByNameInAllChildren(go, "itemPic");
        picGo.GetComponent<DynamicAsset>().assetData = (DynamicAssetData)ResourcesManager.LoadByRelativePath(config.itemPicPath);
        picGo.transform.localScale = Vector3.one * config.itemPicScale;

        // The picture's state is saved after its config scale is applied, so that scale is part of
        // the snapshot.
        picGo.AddComponent<GameObjectInfo>().SaveAllCurrentState();
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.name = config.key;
        // Added without saving; InitItemDownloadThing saves every child's state after layout, and
        // that saved position is what centring and UpdateItemSize read.
        go.AddComponent<GameObjectInfo>();
        return go;
    }

    private GameObject CreateMoreGameGo(ItemConfig config)
    {
        GameObject go = GameObject.Instantiate(ItemMoreGamePrefabGo, mItemLayerGo.transform);

        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.name = config.key;

        go.AddComponent<GameObjectInfo>();
        return go;
    }

    private string GetLocalizeJsonPath(string assetPath)
    {
        if (DeerCSUtils.IsChinese())
        {
            assetPath = assetPath.Replace(".", "_Chinese.");
        }

        return assetPath;
    }

    /// <summary>
    /// Runs once, because any items in the list make it return; it can run from Start or earlier
    /// through CheckIsInitItem.
    /// </summary>
    private void InitItemDownloadThing()
    {
        if (mAllItemList.Count != 0)
        {
            return;
        }

        LuaEnv luaEnv = XLuaManager.Instance.GetLuaEnv();
        string info = luaEnv.Global.Get<string>("DataManagerMainSceneSelectItem");
        // The Lua string is expected to be comma-separated JSON objects: an input of
        // {"key":"item1"},{"key":"moreGame"} becomes { "array":
        // [{"key":"item1"},{"key":"moreGame"}]}.
        string json = "{ \"array\": [" + info + "]}";
        ItemConfigWrapper configWrapper = JsonUtility.FromJson<ItemConfigWrapper>(json);

        // On the audit channel, moreGame entries are skipped and the start and end numbers are
        // reset at the end of this method.
        bool isAudit = (WJUtils.GetChannelName() == "AUDIT");

        int normalItemNum = 0;
        for (int i = 0; i < configWrapper.array.Length; i++)
        {
            ItemConfig config = configWrapper.array[i];
            string key = config.key;
            // Matching is by substring and "item" is checked first, so a key containing both words
            // becomes a normal item, and a key containing neither is dropped.
            if (key.Contains("item"))
            {
                normalItemNum += 1;
                mAllItemList.Add(CreateItemGo(config));
            }
            else if (key.Contains("moreGame"))
            {
                if (!isAudit)
                {
                    mAllItemList.Add(CreateMoreGameGo(config));
                }
            }
        }

        // Layout runs before the collider is read because RefreshItemPosAndBoxSize ends by calling
        // AttachCollider on the layer.
        RefreshItemPosAndBoxSize();

        BoxCollider2D fatherBox = mItemLayerGo.GetComponent<BoxCollider2D>();

        SceneScrollWidth = fatherBox.size.x;

        // The first child's width stands for every item, so the layer needs at least one child
        // here.
        float itemWidth = mItemLayerGo.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.x;
        // Example: collider width 2000, item width 400, offset 0, SpringbackWidth 40 gives a left
        // border of 1000 - 200 + 40 = 840 and a right border of 200 - 1000 - 40 = -840, so resting
        // limits are ±800.
        mLeftBorderX = SceneScrollWidth * 0.5f - itemWidth * 0.5f - fatherBox.offset.x + SpringbackWidth;
        mRightBorderX = itemWidth * 0.5f - SceneScrollWidth * 0.5f - fatherBox.offset.x - SpringbackWidth;

        // Every child of the layer, of either kind, gets a click handler and a fresh state
        // snapshot.
        for (int i = 0; i < mItemLayerGo.transform.childCount; i++)
        {
            GameObject child = mItemLayerGo.transform.GetChild(i).gameObject;
            DeerUIEventListener eventListener = child.GetComponent<DeerUIEventListener>();
            if (!eventListener)
            {
                eventListener = child.AddComponent<DeerUIEventListener>();
            }

            eventListener.IsRaycastToParentEvent = true;
            eventListener.OnSingleClick += ItemOnSingleClick;

            GameObjectInfo goInfo = child.GetComponent<GameObjectInfo>();
            if (!goInfo)
            {
                goInfo = child.AddComponent<GameObjectInfo>();
            }
            // Saving now, after layout, makes GetSavedLocalPos return the laid-out position that
            // offsets and centring depend on.
            goInfo.SaveAllCurrentState();
        }

        // Numbers are capped by the count of normal items only: with 4 normal items, start 6
        // becomes 4 and end 3 stays, while an oversized reverse number falls back to 1.
        if (AutoMoveAniStartNum > normalItemNum)
        {
            AutoMoveAniStartNum = normalItemNum;
        }
        if (AutoMoveAniEndNum > normalItemNum)
        {
            AutoMoveAniEndNum = normalItemNum;
        }
        if (AutoMoveAniReverseNum > normalItemNum)
        {
            AutoMoveAniReverseNum = 1;
        }

        // In audit mode the start becomes the last item and the end is fixed at 3; with fewer than
        // 3 items the later range checks log an error instead.
        AutoMoveAniStartNum = isAudit ? mAllItemList.Count : AutoMoveAniStartNum;
        AutoMoveAniEndNum= isAudit ? 3 : AutoMoveAniEndNum;
    }

    private void Start()
    {
        InitItemDownloadThing();
    }

    #endregion

    #region// 偏移

    /// <summary>
    /// Gives an item an extra x shift shaped like a tent over its distance from centre, measured in
    /// item spacings.
    /// </summary>
    private Vector3 GetUpdateOffsetLocalPos(GameObject itemGo, int itemNum, Vector3 currentItemSaveLocalPos)
    {
        Vector3 offsetPos = Vector3.zero;

        // 0表示正在grid中间
        float currentX = mItemLayerGo.transform.localPosition.x;
        // 保存的时候需要奇负偶正取负值
        float savedX = (-1 * currentItemSaveLocalPos.x);
        // Example: spacing 460, mMaxOffsetPosX 55, saved x -460 (centred at layer x 460) and layer
        // x 690 give subX 230, lengthNum 0.5 and a shift of 27.5.
        float subX = currentX - savedX;
        float lengthNum = subX / ItemSpacing;

        float absNum = Mathf.Abs(lengthNum);

        // Below 0.1 spacing the shift is zero; it peaks at 55 at one spacing, falls back to zero
        // at two (1.5 gives 55 * 0.5 = 27.5), and stays zero beyond.
        if (absNum <= 1 && absNum >= 0.1f)
        {
            offsetPos = new Vector3(mMaxOffsetPosX * lengthNum, 0, 0);
        }
        else if (lengthNum > 1 && lengthNum < 2)
        {
            offsetPos = new Vector3(mMaxOffsetPosX * (2 - lengthNum), 0, 0);
        }
        else if (lengthNum < -1 && lengthNum > -2)
        {
            offsetPos = new Vector3(mMaxOffsetPosX * (-2 - lengthNum), 0, 0);
        }

        return offsetPos;
    }

    /// <summary>
    /// Each frame, every item is placed again from its saved position, so the offsets never pile
    /// up.
    /// </summary>
    private void UpdateItemSize()
    {
        for (int i = 0; i < mAllItemList.Count; i++)
        {
            GameObject currentItemGo = mAllItemList[i];

            Vector3 savedLocalPos = currentItemGo.GetComponent<GameObjectInfo>().GetSavedLocalPos();
            currentItemGo.transform.localPosition = savedLocalPos + GetUpdateOffsetLocalPos(currentItemGo, i, savedLocalPos);

            // Screen centre is taken as world x 0. Example: ItemMinScreenWidth 3, sizes 1 and 0.6,
            // world x 1.5 gives a scale of 1 - 0.4 * 0.5 = 0.8.
            Vector3 currentPos = currentItemGo.transform.position;
            float xAbsValue = Mathf.Abs(currentPos.x);
            if (xAbsValue > ItemMinScreenWidth)
            {
                currentItemGo.transform.localScale = Vector3.one * ItemMinSize;
            }
            else
            {
                float diffSize = ItemMaxSize - ItemMinSize;
                currentItemGo.transform.localScale = Vector3.one * ItemMaxSize - Vector3.one * diffSize * (xAbsValue / ItemMinScreenWidth);
            }
        }
    }

    /// <summary>
    /// The timer keeps growing while an animation plays; only the completion handlers or new input
    /// reset it.
    /// </summary>
    private void CheckIsNoTouch()
    {
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            mUpdateTime = 0;
        }
        else
        {
            mUpdateTime += Time.deltaTime;
        }

        // With no centred item, as after a touch begin, nothing plays and the check repeats every
        // frame.
        if (mUpdateTime >= NoTouchAniDelayTime && !mIsPlayingItemSkAni)
        {
            if (mScreenMidItemGo != null)
            {
                PlayItemSkAni(mScreenMidItemGo);
            }
        }
    }

    private void Update()
    {
        // Clamping runs first, so the sizes below are computed from the corrected layer position.
        CheckLeftAndRightBorder();

        if (mIsUpdateItemSize)
        {
            UpdateItemSize();
        }

        CheckIsNoTouch();
    }

    #endregion

    /// <summary>
    /// Each item is expected to carry a DeerUIEventListener, which InitItemDownloadThing adds to
    /// every child.
    /// </summary>
    private void OnDestroy()
    {
        mUIEvent.OnTouchBegin -= SelectScrollOnTouchBegin;
        mUIEvent.OnMoving -= SelectScrollOnMoving;
        mUIEvent.OnTouchEnd -= SelectScrollOnTouchEnd;

        for (int i = 0; i < mAllItemList.Count; i++)
        {
            mAllItemList[i].GetComponent<DeerUIEventListener>().OnSingleClick -= ItemOnSingleClick;
        }
    }

    /// <summary>
    /// Returns false when the layer is at or past a border. During a drag the layer is pinned to
    /// the widened border; during momentum a springback is started instead.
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

    #region// Listener

    private void ItemOnSingleClick(GameObject go, PointerEventData data)
    {
        if (!IsMoveEnable)
        {
            return;
        }

        if (mItemOnSingleClickCallback != null)
        {
            mItemOnSingleClickCallback(go, data);
        }
    }

    /// <summary>
    /// Touching stops every tween on the layer and clears the centred item, so the idle animation
    /// has no target until the next snap.
    /// </summary>
    private void SelectScrollOnTouchBegin(GameObject go, PointerEventData data)
    {
        if (!IsMoveEnable)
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
        if (!IsMoveEnable)
        {
            return;
        }

        if (mItemOnMovingCallback != null)
        {
            mItemOnMovingCallback(go, data);
        }

        // Adds PixelOffsetPos.x to the layer's current x with no tween.
        PlayAllSceneAutoMoveAni(new Vector3(mUIEvent.PixelOffsetPos.x, 0, 0), 0, true);
    }

    private void SelectScrollOnTouchEnd(GameObject go, PointerEventData data)
    {
        if (!IsMoveEnable)
        {
            return;
        }

        if (mItemOnTouchEndCallback != null)
        {
            mItemOnTouchEndCallback(go, data);
        }

        // 需求为：滑动变换展示区域，结束触摸后，变到跟着手指结束的item展示出来为结尾
        PlayAutoMoveAniWithMaxSizeItem(mUIEvent.PixelOffsetPos);
    }

    private void ItemSkAniComplete(Spine.TrackEntry trackEntry)
    {
        mUpdateTime = 0f;
        mIsPlayingItemSkAni = false;
    }

    /// <summary>
    /// Called by name through Invoke, so renaming this method breaks the string in PlayItemSkAni.
    /// </summary>
    private void ItemPicPlayAniComplete()
    {
        mUpdateTime = 0f;
        mIsPlayingItemSkAni = false;
    }

    /// <summary>
    /// Items without an "itemPic" descendant leave the busy flag unset, so the idle check tries
    /// again on every frame.
    /// </summary>
    private void PlayItemSkAni(GameObject itemGo)
    {
        if (itemGo == null)
        {
            return;
        }

        GameObject picGo = WJUtils.FindGameObjectByNameInAllChildren(itemGo, "itemPic");
        if (picGo)
        {
            mIsPlayingItemSkAni = true;

            // This fixed one-second timer, not the callback's own animation, is what clears the
            // busy flag.
            Invoke("ItemPicPlayAniComplete", 1);

            if (mPlayItemSkAniCallback != null)
            {
                mPlayItemSkAniCallback(picGo, null);
            }
        }
    }

    /// <summary>
    /// Returns the item with the smallest absolute world x after the shift; ties keep the earlier
    /// item, and an empty list gives null.
    /// </summary>
    private GameObject GetScreenMidItemGo(Vector3 moveOffsetPos)
    {
        GameObject currentMidGo = null;
        float minX = 10000f;

        for (int i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            Vector3 currentPos = itemGo.transform.position + moveOffsetPos;

            float xAbsValue = Mathf.Abs(currentPos.x);
            if (xAbsValue < minX)
            {
                currentMidGo = itemGo;
                minX = xAbsValue;
            }
        }

        return currentMidGo;
    }

    /// <summary>
    /// Inside the resting range, the fling is projected as 10% of the drag offset, and the item
    /// nearest that point is centred over a time clamped to [0.3, 1] seconds. Examples: 120 gives
    /// 0.6 s, 30 gives 0.3 s, 400 gives 1 s. In the overshoot band, the layer springs back and the
    /// item nearest centre before that move is animated.
    /// </summary>
    private void PlayAutoMoveAniWithMaxSizeItem(Vector2 changePos)
    {
        Vector2 movePos = GetSpringbackMovePos();
        if (movePos.x == 0)
        {
            mIsMomentumAni = true;

            Vector3 willMovePos = new Vector3(changePos.x * 0.1f, 0, 0);
            float aniTime = Mathf.Abs(changePos.x) * 0.005f;
            aniTime = Mathf.Max(aniTime, 0.3f);
            aniTime = Mathf.Min(aniTime, 1f);

            mScreenMidItemGo = GetScreenMidItemGo(willMovePos);
            ShowGameObjectToScreenCenter(mScreenMidItemGo, aniTime, 0, false, () =>
            {
                PlayItemSkAni(mScreenMidItemGo);
            });
        }
        else
        {
            mScreenMidItemGo = GetScreenMidItemGo(Vector3.zero);
            PlaySpringbackAni(movePos, () =>
            {
                PlayItemSkAni(mScreenMidItemGo);
            });
        }
    }

    #endregion

    #region// 动画移动

    /// <summary>
    /// Moves the layer to toPos, or by toPos when isAddCurrentPos is set: OutQuint by default,
    /// Linear when isLinerAni is set, or placed instantly when moveTime is zero or less.
    /// </summary>
    private void PlayAllSceneAutoMoveAni(Vector3 toPos, float moveTime, bool isAddCurrentPos, bool isLinerAni = false, AutoMoveEndCallback callback = null)
    {
        if (callback != null)
        {
            // The callback runs from a separate sequence tagged with mDoTweenAniTargetString, so
            // StopAutoMoveAni can cancel it. transform.DOKill alone does not cancel it. With zero
            // time it runs once the layer is placed.
            if (moveTime > 0)
            {
                Sequence sequence = DOTween.Sequence();
                sequence.AppendInterval(moveTime);
                sequence.AppendCallback(delegate ()
                {
                    callback();
                });

                sequence.SetTarget(mDoTweenAniTargetString);
            }
        }

        if (isAddCurrentPos)
        {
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

    /// <summary>
    /// Throws the layer three times the drag offset over 1% of its size in seconds (100 moves 300
    /// units over 1 s); in the overshoot band it springs back instead.
    /// </summary>
    private void PlayMomentumAni(Vector2 changePos)
    {
        Vector2 movePos = GetSpringbackMovePos();
        if (movePos.x == 0)
        {
            mIsMomentumAni = true;

            Vector3 willMovePos = new Vector3(changePos.x * 3f, 0, 0);
            float aniTime = Mathf.Abs(changePos.x) * 0.01f;

            PlayAllSceneAutoMoveAni(willMovePos, aniTime, true);
        }
        else
        {
            PlaySpringbackAni(movePos);
        }
    }

    /// <summary>
    /// Kills every tween on the layer transform but not the tagged callback sequences.
    /// </summary>
    private void StopMomentumAni()
    {
        mIsMomentumAni = false;
        mItemLayerGo.transform.DOKill();
    }

    /// <summary>
    /// Returns the resting limit to return to when the layer is in an overshoot band, otherwise
    /// zero. With borders ±840 and width 40, x 820 gives 800 and x 0 gives zero. The right check
    /// runs last, so it wins if both match.
    /// </summary>
    private Vector2 GetSpringbackMovePos()
    {
        Vector3 movePos = Vector3.zero;
        float itemLayerPosX = mItemLayerGo.transform.localPosition.x;
        if (itemLayerPosX >= mLeftBorderX - SpringbackWidth)
        {
            movePos = new Vector3(mLeftBorderX - SpringbackWidth, 0f, 0f);
        }
        if (itemLayerPosX <= mRightBorderX + SpringbackWidth)
        {
            movePos = new Vector3(mRightBorderX + SpringbackWidth, 0f, 0f);
        }

        return movePos;
    }

    /// <summary>
    /// A zero x means no springback. Otherwise momentum is stopped (killing layer tweens) and the
    /// layer eases to the absolute position over 0.5 s.
    /// </summary>
    private void PlaySpringbackAni(Vector2 movePos, AutoMoveEndCallback callback = null)
    {
        if (movePos.x != 0)
        {
            mIsSpringbackAni = true;
            float aniTime = 0.5f;

            StopMomentumAni();
            PlayAllSceneAutoMoveAni(movePos, aniTime, false, false, callback);
        }
    }

    private void StopSpringbackAni()
    {
        mIsSpringbackAni = false;
        mItemLayerGo.transform.DOKill();
    }

    /// <summary>
    /// Returns the live list rather than a copy, so changes made by callers affect scrolling and
    /// centring.
    /// </summary>
    public List<GameObject> GetAllItemList()
    {
        return mAllItemList;
    }

    /// <summary>
    /// 进入场景第一次显示的item
    /// </summary>
    public void ShowAutoMoveAniStartItem(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        // Initialises the items first; the number is 1-based, so a value of 1 centres
        // mAllItemList[0].
        CheckIsInitItem();

        if (AutoMoveAniStartNum < 1 || AutoMoveAniStartNum > mAllItemList.Count)
        {
            Debug.LogError("SelectScroll.ShowAutoMoveAniStartItem ： AutoMoveAniStartNum数据错误");
            return;
        }

        ShowGameObjectToScreenCenter(mAllItemList[AutoMoveAniStartNum - 1], moveTime, 0, false, callback);
    }

    /// <summary>
    /// 再次进入场景显示的item
    /// </summary>
    public void ShowAutoMoveAniEndItem(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();

        if (AutoMoveAniEndNum < 1 || AutoMoveAniEndNum > mAllItemList.Count)
        {
            Debug.LogError("SelectScroll.ShowAutoMoveAniStartItem ： AutoMoveAniEndNum数据错误");
            return;
        }

        ShowGameObjectToScreenCenter(mAllItemList[AutoMoveAniEndNum - 1], moveTime, 0, false, callback);
    }

    /// <summary>
    /// 第一次进入执行的动画
    /// </summary>
    public void ShowAutoMoveAniWithFirstShowAni(AutoMoveEndCallback callback = null)
    {
        // The layer jumps to the start item. A sequence then moves it to the reverse item over
        // half of ShowAutoMoveAniTime and, after that half, to the end item. Example: 2 s gives 1
        // s per move, and the callback runs at the end of the second move.
        CheckIsInitItem();

        if (AutoMoveAniStartNum < 1 || AutoMoveAniStartNum > mAllItemList.Count
            || AutoMoveAniEndNum < 1 || AutoMoveAniEndNum > mAllItemList.Count
            || AutoMoveAniReverseNum < 1 || AutoMoveAniReverseNum > mAllItemList.Count)
        {
            Debug.LogError("SelectScroll.ShowAutoMoveAniWithFirstShowAni ：AutoMoveAniStartNum  或者 AutoMoveAniReverseNum 或者 AutoMoveAniEndNum数据错误");
            return;
        }

        if (ShowAutoMoveAniTime < 1)
        {
            Debug.LogWarning("SelectScroll.ShowAutoMoveAniWithFirstShowAni ： 时间无法小于1秒，将强制使用1秒的时间执行效果");
            // This permanently changes the instance's field.
            ShowAutoMoveAniTime = 1;
        }

        ShowGameObjectToScreenCenter(mAllItemList[AutoMoveAniStartNum - 1], 0, 0, false);

        float everyAniTime = ShowAutoMoveAniTime * 0.5f;

        Sequence sequence = DOTween.Sequence();
        sequence.AppendCallback(delegate ()
        {
            ShowGameObjectToScreenCenter(mAllItemList[AutoMoveAniReverseNum - 1], everyAniTime, 0, false);
        });
        sequence.AppendInterval(everyAniTime);
        sequence.AppendCallback(delegate ()
        {
            ShowGameObjectToScreenCenter(mAllItemList[AutoMoveAniEndNum - 1], everyAniTime, 0, false, callback);
        });
    }

    /// <summary>
    /// 将地图移动到最左边
    /// </summary>
    public void ShowMapLeftPos(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        // The centring target is clamped, so this stops at the left resting limit if the first
        // item cannot reach the centre; the list must not be empty.
        CheckIsInitItem();

        ShowGameObjectToScreenCenter(mAllItemList[0], moveTime, 0, false, callback);
    }

    /// <summary>
    /// 将地图移动到最右边
    /// </summary>
    public void ShowMapRightPos(float moveTime = 0, AutoMoveEndCallback callback = null)
    {
        CheckIsInitItem();

        ShowGameObjectToScreenCenter(mAllItemList[mAllItemList.Count - 1], moveTime, 0, false, callback);
    }

    /// <summary>
    /// 将gameObject移动到屏幕中间
    /// </summary>
    public void ShowGameObjectToScreenCenterByName(string itemName, float moveTime = 0, float offsetPosX = 0, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        // Matches GameObject names, which are config keys, and takes the first match; if there is
        // none, null is passed and the callback never runs.
        CheckIsInitItem();

        GameObject moveGo = null;
        for (int i = 0; i < mAllItemList.Count; i++)
        {
            GameObject itemGo = mAllItemList[i];
            if (itemGo.name == itemName)
            {
                moveGo = itemGo;
                break;
            }
        }

        ShowGameObjectToScreenCenter(moveGo, moveTime, offsetPosX, isAddCurrentPos, callback);
    }

    /// <summary>
    /// 将gameObject移动到屏幕中间
    /// </summary>
    public void ShowGameObjectToScreenCenter(GameObject go, float moveTime = 0, float offsetPosX = 0, bool isAddCurrentPos = false, AutoMoveEndCallback callback = null)
    {
        // The layer x that centres an item is minus its saved local x, clamped to the resting
        // limits before offsetPosX is added. Example: saved x -460 gives 460, and an offset of 20
        // gives 480. The item becomes the centred item even if the GameObjectInfo check then
        // fails.
        if (go == null)
        {
            return;
        }

        mScreenMidItemGo = go;

        GameObjectInfo itemInfo = go.GetComponent<GameObjectInfo>();
        if (itemInfo == null)
        {
            Debug.LogError("当前GameObject没有GameObjectInfo组件，请检查原因");
            return;
        }

        float willMovePosX = -itemInfo.GetSavedLocalPos().x;
        willMovePosX = GetWillMovePosX(willMovePosX);

        willMovePosX += offsetPosX;

        PlayAllSceneAutoMoveAni(new Vector3(willMovePosX, 0, 0), moveTime, isAddCurrentPos, true, callback);
    }

    #endregion

    #region// 事件回调

    /// <summary>
    /// 停止自动滚动动画
    /// </summary>
    public void StopAutoMoveAni()
    {
        // The momentum and springback flags are left as they are.
        DOTween.Kill(mDoTweenAniTargetString);
        mItemLayerGo.transform.DOKill();
    }

    /// <summary>
    /// 点击一个item的回调
    /// </summary>
    public void SetItemOnSingleClickCallback(SelectScrollTouchEventCallback callback)
    {
        mItemOnSingleClickCallback = callback;
    }

    /// <summary>
    /// 触摸item的开始回调
    /// </summary>
    public void SetItemOnTouchBeginCallback(SelectScrollTouchEventCallback callback)
    {
        mItemOnTouchBeginCallback = callback;
    }

    /// <summary>
    /// 移动item的过程回调
    /// </summary>
    public void SetItemOnMovingCallback(SelectScrollTouchEventCallback callback)
    {
        mItemOnMovingCallback = callback;
    }

    /// <summary>
    /// 离开item触摸时间的回调
    /// </summary>
    public void SetItemOnTouchEndCallback(SelectScrollTouchEventCallback callback)
    {
        mItemOnTouchEndCallback = callback;
    }

    /// <summary>
    /// 设置是否需要更新Item Size
    /// </summary>
    public void SetIsUpdateItemSize(bool isUpdate)
    {
        // When false, items keep their last positions and scales.
        mIsUpdateItemSize = isUpdate;
    }

    /// <summary>
    /// 获取屏幕中间的Item
    /// </summary>
    public GameObject GetScreenMidItemGo()
    {
        // Null after a touch begins, until a snap or centring call sets it again.
        return mScreenMidItemGo;
    }

    /// <summary>
    /// Item中间播放动画的回调
    /// </summary>
    public void SetPlayItemSkAniCallback(SelectScrollTouchEventCallback callback)
    {
        mPlayItemSkAniCallback = callback;
    }

    #endregion

    #region// other

    /// <summary>
    /// Clamps to [mRightBorderX + SpringbackWidth, mLeftBorderX - SpringbackWidth]: with borders
    /// ±840 and width 40, 900 becomes 800 and -900 becomes -800.
    /// </summary>
    private float GetWillMovePosX(float moveX)
    {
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
    /// The first item goes one item width plus half the adjusted screen width left of the origin,
    /// keeping its own y. Each later item sits ItemSpacing * i further right on that y. Example:
    /// width 400, Screen.width 1000, adjustment 1 and spacing 460 put items at -900, -440 and 20.
    /// </summary>
    private void RefreshItemPosAndBoxSize()
    {
        float start_pos_x = -mAllItemList[0].GetComponent<RectTransform>().sizeDelta.x - Screen.width * DeerCSUtils.GetPixelSizeAdjustment() * 0.5f;
        Vector3 currentPos = new Vector3(start_pos_x, 0, 0);

        for (int i = 0; i < mAllItemList.Count; i++)
        {
            Transform current_node = mAllItemList[i].transform;
            if (i == 0)
            {
                currentPos.y = current_node.localPosition.y;
                current_node.transform.localPosition = currentPos;
            }
            else
            {
                current_node.transform.localPosition = currentPos + new Vector3(ItemSpacing * i, 0, 0);
            }
        }

        AttachCollider.AddColliderWithGameObject(mItemLayerGo);
    }

    /// <summary>
    /// Lets the public methods run before Start; if initialisation produced no items, it is tried
    /// again on the next call.
    /// </summary>
    private void CheckIsInitItem()
    {
        if (mAllItemList.Count == 0)
        {
            InitItemDownloadThing();
        }
    }

    #endregion
}
