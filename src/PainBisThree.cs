/*
 * Paints brush stamps into a render texture bound to a UI RawImage's material and tracks how much
 * of the area has been covered. Awake sizes everything from the RectTransform: the render texture,
 * a grid of coverage tiles and the brush material. DrawPoint turns a world position into pixel
 * coordinates and stamps the brush there, or along the line from the previous point while a stroke
 * is open. It also marks the tile under each stamp, so IsFinishDraw can compare the marked share
 * with a pass rate. Clear resets pixels and tiles, and SaveResultToTexture reads the composed
 * material output back into a Texture2D.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssetBundleBrowser.AssetBundlePacker;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(UnityEngine.UI.RawImage))]
public class PainBisThree : MonoBehaviour
{
    /// <summary>
    /// Stamp texture; when left empty, CreateNoneTexture loads a default one.
    /// </summary>
    public Texture PaintBrush;
    /// <summary>
    /// Awake replaces these inspector values with the RectTransform size, truncated to whole
    /// pixels.
    /// </summary>
    public int TextureWith = 256;
    public int TextureHeigth = 256;
    /// <summary>
    /// Side of one coverage tile in pixels. It must be positive, since 0 throws in
    /// CreateFilledSign, and at most each texture size, so that both tile counts are at least 1.
    /// </summary>
    public int FillTileSpace = 50;
    /// <summary>
    /// Pass rate for the parameterless IsFinishDraw; a value of 1 requires every tile.
    /// </summary>
    public float FillRate = 1;
    public string PaintShader = "LBShader/Draw Texture";
    public Color ClearColor = new Color(0, 0, 0, 0);
    /// <summary>
    /// DrawPoint divides its sample count by this, so larger values give fewer interpolated stamps
    /// per move.
    /// </summary>
    public int DrawStepDistance = 1;
    public Vector2 CanvasScale = Vector2.one;

    protected RenderTexture mRenderTexture;
    protected Texture mNoneTexture;
    protected Material mPaintMat;
    protected int mFillNumU = 0;
    protected int mFillNumV = 0;
    protected bool[] mFillSign;
    protected int mCurFillCount = 0;

    protected Material mCanvasMaterial;
    protected UnityEngine.UI.RawImage mUiTexture;
    protected BoxCollider2D mCollider2D;
    protected bool mIsBeginDraw = false;
    protected RectTransform rectTans;
    /// <summary>
    /// One tile's size as a fraction of the texture, used to turn texture coordinates into tile
    /// indices.
    /// </summary>
    protected Vector2 mTileLocationSize = new Vector2(0,0);

    /// <summary>
    /// World position where the open stroke last stopped; the next interpolated segment starts
    /// here.
    /// </summary>
    protected Vector3 prevWorldPos = Vector3.zero;
    private CanvasStyle m_canvasStyle = CanvasStyle.drawn;


    /// <summary>
    /// The value must not be null. Setting it binds the current render texture as _DrawTex, and
    /// CreateBoard repeats that binding, so a material set before Awake still ends up with the
    /// board.
    /// </summary>
    public Material CanvasMaterial
    {
        get { return mCanvasMaterial; }
        set
        {
            mCanvasMaterial = value;
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1.0f);
        }
    }

    void Awake()
    {
        // These are read first because the board and the tile grid are sized from them.
        TextureWith = (int)GetComponent<RectTransform>().rect.width;
        TextureHeigth = (int)GetComponent<RectTransform>().rect.height;
        CreateNoneTexture();
        CreateBoard();
        CreateFilledSign();
        SetPaintBrushShader(PaintShader);
        mUiTexture = GetComponent<UnityEngine.UI.RawImage>();
        mCollider2D = GetComponent<BoxCollider2D>();
        // Sizing the collider from the rect makes OverlapPoint in DrawPoint test points against
        // the rect's size.
        mCollider2D.size = GetComponent<RectTransform>().sizeDelta;

        if (mUiTexture.material != null)
        {
            // Copies the RawImage's texture into its material's _MainTex so the shader reads the
            // same image.
            mUiTexture.material.SetTexture("_MainTex", mUiTexture.mainTexture);
        }
        Debug.Log("candy canvas awake!!!");

        rectTans = this.transform.GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start()
    {
        // Runs after Awake has built the render texture, so the board starts in ClearColor with no
        // tiles marked.
        Clear();
    }

    void OnDestroy()
    {
        // The GPU memory is released before the object is destroyed. The paint material is
        // destroyed too, while the loaded textures are only dropped.
        if (mRenderTexture)
        {
            mRenderTexture.Release();
            GameObject.Destroy(mRenderTexture);
        }
        GameObject.Destroy(mPaintMat);
        mRenderTexture = null;
        mNoneTexture = null;
    }

    # region private method
    /// <summary>
    /// 创建填充标记矩阵
    /// </summary>
    protected void CreateFilledSign()
    {
        mFillNumU = TextureWith / FillTileSpace;
        mFillNumV = TextureHeigth / FillTileSpace;
        // One extra slot for indices just past the grid. Coverage is divided by the tile count,
        // so 25 tiles give a full-coverage ratio of 1.
        mFillSign = new bool[mFillNumU * mFillNumV + 1];
        for (int i = 0; i < mFillSign.Length; i++)
        {
            mFillSign[i] = false;
        }

        // Example: a 256 by 256 texture with FillTileSpace 50 gives 5 by 5 tiles, each 0.2 of the
        // texture wide and high.
        mTileLocationSize = new Vector2(1f / mFillNumU, 1f / mFillNumV);
    }

    protected void CreateNoneTexture()
    {
        // Each texture is loaded only when missing, so one assigned in the inspector is kept. A
        // failed load leaves it null.
        if (mNoneTexture == null)
        {
            UnityEngine.Object none_texture = ResourcesManager.LoadByRelativePath("Contents/P006_Biscuits/UI/Texture/none_texture_3.png");
            if (none_texture)
            {
                mNoneTexture = none_texture as Texture;
            }
        }

        if (PaintBrush == null)
        {
            UnityEngine.Object paint_brush = ResourcesManager.LoadByRelativePath("Contents/P006_Biscuits/UI/Texture/Brush_3.png");
            if (paint_brush)
            {
                PaintBrush = paint_brush as Texture;
            }
        }
    }

    protected void CreateBoard()
    {
        // Any canvas material that is already assigned gets this new texture bound below.
        mRenderTexture = new RenderTexture(TextureWith, TextureHeigth, 16, RenderTextureFormat.ARGB32);
        mRenderTexture.Create();

        if (mCanvasMaterial != null)
        {
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1.0f);
        }
    }

    /// <summary>
    /// Covers the whole target with the placeholder texture, drawn through the CoverDest shader
    /// tinted with color. A missing placeholder is logged and the pixels are left as they are. The
    /// temporary material is destroyed and the previously active render texture restored.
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
        RenderTexture oldActive = RenderTexture.active;
        RenderTexture.active = rtt;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, rtt.width, rtt.width, 0);
        Material mat = new Material(Shader.Find("LBShader/CoverDest"));
        mat.color = color;
        Graphics.DrawTexture(new Rect(0, 0, rtt.width, rtt.width), mNoneTexture, mat);
        GL.PopMatrix();
        GameObject.Destroy(mat);
        RenderTexture.active = oldActive;
    }

    protected void RenderToTexture(RenderTexture dest, Texture src, Vector2 posInPixel, Color color, Vector2 scale)
    {
        // The stamp rect is centred on the position and sized as scale times the brush's pixel
        // size. For example, a 32 by 32 brush at scale 0.5 covers 16 by 16 pixels starting at
        // (x-8, y-8).
        Vector2 finalScale = new Vector2(scale.x * src.width, scale.y * src.height);
        RenderTexture oldActive = RenderTexture.active;
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        // This pixel matrix puts y = 0 at the top, which is why DrawPoint flips y before stamping.
        GL.LoadPixelMatrix(0, dest.width, dest.height, 0);
        Graphics.DrawTexture(new Rect(posInPixel.x - finalScale.x / 2, posInPixel.y - finalScale.y / 2, finalScale.x, finalScale.y), src, mPaintMat);
        GL.PopMatrix();
        RenderTexture.active = oldActive;
    }

    /// <summary>
    /// Same stamp geometry as above, but the target and matrix are set up once for the whole list.
    /// </summary>
    protected void RenderToTexture(RenderTexture dest, Texture src, List<Vector2> posInPixelList, Color color, Vector2 scale)
    {
        Vector2 finalScale = new Vector2(scale.x * src.width, scale.y * src.height);
        RenderTexture oldActive = RenderTexture.active;
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, dest.width, dest.height, 0);
        foreach (var item in posInPixelList)
        {
            Graphics.DrawTexture(new Rect(item.x - finalScale.x / 2, item.y - finalScale.y / 2, finalScale.x, finalScale.y), src, mPaintMat);
        }
        GL.PopMatrix();
        RenderTexture.active = oldActive;
    }
    # endregion

    public void SetDefaultCanvasMaterial()
    {
        this.CanvasMaterial = GetComponent<UnityEngine.UI.RawImage>().material;
    }

    /// <summary>
    /// 设置画笔属性
    /// </summary>
    /// <param name="style"></param>
    public void SetCanvasStyle(CanvasStyle style)
    {
        this.m_canvasStyle = style;
        // The drawn style rebuilds the brush material from PaintShader. The clear style swaps the
        // target texture instead and keeps the current brush material.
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
        return this.m_canvasStyle;
    }

    /// <summary>
    /// 设置笔刷Shader
    /// </summary>
    public void SetPaintBrushShader(string name)
    {
        // The old material is destroyed before the new one replaces it, so repeated calls do not
        // accumulate materials.
        GameObject.Destroy(mPaintMat);
        mPaintMat = new Material(Shader.Find(name));
    }

    public enum CanvasStyle
    {
        drawn,
        clear
    }
    /// <summary>
    /// 开始绘画,这里必须时世界坐标系下的时间
    /// </summary>
    /// <param name="worldPos">世界坐标</param>
    public bool DrawPoint(Vector3 worldPos, Color color, Vector2 scale)
    {
        bool drawning = false;
        // An open stroke that moved is filled in between the two points. Otherwise a single point
        // is stamped if it lies inside the collider. That covers the first point of a stroke,
        // since BeginDraw sets prevWorldPos to it, and every call outside a stroke.
        if (mIsBeginDraw && prevWorldPos != worldPos)
        {
            // Vector2.Distance drops z. Example: a move of 0.5 units with DrawStepDistance 1 gives
            // step 192, so samples run for i = 0..191 at t = i/192. They start at prevWorldPos and
            // stop short of worldPos. A move in z only gives no samples but still updates
            // prevWorldPos.
            float step = Vector2.Distance(worldPos, prevWorldPos) / DrawStepDistance * 384;
            List<Vector2> posList = new List<Vector2>();
            for (int i = 0; i < step; i++)
            {
                //此处解决每帧移动距离过远时绘制的不足
                Vector3 midPoint = Vector3.Lerp(prevWorldPos, worldPos, i / step);
                //画笔是否点击
                if (mCollider2D.OverlapPoint(midPoint))
                {
                    // InverseTransformPoint gives coordinates relative to the pivot, and adding
                    // pivot times size moves the origin to the bottom-left corner. Example: pivot
                    // (0.5, 0.5) on a 256 by 256 rect maps local (0, 0) to (128, 128).
                    Vector3 posInPixel = transform.InverseTransformPoint(midPoint) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);

                    // The tile lookup uses y before the flip, with a bottom-up origin, while the
                    // stamp uses the flipped y.
                    Vector3 posInTex = new Vector3(posInPixel.x / TextureWith, posInPixel.y / TextureHeigth);
                    posInPixel.y = TextureHeigth - posInPixel.y;
                    posList.Add(posInPixel);
                    // Columns are clamped to the last one; rows are not, and the length check
                    // below keeps the index inside the array. Example with 5 by 5 tiles on 256
                    // pixels: (240, 60) gives posInTex (0.9375, 0.234), so column 4, row 1 and
                    // index 9.
                    int curFillX = Mathf.Min((int)(posInTex.x / mTileLocationSize.x), mFillNumU - 1);
                    int curFillY = (int)(posInTex.y / mTileLocationSize.y);
                    int tileIndex = curFillY * mFillNumU + curFillX;
                    // Each tile counts once, however often it is painted.
                    if ((tileIndex < mFillSign.Length) && !mFillSign[tileIndex])
                    {
                        mFillSign[tileIndex] = true;
                        mCurFillCount++;
                    }
                    drawning = true;
                }
            }
            // All samples of this move are stamped in one pass; an empty list draws nothing.
            RenderToTexture(mRenderTexture, PaintBrush, posList, color, scale);
            prevWorldPos = worldPos;
        }
        else if (mCollider2D.OverlapPoint(worldPos))
        {
            Vector3 posInPixel = transform.InverseTransformPoint(worldPos) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);

            //相对于纹理的位置
            Vector3 posInTex = new Vector3(posInPixel.x / TextureWith, posInPixel.y / TextureHeigth);
            posInPixel.y = TextureHeigth - posInPixel.y;
            int curFillX = Mathf.Min((int)(posInTex.x / mTileLocationSize.x), mFillNumU - 1);
            int curFillY = (int)(posInTex.y / mTileLocationSize.y);
            int tileIndex = curFillY * mFillNumU + curFillX;
            if ((tileIndex < mFillSign.Length) && !mFillSign[tileIndex])
            {
                mFillSign[tileIndex] = true;
                mCurFillCount++;
            }

            RenderToTexture(mRenderTexture, PaintBrush, posInPixel, color, scale);
            drawning = true;
        }
        return drawning;
    }

    /// <summary>
    /// 是否完成绘画(使用默认通过率)
    /// </summary>
    /// <returns></returns>
    public bool IsFinishDraw()
    {
        // Coverage is filled tiles divided by tile count, so with 25 tiles and 20 filled the rate
        // is 20/25 = 0.8.
        Debug.Log("Draw Rate:" + (float)mCurFillCount / (float)(mFillNumU * mFillNumV));
        return (float)mCurFillCount / (float)(mFillNumU * mFillNumV) >= FillRate;
    }

    /// <summary>
    /// 是否完成绘画 此方法为参数直接设置通过率
    /// </summary>
    /// <param name="passingRate">通过率</param>
    /// <returns></returns>
    public bool IsFinishDraw(float passingRate)
    {
        Debug.Log("Draw Rate:" + (float)mCurFillCount / (float)(mFillNumU * mFillNumV));
        // Same ratio as above, checked against a caller-given rate. Only Clear sets the count back
        // to zero, so ClearDrawRender does not lower it.
        return (float)mCurFillCount / (float)(mFillNumU * mFillNumV) >= passingRate;
    }

    /// <summary>
    /// 融会目标 必须先调用
    /// </summary>
    public void BlendToTarget()
    {
        // Only sets a shader flag; without a canvas material it does nothing.
        if (mCanvasMaterial != null)
        {
            mCanvasMaterial.SetFloat("_IsBlendToTarget", 1.0f);
        }
    }

    /// <summary>
    /// Resets pixels and coverage tiles together, so IsFinishDraw starts again from 0.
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
        // Clears pixels only; tile flags and mCurFillCount are kept.
        if (mRenderTexture)
        {
            ClearTexture(mRenderTexture, ClearColor);
        }
    }

    public void SetTargetTexture(string path)
    {
        if (mUiTexture == null)
        {
            mUiTexture = GetComponent<UnityEngine.UI.RawImage>();
        }



        // Without a canvas material the call does nothing, and the RawImage must have a texture.
        // The current result is first saved into a new texture of that size, which becomes the
        // RawImage's main texture. Only then is the new target loaded by path into _TargetTex of
        // both materials.
        if (mCanvasMaterial != null)
        {
            Texture2D tempTexture = new Texture2D(mUiTexture.mainTexture.width, mUiTexture.mainTexture.height, TextureFormat.ARGB32, false);

            SaveResultToTexture(ref tempTexture);
            mUiTexture.material.SetTexture("_MainTex", tempTexture);
            mUiTexture.texture = tempTexture;

            UnityEngine.Object texture = MonoSingleton<DynamicAssetManager>.Instance.GetTexture(path);

            mCanvasMaterial.SetTexture("_TargetTex", texture as Texture);
            mUiTexture.material.SetTexture("_TargetTex", texture as Texture);
        }
    }

    public void SetOriginTexture(string path)
    {
        // Loads by path and sets the result as main texture on both materials and the RawImage. It
        // relies on Awake having set mUiTexture.
        if (mCanvasMaterial != null)
        {
            UnityEngine.Object texture = MonoSingleton<DynamicAssetManager>.Instance.GetTexture(path);
            mCanvasMaterial.SetTexture("_MainTex", texture as Texture);
            mUiTexture.material.SetTexture("_MainTex", texture as Texture);
            mUiTexture.texture = texture as Texture;
        }
    }

    public void SaveResultToTexture(ref Texture2D savedTexture)
    {
        // Needs a canvas material. The temporary material composes the main, target and draw
        // textures through the save shader into a temporary render texture the size of the main
        // texture.
        Material mat = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
        mat.SetTexture("_MainTex", mCanvasMaterial.GetTexture("_MainTex"));
        mat.SetTexture("_TargetTex", mCanvasMaterial.GetTexture("_TargetTex"));
        mat.SetTexture("_DrawTex", mCanvasMaterial.GetTexture("_DrawTex"));

        mat.SetFloat("_BeginDraw", 1.0f);

        Texture sourceTexture = mCanvasMaterial.GetTexture("_MainTex");
        RenderTexture oldActive = RenderTexture.active; // 保存当前的RenderTextture

        RenderTexture tempTexture = RenderTexture.GetTemporary(sourceTexture.width, sourceTexture.height, 0, RenderTextureFormat.ARGB32);
        tempTexture.antiAliasing = 1;
        RenderTexture.active = tempTexture; // 绘制到此RenderTexture

        GL.PushMatrix();
        GL.LoadPixelMatrix(0, tempTexture.width, tempTexture.height, 0);
        Graphics.DrawTexture(new Rect(0, 0, sourceTexture.width, sourceTexture.height), sourceTexture, mat);
        GL.PopMatrix();

        Texture2D saveTex = savedTexture;
        // ReadPixels copies from the active render texture, which is why the temporary one was
        // made active first. savedTexture must be at least that size. Apply uploads the pixels;
        // then the old active texture is restored and the temporaries are released.
        saveTex.ReadPixels(new Rect(0, 0, tempTexture.width, tempTexture.height), 0, 0);
        saveTex.Apply();

        RenderTexture.active = oldActive;
        RenderTexture.ReleaseTemporary(tempTexture);
        GameObject.Destroy(mat);
    }

    /// <summary>
    /// 开始绘制
    /// </summary>
    /// <param name="worldPos"></param>
    public void BeginDraw(Vector3 worldPos, Color color, Vector3 scale)
    {
        // Because prevWorldPos equals the point, DrawPoint takes its single-point branch, so the
        // stroke starts with one stamp instead of a line from an old position.
        mIsBeginDraw = true;
        prevWorldPos = worldPos;
        DrawPoint(worldPos, color, scale);
    }

    /// <summary>
    /// 结束绘制
    /// </summary>
    public void EndDraw()
    {
        // Later DrawPoint calls stamp single points only, so the next BeginDraw does not connect
        // to this stroke.
        mIsBeginDraw = false;
    }
}
