/*
 * Drives a set of registered paint canvases from one pen object. Each drawing call reads the world
 * position of the check point object, or of the pen when no check point is set, and forwards it to
 * every canvas in the list. A begin call, then a move call per step, then an end call make one
 * stroke on every canvas the point overlaps. If the end call is skipped, the next stroke is joined
 * to the last point. Canvases are registered by GameObject, found later by GameObject name, and
 * share one scale and one optional callback.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class PainBisAutoDrawnThree : MonoBehaviour
{
    public GameObject DrawnPen;
    public GameObject DrawnCheckPointGo;
    public Vector3 DrawPenSize = Vector3.one;

    /// <summary>
    /// Registered canvases in insertion order. AddDrawnCanvasGo keeps duplicates out, and name
    /// lookups return the first match.
    /// </summary>
    private List<PainBisThree> m_drawnCanvasList = new List<PainBisThree>();

    public delegate void DrawingCallbackDelegate();
    /// <summary>
    /// Single subscriber: a new callback replaces the old one, and null turns it off.
    /// </summary>
    private DrawingCallbackDelegate mDrawingCallBak = null;

    /// <summary>
    /// This is the scale actually used for drawing. Awake copies it from DrawPenSize, so a later
    /// edit of DrawPenSize has no effect unless it goes through SetDrawPenScale.
    /// </summary>
    private Vector3 m_drawScale = Vector3.one;


    protected void Awake()
    {
        if (DrawnPen == null)
        {
            Debug.LogError("No select Drawn pen!!!");
        }

        // When only the pen is assigned, the pen itself becomes the check point, so the drawing
        // calls read the pen's position.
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
    /// canvasGo must not be null, because its component is fetched before any check. A canvas
    /// already in the list is left untouched, including its material, even when a new material is
    /// passed. Otherwise the given material, or the RawImage's own one, becomes the canvas
    /// material, which binds the canvas render texture into it.
    /// </summary>
    public void AddDrawnCanvasGo(GameObject canvasGo, Material material = null)
    {
        PainBisThree bisPainThree = canvasGo.GetComponent<PainBisThree>();

        if (bisPainThree == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }

        if (!IsAddedThisCanvas(bisPainThree))
        {
            if (material != null)
            {
                bisPainThree.CanvasMaterial = material;
            }
            else
            {
                Material returnMat = bisPainThree.GetComponent<UnityEngine.UI.RawImage>().material;
                if (returnMat != null)
                {
                    bisPainThree.CanvasMaterial = returnMat;
                }
            }

            m_drawnCanvasList.Add(bisPainThree);
        }
    }

    public void RemoveDrawnCanvasGo(GameObject canvasGo)
    {
        if (canvasGo == null)
        {
            return;
        }

        PainBisThree bisPainThree = canvasGo.GetComponent<PainBisThree>();

        if (bisPainThree == null)
        {
            Debug.Log("This canvas go no find canvs");
            return;
        }

        if (IsAddedThisCanvas(bisPainThree))
        {
            m_drawnCanvasList.Remove(bisPainThree);
        }
    }

    /// <summary>
    /// An unknown name does nothing. The target is swapped before the optional Clear, so the
    /// snapshot taken inside SetTargetTexture still holds the old strokes. Clear then wipes the
    /// pixels and the coverage tiles.
    /// </summary>
    public void SetCanvasTargetTexture(string canvasName, string changeTextureString, bool isClear = true)
    {
        PainBisThree tempCanvas = GetCanvasByName(canvasName);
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
    /// The position is read once per call, and each canvas interpolates from its own previous
    /// point. The callback runs once for each canvas whose DrawPoint reports a stamp, so a point
    /// inside two overlapping canvases fires it twice in one call.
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
    /// Clearing each canvas's begin flag keeps the next stroke from being joined to this stroke's
    /// last point.
    /// </summary>
    public void AutoDrwanEnd()
    {
        foreach (var item in m_drawnCanvasList)
        {
            item.EndDraw();
        }
    }

    /// <summary>
    /// An unregistered name counts as finished, because only a found canvas can turn the result
    /// false.
    /// </summary>
    public bool IsFinishDraw(string canvasName, float passingRate)
    {
        bool isFinished = true;
        PainBisThree tempCanvas = GetCanvasByName(canvasName);
        if (tempCanvas != null && !tempCanvas.IsFinishDraw(passingRate))
        {
            isFinished = false;
        }
        return isFinished;
    }

    /// <summary>
    /// Stops at the first canvas below the rate. An empty list returns true.
    /// </summary>
    public bool IsAllFinishDraw(float passingRate)
    {
        bool isFinished = true;
        foreach (var item in m_drawnCanvasList)
        {
            if (!item.IsFinishDraw(passingRate))
            {
                isFinished = false;
                return isFinished;
            }
        }
        return isFinished;
    }

    /// <summary>
    /// ClearDrawRender wipes only the pixels, so tile coverage and IsFinishDraw results stay as
    /// they were. The objects are hidden by default but stay registered.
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
    /// Allocates a new texture on every call and keeps no reference to it. Its size comes from the
    /// RawImage material's main texture, and SaveResultToTexture fills its pixels.
    /// </summary>
    public Texture2D GetCanvasTexture(string canvasName)
    {
        PainBisThree tempCanvas = GetCanvasByName(canvasName);
        // An unknown name gives no texture.
        if (tempCanvas == null) return null;
        Texture tempTexture = tempCanvas.GetComponent<UnityEngine.UI.RawImage>().material.GetTexture("_MainTex");
        Texture2D tempTexture_2d = new Texture2D(tempTexture.width, tempTexture.height);
        tempCanvas.SaveResultToTexture(ref tempTexture_2d);
        return tempTexture_2d;
    }

    private bool IsAddedThisCanvas(PainBisThree canvas)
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

    private PainBisThree GetCanvasByName(string name)
    {
        PainBisThree returnCanvasGo = null;
        foreach (var item in this.m_drawnCanvasList)
        {
            // Compares the GameObject name, so two canvases with the same name resolve to
            // whichever was added first.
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
