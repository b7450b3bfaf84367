/*
 * Paints brush stamps into a RenderTexture that overlays a RawImage, and tracks a grid of tiles
 * touched by the brush so callers can check how much of the canvas is covered. Awake sizes
 * everything from the RectTransform, then builds the clear texture, the paint layer, the tile
 * flags and the brush material in that order, and Start clears the layer. A stroke is BeginDraw,
 * any number of DrawPoint calls, then EndDraw; while a stroke is open DrawPoint fills the gap
 * since the previous position with interpolated stamps. SetTargetTexture, SetOriginTexture and
 * BlendToTarget do nothing until a canvas material is assigned, and SaveResultToTexture needs one.
 * PolygonColliderScaler moves each vertex of a PolygonCollider2D a fixed distance along a
 * per-vertex normal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(RawImage))]

public class PainBisTwo : MonoBehaviour
    {
        /// <summary>
        /// Chosen through SetCanvasStyle; drawn rebuilds the brush material from PaintShader, clear
        /// bakes the current result and loads a fixed target texture.
        /// </summary>
        public enum CanvasStyle
        {
            drawn,		//绘制
            clear,		//擦除
        };

        /// <summary>
        /// Paint layer; created in Awake at the RectTransform size, bound as _DrawTex on the canvas
        /// material, released in OnDestroy.
        /// </summary>
        protected RenderTexture mRenderTexture;
        /// <summary>
        /// Loaded lazily; ClearTexture paints with it, and if it can't be loaded the clear logs an
        /// error and leaves the layer untouched.
        /// </summary>
        protected Texture mNoneTexture;
        /// <summary>
        /// Brush material; SetPaintBrushShader replaces it and each RenderToTexture call overwrites
        /// its color.
        /// </summary>
        protected Material mPaintMat;
        /// <summary>
        /// Tile counts use integer division, so a strip narrower than one tile at the top edge
        /// belongs to no full row; one at the right edge is counted in the last column.
        /// </summary>
        protected int mFillNumU;
        protected int mFillNumV;
        /// <summary>
        /// One more slot than there are tiles; IsFinishDraw divides by the tiles only.
        /// </summary>
        protected bool[] mFillSign;
        /// <summary>
        /// Distinct tiles marked since the last Clear; it rises only when a flag turns from false
        /// to true, so going over a tile again doesn't recount it.
        /// </summary>
        protected int mCurFillCount;
        /// <summary>
        /// One tile's size in 0..1 texture coordinates; with width 256 and FillTileSpace 50 there
        /// are 5 columns of 0.2 each.
        /// </summary>
        protected Vector2 mTileLocationSize = new Vector2(0, 0);
        protected Material mCanvasMaterial;
        protected RawImage mUiTexture;
        protected BoxCollider2D mCollider2D;
        /// <summary>
        /// Set by BeginDraw and cleared by EndDraw; while true DrawPoint joins prevWorldPos to the
        /// new position.
        /// </summary>
        protected bool mIsBeginDraw = false;
        protected Vector3 prevWorldPos = Vector3.zero;
        protected RectTransform rectTans;
        private CanvasStyle m_canvasStyle;

        /// <summary>
        /// Awake overwrites both sizes with the RectTransform rect size truncated to whole pixels,
        /// so inspector values don't reach CreateBoard.
        /// </summary>
        public int TextureWith = 256;
        public int TextureHeigth = 256;
        /// <summary>
        /// Tile edge in pixels used by CreateFilledSign; it must be positive because the tile
        /// counts come from integer division by it.
        /// </summary>
        public int FillTileSpace = 50;
        /// <summary>
        /// Threshold for the parameterless IsFinishDraw; the default 1.0 requires every tile to be
        /// marked.
        /// </summary>
        public float FillRate = 1.0f;
        public Texture PaintBrush;
        public string PaintShader = "LBShader/Draw Texture";
        public Color ClearColor = new Color(0f, 0f, 0f, 0f);
        /// <summary>
        /// Divides the stroke length in DrawPoint, so larger values give fewer stamps per stroke.
        /// </summary>
        public int DrawStepDistance = 1;			//每多少个像素填充一次画刷
        public Vector2 CanvasScale = Vector2.one;

        /// <summary>
        /// Assigning binds the current paint layer as _DrawTex, so assign after Awake; CreateBoard
        /// also binds it if a material was set earlier.
        /// </summary>
        public Material CanvasMaterial
        {
            get
            {
                return mCanvasMaterial;
            }
            set
            {
                mCanvasMaterial = value;
                mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
                mCanvasMaterial.SetFloat("_BeginDraw", 1);
            }
        }

        /// <summary>
        /// Sizes are read first because CreateBoard and CreateFilledSign depend on them.
        /// </summary>
        void Awake()
        {
            TextureWith = (int)GetComponent<RectTransform>().rect.width;
            TextureHeigth = (int)GetComponent<RectTransform>().rect.height;

            //创建背景纹理
            CreateNoneTexture();
            //创建画布                
            CreateBoard();
            //创建填充标记列表
            CreateFilledSign();
            //设置笔刷
            SetPaintBrushShader(PaintShader);

            mUiTexture = this.GetComponent<RawImage>();
            mCollider2D = this.GetComponent<BoxCollider2D>();
            // The collider takes sizeDelta, which equals the rect size only when the anchors don't
            // stretch.
            mCollider2D.size = GetComponent<RectTransform>().sizeDelta;
            //设置主图片类型
            if (mUiTexture.material != null)
            {
                mUiTexture.material.SetTexture("_MainTex", mUiTexture.mainTexture);
            }
            Debug.Log("candy canvas awake!!!");

            rectTans = transform.GetComponent<RectTransform>();
        }

        // Use this for initialization
        void Start()
        {
            // Starts the layer cleared to ClearColor and the coverage at zero.
            Clear();
        }

        /// <summary>
        /// Release frees the GPU memory before the RenderTexture object is destroyed; the brush
        /// material is destroyed too.
        /// </summary>
        void OnDestroy()
        {
            if (mRenderTexture)
            {
                mRenderTexture.Release();
                Destroy(mRenderTexture);
            }
            Destroy(mPaintMat);
            mRenderTexture = null;
            mNoneTexture = null;
        }

        /// <summary>
        /// Example: a 256x256 canvas with FillTileSpace 50 gives 5x5 = 25 tiles, 26 flags and tiles
        /// 0.2 wide and high.
        /// </summary>
        protected void CreateFilledSign()
        {
            mFillNumU = TextureWith / FillTileSpace;
            mFillNumV = TextureHeigth / FillTileSpace;
            mFillSign = new bool[mFillNumU * mFillNumV + 1];
            for (int index = 0; index < mFillSign.Length; index++)
                mFillSign[index] = false;
            mTileLocationSize = new Vector2(1f / mFillNumU, 1f / mFillNumV);
        }

        /// <summary>
        /// Each asset loads only while its field is null, so a PaintBrush set in the inspector is
        /// kept; a loaded object that isn't a Texture leaves the field null.
        /// </summary>
        protected void CreateNoneTexture()
        {
            if (null == mNoneTexture)
            {
                var none_texture = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath(@"Contents/P006_Biscuits/UI/Texture/none_texture_2.png");
                if (none_texture)
                    mNoneTexture = none_texture as Texture;
            }
            if (null == PaintBrush)
            {
                var paint_brush = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath(@"Contents/P006_Biscuits/UI/Texture/Brush_2.png");
                if (paint_brush)
                    PaintBrush = paint_brush as Texture; ;
            }
        }

        //立刻创建画布
        protected void CreateBoard()
        {
            // ARGB32 keeps an alpha channel for the painted layer, with a 16-bit depth buffer.
            mRenderTexture = new RenderTexture(
                    TextureWith,
                    TextureHeigth,
                    16,
                    RenderTextureFormat.ARGB32
            );
            mRenderTexture.Create();

            if (mCanvasMaterial != null)
            {
                mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
                mCanvasMaterial.SetFloat("_BeginDraw", 1);
            }
        }

        /// <summary>
        /// Draws mNoneTexture over the target through a temporary LBShader/CoverDest material
        /// tinted with color, then destroys that material.
        /// </summary>
        protected void ClearTexture(
        RenderTexture rtt,
        Color color)
        {
            if (null == mNoneTexture)
            {
                CreateNoneTexture();
            }

            if (null == mNoneTexture)
            {
                Debug.LogError("candy canvas, ClearTexture faild, because mNoneTexutre is null");
                return;
            }

            // The previously active target is restored at the end so other rendering isn't
            // redirected into the paint layer.
            RenderTexture active = RenderTexture.active;
            RenderTexture.active = rtt;
            GL.PushMatrix();
            GL.LoadPixelMatrix(0, rtt.width, rtt.width, 0);
            Material mat = new Material(Shader.Find("LBShader/CoverDest"));
            mat.color = color;
            Graphics.DrawTexture(new Rect(0, 0, rtt.width, rtt.width), mNoneTexture, mat);
            GL.PopMatrix();
            Destroy(mat);
            RenderTexture.active = active;
        }

        /// <summary>
        /// Draws one brush stamp centred on posInPixel; e.g. a 64x64 brush at scale (0.5, 0.5)
        /// fills a 32x32 rect from (x-16, y-16).
        /// </summary>
        protected void RenderToTexture(RenderTexture dest, Texture src, Vector2 posInPixel, Color color, Vector2 scale)
        {
            Vector2 scaleInPixel;
            scaleInPixel.x = scale.x * src.width;
            scaleInPixel.y = scale.y * src.height;

            RenderTexture active;
            active = RenderTexture.active;
            mPaintMat.color = color;
            RenderTexture.active = dest;
            GL.PushMatrix();
            // The pixel matrix puts y = 0 at the top, which is why DrawPoint flips its y before
            // stamping.
            GL.LoadPixelMatrix(0, dest.width, dest.height, 0);

            Graphics.DrawTexture(
                    new Rect(
                            posInPixel.x - scaleInPixel.x / 2,
                            posInPixel.y - scaleInPixel.y / 2,
                            scaleInPixel.x,
                            scaleInPixel.y
                    ),
                    src,
                    mPaintMat
            );

            GL.PopMatrix();
            RenderTexture.active = active;

        }

        /// <summary>
        /// Draws all stamps of one stroke segment under a single matrix push and target swap; an
        /// empty list draws nothing.
        /// </summary>
        protected void RenderToTexture(RenderTexture dest, Texture src, List<Vector2> posInPixelList, Color color, Vector2 scale)
        {
            Vector2 scaleInPixel;
            scaleInPixel.x = scale.x * src.width;
            scaleInPixel.y = scale.y * src.height;

            RenderTexture active;
            active = RenderTexture.active;
            mPaintMat.color = color;
            RenderTexture.active = dest;
            GL.PushMatrix();
            GL.LoadPixelMatrix(0, dest.width, dest.height, 0);

            foreach (Vector2 posInPixel in posInPixelList)
            {
                Graphics.DrawTexture(
                        new Rect(
                                posInPixel.x - scaleInPixel.x / 2,
                                posInPixel.y - scaleInPixel.y / 2,
                                scaleInPixel.x,
                                scaleInPixel.y
                        ),
                        src,
                        mPaintMat
                );
            }

            GL.PopMatrix();
            RenderTexture.active = active;

        }


        //使用默认UI材质
        public void SetDefaultCanvasMaterial()
        {
            // Uses the RawImage's own material as the canvas material, which binds the paint layer
            // to it.
            CanvasMaterial = this.GetComponent<RawImage>().material;
        }

        /// <summary>
        /// The style is stored for GetCanvasStyle; the clear branch bakes the result only when a
        /// canvas material exists and leaves the brush material unchanged.
        /// </summary>
        public void SetCanvasStyle(CanvasStyle style)
        {
            m_canvasStyle = style;
            if (style == CanvasStyle.drawn)
            {
                SetPaintBrushShader(PaintShader);
            }
            else if (style == CanvasStyle.clear)
            {
                SetTargetTexture("UI/Brush/none");
            }
        }

        public CanvasStyle GetCanvasStyle()
        {
            return m_canvasStyle;
        }

        //设置笔刷为name
        public void SetPaintBrushShader(string name)
        {
            Destroy(mPaintMat);
            mPaintMat = new Material(Shader.Find(name));
        }

        /// <summary>
        /// Returns true if at least one sampled point fell inside the collider, and marks the tile
        /// under each such point.
        /// </summary>
        public bool DrawPoint(Vector3 worldPos, Color color, Vector2 scale)
        {
            bool isCanvasArea = false;
            if (mIsBeginDraw && prevWorldPos != worldPos)
            {
                // Example: a move of 0.5 units with DrawStepDistance 1 gives 0.5 / 1 * 384 = 192
                // samples at t = 0 to 191/192; the end point isn't stamped here but becomes the
                // start (t = 0) of the next move.
                float stepCount = Vector2.Distance(worldPos, prevWorldPos) / DrawStepDistance * 384;       //系数越大插值的越细
                List<Vector2> worldPosInPixels = new List<Vector2>();
                for (int i = 0; i < stepCount; i++)
                {
                    Vector3 worldPosCur = Vector3.Lerp(prevWorldPos, worldPos, i / stepCount);

                    if (mCollider2D.OverlapPoint(worldPosCur))
                    {
                        // Adding the pivot offset measures from the rect's lower-left corner; with
                        // a 256x256 rect and pivot (0.5, 0.5), local (0, 0) becomes (128, 128).
                        Vector3 canvasTouchPos = transform.InverseTransformPoint(worldPosCur) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
                        // Tile lookup uses the y-up position taken before the flip below.
                        Vector3 posInTex = new Vector3(canvasTouchPos.x / TextureWith, canvasTouchPos.y / TextureHeigth);
                        // Flipped to match the top-down pixel matrix used by RenderToTexture.
                        canvasTouchPos.y = TextureHeigth - canvasTouchPos.y;
                        worldPosInPixels.Add(canvasTouchPos);
                        // Example on a 5x5 grid: posInTex (0.5, 0.95) gives column 2, row 4 and
                        // index 4 * 5 + 2 = 22.
                        int columnIndex = Mathf.Min((int)(posInTex.x / mTileLocationSize.x), mFillNumU - 1);
                        int rowIndex = (int)(posInTex.y / mTileLocationSize.y);
                        int index = rowIndex * mFillNumU + columnIndex;
                        // Only the upper end is checked; a point at the far right edge stays in
                        // the last column.
                        if (index < mFillSign.Length)
                        {
                            if (!mFillSign[index])
                            {
                                mFillSign[index] = true;
                                ++mCurFillCount;
                            }
                        }
                        isCanvasArea = true;
                    }

                }
                // prevWorldPos advances even when no sample hit the canvas, so the next segment
                // starts from here.
                RenderToTexture(mRenderTexture, PaintBrush, worldPosInPixels, color, scale);
                prevWorldPos = worldPos;
            }
            else
            {
                //计算出笔触在plane上的坐标 
                if (mCollider2D.OverlapPoint(worldPos))
                {
                    // Reached outside a stroke, or when the position hasn't moved, and then stamps
                    // just the one point.
                    Vector3 canvasTouchPos = transform.InverseTransformPoint(worldPos) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
                    Vector3 posInTex = new Vector3(canvasTouchPos.x / TextureWith, canvasTouchPos.y / TextureHeigth);
                    canvasTouchPos.y = TextureHeigth - canvasTouchPos.y;

                    int columnIndex = Mathf.Min((int)(posInTex.x / mTileLocationSize.x), mFillNumU - 1);
                    int rowIndex = (int)(posInTex.y / mTileLocationSize.y);
                    int index = rowIndex * mFillNumU + columnIndex;
                    if (index < mFillSign.Length)
                    {
                        if (!mFillSign[index])
                        {
                            mFillSign[index] = true;
                            ++mCurFillCount;
                        }
                    }

                    //在笔触处绘制 
                    RenderToTexture(mRenderTexture, PaintBrush, canvasTouchPos, color, scale);
                    isCanvasArea = true;
                }
            }

            return isCanvasArea;
        }

        //判断擦除度是否已经最终通过关卡
        public bool IsFinishDraw()
        {
            // Compares coverage with the FillRate field; the overload below takes the threshold
            // from the caller.
            Debug.Log("Draw Rate:" + (float)mCurFillCount / (mFillNumU * mFillNumV));
            // Fraction of marked tiles; example: 13 of 26 gives 0.5.
            return ((float)mCurFillCount / (float)(mFillNumU * mFillNumV)) >= FillRate;

        }

        /// <summary>
        /// Example: 20 of 25 tiles gives 0.8, which passes at passingRate 0.8.
        /// </summary>
        public bool IsFinishDraw(float passingRate)
        {
            Debug.Log("Draw Rate:" + (float)mCurFillCount / (mFillNumU * mFillNumV));
            return ((float)mCurFillCount / (float)(mFillNumU * mFillNumV)) >= passingRate;

        }

        //将纹理混合到目标纹理上透明度为０的部分渲染出目标纹理
        public void BlendToTarget()
        {
            // Only sets a shader flag; nothing is redrawn here.
            if (mCanvasMaterial != null)
            {
                mCanvasMaterial.SetFloat("_IsBlendToTarget", 1);
            }
        }

        //清除画布与进度表，会将底纹还原
        public void Clear()
        {
            // Resets both the layer and the coverage; ClearDrawRender only resets the layer, so
            // IsFinishDraw keeps the earlier progress.
            if (mRenderTexture)
            {
                ClearTexture(mRenderTexture, ClearColor);
            }
            if (mFillSign != null)
            {
                for (int index = 0; index < mFillSign.Length; index++)
                    mFillSign[index] = false;
            }
            mCurFillCount = 0;
        }

        //清除画布绘制层
        public void ClearDrawRender()
        {
            if (mRenderTexture)
            {
                ClearTexture(mRenderTexture, ClearColor);
            }
        }

        /// <summary>
        /// Bakes the current composition into a new Texture2D sized like the RawImage's texture,
        /// makes it the base image, then loads the given target into both the canvas and image
        /// materials; each call allocates a new Texture2D.
        /// </summary>
        public void SetTargetTexture(string path)
        {
            if (mUiTexture == null)
            {
                mUiTexture = this.GetComponent<RawImage>();
            }

            if (mCanvasMaterial != null)
            {
                Texture2D savedTexture = new Texture2D(mUiTexture.mainTexture.width, mUiTexture.mainTexture.height, TextureFormat.ARGB32, false);
                SaveResultToTexture(ref savedTexture);
                mUiTexture.material.SetTexture("_MainTex", savedTexture);
                mUiTexture.texture = savedTexture;
                var target_texture = MonoSingleton<DynamicAssetManager>.Instance.GetTexture(path, false, string.Empty);
                mCanvasMaterial.SetTexture("_TargetTex", target_texture as Texture);
                mUiTexture.material.SetTexture("_TargetTex", target_texture as Texture);

            }
        }

        /// <summary>
        /// Sets the same texture as _MainTex on both materials and as the RawImage texture.
        /// </summary>
        public void SetOriginTexture(string path)
        {
            if (mCanvasMaterial != null)
            {
                var tmp_texture = MonoSingleton<DynamicAssetManager>.Instance.GetTexture(path, false, string.Empty);
                mCanvasMaterial.SetTexture("_MainTex", tmp_texture as Texture);
                mUiTexture.material.SetTexture("_MainTex", tmp_texture as Texture);
                mUiTexture.texture = tmp_texture as Texture;
            }
        }

        /// <summary>
        /// Renders the canvas material's _MainTex through Custom/CanvasCleanEffectSave, with its
        /// target and draw textures, into a temporary target of the same size, then reads it back
        /// into the caller's texture.
        /// </summary>
        public void SaveResultToTexture(ref Texture2D savedTexture)
        {
            Material saveMat = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
            saveMat.SetTexture("_MainTex", mCanvasMaterial.GetTexture("_MainTex"));
            saveMat.SetTexture("_TargetTex", mCanvasMaterial.GetTexture("_TargetTex"));
            saveMat.SetTexture("_DrawTex", mCanvasMaterial.GetTexture("_DrawTex"));
            saveMat.SetFloat("_BeginDraw", 1);

            var mtTexture = mCanvasMaterial.GetTexture("_MainTex");
            RenderTexture pre_render_texture = RenderTexture.active;            //保存当前激活的渲染纹理
            RenderTexture temp_render_texture = RenderTexture.GetTemporary(mtTexture.width, mtTexture.height, 0, RenderTextureFormat.ARGB32);
            temp_render_texture.antiAliasing = 1;
            RenderTexture.active = temp_render_texture;

            GL.PushMatrix();
            GL.LoadPixelMatrix(0, temp_render_texture.width, temp_render_texture.height, 0);

            Graphics.DrawTexture(new Rect(0, 0, mtTexture.width, mtTexture.height), mtTexture, saveMat);

            GL.PopMatrix();
            Texture2D texture = savedTexture;
            // ReadPixels reads from the active target, so it runs before the previous target is
            // restored; Apply then uploads the pixels.
            texture.ReadPixels(new Rect(0, 0, temp_render_texture.width, temp_render_texture.height), 0, 0);//调用之前必须设置RenderTexture.active
            texture.Apply();
            RenderTexture.active = pre_render_texture;

            RenderTexture.ReleaseTemporary(temp_render_texture);
            Destroy(saveMat);
        }

        //当设置了变化插值距离后，需要先开始绘制、结束绘制后才能填充图像
        //开始绘制
        public void BeginDraw(Vector3 worldPos, Color color, Vector3 scale)
        {
            // Setting prevWorldPos to worldPos first makes this DrawPoint take the single-stamp
            // path; the Vector3 scale loses its z when passed on.
            mIsBeginDraw = true;
            prevWorldPos = worldPos;
            DrawPoint(worldPos, color, scale);
        }

        //结束绘制
        public void EndDraw()
        {
            // Later DrawPoint calls stamp single points without joining them to earlier ones.
            mIsBeginDraw = false;
        }
    }

/// <summary>
/// Runs in edit mode too, so inspector changes to m_scale reshape the collider while editing.
/// </summary>
[RequireComponent(typeof(PolygonCollider2D))]
[ExecuteInEditMode]
public class PolygonColliderScaler : MonoBehaviour
{
    /// <summary>
    /// A distance in collider-local units added along each vertex normal, not a multiplier.
    /// </summary>
    [SerializeField]
    [Range(0, 1)]
    float m_scale;
    PolygonCollider2D m_polygonCollider;
    /// <summary>
    /// ScalePath reads only the first pathCount entries, which are the paths captured by the first
    /// ScaleCollider call.
    /// </summary>
    List<Vector2[]> m_paths;
    /// <summary>
    /// Starts at 1.0 so Update reapplies the offset whenever the serialized m_scale differs from
    /// it.
    /// </summary>
    float m_currentScale = 1.0f;

    /// <summary>
    /// Write-only; applies the new offset at once.
    /// </summary>
    public float scale
    {
        set
        {
            m_scale = value;
            ScaleCollider();
        }
    }

    /// <summary>
    /// Captures the collider's current paths, then replaces each one with its offset version.
    /// </summary>
    void ScaleCollider()
    {
       for(int i=0; i<m_polygonCollider.pathCount; ++i)
       {
            m_paths.Add(m_polygonCollider.GetPath(i));
       }

        for (int i = 0; i < m_polygonCollider.pathCount; ++i)
        {
            m_polygonCollider.SetPath(i, ScalePath(m_scale, i));
        }
    }

    /// <summary>
    /// Applies the serialized offset as soon as the component wakes.
    /// </summary>
    private void Awake()
    {
        m_paths = new List<Vector2[]>();
        m_polygonCollider = GetComponent<PolygonCollider2D>();
        ScaleCollider();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Re-runs setup whenever m_paths hasn't been built yet.
        if (m_paths == null)
        {
            Awake();
        }
        if (m_scale != m_currentScale)
        {
            for (int i = 0; i < m_polygonCollider.pathCount; ++i)
            {
                m_polygonCollider.SetPath(i, ScalePath(m_scale, i));
            }
            m_currentScale = m_scale;
        }
    }

    /// <summary>
    /// Example: for the counter-clockwise square (0,0),(1,0),(1,1),(0,1), vertex (1,0) has
    /// neighbour midpoints (0.5,0) and (1,0.5), normal (0.707,-0.707), and at scale 0.1 moves to
    /// (1.071,-0.071), outward.
    /// </summary>
    Vector2[] ScalePath(float scale, int idx)
    {
        List<Vector2> scaledPath = new List<Vector2>();
        Vector2[] originalPath = m_paths[idx];
        for (int i = 0; i < originalPath.Length; ++i)
        {
            // Index wraps so the first vertex uses the last one as its previous neighbour.
            Vector2 previous = originalPath[((i - 1) < 0 ? originalPath.Length - 1 : (i - 1))];
            Vector2 current = originalPath[i];
            Vector2 next = originalPath[((i + 1) % originalPath.Length)];
            Vector2 avg1 = (previous + current) / 2;
            Vector2 avg2 = (current + next) / 2;
            float deltaX = avg2.x - avg1.x;
            float deltaY = avg2.y - avg1.y;
            // (dy, -dx) lies to the right of the path's direction, so it points outward for
            // counter-clockwise paths and inward for clockwise ones.
            Vector2 normal = new Vector2(deltaY, -deltaX).normalized;
            scaledPath.Add(current + normal * scale);
        }
        return scaledPath.ToArray();
    }

}
