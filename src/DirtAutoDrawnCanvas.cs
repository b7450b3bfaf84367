/*
 * Keeps a list of DirtCandyCanvas components and drives them all from one pen object. A stroke is
 * made by calling AutoBeginDrawn, then AutoDrawing repeatedly, then AutoDrwanEnd. Each of these
 * reads the pen's world position and forwards it, with the shared pen scale, to every registered
 * canvas. Canvases join and leave through AddDrawnCanvasGo and RemoveDrawnCanvasGo, and are found
 * by GameObject name for texture swaps, completion checks and texture capture. One optional
 * callback runs whenever a canvas reports the pen over it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 遮盖系统服务器
/// </summary>
public class DirtAutoDrawnCanvas : MonoBehaviour
{
    /// <summary>
    /// 画笔
    /// </summary>
    public GameObject DrawnPen;
    /// <summary>
    /// 画笔检测点
    /// </summary>
    public GameObject DrawnCheckPointGo;
    /// <summary>
    /// 绘制画笔大小
    /// </summary>
    public Vector3 DrawPenSize = Vector3.one;
    
    /// <summary>
    /// Registered canvases in insertion order. Every broadcast call walks this list, and
    /// IsAddedThisCanvas keeps a canvas from appearing twice.
    /// </summary>
    private List<DirtCandyCanvas> m_drawnCanvasList = new List<DirtCandyCanvas>();
    /// <summary>
    /// Scale handed to each canvas. The canvases take a Vector2 scale, so the z component is
    /// dropped on the way in.
    /// </summary>
    private Vector3 m_drawScale = Vector3.one;
    /// <summary>
    /// Only one callback is held at a time.
    /// </summary>
    private DrawingCallbackDelegate mDrawingCallBak;

    public delegate void DrawingCallbackDelegate();

    protected void Awake()
    {
        if (DrawnPen == null)
        {
            Debug.LogError("No select Drawn pen!!!");
        }

        // With no separate check point, the pen itself is used. When both are missing, Awake only
        // logs and the component stays enabled.
        if (DrawnCheckPointGo == null && DrawnPen != null)
        {
            DrawnCheckPointGo = DrawnPen;
        }
        else if (DrawnCheckPointGo == null && DrawnPen == null)
        {
            Debug.LogError("No select drawn pen and drawn check thing!!");
        }

        // Copied once here. Later edits to the public DrawPenSize field do not reach m_drawScale
        // unless SetDrawPenScale is called.
        m_drawScale = DrawPenSize;
    }
    // Use this for initialization
    void Start()
    {
        
    }
	
    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// 添加需要被绘画的画布
    /// </summary>
    /// <param name="canvasGo"></param>
    /// <param name="material"></param>
    public void AddDrawnCanvasGo(GameObject canvasGo, Material material=null)
    {
        DirtCandyCanvas _canvas = canvasGo.GetComponent<DirtCandyCanvas>();
        if (_canvas == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }
        // Adding a canvas that is already listed does nothing, so its material is not replaced.
        if (!IsAddedThisCanvas(_canvas))
        {
            // An explicit material wins; otherwise the RawImage's material is used. Either way,
            // the CanvasMaterial setter binds the canvas's stroke render texture as _DrawTex.
            if (material != null)
            {
                _canvas.CanvasMaterial = material;
            }
            else
            {
                Material _meterial = _canvas.GetComponent<RawImage>().material;
                if (_meterial != null)
                {
                    _canvas.CanvasMaterial = _meterial;
                }
            }
            
            m_drawnCanvasList.Add(_canvas);
        }
    }

    /// <summary>
    /// 删除绘画画布
    /// </summary>
    /// <param name="canvasGo"></param>
    public void RemoveDrawnCanvasGo(GameObject canvasGo)
    {
        // A null GameObject is ignored without logging.
        if (canvasGo == null)
        {
            return;
        }

        DirtCandyCanvas _canvas = canvasGo.GetComponent<DirtCandyCanvas>();
        if (_canvas == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }
        if (IsAddedThisCanvas(_canvas))
        {
            m_drawnCanvasList.Remove(_canvas);
        }
    }

    /// <summary>
    /// 设置擦除后需展示图片
    /// </summary>
    /// <param name="canvasName"></param>
    /// <param name="changeTextureString"></param>
    /// <param name="isClear"></param>
    public void SetCanvasTargetTexture(string canvasName, string changeTextureString,
        bool isClear = true)
    {
        // An unknown name makes this a no-op.
        DirtCandyCanvas _canvas = GetCanvasByName(canvasName);
        if (_canvas != null)
        {
            // SetTargetTexture first bakes the current result into the base image. Clearing
            // afterwards resets the strokes and tile coverage, so the new target starts fully
            // covered.
            _canvas.SetTargetTexture(changeTextureString);
            if (isClear) _canvas.Clear();
        }
    }

    /// <summary>
    /// 设置绘制笔划的大小
    /// </summary>
    /// <param name="scale"></param>
    public void SetDrawPenScale(Vector3 scale)
    {
        // Both values are updated so the next AutoBeginDrawn or AutoDrawing call uses the new
        // size.
        m_drawScale = scale;
        DrawPenSize = scale;
    }

    public void SetDrawningCallBack(DrawingCallbackDelegate callBack)
    {
        // Replaces any earlier callback; passing null turns notifications off.
        mDrawingCallBak = callBack;
    }
    /// <summary>
    /// 自动开始绘制
    /// </summary>
    public void AutoBeginDrawn()
    {
        // Awake already copies the pen into DrawnCheckPointGo, so the DrawnPen branch only runs if
        // the check point is set to null later.
        Vector3 _penPos = DrawnCheckPointGo != null ? DrawnCheckPointGo.transform.position : DrawnPen.transform.position;
        foreach (DirtCandyCanvas _canvas in m_drawnCanvasList)
        {
            // Each canvas records this position as its stroke start and stamps it once.
            _canvas.BeginDraw(_penPos, Color.red, m_drawScale);
        }
    }

    public void AutoDrawing()
    {
        Vector3 _penPos = DrawnCheckPointGo != null ? DrawnCheckPointGo.transform.position : DrawnPen.transform.position;
        foreach (DirtCandyCanvas _canvas in m_drawnCanvasList)
        {
            // The callback runs once per canvas that reports the pen inside it. With two
            // overlapping canvases under the pen, one AutoDrawing call fires it twice.
            bool _isOverlap = _canvas.DrawPoint(_penPos, Color.red, m_drawScale);
            if (_isOverlap && mDrawingCallBak != null)
            {
                mDrawingCallBak();
            }
        }
    }

    /// <summary>
    /// 停止绘制
    /// </summary>
    public void AutoDrwanEnd()
    {
        foreach (DirtCandyCanvas _canvas in m_drawnCanvasList)
        {
            // Only the stroke flag is cleared. AutoDrawing calls after this stamp single points
            // instead of interpolated lines.
            _canvas.EndDraw();
        }
    }

    /// <summary>
    /// 判断这个画布是否绘制完成
    /// </summary>
    /// <param name="canvasName"></param>
    /// <param name="passingRate"></param>
    /// <returns></returns>
    public bool IsFinishDraw(string canvasName, float passingRate)
    {
        // A name that matches no canvas counts as finished, so this returns true for it.
        bool _isFinised = true;
        DirtCandyCanvas _curCanvas = GetCanvasByName(canvasName);
        if (_curCanvas != null && !_curCanvas.IsFinishDraw(passingRate))
        {
            _isFinised = false;
        }
        return _isFinised;
    }

    /// <summary>
    /// 判断是否一绘制完成
    /// </summary>
    /// <param name="passingRate"></param>
    /// <returns></returns>
    public bool IsAllFinishDraw(float passingRate)
    {
        // Returns false at the first unfinished canvas. An empty list returns true.
        bool _isFinished = true;
        foreach (DirtCandyCanvas _canvas in m_drawnCanvasList)
        {
            if (!_canvas.IsFinishDraw(passingRate))
            {
                _isFinished = false;
                return _isFinished;
            }
        }
        return _isFinished;
    }

    /// <summary>
    /// 清除所有画布上的内容
    /// </summary>
    public void ClearAllDrawnCanvas(bool isVisible = false)
    {
        foreach (DirtCandyCanvas _canvas in m_drawnCanvasList)
        {
            // Erases the drawn strokes but keeps tile coverage, then shows or hides each canvas;
            // by default it hides them.
            _canvas.ClearDrawRender();
            _canvas.gameObject.SetActive(isVisible);
        }
    }

    /// <summary>
    /// 获取指定Canvas的图片
    /// </summary>
    /// <param name="canvasName"></param>
    /// <returns></returns>
    public Texture2D GetCanvasTexture(string canvasName)
    {
        var _canvas = GetCanvasByName(canvasName);
        // An unknown name gives no texture. The result takes the size of the material's _MainTex.
        if (_canvas == null) return null;
        // The texture is sized from the RawImage material's _MainTex, which is the size
        // SaveResultToTexture renders and reads back.
        Texture _texture = _canvas.GetComponent<RawImage>().material.GetTexture("_MainTex");
        Texture2D _texture2d = new Texture2D(_texture.width,_texture.height);
        _canvas.SaveResultToTexture(ref _texture2d);
        return _texture2d;
    }

    /// <summary>
    /// 是否已经被加入到绘制列表中
    /// </summary>
    /// <param name="canvas"></param>
    /// <returns></returns>
    private bool IsAddedThisCanvas(DirtCandyCanvas canvas)
    {
        foreach (DirtCandyCanvas _canvas in m_drawnCanvasList)
        {
            // Compares component references, so two canvases on different objects are never
            // confused even if they share a name.
            if (_canvas == canvas)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取指定Canvas
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    private DirtCandyCanvas GetCanvasByName(string name)
    {
        DirtCandyCanvas _canvas = null;
        foreach (DirtCandyCanvas _cur in m_drawnCanvasList)
        {
            // Component.name is the GameObject's name. The first match wins, so a later canvas
            // with the same name cannot be reached here.
            if (_cur.name == name)
            {
                _canvas = _cur;
                print("获取到" + _canvas);
                break;
            }
        }
        return _canvas;
    }
}
