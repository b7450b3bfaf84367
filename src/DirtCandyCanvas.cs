/*
 * Turns a RawImage into a reveal surface. Brush stamps are drawn into a private RenderTexture that
 * the canvas material reads as _DrawTex, while a coarse grid of boolean tiles records which parts
 * of the rect have been touched. Awake sizes the render texture, collider and tile grid from the
 * RectTransform. SetTargetTexture and SetOriginTexture do nothing until a material is assigned
 * through CanvasMaterial or SetDefaultCanvasMaterial. Strokes run BeginDraw, then DrawPoint
 * repeatedly, then EndDraw; IsFinishDraw compares the touched tiles against a rate, and Clear
 * resets both the drawing and the tiles.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AssetBundleBrowser.AssetBundlePacker;
/// <summary>
/// 绘画画布
/// </summary>
[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(RawImage))]
public class DirtCandyCanvas : MonoBehaviour
{
    /// <summary>
    /// Stroke mask, TextureWith by TextureHeigth pixels. It is cleared to ClearColor and bound to
    /// the canvas material as _DrawTex.
    /// </summary>
    protected RenderTexture mRenderTexture;
    protected Texture mNoneTexture;
    protected Material mPaintMat;
    public Texture PaintBrush;
    public int TextureWith = 256;
    public int TextureHeigth = 256;
    /// <summary>
    /// Tile edge in pixels. For example, a 256 by 256 rect with 50 gives 256/50 = 5 tiles per axis
    /// by integer division.
    /// </summary>
    public int FillTileSpace = 50;
    /// <summary>
    /// Threshold for the parameterless IsFinishDraw; 1 means every tile must be touched.
    /// </summary>
    public float FillRate = 1f;
    public string PaintShader = "LBShader/Draw Texture";
    public Color ClearColor = new Color(0, 0, 0, 0);
    /// <summary>
    /// Divides the interpolation count in DrawPoint, so larger values give fewer stamps per world
    /// unit.
    /// </summary>
    public int DrawStepDistance = 1;

    public Vector2 CanvasScale = Vector2.one;
    /// <summary>
    /// Size of one tile as a fraction of the rect, 0.2 by 0.2 for a 5 by 5 grid.
    /// </summary>
    protected Vector2 mTileLocationSize = new Vector2(0, 0);
    protected int mFillNumU = 0;
    protected int mFillNumV = 0;
    protected bool[] mFillSign;
    /// <summary>
    /// Number of distinct tiles touched since the last Clear; nothing else lowers it.
    /// </summary>
    protected int mCurFillCount = 0;
    protected Material mCanvasMaterial;
    protected RawImage mUiTexture;
    protected BoxCollider2D mCollider2D;
    protected bool mIsBeginDraw = false;
    /// <summary>
    /// Last pen position of the current stroke. Interpolated stamps start here.
    /// </summary>
    protected Vector3 prevWorldPos = Vector3.zero;
    protected RectTransform rectTans;

    public Material CanvasMaterial
    {
        get { return mCanvasMaterial; }

        // If this runs before Awake, mRenderTexture is still null. CreateBoard then binds the real
        // texture once it exists.
        set
        {
            mCanvasMaterial = value;
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1);
        }

    }

    /// <summary>
    /// 擦拭模式，
    /// 可选模式：
    /// 1)    正常绘画模式，决定有多少 是擦拭掉的
    /// 2)    创建画笔，鼠标拖动擦拭过的区域进行清除效果 
    /// </summary>
    public enum CanvasStyle
    {
        drawn,  //绘画模式
        clear,  //2D擦除模式
    }

    /// <summary>
    /// Set only by SetCanvasStyle and read only by GetCanvasStyle.
    /// </summary>
    private CanvasStyle m_canvasStyle = CanvasStyle.drawn;
    private void Awake()
    {
        // The inspector sizes are overwritten by the truncated rect size. This must come before
        // CreateBoard and CreateFilledSign, which use it.
        TextureWith = (int)this.GetComponent<RectTransform>().rect.width;
        TextureHeigth = (int)this.GetComponent<RectTransform>().rect.height;
        CreateNoneTexture();
        CreateBoard();
        CreateFilledSign();
        SetPaintBrushShader(PaintShader);
        mUiTexture = this.GetComponent<RawImage>();
        mCollider2D = this.GetComponent<BoxCollider2D>();
        // sizeDelta equals the rect size only when the anchors do not stretch.
        mCollider2D.size = this.GetComponent<RectTransform>().sizeDelta;
        if (mUiTexture.material != null)
        {
            // Makes the shader's base image match the image the RawImage already shows.
            mUiTexture.material.SetTexture("_MainTex", mUiTexture.mainTexture);
        }
        Debug.Log("candy canvas awake!!!");
        rectTans = transform.GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start()
    {
        // Starts with a cleared mask and no touched tiles.
        Clear();
    }

    private void OnDestroy()
    {
        // The render texture and paint material are owned here and freed with the component.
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
        // A rect smaller than FillTileSpace on an axis gives zero tiles on that axis.
        mFillNumU = TextureWith / FillTileSpace;
        mFillNumV = TextureHeigth / FillTileSpace;
        // One slot more than the grid. For example, 5x5 tiles give an array of 26, and coverage
        // ratios divide by the 25 tiles.
        mFillSign = new bool[mFillNumU*mFillNumV+1];
        for (int i=0;i< mFillSign.Length;i++)
        {
            mFillSign[i] = false;
        }
        mTileLocationSize = new Vector2(1.0f / mFillNumU, 1.0f / mFillNumV);
    }

    protected void CreateNoneTexture()
    {
        // Fallback textures are loaded only when none is set. A loaded object that is not a
        // Texture becomes null through the as cast.
        if (mNoneTexture == null)
        {
            var _textureObj = ResourcesManager.LoadByRelativePath("Contents/P002_Pizza/UI/Texture/none_texture.png");
            if (_textureObj)
            {
                mNoneTexture = _textureObj as Texture;
            }    
        }

        if (PaintBrush == null)
        {
            var _textureObj = ResourcesManager.LoadByRelativePath("Contents/P002_Pizza/UI/Texture/Brush.png");
            if (_textureObj)
            {
                PaintBrush = _textureObj as Texture;
            }
        }
    }

    protected void CreateBoard()
    {
        // ARGB32 keeps the alpha channel for the stroke mask.
        mRenderTexture = new RenderTexture(TextureWith, TextureHeigth, 16, RenderTextureFormat.ARGB32);
        mRenderTexture.Create();
        if (mCanvasMaterial != null)
        {
            mCanvasMaterial.SetTexture("_DrawTex", mRenderTexture);
            mCanvasMaterial.SetFloat("_BeginDraw", 1);
        }
    }

    protected void ClearTexture(RenderTexture rtt, Color color)
    {
        // The fallback load is retried once. If it still fails, the texture is left as it was and
        // an error is logged.
        if(mNoneTexture == null)
        {
            CreateNoneTexture();
        }
        if (mNoneTexture == null)
        {
            Debug.LogError("candy canvas, ClearTexture faild, because mNoneTexutre is null");
            return;
        }
        // The previously active render target is saved and restored, so drawing elsewhere is not
        // disturbed.
        RenderTexture tempRender = RenderTexture.active;
        RenderTexture.active = rtt;
        GL.PushMatrix();
        // Top is 0 and bottom is the height, so y grows downward; DrawPoint flips its y to match.
        GL.LoadPixelMatrix(0, rtt.width, rtt.height, 0);
        // A temporary material is made for each clear and destroyed after the draw.
        Material _material = new Material(Shader.Find("LBShader/CoverDest"));
        _material.color = color;
        Graphics.DrawTexture(new Rect(0, 0, rtt.width, rtt.height), mNoneTexture, _material);
        GL.PopMatrix();
        Destroy(_material);
        RenderTexture.active = tempRender;
    }

    protected void RenderToTexture(RenderTexture dest, Texture src, Vector2 posInPixel, Color color, Vector2 scale)
    {
        Vector2 _scalePix;
        // Stamp size is scale times the brush's pixel size. For example, scale 0.5 on a 64-pixel
        // brush gives a 32-pixel stamp centred on the point.
        _scalePix.x = scale.x * src.width;
        _scalePix.y = scale.y * src.height;
        RenderTexture tempRender = RenderTexture.active;
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, dest.width, dest.height, 0);
        Graphics.DrawTexture(new Rect(posInPixel.x - _scalePix.x / 2, posInPixel.y - _scalePix.y / 2, _scalePix.x, _scalePix.y), src, mPaintMat);
        GL.PopMatrix();
        RenderTexture.active = tempRender;
    }
    /// <summary>
    /// Batch form: all stamps are drawn inside one matrix push and pop.
    /// </summary>
    protected void RenderToTexture(RenderTexture dest, Texture src, List<Vector2> posInPixelList, Color color, Vector2 scale)
    {
        Vector2 _scalePix;
        _scalePix.x = scale.x * src.width;
        _scalePix.y = scale.y * src.height;
        RenderTexture tempRender = RenderTexture.active;
        mPaintMat.color = color;
        RenderTexture.active = dest;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, dest.width, dest.height, 0);
        foreach (Vector2 posInPixel in posInPixelList)
        {
            Graphics.DrawTexture(new Rect(posInPixel.x - _scalePix.x / 2, posInPixel.y - _scalePix.y / 2, _scalePix.x, _scalePix.y), src, mPaintMat);
        }
        GL.PopMatrix();
        RenderTexture.active = tempRender;
    }
    public void SetDefaultCanvasMaterial()
    {
        CanvasMaterial = this.GetComponent<RawImage>().material;
    }

    /// <summary>
    /// 重置擦除方式
    /// </summary>
    /// <param name="style"></param>
    public void SetCanvasStyle(CanvasStyle style)
    {
        // Drawn mode rebuilds the paint material. Clear mode loads a fixed target through
        // SetTargetTexture, which also bakes the current result.
        m_canvasStyle = style;
        if (style == CanvasStyle.drawn)
        {
            SetPaintBrushShader(PaintShader);
        }
        else if(style == CanvasStyle.clear)
        {
            SetTargetTexture("UI/Brush/none");
        }
    }

    /// <summary>
    /// 获取当前擦除方式
    /// </summary>
    /// <returns></returns>
    public CanvasStyle GetCanvasStyle()
    {
        return m_canvasStyle;
    }
    public void SetPaintBrushShader(string name)
    {
        // The old material is destroyed before it is replaced, so repeated calls do not build up
        // materials.
        Destroy(mPaintMat);
        mPaintMat = new Material(Shader.Find(name));
    }

    public bool DrawPoint(Vector3 worldPos, Color color, Vector2 scale)
    {
        bool _isDrawn = false;
        // The interpolated path runs only during a stroke and only when the pen moved. Otherwise a
        // single point at worldPos is stamped, including a repeat stamp when the pen stands still.
        if (mIsBeginDraw && prevWorldPos != worldPos)
        {
            // The Vector3 values convert to Vector2 here, so z is ignored.
            float _distance = Vector2.Distance(worldPos, prevWorldPos);
            // Example: distance 0.01 with DrawStepDistance 1 gives 3.84, so i runs 0 to 3 at t =
            // 0, 0.26, 0.52 and 0.78. The end point is not stamped now but becomes prevWorldPos
            // for the next call.
            float _stepCount = _distance / DrawStepDistance * 384f;//绘制密度
            List<Vector2> _drawedPosInPic = new List<Vector2>();
            for (int i = 0; i < _stepCount;i++)
            {
                Vector3 _targetWorldPos = Vector3.Lerp(prevWorldPos, worldPos, i/ _stepCount);
                // Only samples inside the collider are stamped and counted.
                if (mCollider2D.OverlapPoint(_targetWorldPos))
                {
                    // Local coordinates are relative to the pivot; adding pivot times size moves
                    // the origin to the bottom-left. With pivot 0.5 and width 256, local x -128
                    // becomes 0.
                    Vector3 _localPosInRectTrans = this.transform.InverseTransformPoint(_targetWorldPos)+ new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
                    // Normalised before the y flip, so tile rows count from the bottom.
                    Vector3 _posInPicTexL = new Vector3(_localPosInRectTrans.x / TextureWith, _localPosInRectTrans.y / TextureHeigth);
                    // Flips to pixel rows counted from the top, matching the pixel matrix used by
                    // RenderToTexture.
                    _localPosInRectTrans.y = TextureHeigth - _localPosInRectTrans.y;
                    _drawedPosInPic.Add(_localPosInRectTrans);
                    //check fill tile
                    int _tileIndexU = Mathf.Min((int)(_posInPicTexL.x / mTileLocationSize.x), mFillNumU - 1);
                    int _tileIndexV = (int)(_posInPicTexL.y / mTileLocationSize.y);
                    int _tileIndex = _tileIndexV * mFillNumU + _tileIndexU;
                    // Each tile is counted once until Clear.
                    if (_tileIndex < mFillSign.Length && !mFillSign[_tileIndex])
                    {
                        mFillSign[_tileIndex] = true;
                        mCurFillCount++;
                    }

                    //end
                    _isDrawn = true;
                }
            }
            //绘制结果
            RenderToTexture(mRenderTexture, PaintBrush, _drawedPosInPic, color, scale);
            // Moves only in the stroke branch, so a single-point stamp outside a stroke leaves it
            // unchanged.
            prevWorldPos = worldPos;
        }
        else
        {
            if (mCollider2D.OverlapPoint(worldPos))
            {
                Vector3 _localPosInRectTrans = this.transform.InverseTransformPoint(worldPos) + new Vector3(rectTans.pivot.x * rectTans.rect.width, rectTans.pivot.y * rectTans.rect.height);
                Vector3 _posInPicTexL = new Vector3(_localPosInRectTrans.x / TextureWith, _localPosInRectTrans.y / TextureHeigth);
                _localPosInRectTrans.y = TextureHeigth - _localPosInRectTrans.y;

                //check fill tile
                int _tileIndexU = Mathf.Min((int)(_posInPicTexL.x / mTileLocationSize.x), mFillNumU - 1);
                int _tileIndexV = (int)(_posInPicTexL.y / mTileLocationSize.y);
                int _tileIndex = _tileIndexV * mFillNumU + _tileIndexU;
                if (_tileIndex < mFillSign.Length && !mFillSign[_tileIndex])
                {
                    mFillSign[_tileIndex] = true;
                    mCurFillCount++;
                }

                //end
                //绘制结果
                RenderToTexture(mRenderTexture, PaintBrush, _localPosInRectTrans, color, scale);
                // Reports true when the point was inside the collider, whether or not a new tile
                // was reached.
                _isDrawn = true;
            }
        }
        
            
        return _isDrawn;
    }
    public bool IsFinishDraw()
    {
        Debug.Log("Draw Rate:" + mCurFillCount / (float)(mFillNumU * mFillNumV));
        // The ratio divides by the grid count, mFillNumU times mFillNumV.
        return (mCurFillCount / (float)(mFillNumU * mFillNumV)) >= FillRate;
    }

    public bool IsFinishDraw(float passingRate)
    {
        Debug.Log("Draw Rate:" + mCurFillCount / (float)(mFillNumU * mFillNumV));
        // Example: 13 of 26 tiles is 0.5, which passes a rate of 0.5.
        return (mCurFillCount / (float)(mFillNumU * mFillNumV)) >= passingRate;
    }

    public void BlendToTarget()
    {
        if (mCanvasMaterial != null)
        {
            // Nothing in this class sets the flag back to 0.
            mCanvasMaterial.SetFloat("_IsBlendToTarget", 1);
        }
    }

    public void Clear()
    {
        // Resets the mask, every tile flag and the count together, so coverage matches the cleared
        // image.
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
        // Coverage is kept, so IsFinishDraw still reflects strokes erased here.
        if (mRenderTexture)
        {
            ClearTexture(mRenderTexture, ClearColor);
        }
    }

    public void SetTargetTexture(string path)
    {
        if (mUiTexture == null)
        {
            mUiTexture = this.GetComponent<RawImage>();
        }
        if (mCanvasMaterial != null)
        {
            // Bakes the current combined image into a new Texture2D sized from the RawImage's main
            // texture and makes it the new base. Areas already revealed are kept under the next
            // target.
            Texture2D _origalTexture = new Texture2D(mUiTexture.mainTexture.width, mUiTexture.mainTexture.height, TextureFormat.ARGB32, false);
            SaveResultToTexture(ref _origalTexture);
            mUiTexture.material.SetTexture("_MainTex", _origalTexture);
            mUiTexture.texture = _origalTexture;
            // A failed load or a non-Texture object leaves _TargetTex null in both materials.
            var _targetTexturetObj = ResourcesManager.LoadByRelativePath(path);
            mCanvasMaterial.SetTexture("_TargetTex", _targetTexturetObj as Texture);
            mUiTexture.material.SetTexture("_TargetTex", _targetTexturetObj as Texture);
        }
    }

    public void SetOriginTexture(string path)
    {
        if (mCanvasMaterial != null)
        {
			// Replaces the base image everywhere without baking the current result, unlike
			// SetTargetTexture.
			var _originTextureObj = ResourcesManager.LoadByRelativePath(path);
			mCanvasMaterial.SetTexture("_MainTex", _originTextureObj as Texture);
			mUiTexture.material.SetTexture("_MainTex", _originTextureObj as Texture);
			mUiTexture.texture = _originTextureObj as Texture;
        }
    }

    public void SaveResultToTexture(ref Texture2D savedTexture)
    {
        // A temporary material gets the canvas material's three textures so the saving shader can
        // compose them.
        Material _targetMatt = new Material(Shader.Find("Custom/CanvasCleanEffectSave"));
        _targetMatt.SetTexture("_MainTex", mCanvasMaterial.GetTexture("_MainTex"));
        _targetMatt.SetTexture("_TargetTex", mCanvasMaterial.GetTexture("_TargetTex"));
        _targetMatt.SetTexture("_DrawTex", mCanvasMaterial.GetTexture("_DrawTex"));
        _targetMatt.SetFloat("_BeginDraw", 1);
        Texture _picTexture = mCanvasMaterial.GetTexture("_MainTex");
        RenderTexture tempRender = RenderTexture.active;
        // Sized to the canvas material's _MainTex. ReadPixels writes at (0,0), so the caller's
        // texture needs at least this size.
        RenderTexture _resultRender = RenderTexture.GetTemporary(_picTexture.width, _picTexture.height, 0, RenderTextureFormat.ARGB32);
        _resultRender.antiAliasing = 1;
        RenderTexture.active = _resultRender;
        GL.PushMatrix();
        GL.LoadPixelMatrix(0, _resultRender.width, _resultRender.height, 0);
        Graphics.DrawTexture(new Rect(0, 0, _picTexture.width, _picTexture.height), _picTexture, _targetMatt);
        GL.PopMatrix();
        Texture2D _tex = savedTexture;
        // Reads from the active target, which is the temporary render texture at this point. Apply
        // then uploads the pixels.
        _tex.ReadPixels(new Rect(0, 0, _resultRender.width, _resultRender.height), 0, 0);
        _tex.Apply();
        // Restores the previous target before the temporary texture is released.
        RenderTexture.active = tempRender;
        RenderTexture.ReleaseTemporary(_resultRender);
        Destroy(_targetMatt);

    }

    /// <summary>
    /// 开始绘制
    /// </summary>
    /// <param name="worldPos"></param>
    /// <param name="color"></param>
    /// <param name="scale"></param>
    public void BeginDraw(Vector3 worldPos, Color color, Vector3 scale)
    {
        // prevWorldPos equals worldPos here, so the DrawPoint call takes the single-point branch
        // and stamps just the start point.
        mIsBeginDraw = true;
        prevWorldPos = worldPos;
        DrawPoint(worldPos, color, scale);
    }

    public void EndDraw()
    {
        // prevWorldPos is kept, but BeginDraw resets it, so a new stroke never joins the old one.
        mIsBeginDraw = false;
    }
}
