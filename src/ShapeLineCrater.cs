/*
 * Builds a Bezier curve from ordered control transforms, samples it into 201 points, and resamples
 * that polyline into evenly spaced key points and star points. Init runs in Awake, on every gizmo
 * redraw and before each Generate method, so generated points always match the current controls.
 * The Generate methods clear KeyPointNode or StarNode and fill it with copies of the parent's "0",
 * "Star" and "End" templates. Under a parent named "Hint", the control points are copied from the
 * Track object with the same name.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShapeLineCrater : MonoBehaviour
{
    [SerializeField]
    public bool generate1stStar = false;
    [SerializeField]
    public float lineLenth;
    [SerializeField]
    public List<Transform> gameOjbet_tran = new List<Transform>();
    [SerializeField]
    public int shapeDotNumber = 10;
    [SerializeField]
    public int shapeStarNumber = 10;
    [SerializeField]
    public bool generateLastStar = true;
    [SerializeField]
    public List<Vector3> point = new List<Vector3>();
    int i = 1;

    List<Vector3> keyPoints = new List<Vector3>();
    List<Vector3> starPoints = new List<Vector3>();
    /// <summary>
    /// De Casteljau: each pass blends neighbours at t and drops one point, until one remains. At t
    /// = 0.5, (0,0), (2,0), (2,2) become (1,0), (2,1), then (1.5,0.5).
    /// </summary>
    public Vector3 Bezier(float t, List<Vector3> p)
    {
        if (p.Count < 2)
        {
            return p[0];
        }
        List<Vector3> newPoints = new List<Vector3>();
        for (int i = 0; i < p.Count - 1; i++)
        {
            Vector3 v = (1 - t) * p[i] + t * p[i + 1];
            newPoints.Add(v);
        }
        return Bezier(t, newPoints);
    }

    public Vector3 Bezier(float t, List<Transform> p)
    {
        if (p.Count < 2)
        {
            return p[0].position;
        }
        List<Vector3> newPoints = new List<Vector3>();
        for (int i = 0; i < p.Count; i++)
        {
            newPoints.Add(p[i].position);
        }
        return Bezier(t, newPoints);
    }

    void Init()
    {
        // A Hint copy reuses the matching Track control points by index; the Track list must be at
        // least as long as this one.
        if (transform.parent.name == "Hint")
        {
            var refPath = transform.parent.parent.Find("Track/" + transform.name);
            var track = refPath.GetComponent<ShapeLineCrater>();
            for (int i = 0; i < gameOjbet_tran.Count; i++)
            {
                gameOjbet_tran[i] = track.gameOjbet_tran[i];
            }

        }
        int plotPointCount = 200;
        var pointLength = plotPointCount * 2;
        var step = plotPointCount * 1f;
        point = new List<Vector3>();
        // step is 200, so i runs from 0 to 200 and t = i / 200 covers 0 to 1 inclusive in 201
        // samples.
        for (int i = 0; i < step + 1; i++)
        {
            Vector3 v = Bezier(i / step, gameOjbet_tran);
            point.Add(v);
        }
        float totalLength = 0f;
        for (int i = 0; i < point.Count - 1; i++)
        {
            totalLength += Vector2.Distance(point[i], point[i + 1]);
        }
        lineLenth = totalLength;
        var keyCount = shapeDotNumber;
        float distanceStep = totalLength / keyCount;
        float countWaydistance = 0f;

        keyPoints.Clear();
        keyPoints.Add(point[0]);
        if (keyCount > 1)
        {
            for (int i = 0; i < point.Count - 1; i++)
            {
                var distancejudment = Vector2.Distance(point[i], point[i + 1]);
                countWaydistance += distancejudment;

                // The overshoot past the step locates the new point: with a step of 5, a running 4
                // and a segment of 2, minus is 1, the ratio 0.5, and the point sits halfway along
                // that segment.
                var minus = countWaydistance - distanceStep;
                if (minus >= 0)
                {
                    float minusRatio = minus / distancejudment;
                    Vector2 newPoint = point[i] + (point[i + 1] - point[i]) * (1 - minusRatio);
                    keyPoints.Add(newPoint);
                    // Inserting the point and resetting the counter makes the next iteration
                    // measure from it, so the leftover part of the segment counts toward the next
                    // step; the point is built as a Vector2, so its z is 0.
                    point.Insert(i + 1, newPoint);

                    countWaydistance = 0f;
                }
            }
            // Float rounding can leave the last step just short of the end; a full set is keyCount
            // + 1 points, start included, so the curve end is appended when one is missing.
            if (keyPoints.Count < keyCount + 1)
            {
                var lastPoint = point[point.Count - 1];
                keyPoints.Add(lastPoint);
            }
        }
        else
        {
            keyPoints.Add(point[point.Count - 1]);
        }

        keyCount = shapeStarNumber;
        distanceStep = totalLength / keyCount;
        countWaydistance = 0f;
        starPoints.Clear();
        // With the first star off, a full set holds keyCount points, so the end check below
        // appends the curve end only when rounding left the last star short.
        if (generate1stStar)
            starPoints.Add(point[0]);
        // This pass walks the point list already split by the key points; splitting leaves the
        // total length unchanged.
        if (keyCount > 1)
        {
            for (int i = 0; i < point.Count - 1; i++)
            {
                var distancejudment = Vector2.Distance(point[i], point[i + 1]);
                countWaydistance += distancejudment;

                var minus = countWaydistance - distanceStep;
                if (minus >= 0)
                {
                    float minusRatio = minus / distancejudment;
                    Vector2 newPoint = point[i] + (point[i + 1] - point[i]) * (1 - minusRatio);
                    starPoints.Add(newPoint);
                    point.Insert(i + 1, newPoint);

                    countWaydistance = 0f;
                }
            }
            if (starPoints.Count < keyCount + (generate1stStar ? 1 : 0))
            {
                var lastPoint = point[point.Count - 1];
                starPoints.Add(lastPoint);
            }
        }
        else
        {
            starPoints.Add(point[point.Count - 1]);
        }
    }
    void OnDrawGizmos()
    {

        // Running Init on every redraw keeps the Scene view in step with moved control points.
        Init();

        float totalLength = 0f;
        for (int i = 0; i < point.Count - 1; i++)
        {
            totalLength += Vector2.Distance(point[i], point[i + 1]);
        }
        var keyCount = shapeDotNumber;
        float distanceStep = totalLength / keyCount;
        float countWaydistance = 0f;

        Gizmos.color = Color.black;
        for (int i = 0; i < point.Count - 1; i++)
        {
            Gizmos.DrawLine(point[i], point[i + 1]);
        }
        Gizmos.color = Color.black;
        for (int i = 0; i < keyPoints.Count; i++)
        {
            Gizmos.DrawCube(keyPoints[i], Vector3.one * 0.1f);
        }
    }

    void DestroyChildren(Transform parentNode)
    {
        List<Transform> delList = new List<Transform>();
        int count = parentNode.childCount;
        // Children are gathered before any are destroyed, because DestroyImmediate removes a child
        // at once and would shift the indices of a live loop.
        for (int i = 0; i < count; i++)
        {
            Transform oneNode = parentNode.GetChild(i);
            delList.Add(oneNode);
        }


        for (int i = 0; i < delList.Count; i++)
        {
            var oneNode = delList[i];

            if (oneNode != null)
            {
                GameObject.DestroyImmediate(oneNode.gameObject);
            }
        }
    }


    /// <summary>
    /// 清除点
    /// </summary>
    public void DestroyShapePoint()
    {
        Transform keyPointNode = transform.Find("KeyPointNode");
        DestroyChildren(keyPointNode);
    }

    public void DestroyStarPoint()
    {
        Transform starNode = transform.Find("StarNode");
        DestroyChildren(starNode);
    }

    public void GenerateShapePoint()
    {
        Init();

        DestroyShapePoint();
        // The sibling "0" serves as the template; the copies are named 1, 2, 3 and so on in curve
        // order.
        Transform keyPoint = transform.parent.Find("0");
        Transform keyPointNode = transform.Find("KeyPointNode");
        for (int i = 0; i < keyPoints.Count; i++)
        {
            Transform go = GameObject.Instantiate(keyPoint);
            go.parent = keyPointNode;
            go.localScale = Vector3.one;
            go.position = keyPoints[i];
            go.name = (i + 1).ToString();
            go.gameObject.SetActive(true);

            Vector3 aimChildPos = Vector3.zero;
            if (i < keyPoints.Count - 1)
            {
                aimChildPos = keyPoints[i + 1] - keyPoints[i];
            }
            else
            {
                // The last point has no successor and so faces along the previous segment; Init
                // always leaves at least two key points, so i - 1 is valid.
                aimChildPos = keyPoints[i] - keyPoints[i - 1];
            }

            // Counter-clockwise angle from right to the segment: a direction of (0, 1) gives
            // SignedAngle = -90, negated to 90.
            var angle = -Vector2.SignedAngle(aimChildPos, Vector2.right);

            go.transform.rotation = Quaternion.Euler(0, 0, angle);
        }
    }

    public void GenerateShapeStar()
    {
        Init();

        DestroyStarPoint();
        Transform keyPoint = transform.parent.Find("0");
        keyPoint = transform.parent.Find("Star");
        Transform starNode = transform.Find("StarNode");
        for (int i = 0; i < starPoints.Count; i++)
        {
            // With generateLastStar off, the final star is skipped, but the End marker below still
            // goes at that position.
            if (!generateLastStar && i == starPoints.Count - 1)
            {
                break;
            }
            Transform go = GameObject.Instantiate(keyPoint);
            go.parent = starNode;
            go.localScale = Vector3.one;
            go.position = starPoints[i];
            go.gameObject.SetActive(true);
            go.name = "Star" + (i + 1);
        }

        keyPoint = transform.parent.Find("End");
        Transform goEnd = GameObject.Instantiate(keyPoint);
        goEnd.parent = starNode;
        goEnd.localScale = Vector3.one;
        goEnd.position = starPoints[starPoints.Count - 1];
        goEnd.gameObject.SetActive(true);
        goEnd.name = "StarEnd";
    }

    void Awake()
    {
        Init();
    }
}
