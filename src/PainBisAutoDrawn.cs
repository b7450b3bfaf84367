/*
 * Feeds one pen position into every registered PainBis canvas so that they all paint along the
 * same path. Canvases are added with an optional material. A caller then runs AutoBeginDrawn once,
 * AutoDrawing for each move and AutoDrwanEnd to finish, which forward to BeginDraw, DrawPoint and
 * EndDraw with red and the shared pen scale. The position comes from the check point object, which
 * Awake sets to the pen when none is given. Other methods look canvases up by GameObject name to
 * change targets, test coverage, clear them or read back their result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PainBisAutoDrawn : MonoBehaviour
{
    //自动进行涂鸦的脚本，传入canvas的gameobject，自动将gameobject上挂载的pinter脚本加入到自动涂鸦
    //该脚本根据gameobject的坐标，自动将canvas添加至涂鸦工具下，由涂鸦工具进行后续操作
    //自动涂鸦的脚本设置了碰撞检测点的功能，可以指定一个涂鸦检测点，对经历的路径进行涂抹
    //如果没有指定涂鸦检测点，则默认以涂鸦工具作为检测点

    public GameObject DrawnPen;//使用该脚本时需要替换的绘制工具
    public GameObject DrawnCheckPointGo;//需要检测的运动点位物体，有该项时会使用该物体的位置，自动变换区域

    public Vector3 DrawPenSize = Vector3.one;

    public delegate void DrawingCallbackDelegate();//正在涂抹的回调，调用创建该对象时传入方法，会在涂抹过程中调用该方法

    private List<PainBis> m_drawnCanvasList = new List<PainBis>();
    private DrawingCallbackDelegate mDrawingCallBak = null;
    private Vector3 m_drawScale = Vector3.one;




    protected void Awake()
    {
        if (DrawnPen == null)
        {
            Debug.LogError("No select Drawn pen!!!");
        }
        // Without an explicit check point the pen itself supplies the position.
        if (DrawnCheckPointGo == null && DrawnPen != null)
        {
            DrawnCheckPointGo = DrawnPen;
        }
        else if (DrawnCheckPointGo == null && DrawnPen == null)
        {
            Debug.LogError("No select drawn pen and drawn check thing!!");
        }
        m_drawScale = DrawPenSize;
    }


    void Start()
    {

    }


    void Update()
    {

    }

    /// <summary>
    /// A canvas already in the list is left as it is, material included. Otherwise the given
    /// material wins, then the RawImage's material; with neither, the canvas keeps its own.
    /// </summary>
    public void AddDrawnCanvasGo(GameObject canvasGo, Material material = null)
    {
        PainBis canvas = canvasGo.GetComponent<PainBis>();
        if (canvas == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }
        if (IsAddedThisCanvas(canvas))
        {
            return;
        }
        if (material != null)
        {
            canvas.CanvasMaterial = material;
        }
        else
        {
            Material mt = canvasGo.GetComponent<RawImage>().material;
            if (mt != null)
            {
                canvas.CanvasMaterial = mt;
            }
        }
        m_drawnCanvasList.Add(canvas);
    }

    /// <summary>
    /// Null objects, objects without PainBis and canvases that were never added are ignored.
    /// </summary>
    public void RemoveDrawnCanvasGo(GameObject canvasGo)
    {
        if (canvasGo == null)
        {
            return;
        }
        PainBis canvas = canvasGo.GetComponent<PainBis>();
        if (canvas == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }
        if (IsAddedThisCanvas(canvas))
        {
            m_drawnCanvasList.Remove(canvas);
        }
    }
    /// <summary>
    /// 由于底板一直存在，修改绘制画布的目的素材
    /// </summary>
    public void SetCanvasTargetTexture(string canvasName, string changeTextureString, bool isClear = true)
    {
        PainBis targetCanvas = GetCanvasByName(canvasName);
        if (targetCanvas != null)
        {
            targetCanvas.SetTargetTexture(changeTextureString);
            if (isClear)
            {
                targetCanvas.Clear();
            }
        }
    }

    /// <summary>
    /// Both fields are updated so the inspector value matches the scale used by the drawing calls;
    /// the change applies from the next call.
    /// </summary>
    public void SetDrawPenScale(Vector3 scale)
    {
        m_drawScale = scale;
        DrawPenSize = scale;
    }

    public void SetDrawningCallBack(DrawingCallbackDelegate callBack)
    {
        mDrawingCallBak = callBack;
    }

    public void AutoBeginDrawn()
    {
        // DrawnPen is read only when no check point is set.
        Vector3 penPosition = DrawnCheckPointGo != null ? DrawnCheckPointGo.transform.position : DrawnPen.transform.position;
        foreach (PainBis p in m_drawnCanvasList)
        {
            // Every canvas gets the same start point, including canvases that point misses.
            p.BeginDraw(penPosition, Color.red, m_drawScale);
        }
    }

    public void AutoDrawing()
    {
        Vector3 penPosition = DrawnCheckPointGo != null ? DrawnCheckPointGo.transform.position : DrawnPen.transform.position;
        foreach (PainBis p in m_drawnCanvasList)
        {
            // The callback fires once for each canvas that painted, so one move over two canvases
            // calls it twice.
            bool isDrawn = p.DrawPoint(penPosition, Color.red, m_drawScale);
            if (isDrawn)
            {
                if (mDrawingCallBak != null)
                {
                    mDrawingCallBak();
                }
            }
        }
    }

    public void AutoDrwanEnd()
    {
        foreach (PainBis p in m_drawnCanvasList)
        {
            p.EndDraw();
        }
    }

    /// <summary>
    /// 判断当前canvas是否达到指定的被擦除的通过率
    /// </summary>
    public bool IsFinishDraw(string canvasName, float passingRate)
    {
        // An unknown canvas name counts as finished.
        bool isFinished = true;

        PainBis canvas = GetCanvasByName(canvasName);

        if (canvas != null)
        {
            if (!canvas.IsFinishDraw(passingRate))
            {
                isFinished = false;
            }
        }

        return isFinished;
    }

    /// <summary>
    /// 判断所有涂抹过的脚本是否都达到了指定通过率
    /// </summary>
    public bool IsAllFinishDraw(float passingRate)
    {
        // Stops at the first canvas below the rate; an empty list counts as finished.
        bool isFinished = true;

        foreach (var p in m_drawnCanvasList)
        {
            if (!p.IsFinishDraw(passingRate))
            {
                isFinished = false;
                return isFinished;
            }
        }
        return isFinished;
    }

    public void ClearAllDrawnCanvas(bool isVisible = false)
    {
        foreach (PainBis p in m_drawnCanvasList)
        {
            // Only the painted layer is cleared, so coverage progress survives; the canvases stay
            // registered and are hidden by default.
            p.ClearDrawRender();
            p.gameObject.SetActive(isVisible);
        }
    }

    public Texture2D GetCanvasTexture(string canvasName)
    {
        // An unknown name gives no texture.
        PainBis canvas = GetCanvasByName(canvasName);
        if (canvas == null) return null;

        // The result is sized from the base texture of the RawImage's material.
        Texture t = canvas.GetComponent<RawImage>().material.GetTexture("_MainTex");

        Texture2D targetTexture = new Texture2D(t.width, t.height);

        canvas.SaveResultToTexture(ref targetTexture);

        return targetTexture;
    }

    private bool IsAddedThisCanvas(PainBis canvas)
    {
        foreach (PainBis c in m_drawnCanvasList)
        {
            if (c == canvas)
            {
                return true;
            }
        }
        return false;
    }

    private PainBis GetCanvasByName(string name)
    {
        PainBis targetCanvas = null;
        foreach (PainBis c in m_drawnCanvasList)
        {
            // Matches GameObject names; with duplicates, the first canvas added wins.
            if (c.name == name)
            {
                targetCanvas = c;
                print("获取到" + targetCanvas);
                break;
            }
        }
        return targetCanvas;
    }
}
