/*
 * Holds a list of CoculateCandyCanvas components and forwards one pen position to all of them, so
 * a single pen paints several canvases at once. The position comes from DrawnCheckPointGo, falling
 * back to DrawnPen, and is read fresh on each broadcast. A stroke is AutoBeginDrawn, then
 * AutoDrawing for each move, then AutoDrwanEnd. Each broadcast uses red and m_drawScale. Canvases
 * are looked up by GameObject name for texture changes, completion checks and saving.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 画布广播器， 收集所有擦除画板
/// </summary>
public class CoculateAutoDrawnCanvas : MonoBehaviour
{
    public GameObject DrawnPen;             //绘画笔
    public GameObject DrawnCheckPointGo;    //绘画监测点
    private List<CoculateCandyCanvas> m_drawnCanvasList = new List<CoculateCandyCanvas>();   //收集画布
    public Vector3 DrawPenSize = Vector3.one;                                   //绘画笔的触动半径
    public delegate void DrawingCallbackDelegate();
    /// <summary>
    /// Invoked from AutoDrawing once for each canvas that reports drawing, so one broadcast can
    /// call it several times.
    /// </summary>
    private DrawingCallbackDelegate mDrawingCallBak;

    /// <summary>
    /// Pen scale sent to every canvas; it starts as DrawPenSize and is changed by SetDrawPenScale.
    /// </summary>
    private Vector3 m_drawScale = Vector3.one;
    /// <summary>
    /// If only the pen is set, it doubles as the check point.
    /// </summary>
    protected void Awake()
    {
        if (DrawnPen == null)
        {
            Debug.LogError("No select Drawn pen!!!");
        }
        if (DrawnCheckPointGo == null && DrawnPen != null)
        {
            DrawnCheckPointGo = DrawnPen;
        }
        else if(DrawnCheckPointGo == null && DrawnPen == null)
        {
            Debug.LogError("No select drawn pen and drawn check thing!!");
        }
        m_drawScale = DrawPenSize;
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Objects without the component and canvases already listed are ignored. A given material
    /// takes priority, otherwise the RawImage's material is used if present; with neither, the
    /// canvas is added with no material assigned.
    /// </summary>
    public void AddDrawnCanvasGo(GameObject canvasGo ,Material material = null)
    {
        CoculateCandyCanvas c = canvasGo.GetComponent<CoculateCandyCanvas>();
        if(c == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }
        if(!IsAddedThisCanvas(c))
        {
            if (material != null)
            {
                c.CanvasMaterial = material;
            }
            else
            {
                Material m = c.GetComponent<RawImage>().material;
                if (m != null)
                {
                    c.CanvasMaterial = m;
                }
            }
            m_drawnCanvasList.Add(c);
        }
    }

    /// <summary>
    /// Null objects and canvases not in the list are ignored.
    /// </summary>
    public void RemoveDrawnCanvasGo(GameObject canvasGo)
    {
        if (canvasGo == null) return;
        CoculateCandyCanvas c = canvasGo.GetComponent<CoculateCandyCanvas>();
        if (c == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }
        if (IsAddedThisCanvas(c))
        {
           m_drawnCanvasList.Remove(c);
        }
    }
    /// <summary>
    /// 设置RawImage的贴图切换
    /// </summary>
    /// <param name="canvasName"></param>
    /// <param name="changeTextureString"></param>
    /// <param name="isClear"></param>
    public void SetCanvasTargetTexture(string canvasName, string changeTextureString, bool isClear = true)
    {
        // An unknown name does nothing; with isClear, Clear is called on the canvas after the
        // texture change.
        CoculateCandyCanvas noAutoDrawnC = GetCanvasByName(canvasName);
        if (noAutoDrawnC != null)
        {
            noAutoDrawnC.SetTargetTexture(changeTextureString);
            if (isClear)
            {
                noAutoDrawnC.Clear();
            }
        }
    }

    /// <summary>
    /// Both fields are kept equal, but the broadcasts read only m_drawScale.
    /// </summary>
    public void SetDrawPenScale(Vector3 scale)
    {
        m_drawScale = scale;
        DrawPenSize = scale;
    }
    /// <summary>
    /// Replaces any earlier callback; passing null turns it off.
    /// </summary>
    public void SetDrawningCallBack(DrawingCallbackDelegate callBack)
    {
        mDrawingCallBak = callBack;
    }
    //自动开始画下去
    public void AutoBeginDrawn()
    {
        Vector3 drawnPos = DrawnCheckPointGo != null ? DrawnCheckPointGo.transform.position : DrawnPen.transform.position;
        foreach (var c in m_drawnCanvasList)
        {
            c.BeginDraw(drawnPos, Color.red, m_drawScale);
        }
    }
    /// <summary>
    /// 广播绘画命令
    /// </summary>
    public void AutoDrawing()
    {
        Vector3 drawnPos = DrawnCheckPointGo != null ? DrawnCheckPointGo.transform.position : DrawnPen.transform.position;
        foreach (var c in m_drawnCanvasList)
        {
            // Each canvas decides from its own collider whether the point hits it.
            bool isDo = c.DrawPoint(drawnPos, Color.red, m_drawScale);
            if(isDo && mDrawingCallBak != null)
            {
                mDrawingCallBak();
            }
        }
    }
    /// <summary>
    /// 结束广播绘画指令
    /// </summary>
    public void AutoDrwanEnd()
    {
        foreach (var c in m_drawnCanvasList)
        {
            c.EndDraw();
        }
    }

    /// <summary>
    /// Returns true when no canvas has that name.
    /// </summary>
    public bool IsFinishDraw(string canvasName, float passingRate)
    {
        bool isFinDrwan = true;
        CoculateCandyCanvas c = GetCanvasByName(canvasName);
        if(c != null)
        {
            if(!c.IsFinishDraw(passingRate))
            {
                isFinDrwan = false;
            }
        }
        return isFinDrwan;
    }
    /// <summary>
    /// Returns true for an empty list and stops at the first unfinished canvas.
    /// </summary>
    public bool IsAllFinishDraw(float passingRate)      //所有画板是否完成绘画
    {
        bool isFinDrwan = true;
        foreach (var c in m_drawnCanvasList)
        {
            if (!c.IsFinishDraw(passingRate))
            {
                isFinDrwan = false;
                break;
            }
        }
        return isFinDrwan;
    }
    /// <summary>
    /// Only the paint layer is cleared, not coverage; each canvas is then shown or hidden, and by
    /// default all are hidden.
    /// </summary>
    public void ClearAllDrawnCanvas(bool isVisible = false)
    {
        foreach (var c in m_drawnCanvasList)
        {
            c.ClearDrawRender();
            c.gameObject.SetActive(isVisible);
        }
    }
    public Texture2D GetCanvasTexture(string canvasName)
    {
        var c = GetCanvasByName(canvasName);
        // An unknown name gives no texture.
        if (c == null) return null;
        // The size comes from the RawImage material's _MainTex; each call builds a new texture,
        // which the caller then owns.
        Texture t = c.GetComponent<RawImage>().material.GetTexture("_MainTex");

        Texture2D savedTex = new Texture2D(t.width, t.height);
        c.SaveResultToTexture(ref savedTex);
        return savedTex;
    }
    private bool IsAddedThisCanvas(CoculateCandyCanvas canvas)
    {
        foreach (CoculateCandyCanvas c in m_drawnCanvasList)
        {
            if (c == canvas)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Linear search returning the first canvas whose GameObject name matches, or null.
    /// </summary>
    private CoculateCandyCanvas GetCanvasByName(string name)
    {
        CoculateCandyCanvas res = null;
        foreach (CoculateCandyCanvas c in m_drawnCanvasList)
        {
            if (c.name == name)
            {
                res = c;
                print("获取到" + res);
                break;
            }
        }
        return res;
    }
}
