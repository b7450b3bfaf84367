/*
 * Draws editor gizmo outlines over a grid map held in a Lua table while the object is selected.
 * Awake finds the object's Collider2D and the LuaBehaviour whose script is named Map. Each gizmo
 * pass asks that Lua table to refresh and return its grid, then sizes square cells from the
 * collider bounds and the row count. Cells holding 0 are outlined in yellow, then cells holding 1
 * in red.
 */
using UnityEngine;
using XLua;
using System;

public class MapDebugDraw : MonoBehaviour
{
    private Collider2D m_MapCollider;
    private LuaBehaviour m_MapLuaBehaviour;
    // Use this for initialization
    void Awake()
    {
        m_MapCollider = GetComponent<Collider2D>();
        LuaBehaviour[] comps = GetComponents<LuaBehaviour>();
        for(int i = 0;i<comps.Length;++i)
        {
            LuaBehaviour lb = comps[i];
            string scriptName = lb.luaScript.name;
            string nameNoSuffix = scriptName.Replace(".lua", string.Empty);
            // Takes the first LuaBehaviour whose script name, with ".lua" removed, is exactly
            // "Map". If none matches, the field stays null and OnDrawGizmosSelected draws nothing.
            if(nameNoSuffix == "Map")
            {
                m_MapLuaBehaviour = lb;
                break;
            }
        }
    }

    private void DrawRect(Rect rect,Color color)
    {
        Vector3 topLeft = new Vector3(rect.x, rect.y, transform.position.z);
        Vector3 bottomLeft = new Vector3(rect.x, rect.y + rect.height, transform.position.z);
        Vector3 bottomRight = new Vector3(rect.x + rect.width, rect.y + rect.height, transform.position.z);
        Vector3 topRight = new Vector3(rect.x + rect.width, rect.y, transform.position.z);
        //画出一个矩形
        Gizmos.color = color;
        Gizmos.DrawLine(topLeft, bottomLeft);
        Gizmos.DrawLine(bottomLeft, bottomRight);
        Gizmos.DrawLine(bottomRight, topRight);
        Gizmos.DrawLine(topLeft, topRight);
    }

    void OnDrawGizmosSelected()
    {
        if (m_MapCollider == null || m_MapLuaBehaviour == null)
            return;
        LuaTable mapTable = m_MapLuaBehaviour.GetTable();
        if (mapTable == null)
            return;
        // RefreshData runs before GetData on every gizmo pass, so the outline follows the Lua data
        // as it changes. Only the first value GetData returns is used as the grid.
        LuaFunction refreshFunc = mapTable.Get<LuaFunction>("RefreshData");
        refreshFunc.Call(mapTable);
        LuaFunction dataFunc = mapTable.Get<LuaFunction>("GetData");
        object[] objs = dataFunc.Call(mapTable);
        LuaTable mapData = objs[0] as LuaTable;
        int mapRowCount = mapTable.Get<int>("gridRowCount");
        Bounds box = m_MapCollider.bounds;
        // Cell size comes from the collider height alone: bounds 10 high with gridRowCount 5 give
        // 2 by 2 squares, whatever the collider's width.
        float unitHeight = box.size.y / mapRowCount;
        LuaTable rowData;
        mapData.Get<int,LuaTable>(1,out rowData);
        int ColCount = rowData.Length;
        // Cells run left to right by column and downward by row from the top of the bounds. Cell
        // (row j, column i) has its left at min.x + (i - 1) * size and spans y from max.y - j *
        // size up by one size. Indices start at 1, and the column count comes from row 1's length.
        Vector3 topLeft = new Vector3(box.min.x, box.max.y - unitHeight, transform.position.z);
        for(int i = 1;i<=ColCount;++i)
        {
            for (int j = 1;j<=mapRowCount;++j)
            {
                LuaTable rows;
                mapData.Get<int, LuaTable>(j, out rows);
                int dot;
                rows.Get<int, int>(i, out dot);
                if(dot == 0)
                {
                    float rectLeft = topLeft.x + (i - 1) * unitHeight;
                    float rectTop = topLeft.y - (j - 1) *unitHeight;
                    Rect rect = new Rect(rectLeft, rectTop, unitHeight, unitHeight);
                    DrawRect(rect, Color.yellow);
                }
            }
        }
        // The second pass draws red outlines over any yellow edges they share.
        for (int i = 1; i <= ColCount; ++i)
        {
            for (int j = 1; j <= mapRowCount; ++j)
            {
                LuaTable rows;
                mapData.Get<int, LuaTable>(j, out rows);
                int dot;
                rows.Get<int, int>(i, out dot);
                if (dot == 1)
                {
                    float rectLeft = topLeft.x + (i - 1) * unitHeight;
                    float rectTop = topLeft.y - (j - 1) * unitHeight;
                    Rect rect = new Rect(rectLeft, rectTop, unitHeight, unitHeight);
                    DrawRect(rect, Color.red);
                }
            }
        }
    }
}
