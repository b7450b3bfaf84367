using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 轨迹点检查：轨迹点为本物体下 ShapeLineCrater 生成的关键点（KeyPointNode 的子节点，按顺序）。
/// 笔（PaintCheckerFromTexture.pen 上的 SpriteDragLine）到达当前线段终点时，记入 drawPoints，
/// 并把笔的 startT、endT、thirdT 移到下一段。autoMove 时笔在按住时自己沿轨迹前进。
/// </summary>
public class LineChecker : MonoBehaviour
{
    public bool autoMove;
    private float autoMoveSpeed = 3f;

    public List<Transform> tracePoints = new List<Transform>();
    public List<Transform> drawPoints = new List<Transform>();

    private SpriteDragLine spriteDragLine;
    private int current; // 最后到达的轨迹点

    void Start()
    {
        // Points set in the Inspector take precedence over the generated key points.
        if (tracePoints.Count == 0)
        {
            ShapeLineCrater crater = GetComponentInChildren<ShapeLineCrater>();
            Transform keyPointNode = crater != null ? crater.transform.Find("KeyPointNode") : null;
            for (int i = 0; keyPointNode != null && i < keyPointNode.childCount; i++)
            {
                tracePoints.Add(keyPointNode.GetChild(i));
            }
        }
        if (tracePoints.Count == 0)
        {
            return;
        }

        // Requires a PaintCheckerFromTexture on this object whose pen has a SpriteDragLine.
        Transform pen = GetComponent<PaintCheckerFromTexture>().pen;
        spriteDragLine = pen.GetComponent<SpriteDragLine>();
        Vector3 first = tracePoints[0].position;
        pen.position = new Vector3(first.x, first.y, pen.position.z);
        current = 0;
        drawPoints.Clear();
        drawPoints.Add(tracePoints[0]);
        SetSegment();
    }

    void Update()
    {
        // Stops once the last point is reached, or when Start found no points.
        if (spriteDragLine == null || current >= tracePoints.Count - 1)
        {
            return;
        }
        Transform pen = spriteDragLine.transform;
        if (autoMove && Input.GetMouseButton(0))
        {
            Vector3 end = spriteDragLine.endT.position;
            // MoveTowards never overshoots the segment end. Speed is in world units per second.
            pen.position = Vector3.MoveTowards(pen.position, new Vector3(end.x, end.y, pen.position.z), autoMoveSpeed * Time.deltaTime);
        }
        // At most one segment advances per frame.
        if (spriteDragLine.LineEnd())
        {
            current++;
            drawPoints.Add(tracePoints[current]);
            SetSegment();
        }
    }

    void SetSegment()
    {
        int last = tracePoints.Count - 1;
        // Example with 4 points: current 0 gives start 0, end 1, third 2. Current 2 gives start 2,
        // end 3, third null. A single point gives start and end both at point 0.
        spriteDragLine.startT = tracePoints[Mathf.Min(current, Mathf.Max(0, last - 1))];
        spriteDragLine.endT = tracePoints[Mathf.Min(current + 1, last)];
        spriteDragLine.thirdT = current + 2 <= last ? tracePoints[current + 2] : null;
    }

    /// <summary>
    /// 最后到达的点和下一个点；全部到达后只有最后一个点。
    /// </summary>
    public List<Transform> GetActivePoints()
    {
        List<Transform> points = new List<Transform>();
        if (current < tracePoints.Count)
        {
            points.Add(tracePoints[current]);
        }
        // After the last point is reached, current is the last index, so only that point is
        // returned.
        if (current + 1 < tracePoints.Count)
        {
            points.Add(tracePoints[current + 1]);
        }
        return points;
    }
}
