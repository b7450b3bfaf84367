/*
 * Stamps a brush texture into a RenderTexturePainter along the path recorded by a sibling
 * LineChecker as a draggable pen moves. Awake hides the object until PrepareWrite activates it,
 * and Start then wires the painter, the pen's children and the pen's drag events. While the left
 * button is held and the pen is dragged or auto-moving, Draw stamps each recorded point not yet in
 * drawedPoints, then stamps at the pen with a rotation blended between the two active points.
 * Releasing the button flushes the painter through EndDraw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using AssetBundleBrowser.AssetBundlePacker;

public class PaintCheckerFromTexture : MonoBehaviour
{
    public UnityAction<PaintCheckerFromTexture> onPaintEnd;

    private RenderTexturePainter painter; // 绘制涂色目标
    public Transform pen; // 涂色笔
    public const float endProcess = .95f;

    LineChecker lineChecker; // 轨迹点记录
    SpriteDragLine spriteDragLine;

    public bool debugPenHead;

    /// <summary>
    /// Recorded points already stamped; Draw skips any transform found here, and nothing in this
    /// class clears the list, so each point is painted once.
    /// </summary>
    List<Transform> drawedPoints = new List<Transform>();

    private Vector2 prePenPos = Vector2.zero;
    private void Awake()
    {
        gameObject.SetActive(false);
        // int.Parse throws unless the parent's name is an integer; a parent named "3" gives a
        // sorting order of 30.
        nodeSortingOrder = int.Parse(transform.parent.name) * 10;
    }

    void Start()
    {
        painter = GetComponent<RenderTexturePainter>();
        painter.brushScale = 1f;

        // Each call adds another subscription to the pen's events, so AddPenAction should run only
        // once per pen.
        AddPenAction();

        // Enumerating a Transform visits its direct children; all are hidden, then only the child
        // named Pen is shown again.
        foreach (Transform trans in pen)
        {
            trans.gameObject.SetActive(false);
        }
        pen.Find("Pen").gameObject.SetActive(true);

        lineChecker = GetComponent<LineChecker>();
        spriteDragLine = pen.GetComponent<SpriteDragLine>();
        painter.penTex = ResourcesManager.LoadByRelativePath(typeof(Texture), "Contents/p001_line/thing/pen/PenSolidEllipse.png") as Texture;
    }

    public void AddPenAction()
    {
        pen.GetComponent<SpriteDragLine>().OnTweenBackAction += OnTweenBack;
        pen.GetComponent<SpriteDragLine>().OnBeginDragAction += OnBeginDrag;
        pen.GetComponent<SpriteDragLine>().OnEndDragAction += OnEndDrag;
    }

    public void SetSourceTexture(Texture texture)
    {
        painter.sourceTexture = texture;
    }

    void Update()
    {
        if (enabled == false)
        {
            return;
        }
        // 鼠标按下绘制
        if (Input.GetMouseButton(0))
        {
            // Holding the button alone paints nothing; the pen must be dragged or the LineChecker
            // must be moving it.
            if (lineChecker.autoMove || spriteDragLine.isDragging)
            {
                Draw();
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            EndDraw();
        }

        prePenPos = pen.position;
    }

    float ComputeDrawAngle(Vector3 startPos, Vector3 endPos)
    {

        var direction = endPos - startPos;
        // Swapping x and y before measuring against right turns a direction of (1, 0) into
        // SignedAngle((0, 1), right) = -90, which is negated to 90.
        Vector2 adjDirIos = new Vector2(direction.y, direction.x);
        return -Vector2.SignedAngle(adjDirIos, Vector2.right);
    }
    public void Draw()
    {
        // 涂色
        Quaternion offest = Quaternion.Euler(new Vector3(0, 0, 90));
        var drawPoints = GetComponent<LineChecker>().drawPoints;

        var hasDraw = false;
        // The bound Count - 1 leaves the last recorded point to the pen stamp below; each earlier
        // point is stamped at its own rotation, turned 90 degrees about z by offest.
        for (var i = 0; i < drawPoints.Count - 1; i++)
        {
            var t = drawPoints[i];
            if (drawedPoints.Contains(t))
            {
                continue;
            }

            painter.penRoateAngle = RightCoordToLeftCoord(t.localRotation) * offest;
            painter.Drawing(Camera.main.WorldToScreenPoint(t.position));
            drawedPoints.Add(t);
            hasDraw = true;
        }

        var points = lineChecker.GetActivePoints();

        if (points.Count > 1)
        {
            // 获取2个端点，计算rotation
            var startRotation = points[0].localRotation;
            var endRotation = points[1].localRotation;

            // 绘画轨迹点距离
            var deltaDis = Vector2.Distance(pen.position, points[0].position);
            var arriveDis = Vector2.Distance(points[1].position, points[0].position);

            // Fraction of the way from the first active point to the second: a pen 1 unit from
            // points[0], with the points 4 apart, gives 0.25; Quaternion.Lerp clamps anything past
            // 1.
            var process = deltaDis / arriveDis;
            painter.penRoateAngle = Quaternion.Lerp(RightCoordToLeftCoord(startRotation) * offest, RightCoordToLeftCoord(endRotation) * offest, process);
            painter.Drawing(Camera.main.WorldToScreenPoint(pen.position));

            if (debugPenHead)
            {
                pen.rotation = Quaternion.Lerp(startRotation * offest, endRotation * offest, process);

                Texture penIcon = GetComponent<RenderTexturePainter>().penTex;

                SpriteRenderer spriteRender = pen.GetComponent<SpriteRenderer>();
                // The pen icon's sprite is created once, not on every frame.
                if (spriteRender.sprite == null || spriteRender.sprite.texture != penIcon)
                    spriteRender.sprite = Sprite.Create(penIcon as Texture2D, new Rect(0, 0, penIcon.width, penIcon.height), new Vector2(0.5f, 0.5f)); ;
                spriteRender.enabled = true;
                spriteRender.material.color = Color.red;
            }
        }

        // EndDraw runs only when new recorded points were stamped; the pen-head stamp alone does
        // not trigger it.
        if (hasDraw)
        {
            painter.EndDraw();
        }
    }

    Quaternion RightCoordToLeftCoord(Quaternion q)
    {
        float angle;
        Vector3 axis;
        q.ToAngleAxis(out angle, out axis);

        // For a rotation about z, angle times axis.z is the signed z angle, and subtracting it
        // from 360 reverses its sense: 30 degrees about +z becomes 330.
        return Quaternion.Euler(0, 0, 360 - angle * axis.z);
    }
    public void EndDraw()
    {
        painter.EndDraw();
    }

    public void PrepareWrite()
    {
        gameObject.SetActive(true);
        ShowPen();
    }

    public void EndWrite()
    {
        // Disabling this component stops Update, so no more painting happens until it is enabled
        // again.
        GetComponent<PaintCheckerFromTexture>().enabled = false;
        GetComponent<PaintCompleteChecker>().enabled = false;
        GetComponent<LineChecker>().enabled = false;
    }

    public void ShowPen()
    {
        pen.gameObject.SetActive(true);
    }

    public void HidePen()
    {
        pen.gameObject.SetActive(false);
    }

    public void OnTweenBack(SpriteDragLine spriteDrag)
    {
        
    }
    public void OnBeginDrag(SpriteDragLine spriteDrag)
    {

    }

    public void OnEndDrag(SpriteDragLine spriteDrag)
    {

    }

    int nodeSortingOrder;

}
