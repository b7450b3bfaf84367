/*
 * Draws the Lua-computed path as green gizmo lines while the object is selected in the editor.
 * Awake looks once for the sibling LuaBehaviour whose script is named FindPath, and each gizmo
 * pass reads that script's m_Path table from it.
 */
using UnityEngine;

public class PathDebugDraw : MonoBehaviour
{
    LuaBehaviour m_FindPathLuaBehaviour;
    
    void Awake()
    {
        LuaBehaviour[] luaBehaviours = GetComponents<LuaBehaviour>();

        foreach (var luaBehaviour in luaBehaviours)
        {
            var luaName = luaBehaviour.luaScript.name;

            // Drops any ".lua" suffix, so a script named "FindPath.lua" also matches.
            luaName = luaName.Replace(".lua", string.Empty);

            if( luaName == "FindPath")
            {
                m_FindPathLuaBehaviour = luaBehaviour;
                break;
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        if( m_FindPathLuaBehaviour == null )
        {
            return;
        }

        var luaTable = m_FindPathLuaBehaviour.GetTable();
        
        if( luaTable == null )
        {
            return;
        }

        var pathList = luaTable.Get<XLua.LuaTable>("m_Path");

        if( pathList == null )
        {
            return;
        }

        Gizmos.color = Color.green;

        // Lua arrays start at 1, and stopping before Length keeps index+1 in range, so five points
        // draw four segments and fewer than two points draw none.
        for( int index = 1; index < pathList.Length; ++index)
        {
            pathList.Get(index, out Vector2 pathStart );
            pathList.Get(index+1, out Vector2 pathEnd );

            Vector3 start = new Vector3(pathStart.x, pathStart.y, transform.position.z);
            Vector3 end = new Vector3(pathEnd.x, pathEnd.y, transform.position.z);

            Gizmos.DrawLine(start, end );
        }
    }

}
