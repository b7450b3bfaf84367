/*
 * Turns a RawImage into a paintable surface: world-space pointer positions are stamped with a
 * brush texture into a RenderTexture that the canvas material reads as _DrawTex, while a coarse
 * grid of tiles records how much of the area has been touched. Awake sizes the RenderTexture and
 * the tile grid from the RectTransform, loads fallback textures and builds the paint material, and
 * Start then clears the surface. BeginDraw, repeated DrawPoint calls and EndDraw form one stroke,
 * and DrawPoint fills the gaps between successive positions. IsFinishDraw compares the
 * touched-tile ratio with a threshold. SetTargetTexture bakes the current composite into the main
 * texture before it swaps the target.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(UnityEngine.UI.RawImage))]
public class CoculateCandyCanvas : MonoBehaviour
{
    /// <summary>
    /// Chooses what SetCanvasStyle sets up: drawn rebuilds the paint material, and clear bakes the
    /// current result and loads another target texture.
    /// </summary>
    public enum CanvasStyle
    {
        drawn = 0,
        clear = 1,
    }
    public Texture PaintBrush;
    public int TextureWith = 256;
    public int TextureHeigth = 256;
    /// <summary>
    /// Edge length in pixels used to derive the tile grid: a 256-pixel side with 50 gives 5 tiles
    /// per axis by integer division.
    /// </summary>
    public int FillTileSpace = 50;
    /// <summary>
    /// Fraction of tiles, on a 0 to 1 scale, that the parameterless IsFinishDraw requires; the
    /// default 1 demands every tile.
    /// </summary>
    public float FillRate = 1f;
    public string PaintShader = "LBShader/Draw Texture";
    public Color ClearColor = new Color(0, 0, 0, 0);
    /// <summary>
    /// Divisor in DrawPoint's step count, so larger values place fewer interpolated stamps between
    /// two positions.
    /// </summary>
    public int DrawStepDistance = 1;
    public Vector2 CanvasScale = Vector2.one;

    protected RenderTexture mRenderTexture;
    protected Texture mNoneTexture;
    protected Material mPaintMat;
    /// <summary>
    /// Size of one tile in normalized texture coordinates, which is 1 divided by the tile count on
    /// each axis.
    /// </summary>
    protected Vector2 mTileLocationSize = new Vector2(0f, 0f);
    protected int mFillNumU;
    protected int mFillNumV;
    /// <summary>
    /// One flag per tile, row-major with rows counted from the bottom, plus one extra slot;
    /// mCurFillCount counts the flags set since the last Clear.
    /// </summary>
    protected bool[] mFillSign;
    protected int mCurFillCount;

    protected Material mCanvasMaterial;
    protected UnityEngine.UI.RawImage mUiTexture;
    protected BoxCollider2D mCollider2D;
    /// <summary>
    /// True between BeginDraw and EndDraw, and lets DrawPoint interpolate from prevWorldPos.
    /// </summary>
    protected bool mIsBeginDraw = false;
    protected Vector3 prevWorldPos = Vector3.zero;
    protected RectTransform rectTans;

    private CanvasStyle m_canvasStyle = CanvasStyle.drawn;

    /// <summary>
    /// Assigning a material binds the RenderTexture as its _DrawTex, so it should happen after
    /// Awake has created the board; CreateBoard repeats the binding if a material was assigned
    /// earlier.
    /// </summary>
    public Material CanvasMaterial
    {
        get { return (mCanvasMaterial); }
        set
        {
            mCanvasMaterial = value;
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1f);
        }
    }

    void Awake()
    {
        // The inspector size is replaced by the rect, giving one texture pixel per UI unit; this
        // must come before CreateBoard and CreateFilledSign, which read these fields.
        TextureWith = (int)this.GetComponent<RectTransform>().rect.width;
        TextureHeigth = (int)this.GetComponent<RectTransform>().rect.height;

        CreateNoneTexture();
        CreateBoard();
        CreateFilledSign();
        SetPaintBrushShader(PaintShader);

        mUiTexture = this.GetComponent<UnityEngine.UI.RawImage>();
        mCollider2D = this.GetComponent<BoxCollider2D>();
        // The collider is sized from the rect so that DrawPoint's OverlapPoint tests cover the
        // image area.
        mCollider2D.size = this.GetComponent<RectTransform>().sizeDelta;
        if (mUiTexture.material != null)
        {
            mUiTexture.material.SetTexture("_MainTex", mUiTexture.mainTexture);
        }
        Debug.Log("candy canvas awake!!!");
        rectTans = transform.GetComponent<RectTransform>();
    }

    private void Start()
    {
        // A new RenderTexture has undefined contents, so the surface is filled with ClearColor
        // before the first stroke.
        Clear();
    }

    void OnDestroy()
    {
        if (mRenderTexture)
        {
            mRenderTexture.Release();
            Destroy(mRenderTexture);
        }
        GameObject.Destroy(mPaintMat);
        mRenderTexture = null;
        mNoneTexture = null;
    }

    protected void CreateFilledSign()
    {
        // Integer division drops the remainder, and the tiles are stretched to fill the texture:
        // 256 with 50 gives 5 tiles of 0.2 each, about 51 pixels wide.
        mFillNumU = (TextureWith / FillTileSpace);
        mFillNumV = (TextureHeigth / FillTileSpace);
        mFillSign = new bool[mFillNumU * mFillNumV + 1];
        for (int i = 0; i < mFillSign.Length; i++)
        {
            mFillSign[i] = false;
        }
        mTileLocationSize = new Vector2(1f / mFillNumU, 1f / mFillNumV);
    }

    protected void CreateNoneTexture()
    {
        if (mNoneTexture == null)
        {
            // Loaded only while the field is unset; ClearTexture needs this texture to cover the
            // whole target.
            UnityEngine.Object noneObj = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath("Contents/P002_Pizza/UI/Texture/none_texture_C.png");
            if (noneObj)
            {
                mNoneTexture = noneObj as Texture;
            }
        }
        // A brush assigned in the inspector is kept, and the default brush is loaded only when
        // none is set.
        if (PaintBrush == null)
        {
            UnityEngine.Object paintBrushObj = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath("Contents/P002_Pizza/UI/Texture/Brush_C.png");
            if (paintBrushObj)
            {
                PaintBrush = paintBrushObj as Texture;
            }
        }
    }

    protected void CreateBoard()
    {
        mRenderTexture = new RenderTexture(TextureWith, TextureHeigth, 16, RenderTextureFormat.ARGB32);
        mRenderTexture.Create();

        if (mCanvasMaterial != null)
        {
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1f);
        }
    }

    /// <summary>
    /// Fills rtt by drawing mNoneTexture over its full size with a CoverDest material tinted by
    /// color; it returns without drawing if that texture cannot be loaded.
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
        RenderTexture previous = RenderTexture.active;
        RenderTexture.active = rtt;
        GL.PushMatrix();
        // Sets up a top-left-origin pixel space, with y running from 0 at the top to height at the
        // bottom; DrawPoint flips its y to match.
        GL.LoadPixelMatrix(0, rtt.width, rtt.height, 0);
        Material mat = new Material(Shader.Find("LBShader/CoverDest"));
        mat.color = color;
        Graphics.DrawTexture(new Rect(0, 0, rtt.width, rtt.height), mNoneTexture, mat);
        GL.PopMatrix();
        GameObject.Destroy(mat);
        RenderTexture.active = previous;
    }

    /// <summary>
    /// Stamps src once, centered on posInPixel and sized as src's size times scale: a 32-pixel
    /// brush at scale 0.5 covers a 16-pixel square that starts 8 pixels left of and above the
    /// point.
    /// </summary>
    protected void RenderToTexture(
        RenderTexture dest, Texture src,
        Vector2 posInPixel, Color color, Vector2 scale)
    {
        Vector2 texScale;
        texScale.x = scale.x * src.width;
        texScale.y = scale.y * src.height;

        RenderTexture previous = RenderTexture.active;
        // The tint is stored on the shared paint material, so it stays in effect until the next
        // stamp call.
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(
            0, dest.width, dest.height, 0);
        Graphics.DrawTexture(new Rect(posInPixel.x - texScale.x / 2, posInPixel.y - texScale.y / 2,
            texScale.x, texScale.y), src, mPaintMat);
        GL.PopMatrix();
        RenderTexture.active = previous;
    }

    /// <summary>
    /// Does the same stamp as the single-point overload for each position, all inside one push/pop
    /// of the pixel matrix; an empty list draws nothing.
    /// </summary>
    protected void RenderToTexture(
        RenderTexture dest, Texture src,
        List<Vector2> posInPixelList, Color color, Vector2 scale)
    {
        Vector2 texScale;
        texScale.x = scale.x * src.width;
        texScale.y = scale.y * src.height;

        RenderTexture previous = RenderTexture.active;
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(
            0, dest.width, dest.height, 0);
        foreach(var p in posInPixelList)
        {
            Graphics.DrawTexture(new Rect(p.x - texScale.x / 2, p.y - texScale.y / 2,
            texScale.x, texScale.y), src, mPaintMat);
        }
        GL.PopMatrix();
        RenderTexture.active = previous;
    }

    public void SetDefaultCanvasMaterial()
    {
        CanvasMaterial = this.GetComponent<UnityEngine.UI.RawImage>().material;
    }

    public void SetCanvasStyle(CanvasStyle style)
    {
        m_canvasStyle = style;
        // drawn recreates the paint material from PaintShader, while clear bakes the current
        // composite and then loads a different target; clear does nothing until a canvas material
        // is set.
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

    /// <summary>
    /// Each call creates a new Material and destroys the previous one.
    /// </summary>
    public void SetPaintBrushShader(string name)
    {
        GameObject.Destroy(mPaintMat);
        mPaintMat = new Material(Shader.Find(name));
    }

    /**
     * worldPos 是世界坐标位置
     **/
    public bool DrawPoint(Vector3 worldPos, Color color, Vector2 scale)
    {
        bool hasDraw = false;
        // Interpolates only during a stroke and only when the pointer has moved; otherwise a
        // single stamp is placed if worldPos lies over the collider.
        if (mIsBeginDraw && prevWorldPos != worldPos)
        {
            // The stamp count grows with distance: 0.01 world units with DrawStepDistance 1 gives
            // 3.84, so i runs from 0 to 3 at fractions 0, 0.26, 0.52 and 0.78, and the next call's
            // i = 0 reaches worldPos.
            float stepNum = Vector2.Distance(worldPos, prevWorldPos) / DrawStepDistance * 384;
            List<Vector2> stepPosList = new List<Vector2>();
            for(int i = 0;i< stepNum;i++)
            {
                Vector3 curPos = Vector3.Lerp(prevWorldPos, worldPos, i / stepNum);
                // Samples outside the collider are skipped, so a stroke that crosses the edge
                // leaves no marks outside it.
                if (mCollider2D.OverlapPoint(curPos))
                {
                    // InverseTransformPoint measures from the pivot, and adding pivot times size
                    // moves the origin to the bottom-left corner: with pivot 0.5 and width 256,
                    // local x -128 becomes 0.
                    Vector3 posInPixel = transform.InverseTransformPoint(curPos) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
                    Vector3 posInTex = new Vector3(posInPixel.x / TextureWith, posInPixel.y / TextureHeigth);
                    // y is flipped only after posInTex is taken, so tiles count from the bottom
                    // while stamps use the top-left origin: y 10 becomes 246 at height 256.
                    posInPixel.y = TextureHeigth - posInPixel.y;
                    stepPosList.Add(posInPixel);

                    // With 5 columns, posInTex.x 0.5 falls in column 2; x is clamped to the last
                    // column but y is not.
                    int xNum = Mathf.Min((int)(posInTex.x / mTileLocationSize.x), mFillNumU - 1);
                    int yNum = (int)(posInTex.y / mTileLocationSize.y);
                    // The tile index runs row-major. The bound check skips indices at or past the
                    // array end, which can occur when a point lies exactly on the top edge.
                    int tileIndex = (yNum * mFillNumU + xNum);
                    if (tileIndex < mFillSign.Length && !mFillSign[tileIndex])
                    {
                        mFillSign[tileIndex] = true;
                        mCurFillCount++;
                    }
                    // The move counts as drawn when any sample lies over the collider, even if its
                    // tile was already marked.
                    hasDraw = true;
                }
            }
            // All stamps for this move are drawn in one batch. prevWorldPos then advances even if
            // every sample was outside, so the next segment starts here.
            RenderToTexture(mRenderTexture, PaintBrush, stepPosList, color, scale);
            prevWorldPos = worldPos;
        }
        else if (mCollider2D.OverlapPoint(worldPos))
        {
            Vector3 posInPixel = transform.InverseTransformPoint(worldPos) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
            Vector3 posInTex = new Vector3(posInPixel.x / TextureWith, posInPixel.y / TextureHeigth);
            posInPixel.y = TextureHeigth - posInPixel.y;

            int xNum = Mathf.Min((int)(posInTex.x / mTileLocationSize.x), mFillNumU - 1);
            int yNum = (int)(posInTex.y / mTileLocationSize.y);
            int tileIndex = (yNum * mFillNumU + xNum);
            if (tileIndex < mFillSign.Length && !mFillSign[tileIndex])
            {
                mFillSign[tileIndex] = true;
                mCurFillCount++;
            }

            RenderToTexture(mRenderTexture, PaintBrush, posInPixel, color, scale);
            hasDraw = true;
        }
        return hasDraw;
    }

    /// <summary>
    /// The ratio divides by the tile count, without the extra slot. FillRate is compared on a
    /// 0..1 scale.
    /// </summary>
    public bool IsFinishDraw()
    {
        // For example, 20 of 25 tiles gives 0.8, which falls below the default FillRate of 1.
        Debug.Log("Draw Rate:" + (float)mCurFillCount / (mFillNumU * mFillNumV));
        return (((float)mCurFillCount / (mFillNumU * mFillNumV)) >= FillRate);
    }

    /// <summary>
    /// Uses the same ratio, but compares it with the threshold the caller passes instead of
    /// FillRate.
    /// </summary>
    public bool IsFinishDraw(float passingRate)
    {
        Debug.Log("Draw Rate:" + (float)mCurFillCount / (mFillNumU * mFillNumV));
        return (((float)mCurFillCount / (mFillNumU * mFillNumV)) >= passingRate);
    }

    public void BlendToTarget()
    {
        if (mCanvasMaterial != null)
        {
            // Only sets the material's _IsBlendToTarget flag; the strokes and the tile flags are
            // left as they are.
            mCanvasMaterial.SetFloat("_IsBlendToTarget", 1f);
        }
    }

    /// <summary>
    /// Erases the strokes and resets the tile flags and the count, so fill progress starts again
    /// from zero.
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

    /// <summary>
    /// Erases only the strokes; tile flags and mCurFillCount are kept, so IsFinishDraw still
    /// reports the earlier progress.
    /// </summary>
    public void ClearDrawRender()
    {
        if (mRenderTexture)
        {
            ClearTexture(mRenderTexture, ClearColor);
        }
    }

    /// <summary>
    /// Bakes the current composite into a new texture the size of the RawImage's texture and makes
    /// it the main texture, then loads path as the new target on both materials.
    /// </summary>
    public void SetTargetTexture(string path)
    {
        if(mUiTexture == null)
        {
            mUiTexture = this.GetComponent<UnityEngine.UI.RawImage>();
        }
        if (mCanvasMaterial != null)
        {
            Texture2D oriTexture = new Texture2D(mUiTexture.mainTexture.width, mUiTexture.mainTexture.height, TextureFormat.ARGB32, false);
            // Has to run before the target is replaced, because the bake reads _TargetTex from the
            // canvas material.
            SaveResultToTexture(ref oriTexture);
            mUiTexture.material.SetTexture("_MainTex", oriTexture);
            mUiTexture.texture = oriTexture;
            UnityEngine.Object targetObj = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath(path);
            mCanvasMaterial.SetTexture("_TargetTex", targetObj as Texture);
            mUiTexture.material.SetTexture("_TargetTex", targetObj as Texture);
        }
    }
    /// <summary>
    /// Replaces the main texture on both materials and on the RawImage without baking first; it
    /// relies on mUiTexture from Awake.
    /// </summary>
    public void SetOriginTexture(string path)
    {
        if (mCanvasMaterial != null)
        {
            UnityEngine.Object resultObj = AssetBundleBrowser.AssetBundlePacker.ResourcesManager.LoadByRelativePath(path);
            mCanvasMaterial.SetTexture("_MainTex", resultObj as Texture);
            mUiTexture.material.SetTexture("_MainTex", resultObj as Texture);
            mUiTexture.texture = resultObj as Texture;
        }
    }

    /// <summary>
    /// Composites the canvas material's _MainTex, _TargetTex and _DrawTex through the save shader
    /// into a temporary RenderTexture the size of _MainTex, then copies the result into
    /// savedTexture.
    /// </summary>
    public void SaveResultToTexture(ref Texture2D savedTexture)
    {
        Material mat = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
        mat.SetTexture("_MainTex", mCanvasMaterial.GetTexture("_MainTex"));
        mat.SetTexture("_TargetTex", mCanvasMaterial.GetTexture("_TargetTex"));
        mat.SetTexture("_DrawTex", mCanvasMaterial.GetTexture("_DrawTex"));
        mat.SetFloat("_BeginDraw", 1f);

        Texture mainTex = mCanvasMaterial.GetTexture("_MainTex");
        RenderTexture previous = RenderTexture.active;
        RenderTexture temp = RenderTexture.GetTemporary(mainTex.width ,mainTex.height, 0, RenderTextureFormat.ARGB32);
        temp.antiAliasing = 1;
        RenderTexture.active = temp;
        GL.PushMatrix();
        GL.LoadPixelMatrix(
            0, temp.width, temp.height, 0);
        Graphics.DrawTexture(new Rect(0, 0,
            mainTex.width, mainTex.height), mainTex, mat);
        GL.PopMatrix();

        Texture2D saveTex = savedTexture;
        // ReadPixels copies from the active RenderTexture, which is why temp is still active at
        // this point.
        saveTex.ReadPixels(new Rect(0, 0, temp.width, temp.height), 0, 0);
        saveTex.Apply();
        RenderTexture.active = previous;
        // The active target is restored before the temporary texture goes back to the pool.
        RenderTexture.ReleaseTemporary(temp);

        GameObject.Destroy(mat);
    }

    /// <summary>
    /// prevWorldPos is set to worldPos first, so this DrawPoint call takes the single-stamp branch;
    /// the Vector3 scale is converted to a Vector2, which drops z.
    /// </summary>
    public void BeginDraw(Vector3 worldPos, Color color, Vector3 scale)
    {
        mIsBeginDraw = true;
        prevWorldPos = worldPos;
        DrawPoint(worldPos, color, scale);
    }

    /// <summary>
    /// Ending the stroke stops the next DrawPoint from interpolating from an old position.
    /// </summary>
    public void EndDraw()
    {
        mIsBeginDraw = false;
    }
}
