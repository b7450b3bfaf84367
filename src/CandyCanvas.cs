/*
 * Lets the user paint or erase on a UI image by stamping a brush texture into an offscreen render
 * texture sized to the RectTransform, and tracks how much of the image has been touched on a
 * coarse tile grid. Awake reads the rect size first, because the render texture and the grid are
 * both built from it. It then loads the fallback and brush textures and creates the brush
 * material. Callers run BeginDraw, then DrawPoint for each pointer move, then EndDraw. DrawPoint
 * turns world positions into texture pixels, stamps the brush and marks tiles, and IsFinishDraw
 * compares the marked share against a rate. The canvas material reads the render texture as
 * _DrawTex, and SaveResultToTexture bakes that material's output into a Texture2D.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AssetBundleBrowser.AssetBundlePacker;

/// <summary>
/// 擦除画布, 支持刷子颜色, 刷子大小的设置
/// </summary>

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(RawImage))]
public class CandyCanvas : MonoBehaviour
{
    public enum CanvasStyle
    {
        drawn = 0,      //默认是涂画风格
        clear = 1,      //擦除风格 
    }
    /// <summary>
    /// Offscreen paint layer in ARGB32 at the rect's size; brush stamps accumulate here, materials
    /// read it as _DrawTex, and OnDestroy releases it.
    /// </summary>
    protected RenderTexture mRenderTexture = null;
    /// <summary>
    /// Drawn over the whole render texture when clearing; without it ClearTexture logs an error and
    /// leaves the layer as it is.
    /// </summary>
    protected Texture mNoneTexture = null;
    /// <summary>
    /// Material used for every brush stamp; its color is overwritten with the stroke color before
    /// each draw, and SetPaintBrushShader replaces it.
    /// </summary>
    protected Material mPaintMat = null;
    protected Vector2 mTileLocationSize = new Vector2(0,0);         //填充数组的块大小  范围[0,1]
    protected int mFillNumU, mFillNumV;     //希望将目标贴图分解成小块 ， 用来检测完成擦除度

    /// <summary>
    /// One flag per coverage tile, set the first time any drawn point lands in it; mCurFillCount
    /// counts the set flags so the rate needs no rescan.
    /// </summary>
    protected bool[] mFillSign = null;      
    protected int mCurFillCount = 0;
  
    /// <summary>
    /// Last world position drawn in the current stroke; DrawPoint interpolates from here to the new
    /// position.
    /// </summary>
    protected Vector3 prevWorldPos = Vector3.zero;
    protected Material mCanvasMaterial;

    protected RawImage mUiTexture;
    protected BoxCollider2D mCollider2D = null;

    /// <summary>
    /// True between BeginDraw and EndDraw; only then does DrawPoint fill the gap between successive
    /// positions.
    /// </summary>
    protected bool mIsBeginDraw = false;

    protected RectTransform rectTans = null;

    private CanvasStyle m_canvasStyle;  //画布的风格

    /// <summary>
    /// Overwritten in Awake with the RectTransform size, so the inspector values stop mattering
    /// once the component wakes.
    /// </summary>
    public int TextureWith = 256;
    public int TextureHeigth = 256;
    public int FillTileSpace = 50;              //希望将目标贴图分解成小块 ， 用来检测完成擦除度
    public float FillRate = 1.0f;               //填充完成比率
    public string PaintShader = "LBShader/Draw Texture";        //着色器
    public Texture PaintBrush;                  //画笔
    public Color ClearColor = new Color(0, 0, 0, 0);
    /// <summary>
    /// Divides the interpolation step count in DrawPoint, so a larger value gives fewer stamps
    /// along a segment.
    /// </summary>
    public int DrawStepDistance = 1;            //绘画连线时 每一个点的间隔
    public Vector2 CanvasScale = Vector2.one;   //画布对应的纹理缩放
    /// <summary>
    /// Assigning binds the render texture as _DrawTex and sets _BeginDraw to 1, so the value must
    /// not be null.
    /// </summary>
    public Material CanvasMaterial
    {
        get { return mCanvasMaterial; }
        set
        {
            mCanvasMaterial = value;
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1);
        }

    }
    /// <summary>
    /// SetPaintBrushShader must run before any draw, because RenderToTexture sets the color on
    /// mPaintMat. The collider is resized to the rect's sizeDelta so OverlapPoint hit tests match
    /// that size.
    /// </summary>
    private void Awake()
    {
        TextureWith = (int)GetComponent<RectTransform>().rect.width; 
        TextureHeigth = (int)GetComponent<RectTransform>().rect.height; 
        CreateNoneTexture();
        CreateBoard();
        CreateFilledSign();
        SetPaintBrushShader(PaintShader);
        mUiTexture = GetComponent<RawImage>();
        mCollider2D = GetComponent<BoxCollider2D>();
        mCollider2D.size = GetComponent<RectTransform>().sizeDelta;
        if(mUiTexture.material != null)
        {
            mUiTexture.material.SetTexture("_MainTex", mUiTexture.mainTexture);
        }
        Debug.Log("candy canvas awake!!!");
        rectTans = transform.GetComponent<RectTransform>();
    }
    // Use this for initialization
    void Start () {
        // Runs after Awake has built the render texture, filling it with ClearColor and zeroing
        // coverage before the first stroke.
        Clear();
    }

    /// <summary>
    /// The render texture and brush material are created here, so both are destroyed; the loaded
    /// fallback texture is only dropped, not destroyed.
    /// </summary>
    private void OnDestroy()
    {
        if (mRenderTexture)
        {
            mRenderTexture.Release();
            Destroy(mRenderTexture);
        }
        Object.Destroy(mPaintMat);
        mRenderTexture = null;
        mNoneTexture = null;
    }
    /// <summary>
    /// Tile counts come from integer division, but each tile's size is stored as a fraction of the
    /// texture, so the grid spans the whole texture. Example: 256 by 256 with FillTileSpace 50
    /// gives 5 by 5 tiles of 0.2 each, about 51.2 pixels, and 26 flags.
    /// </summary>
    protected void CreateFilledSign()
    {
        mFillNumU = TextureWith / FillTileSpace;
        mFillNumV = TextureHeigth / FillTileSpace;
        // One extra slot holds edge hits; the finish rate counts the tiles only.
        mFillSign = new bool[mFillNumU * mFillNumV + 1];
        for (int i = 0; i < mFillSign.Length; i++)
        {
            mFillSign[i] = false;
        }
        mTileLocationSize = new Vector2(1.0f / mFillNumU, 1.0f / mFillNumV);
    }

    /// <summary>
    /// Each load is skipped when its field is already set, so a later call retries only what is
    /// still missing; PaintBrush is loaded only if none was assigned.
    /// </summary>
    protected void CreateNoneTexture()
    {
        if (mNoneTexture == null)
        {
            UnityEngine.Object noneTexObj = ResourcesManager.LoadByRelativePath("Contents/P002_Pizza/UI/Texture/none_texture.png");
            if (noneTexObj)
            {
                mNoneTexture = noneTexObj as Texture;
            }
        }
        if (PaintBrush == null )
        {
           UnityEngine.Object paintBursh = ResourcesManager.LoadByRelativePath("Contents/P002_Pizza/UI/Texture/Brush.png");
            if (paintBursh)
            {
                PaintBrush = paintBursh as Texture;
            }
        }
    }
    /// <summary>
    /// The canvas material is bound only if one was already assigned; otherwise the CanvasMaterial
    /// setter binds the texture later.
    /// </summary>
    protected void CreateBoard()
    {
        mRenderTexture = new RenderTexture(TextureWith, TextureHeigth, 16, RenderTextureFormat.ARGB32);
        mRenderTexture.Create();
        if (mCanvasMaterial != null)
        {
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1);
        }

    }
    /// <summary>
    /// Retries the fallback load once before giving up. It saves and restores RenderTexture.active
    /// and the GL matrix, so clearing leaves the caller's render state unchanged.
    /// </summary>
    protected void ClearTexture(RenderTexture rtt, Color color)
    {
        if (mNoneTexture == null)
        {
            CreateNoneTexture();
        }
        if (mNoneTexture == null)
        {
            Debug.LogError("candy canvas, ClearTexture faild, because mNoneTexutre is null");
            return;
        }

        RenderTexture oldActiveRender = RenderTexture.active;
        RenderTexture.active = rtt;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, rtt.width, rtt.width, 0);

        // A new material is built on every clear and destroyed once drawn.
        Material m = new Material(Shader.Find("LBShader/CoverDest"));
        m.color = color;
        Graphics.DrawTexture(new Rect(0, 0, rtt.width, rtt.width), mNoneTexture, m);
        GL.PopMatrix();
        Object.Destroy(m);
        RenderTexture.active = oldActiveRender;
    }
    /// <summary>
    /// Stamps one brush centered on a pixel position. The pixel matrix puts y = 0 at the top of the
    /// render texture, which is why DrawPoint flips y first. Example: a 64-pixel brush at scale 0.5
    /// covers a 32-pixel square starting 16 pixels left of and above posInPixel.
    /// </summary>
    protected void RenderToTexture(RenderTexture dest, Texture src, Vector2 posInPixel, Color color ,Vector2 scale)
    {
        Vector2 s;
        s.x = scale.x * src.width;
        s.y = scale.y * src.height;
        RenderTexture oldActiveRender = RenderTexture.active;
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, dest.width, dest.height, 0);
        Graphics.DrawTexture(new Rect(posInPixel.x - s.x / 2, posInPixel.y - s.y / 2, s.x, s.y), src, mPaintMat);
        GL.PopMatrix();
        RenderTexture.active = oldActiveRender;
    }
    /// <summary>
    /// Same stamping as the single-point overload, but the target and matrix are set once for the
    /// whole list; an empty list leaves the texture as it is.
    /// </summary>
    protected void RenderToTexture(RenderTexture dest, Texture src, List<Vector2> posInPixelList, Color color, Vector2 scale)
    {
        Vector2 s;
        s.x = scale.x * src.width;
        s.y = scale.y * src.height;
        RenderTexture oldActiveRender = RenderTexture.active;
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, dest.width, dest.height, 0);
        foreach (var posInPixel in posInPixelList)
        {
            Graphics.DrawTexture(new Rect(posInPixel.x - s.x / 2, posInPixel.y - s.y / 2, s.x, s.y), src, mPaintMat);
        }
        GL.PopMatrix();
        RenderTexture.active = oldActiveRender;
    }
    /// <summary>
    /// Uses the RawImage's own material as the canvas material, which also binds the render texture
    /// to it.
    /// </summary>
    public void SetDefaultCanvasMaterial()
    {
        CanvasMaterial = GetComponent<RawImage>().material;
    }
    /// <summary>
    /// The drawn style rebuilds the brush material from PaintShader. The clear style bakes the
    /// current result and loads a new target through SetTargetTexture, which does nothing without a
    /// canvas material.
    /// </summary>
    public void SetCanvasStyle(CanvasStyle style)
    {
        m_canvasStyle = style;
        if(style == CanvasStyle.drawn)
        {
            SetPaintBrushShader(PaintShader);
        }
        else if(style == CanvasStyle.clear)
        {
            SetTargetTexture("UI/Brush/none");
        }
    }

    public CanvasStyle GetCanvasStyle()
    {
        return m_canvasStyle;
    }

    /// <summary>
    /// The old material is destroyed before a new one is built from the shader found by name.
    /// </summary>
    public void SetPaintBrushShader(string name)
    {
        Object.Destroy(mPaintMat);
        mPaintMat = new Material(Shader.Find(name));
    }

    /// <summary>
    /// Returns true if any point fell inside the collider. During a stroke where the position has
    /// moved, it walks from prevWorldPos to worldPos and stamps every interpolated point inside the
    /// collider in one batch; otherwise it stamps only worldPos. Example: a move of 0.05 units with
    /// DrawStepDistance 1 gives stepCount 19.2, so i runs 0 to 19 at t = i / 19.2 and stops short
    /// of worldPos. worldPos then starts the next segment.
    /// </summary>
    public bool DrawPoint(Vector3 worldPos, Color color, Vector2 scale)
    {
        bool hasDraw = false;
        if (mIsBeginDraw && prevWorldPos != worldPos)   //有上一个目标点 做插值操作
        {
            float stepCount = Vector2.Distance(worldPos, prevWorldPos) / DrawStepDistance * 384f;
            List<Vector2> drawPixelPositions = new List<Vector2>();
            for (int i = 0; i < stepCount; i++)
            {
                Vector3 p = Vector3.Lerp(prevWorldPos, worldPos, i / stepCount);
                if (mCollider2D.OverlapPoint(p))
                {
                    // Shifting by pivot times size moves the origin to the rect's bottom-left
                    // corner, so x and y run from 0 to the rect's width and height.
                    Vector3 localPos = transform.InverseTransformPoint(p) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
                    // Tile ratios are taken here, before the Y flip, so coverage is counted from
                    // the bottom.
                    Vector3 localPosPer = new Vector3(localPos.x / TextureWith, localPos.y / TextureHeigth);      //计算比例坐标

                    localPos.y = TextureHeigth - localPos.y;        //RT底图是上下左右反转
                    drawPixelPositions.Add(localPos);

                    // Example on a 5 by 5 grid of a 256-pixel texture: local (130, 60) gives
                    // ratios 0.508 and 0.234, so u = 2, v = 1 and index 7.
                    int u = Mathf.Min((int)(localPosPer.x / mTileLocationSize.x), mFillNumU - 1);
                    int v = (int)(localPosPer.y / mTileLocationSize.y);
                    // Row-major tile index. A point on the far right edge stays in the last
                    // column; one on the top edge yields v == mFillNumV, which is why mFillSign
                    // has one spare slot and the index is range-checked.
                    int index = v * mFillNumU + u;
                    if (index < mFillSign.Length)
                    {
                        if (mFillSign[index] == false)
                        {
                            mFillSign[index] = true;
                            mCurFillCount++;
                        }
                    }
                    hasDraw = true;
                }
            }
            // Runs even when no point was inside, with an empty list, and prevWorldPos advances
            // either way.
            RenderToTexture(mRenderTexture, PaintBrush, drawPixelPositions, color, scale);
            prevWorldPos = worldPos;
        }
        else if (mCollider2D.OverlapPoint(worldPos))
        { 
                // Reached when not in a stroke or when the position has not moved, as on the first
                // call from BeginDraw; the single point gets the same tile marking as above.
                Vector3 localPos = transform.InverseTransformPoint(worldPos) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
                Vector3 localPosPer = new Vector3(localPos.x / TextureWith, localPos.y / TextureHeigth);
                localPos.y = TextureHeigth - localPos.y;        //RT底图是上下左右反转

                int u = Mathf.Min((int)(localPosPer.x / mTileLocationSize.x), mFillNumU - 1);
                int v = (int)(localPosPer.y / mTileLocationSize.y);
                int index = v * mFillNumU + u;
                if (index < mFillSign.Length)
                {
                    if (mFillSign[index] == false)
                    {
                        mFillSign[index] = true;
                        mCurFillCount++;
                    }
                }
                RenderToTexture(mRenderTexture, PaintBrush, localPos, color, scale);
                hasDraw = true;
        }
        return hasDraw;
    }
    /// <summary>
    /// The count must reach FillRate times the tile count, and the spare slot is not part of that
    /// tile count.
    /// </summary>
    public bool IsFinishDraw()
    {
        Debug.Log("Draw Rate:" + (float)mCurFillCount / (float)(mFillNumU * mFillNumV));
        // The ratio of covered tiles to all tiles.
        return (float)mCurFillCount / (float)(mFillNumU * mFillNumV) >= FillRate;
    }

    /// <summary>
    /// Same test, with a caller-given rate in place of FillRate.
    /// </summary>
    public bool IsFinishDraw(float passingRate)
    {
        Debug.Log("Draw Rate:" + (float)mCurFillCount / (float)(mFillNumU * mFillNumV));
        return (float)mCurFillCount / (float)(mFillNumU * mFillNumV) >= passingRate;
    }
    /// <summary>
    /// With no canvas material assigned, nothing happens.
    /// </summary>
    public void BlendToTarget()
    {
        if (mCanvasMaterial != null)
        {
            mCanvasMaterial.SetFloat("_IsBlendToTarget", 1.0f);
        }
    }
    /// <summary>
    /// Resets both the paint layer and the coverage flags; ClearDrawRender below resets only the
    /// layer, so IsFinishDraw results are kept.
    /// </summary>
    public void Clear()
    {
        if (mRenderTexture)
        {
            ClearTexture(mRenderTexture, ClearColor);
        }
        if (mFillSign != null)
        {
            for (int i = 0; i < mFillSign.Length; i++)
            {
                mFillSign[i] = false;
            }
        }
        mCurFillCount = 0;
    }

    public void ClearDrawRender()
    {
        if (mRenderTexture)
        {
            ClearTexture(mRenderTexture, ClearColor);
        }
    }

    /// <summary>
    /// Bakes the current result into a new texture sized like the RawImage's main texture and shows
    /// it as the new base. It then loads the texture at path as _TargetTex on both the canvas
    /// material and the RawImage material. Without a canvas material nothing happens.
    /// </summary>
    public void SetTargetTexture(string path)
    {
        if (mUiTexture == null)
        {
            mUiTexture = GetComponent<RawImage>();
        }
        if (mCanvasMaterial != null)
        {
            Texture2D savedTex = new Texture2D(mUiTexture.mainTexture.width, mUiTexture.mainTexture.height, TextureFormat.ARGB32, false);
            SaveResultToTexture(ref savedTex);
            mUiTexture.material.SetTexture("_MainTex", savedTex);
            mUiTexture.texture = savedTex;

            Object texObj = ResourcesManager.LoadByRelativePath(path);
            mCanvasMaterial.SetTexture("_TargetTex", texObj as Texture);
            mUiTexture.material.SetTexture("_TargetTex", texObj as Texture);    //擦出对象贴图的方式  目前用的方式有问题， 透明区域很多颗粒感特别严重
        }


    }
    /// <summary>
    /// Makes the loaded texture the base image for both materials and the RawImage; this is skipped
    /// without a canvas material.
    /// </summary>
    public void SetOriginTexture(string path)
    {
        if (mCanvasMaterial != null)
        {
            Object texObj = ResourcesManager.LoadByRelativePath(path);
            mCanvasMaterial.SetTexture("_MainTex", texObj as Texture);
            mUiTexture.material.SetTexture("_MainTex", texObj as Texture);
            mUiTexture.texture = texObj as Texture;
        }

    }
    /// <summary>
    /// Copies the canvas material's three textures into a separate save material and draws _MainTex
    /// through it into a temporary render texture of the same size. It then reads those pixels into
    /// the caller's savedTexture and uploads them with Apply. A canvas material with _MainTex set
    /// is required.
    /// </summary>
    public void SaveResultToTexture(ref Texture2D savedTexture)     //执行保存结果操作会 形成一种图片渲染， 导致读取出来到图的盒子地方黑色
    {
        Material drawSaveMat = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
        drawSaveMat.SetTexture("_MainTex", mCanvasMaterial.GetTexture("_MainTex"));
        drawSaveMat.SetTexture("_TargetTex", mCanvasMaterial.GetTexture("_TargetTex"));
        drawSaveMat.SetTexture("_DrawTex", mCanvasMaterial.GetTexture("_DrawTex"));
        drawSaveMat.SetFloat("_BeginDraw", 1);


        Texture effectTex = mCanvasMaterial.GetTexture("_MainTex");

        RenderTexture oldActiveRender = RenderTexture.active;
        // Pooled texture, returned with ReleaseTemporary once its pixels have been read.
        RenderTexture finalTex = RenderTexture.GetTemporary(effectTex.width, effectTex.height, 0, RenderTextureFormat.ARGB32);
        finalTex.antiAliasing = 1;

        RenderTexture.active = finalTex;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, finalTex.width, finalTex.height, 0);
        Graphics.DrawTexture(new Rect(0, 0, effectTex.width, effectTex.height), effectTex, drawSaveMat);
        GL.PopMatrix();

        Texture2D temSavedTex = savedTexture;
        temSavedTex.ReadPixels(new Rect(0, 0, finalTex.width, finalTex.height), 0, 0);
        temSavedTex.Apply();
        RenderTexture.active = oldActiveRender;

        RenderTexture.ReleaseTemporary(finalTex);
        Object.Destroy(drawSaveMat);
    }
    /// <summary>
    /// prevWorldPos is set to worldPos before drawing, so DrawPoint sees no movement and stamps a
    /// single point; later calls interpolate from there. The z of scale is dropped.
    /// </summary>
    public void BeginDraw(Vector3 worldPos, Color color, Vector3 scale)
    {
        mIsBeginDraw = true;
        prevWorldPos = worldPos;
        DrawPoint(worldPos, color, new Vector2(scale.x, scale.y));
    }
    /// <summary>
    /// After this, DrawPoint stamps isolated points without interpolation until the next BeginDraw.
    /// </summary>
    public void EndDraw()
    {
        mIsBeginDraw = false;
    }
}
