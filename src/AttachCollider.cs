/*
 * Fits a BoxCollider2D to the combined rectangles of a GameObject and its descendants.
 * AddWidgetCollider finds or adds the collider, and UpdateWidgetCollider copies the center and
 * size from CalculateRelativeWidgetBounds. The private overload walks the hierarchy recursively,
 * widening one shared min/max pair by each object's four corners mapped into the root's local
 * space. If nothing is measured, the bounds are zero.
 */
using UnityEngine;

public static class AttachCollider
{
    /// <summary>
    /// A null or omitted argument does nothing.
    /// </summary>
    public static void AddColliderWithGameObject(GameObject go = null)
    {
        if (go != null)
        {
            AddWidgetCollider(go);
        }
    }

    /// <summary>
    /// Widget-based collider update.
    /// </summary>
    public static void AddWidgetCollider(GameObject go)
    {
        if (go != null)
        {
            BoxCollider2D box = go.GetComponent<BoxCollider2D>();
            if (box == null)
            {
                box = go.AddComponent<BoxCollider2D>();
            }
            // Passing false skips inactive objects; if go itself is inactive, nothing is measured
            // and the collider gets zero size and offset.
            UpdateWidgetCollider(box, false);
        }
    }

    /// <summary>
    /// Widget-based collider update.
    /// </summary>
    /// <param name="box">BoxCollider或BoxCollider2D.</param>
    /// <param name="considerInactive">Should widgets that are not present be considered?</param>
    public static void UpdateWidgetCollider(BoxCollider2D box, bool considerInactive)
    {
        if (box != null)
        {
            GameObject go = box.gameObject;
            Bounds bound = CalculateRelativeWidgetBounds(go.transform, go.transform, considerInactive, true);
            // The bounds are in go's own local space, the same space BoxCollider2D.offset uses;
            // the z extent is dropped.
            box.offset = bound.center;
            box.size = new Vector2(bound.size.x, bound.size.y);
        }
    }

    // 计算相对全边界
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive, bool considerChildren = true)
    {
        if (content != null && relativeTo != null)
        {
            bool isSet = false;
            Matrix4x4 toLocal = relativeTo.worldToLocalMatrix;
            // Min starts at the largest float and max at the most negative, so the first corner
            // replaces both.
            Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            CalculateRelativeWidgetBounds(content, considerInactive, true, ref toLocal, ref vMin, ref vMax, ref isSet, considerChildren);

            if (isSet)
            {
                // Setting max after constructing at vMin keeps min at vMin, giving a box from vMin
                // to vMax.
                return new Bounds(vMin, Vector3.zero)
                {
                    max = vMax
                };
            }
        }

        return new Bounds(Vector3.zero, Vector3.zero);
    }

    // 计算相对全边界
    private static void CalculateRelativeWidgetBounds(Transform content, bool considerInactive, bool isRoot, ref Matrix4x4 toLocal, ref Vector3 vMin, ref Vector3 vMax, ref bool isSet, bool considerChildren)
    {
        if (content == null)
        {
            return;
        }
        // activeSelf is tested, so a skipped inactive object also drops its whole subtree from the
        // result.
        if (!considerInactive && !content.gameObject.activeSelf)
        {
            return;
        }

        Vector3[] mWorldCorners = GetWorldCorners(content);
        for (int i = 0; i < 4; ++i)
        {
            Vector3 v = toLocal.MultiplyPoint3x4(mWorldCorners[i]);
            if (v.x > vMax.x) vMax.x = v.x;
            if (v.y > vMax.y) vMax.y = v.y;
            if (v.z > vMax.z) vMax.z = v.z;

            if (v.x < vMin.x) vMin.x = v.x;
            if (v.y < vMin.y) vMin.y = v.y;
            if (v.z < vMin.z) vMin.z = v.z;
            isSet = true;
        }

        if (!considerChildren)
        {
            return;
        }
        int nCount = content.childCount;
        for (int i = 0; i < nCount; i++)
        {
            CalculateRelativeWidgetBounds(content.GetChild(i), considerInactive, false, ref toLocal, ref vMin, ref vMax, ref isSet, considerChildren);
        }
    }

    // 获取四个点
    private static Vector3[] GetWorldCorners(Transform content)
    {
        // Objects without a RectTransform keep zero size, so their four corners collapse onto the
        // pivot point and still stretch the bounds to it.
        Vector2 pivot = Vector2.zero;
        float width = 0;
        float height = 0;
        if (content.gameObject.GetComponent<RectTransform>() != null)
        {
            RectTransform rect = content.gameObject.GetComponent<RectTransform>();
            pivot = rect.pivot;
            width = rect.rect.width;
            height = rect.rect.height;
        }

        Vector3[] worldCorners = new Vector3[4];
        Vector2 anchor = pivot;
        // Corners are offset from the pivot: width 100, height 50 and pivot (0.5, 0.5) give x from
        // -50 to 50 and y from -25 to 25. They are listed bottom-left, top-left, top-right,
        // bottom-right.
        float x1 = -anchor.x * width, x2 = x1 + width;
        float y1 = -anchor.y * height, y2 = y1 + height;

        worldCorners[0] = content.TransformPoint(x1, y1, 0f);
        worldCorners[1] = content.TransformPoint(x1, y2, 0f);
        worldCorners[2] = content.TransformPoint(x2, y2, 0f);
        worldCorners[3] = content.TransformPoint(x2, y1, 0f);
        return worldCorners;
    }
}
