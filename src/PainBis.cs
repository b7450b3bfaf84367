/*
 * Paints brush dabs into a RenderTexture sized to the UI rect, and tracks how much of the rect has
 * been covered. Awake builds the render texture, the tile grid and the brush material, and Start
 * clears both. BeginDraw records the first world position. Each DrawPoint call then stamps dabs
 * along the segment from the previous position: it converts world points through the collider and
 * RectTransform into texture pixels and marks the grid tile each dab lands in. EndDraw stops the
 * joining of segments. The canvas material reads the painted texture as _DrawTex, and IsFinishDraw
 * compares the share of marked tiles with a rate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(RawImage))]
public class PainBis : MonoBehaviour
{
    public enum CanvasStyle
    {
        drawn,
        clear
    }

    public int TextureWith = 256;
    public int TextureHeigth = 256;
    public int FillTileSpace = 50;
    public float FillRate = 1;
    public string PaintShader = "ZenteDex/Draw Texture";
    public Color ClearColor = new Color(0, 0, 0, 0);
    public int DrawStepDistance = 1;//道具之间的距离
    public Vector2 CanvasScale = Vector2.one;
    public Texture PaintBrush;

    protected Vector2 mTileLocationSize = new Vector2(0, 0);//每个tile占用的长度
    /// <summary>
    /// Last point reached while a stroke is active; DrawPoint interpolates from here and then moves
    /// it to the new point.
    /// </summary>
    protected Vector3 prevWorldPos = Vector3.zero;
    protected RenderTexture mRenderTexture = null;
    /// <summary>
    /// Image that ClearTexture stretches over the render texture; it is loaded on demand.
    /// </summary>
    protected Texture mNoneTexture = null;
    protected Material mPaintMat = null;
    protected int mFillNumU = 0;
    protected int mFillNumV = 0;
    /// <summary>
    /// One flag per grid tile, row by row from the bottom of the rect, plus one spare; a flag is
    /// set at most once until Clear resets it.
    /// </summary>
    protected bool[] mFillSign = null;
    /// <summary>
    /// Number of flags set since the last Clear; between Clears it only grows, as DrawPoint marks
    /// new slots.
    /// </summary>
    protected int mCurFillCount = 0;
    protected Material mCanvasMaterial = null;
    protected RawImage mUiTexture = null;
    protected BoxCollider2D mCollider2D = null;
    /// <summary>
    /// Set by BeginDraw and cleared by EndDraw; while false, each DrawPoint call stamps a single
    /// dab.
    /// </summary>
    protected bool mIsBeginDraw = false;
    protected RectTransform rectTans = null;
    private CanvasStyle m_canvasStyle = CanvasStyle.drawn;

    public Material CanvasMaterial
    {
        get
        {
            return mCanvasMaterial;
        }

        // Binds the current render texture to the assigned material, so a material assigned after
        // Awake still gets the painted layer; the value is used at once and must not be null.
        set
        {
            mCanvasMaterial = value;
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1.0f);
        }
    }


    private void Awake()
    {
        // The rect size is read first because CreateBoard and CreateFilledSign size the render
        // texture and the tile grid from it.
        TextureWith = (int)GetComponent<RectTransform>().rect.width;
        TextureHeigth = (int)GetComponent<RectTransform>().rect.height;
        CreateNoneTexture();
        CreateBoard();
        CreateFilledSign();
        SetPaintBrushShader(PaintShader);
        mUiTexture = GetComponent<RawImage>();
        mCollider2D = GetComponent<BoxCollider2D>();
        mCollider2D.size = GetComponent<RectTransform>().sizeDelta;
        if (mUiTexture.material != null)
        {
            mUiTexture.material.SetTexture("_MainTex", mUiTexture.mainTexture);
        }
        Debug.Log("candy canvas awake!!!");
        rectTans = transform.GetComponent<RectTransform>();
    }

    private void Start()
    {
        // Wipes the render texture to ClearColor and resets the tile flags, so a fresh canvas
        // begins empty.
        Clear();
    }

    private void OnDestroy()
    {
        // Only the render texture and brush material created by this component are destroyed; the
        // loaded clear image is just dropped.
        if (mRenderTexture)
        {
            mRenderTexture.Release();
            Destroy(mRenderTexture);
        }
        Destroy(mPaintMat);
        mRenderTexture = null;
        mNoneTexture = null;
    }

    protected void CreateFilledSign()
    {
        // Integer division drops the remainder, but the tile size below is a fraction of the whole
        // rect, so tiles stretch to cover it: 256 wide with FillTileSpace 50 gives 5 columns, each
        // 0.2 of the width, about 51.2 pixels.
        mFillNumU = TextureWith / FillTileSpace;
        mFillNumV = TextureHeigth / FillTileSpace;
        // The extra slot takes indices that land just past the grid; IsFinishDraw counts the
        // tiles only.
        mFillSign = new bool[mFillNumU * mFillNumV + 1];
        for (int i = 0; i < mFillSign.Length; i++)
        {
            mFillSign[i] = false;
        }
        mTileLocationSize = new Vector2(1.0f / mFillNumU, 1.0f / mFillNumV);
    }

    protected void CreateNoneTexture()
    {
        // The clear image and a default brush are loaded only when none is set, so a brush
        // assigned in the inspector is kept.
        if (mNoneTexture == null)
        {
            var noneTexObj = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath("Contents/P006_Biscuits/UI/Texture/none_texture_1.png");
            if (noneTexObj)
            {
                mNoneTexture = noneTexObj as Texture;
            }
        }

        if (PaintBrush == null)
        {
            var brush = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath("Contents/P006_Biscuits/UI/Texture/Brush_1.png");
            if (brush)
            {
                PaintBrush = brush as Texture;
            }
        }
    }
    protected void CreateBoard()
    {
        mRenderTexture = new RenderTexture(TextureWith, TextureHeigth, 16, RenderTextureFormat.ARGB32);
        mRenderTexture.Create();

        // Usually no canvas material exists yet in Awake, and the CanvasMaterial setter does this
        // binding later.
        if (mCanvasMaterial != null)
        {
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1.0f);
        }
    }

    protected void ClearTexture(RenderTexture rtt, Color color)
    {
        // Retries the load once; without the image nothing is cleared and the method returns after
        // logging an error.
        if (mNoneTexture == null)
        {
            CreateNoneTexture();
        }
        if (mNoneTexture == null)
        {
            Debug.LogError("candy canvas, ClearTexture faild, because mNoneTexutre is null");
            return;
        }
        // The active render target is saved and restored so that this draw does not redirect other
        // rendering.
        RenderTexture oldActive = RenderTexture.active;
        RenderTexture.active = rtt;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, rtt.width, rtt.width, 0);


        // A temporary material tints the cover draw with the requested colour and is destroyed
        // right after the draw.
        Material mat = new Material(Shader.Find("ZenteDex/CoverDest"));
        mat.color = color;
        Graphics.DrawTexture(new Rect(0, 0, rtt.width, rtt.width), mNoneTexture, mat);
        GL.PopMatrix();
        Destroy(mat);
        RenderTexture.active = oldActive;
    }
    protected void RenderToTexture(RenderTexture dest, Texture src, Vector2 posInPixel, Color color, Vector2 scale)
    {
        Vector2 brushSize = new Vector2();//笔刷效果的像素大小，此处会根据brushSize做缩放
        brushSize.x = scale.x * src.width;
        brushSize.y = scale.y * src.height;

        RenderTexture oldActive = RenderTexture.active;

        // The tint stays set on mPaintMat after the call.
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, dest.width, dest.height, 0);
        // Example: a 64x64 brush at scale (0.5, 0.5) gives a 32x32 rect from (x-16, y-16), centred
        // on the point; the pixel matrix puts y = 0 at the top, which is why DrawPoint flips y.
        Graphics.DrawTexture(new Rect(posInPixel.x - brushSize.x / 2, posInPixel.y - brushSize.y / 2, brushSize.x, brushSize.y), src, mPaintMat);
        GL.PopMatrix();
        RenderTexture.active = oldActive;
    }

    protected void RenderToTexture(RenderTexture dest, Texture src, List<Vector2> posInPixelList, Color color, Vector2 scale)
    {
        Vector2 brushSize = new Vector2();//笔刷效果的像素大小，此处会根据brushSize做缩放
        brushSize.x = scale.x * src.width;
        brushSize.y = scale.y * src.height;

        RenderTexture oldActive = RenderTexture.active;

        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, dest.width, dest.height, 0);

        // The whole batch shares one target switch and one matrix push, rather than one per dab.
        foreach (Vector2 pos in posInPixelList)
        {
            Graphics.DrawTexture(new Rect(pos.x - brushSize.x / 2, pos.y - brushSize.y / 2, brushSize.x, brushSize.y), src, mPaintMat);
        }
        GL.PopMatrix();
        RenderTexture.active = oldActive;
    }


    public void SetDefaultCanvasMaterial()
    {
        // Reuses the RawImage material as the canvas material, which also binds the render texture
        // to it.
        CanvasMaterial = (gameObject.GetComponent<RawImage>()).material;
    }

    public void SetCanvasStyle(CanvasStyle style)
    {
        m_canvasStyle = style;
        // The clear style keeps the current brush material and instead bakes the current result
        // and sets a target image through SetTargetTexture.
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

    public void SetPaintBrushShader(string name)
    {
        Destroy(mPaintMat);
        // The previous brush material is destroyed before the new one replaces it, so repeated
        // style switches do not pile up materials.
        mPaintMat = new Material(Shader.Find(name));
    }

    public bool DrawPoint(Vector3 worldPos, Color color, Vector2 scale)
    {

        bool hasDraw = false;
        // A stroke in progress whose point moved is joined to the previous point. Otherwise one
        // dab is stamped if the point is over the collider, and that includes the first call from
        // BeginDraw.
        if (mIsBeginDraw && prevWorldPos != worldPos)
        {
            // Example: moving 0.5 world units (z ignored) with DrawStepDistance 1 gives 192 steps.
            // The loop runs i from 0 to 191, so the segment's start is stamped and its end is left
            // for the next call, where it is the new start.
            float stepCount = Vector2.Distance(worldPos, prevWorldPos) / DrawStepDistance * 384;
            List<Vector2> poslist = new List<Vector2>();

            for (int i = 0; i < stepCount; i++)
            {
                Vector3 pos = Vector3.Lerp(prevWorldPos, worldPos, i / stepCount);
                if (mCollider2D.OverlapPoint(pos))
                {
                    // Adding pivot times size shifts the local point so that (0, 0) is the rect's
                    // bottom-left corner; posInTex then divides by the texture size to give 0..1
                    // across the rect.
                    Vector3 newPos = this.transform.InverseTransformPoint(pos) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
                    Vector3 posInTex = new Vector3(newPos.x / TextureWith, newPos.y / TextureHeigth);
                    // The pixel y is flipped for the top-left origin used when stamping, but the
                    // tile lookup keeps the bottom-up value, so tile rows count from the bottom.
                    newPos.y = TextureHeigth - newPos.y;
                    poslist.Add(newPos);
                    // Only the column is clamped: with 5 columns, a point on the right edge can
                    // give 5 and becomes 4.
                    int UIndex = Mathf.Min((int)(posInTex.x / mTileLocationSize.x), mFillNumU - 1);
                    int VIndex = (int)(posInTex.y / mTileLocationSize.y);
                    int fillSightIndex = VIndex * mFillNumU + UIndex;
                    // The index can pass the tile grid at the top edge; the bound check and the
                    // spare array slot keep it in range.
                    if (fillSightIndex < mFillSign.Length && (!mFillSign[fillSightIndex]))
                    {
                        mFillSign[fillSightIndex] = true;
                        mCurFillCount = mCurFillCount + 1;
                    }
                    hasDraw = true;
                }
            }
            // Runs even when no step was inside, drawing nothing; prevWorldPos still advances so
            // the next segment starts here, and hasDraw stays false.
            RenderToTexture(mRenderTexture, PaintBrush, poslist, color, scale);
            prevWorldPos = worldPos;
        }
        else if (mCollider2D.OverlapPoint(worldPos))
        {

            // Same conversion as in the loop above, for a single point.
            Vector3 newPos = this.transform.InverseTransformPoint(worldPos) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
            Vector3 posInTex = new Vector3(newPos.x / TextureWith, newPos.y / TextureHeigth);
            newPos.y = TextureHeigth - newPos.y;

            int UIndex = Mathf.Min((int)(posInTex.x / mTileLocationSize.x), mFillNumU - 1);
            int VIndex = (int)(posInTex.y / mTileLocationSize.y);
            int fillSightIndex = VIndex * mFillNumU + UIndex;
            if (fillSightIndex < mFillSign.Length && (!mFillSign[fillSightIndex]))
            {
                mFillSign[fillSightIndex] = true;
                mCurFillCount = mCurFillCount + 1;
            }
            RenderToTexture(mRenderTexture, PaintBrush, newPos, color, scale);
            hasDraw = true;
        }
        return hasDraw;
    }

    public bool IsFinishDraw()
    {
        // The ratio divides by the tile count, without the extra slot.
        Debug.Log("Draw Rate:" + ((float)mCurFillCount / (float)(mFillNumU * mFillNumV)));
        // Example: with 5x5 tiles, 20 marked gives 0.8, which fails the default FillRate of 1.
        return ((float)mCurFillCount / (float)(mFillNumU * mFillNumV) >= FillRate);
    }
    /// <summary>
    /// Same check against a rate given by the caller instead of FillRate.
    /// </summary>
    public bool IsFinishDraw(float passingRate)
    {
        Debug.Log("Draw Rate:" + ((float)mCurFillCount / (float)(mFillNumU * mFillNumV)));
        return ((float)mCurFillCount / (float)(mFillNumU * mFillNumV) >= passingRate);
    }

    public void BlendToTarget()
    {
        // Only sets the shader flag; without a canvas material nothing happens.
        if (mCanvasMaterial != null) mCanvasMaterial.SetFloat("_IsBlendToTarget", 1f);

    }

    /// <summary>
    /// Resets both the painted pixels and the coverage progress, unlike ClearDrawRender, which
    /// keeps the tile flags and count.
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

    public void SetTargetTexture(string path)
    {
        if (mUiTexture == null)
        {
            mUiTexture = GetComponent<RawImage>();
        }
        // Needs a canvas material. The current composite is baked into a new texture sized like
        // the RawImage's texture, and that bake becomes the base image. The new target image is
        // then set on both materials, so later painting works over the previous result.
        if (mCanvasMaterial != null)
        {
            Texture2D texture = new Texture2D(mUiTexture.mainTexture.width, mUiTexture.mainTexture.height, TextureFormat.ARGB32, false);
            SaveResultToTexture(ref texture);
            mUiTexture.material.SetTexture("_MainTex", texture);
            mUiTexture.texture = texture;

            var tar = MonoSingleton<DynamicAssetManager>.Instance.GetTexture(path);
            mCanvasMaterial.SetTexture("_TargetTex", tar as Texture);
            mUiTexture.material.SetTexture("_TargetTex", tar as Texture);
        }

    }

    public void SetOriginTexture(string path)
    {

        // Replaces the base image on the canvas material, on the RawImage's material and on the
        // RawImage itself; without a canvas material nothing changes.
        if (mCanvasMaterial != null)
        {
            var ori = MonoSingleton<DynamicAssetManager>.Instance.GetTexture(path);
            mCanvasMaterial.SetTexture("_MainTex", ori as Texture);
            mUiTexture.material.SetTexture("_MainTex", ori as Texture);
            mUiTexture.texture = ori as Texture;
        }
    }

    /// <summary>
    /// Composites the canvas material's base, target and painted textures through a save shader
    /// into a temporary render texture sized like the base image, then copies it into savedTexture.
    /// The canvas material must be set, and savedTexture must be at least that size for ReadPixels.
    /// </summary>
    public void SaveResultToTexture(ref Texture2D savedTexture)
    {
        Material mat = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
        mat.SetTexture("_MainTex", mCanvasMaterial.GetTexture("_MainTex"));
        mat.SetTexture("_TargetTex", mCanvasMaterial.GetTexture("_TargetTex"));
        mat.SetTexture("_DrawTex", mCanvasMaterial.GetTexture("_DrawTex"));
        mat.SetFloat("_BeginDraw", 1.0f);
        Texture srcTex = mCanvasMaterial.GetTexture("_MainTex");
        RenderTexture oldActive = RenderTexture.active;

        RenderTexture rtt = RenderTexture.GetTemporary(srcTex.width, srcTex.height, 0, RenderTextureFormat.ARGB32);
        rtt.antiAliasing = 1;
        RenderTexture.active = rtt;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, rtt.width, rtt.height, 0);

        Graphics.DrawTexture(new Rect(0, 0, srcTex.width, srcTex.height), srcTex, mat);
        GL.PopMatrix();
        Texture2D tex = savedTexture;
        // ReadPixels reads from the active render target, so it must run before the old target is
        // restored; Apply uploads the copied pixels.
        tex.ReadPixels(new Rect(0, 0, rtt.width, rtt.height), 0, 0);
        tex.Apply();
        RenderTexture.active = oldActive;
        RenderTexture.ReleaseTemporary(rtt);
        Destroy(mat);
    }

    /// <summary>
    /// Setting prevWorldPos to the same point makes DrawPoint take its single-dab branch, so a
    /// stroke starts with one dab and a counted tile; the Vector3 scale is narrowed to its x and y.
    /// </summary>
    public void BeginDraw(Vector3 worldPos, Color color, Vector3 scale)
    {
        mIsBeginDraw = true;
        prevWorldPos = worldPos;
        DrawPoint(worldPos, color, scale);
    }

    /// <summary>
    /// Later DrawPoint calls stamp single dabs until the next BeginDraw.
    /// </summary>
    public void EndDraw()
    {
        mIsBeginDraw = false;
    }
}
