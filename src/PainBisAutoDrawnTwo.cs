/*
 * Forwards one pen's world position to a list of registered PainBisTwo canvases, so a single pen
 * object drives begin, move and end calls on all of them at once. The position comes from
 * DrawnCheckPointGo, which Awake fills with DrawnPen when it is left empty. The colour is fixed to
 * red, and the scale comes from m_drawScale. Canvases are added and removed by GameObject and
 * looked up by GameObject name. They can be queried one at a time against a pass rate or all
 * together.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class PainBisAutoDrawnTwo : MonoBehaviour
{
    public GameObject DrawnPen;
    public GameObject DrawnCheckPointGo;
    public Vector3 DrawPenSize = Vector3.one;

    /// <summary>
    /// Holds each canvas at most once, in the order it was added.
    /// </summary>
    private List<PainBisTwo> m_drawnCanvasList = new List<PainBisTwo>();

    public delegate void DrawingCallbackDelegate();
    private DrawingCallbackDelegate mDrawingCallBak = null;

    /// <summary>
    /// Awake copies DrawPenSize here; afterwards only SetDrawPenScale changes it.
    /// </summary>
    private Vector3 m_drawScale = Vector3.one;


    protected void Awake()
    {
        if (DrawnPen == null)
        {
            Debug.LogError("No select Drawn pen!!!");
        }

        // With only the pen assigned, the pen doubles as the check point whose position is sent to
        // the canvases.
        if ( DrawnCheckPointGo == null && DrawnPen != null)
        {
            DrawnCheckPointGo = DrawnPen;
        }
        else if (DrawnCheckPointGo == null && DrawnPen == null)
        {
            Debug.LogError("No select drawn pen and drawn check thing!!");
        }

        this.m_drawScale = DrawPenSize;
    }

    void Start()
    {
    }

    void Update ()
    {
    }

    /// <summary>
    /// A null canvasGo throws on GetComponent. The material is applied only the first time a canvas
    /// is added: the argument if one is given, otherwise the RawImage's material when that is not
    /// null.
    /// </summary>
    public void AddDrawnCanvasGo(GameObject canvasGo, Material material = null)
    {
        PainBisTwo bisPainTwo = canvasGo.GetComponent<PainBisTwo>();

        if (bisPainTwo == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }

        if (!IsAddedThisCanvas(bisPainTwo))
        {
            if (material != null)
            {
                bisPainTwo.CanvasMaterial = material;
            }
            else
            {
                Material returnMat = bisPainTwo.GetComponent<UnityEngine.UI.RawImage>().material;
                if (returnMat != null)
                {
                    bisPainTwo.CanvasMaterial = returnMat;
                }
            }

            m_drawnCanvasList.Add(bisPainTwo);
        }
    }

    public void RemoveDrawnCanvasGo(GameObject canvasGo)
    {
        if (canvasGo == null)
        {
            return;
        }

        PainBisTwo bisPainTwo = canvasGo.GetComponent<PainBisTwo>();

        if (bisPainTwo == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }

        if (IsAddedThisCanvas(bisPainTwo))
        {
            m_drawnCanvasList.Remove(bisPainTwo);
        }
    }

    /// <summary>
    /// An unknown name is ignored. When clearing is asked for, it happens after the target change,
    /// not before.
    /// </summary>
    public void SetCanvasTargetTexture(string canvasName, string changeTextureString, bool isClear = true)
    {
        PainBisTwo tempCanvas = GetCanvasByName(canvasName);
        if (tempCanvas != null)
        {
            tempCanvas.SetTargetTexture(changeTextureString);
            if (isClear)
            {
                tempCanvas.Clear();
            }
        }
    }

    public void SetDrawPenScale(Vector3 scale)
    {
        m_drawScale = scale;
        DrawPenSize = scale;
    }

    public void SetDrawningCallBack( DrawingCallbackDelegate callBack )
    {
        this.mDrawingCallBak = callBack;
    }

    public void AutoBeginDrawn()
    {
        // DrawnPen is read only when no check point is set.
        Vector3 drawScreenPos = DrawnCheckPointGo != null ? DrawnCheckPointGo.transform.position : DrawnPen.transform.position;
        foreach (var item in m_drawnCanvasList)
        {
            item.BeginDraw(drawScreenPos, Color.red, m_drawScale);
        }
    }

    /// <summary>
    /// With several canvases the callback can fire several times in one call, once per canvas whose
    /// DrawPoint returns true, and not at all when none does.
    /// </summary>
    public void AutoDrawing()
    {
        Vector3 drawScreenPos = DrawnCheckPointGo != null ? DrawnCheckPointGo.transform.position : DrawnPen.transform.position;
        foreach (var item in m_drawnCanvasList)
        {
            bool isDrawning = item.DrawPoint(drawScreenPos, Color.red, m_drawScale);

            if (isDrawning)
            {
                if (mDrawingCallBak != null)
                {
                    mDrawingCallBak();
                }
            }
        }
    }

    /// <summary>
    /// Calls EndDraw on every registered canvas, including ones that ClearAllDrawnCanvas has
    /// hidden.
    /// </summary>
    public void AutoDrwanEnd()
    {
        foreach (var item in m_drawnCanvasList)
        {
            item.EndDraw();
        }
    }

    /// <summary>
    /// Returns true when the name matches no registered canvas.
    /// </summary>
    public bool IsFinishDraw(string canvasName, float passingRate)
    {
        bool isFinished = true;
        PainBisTwo tempCanvas = GetCanvasByName(canvasName);
        if (tempCanvas != null && !tempCanvas.IsFinishDraw(passingRate))
        {
            isFinished = false;
        }
        return isFinished;
    }

    /// <summary>
    /// True for an empty list; otherwise false as soon as one canvas falls short of the rate.
    /// </summary>
    public bool IsAllFinishDraw(float passingRate)
    {
        bool isFinished = true;
        foreach (var item in m_drawnCanvasList)
        {
            if (!item.IsFinishDraw( passingRate) )
            {
                isFinished = false;
                return isFinished;
            }
        }
        return isFinished;
    }

    /// <summary>
    /// Hidden canvases are not removed from the list and still receive the drawing calls.
    /// </summary>
    public void ClearAllDrawnCanvas(bool isVisible = false)
    {
        foreach (var item in m_drawnCanvasList)
        {
            item.ClearDrawRender();
            item.gameObject.SetActive(isVisible);
        }
    }

    /// <summary>
    /// Returns null for an unknown name. The new texture takes its size from the _MainTex of the
    /// RawImage's material, and a fresh one is created on every call.
    /// </summary>
    public Texture2D GetCanvasTexture(string canvasName)
    {
        PainBisTwo tempCanvas = GetCanvasByName(canvasName);
        // An unknown name gives no texture.
        if (tempCanvas == null) return null;
        Texture tempTexture = tempCanvas.GetComponent<UnityEngine.UI.RawImage>().material.GetTexture("_MainTex");
        Texture2D tempTexture_2d = new Texture2D(tempTexture.width, tempTexture.height);
        tempCanvas.SaveResultToTexture(ref tempTexture_2d);
        return tempTexture_2d;
    }

    private bool IsAddedThisCanvas(PainBisTwo canvas)
    {
        foreach (var item in m_drawnCanvasList)
        {
            if (item == canvas)
            {
                return true;
            }
        }
        return false;
    }

    private PainBisTwo GetCanvasByName(string name)
    {
        PainBisTwo returnCanvasGo = null;
        foreach (var item in this.m_drawnCanvasList)
        {
            // This is the GameObject's name; with duplicate names, the canvas added earliest wins.
            if (item.name == name)
            {
                returnCanvasGo = item;
                print("获取到" + returnCanvasGo);
                break;
            }
        }
        return returnCanvasGo;
    }

}
