/*
 * Attaches extra data to a GameObject: a name, an int tag, a float tag, a string, an enabled flag
 * and a snapshot of transform and size values. Each getter returns what its setter stored.
 * SaveAllCurrentState is the only method that reads from the object, and nothing here writes the
 * saved values back.
 */
using UnityEngine;

// 扩展Gameobject的属性
public class GameObjectMessage : MonoBehaviour
{
    protected Transform m_goParentTr = null;
    protected string m_itemNameString = string.Empty;
    protected int m_itemTag = -1;           //控件故意设置的tag值，处理其它地方有用的值
    /// <summary>
    /// Both tags read -1 until set.
    /// </summary>
    protected float m_itemUserTag = -1;
    protected string m_userString = string.Empty;
    /// <summary>
    /// Only stored; setting it false does not disable the GameObject or its input in this class.
    /// </summary>
    protected bool m_isEnabled = true;

    // 保存一些属性在地方
    protected Vector3 m_goSavedLocalPos = Vector3.zero;
    protected Vector3 m_goSavedScale = Vector3.one;
    protected Vector3 m_goSavedRotate = Vector3.zero;
    /// <summary>
    /// Depth and size default to 100, and the rect size to (1, 1), until saved.
    /// </summary>
    protected int m_goSavedDepth = 100;
    protected int m_goSavedSizewidth = 100;
    protected int m_goSavedSizeHeight = 100;
    protected Vector2 m_goSaveRectSize = Vector2.one;

    // 设置是否可用
    public void SetIsEnabled(bool enable)
    {
        m_isEnabled = enable;
    }
    public bool GetIsEnabled()
    {
        return m_isEnabled;
    }

    // 存储名字
    public void SetUserName(string name)
    {
        m_itemNameString = name;
    }
    public string GetUserName()
    {
        return m_itemNameString;
    }

    // 自定义的标记
    public void SetTag(int tag)
    {
        m_itemTag = tag;
    }
    public int GetTag()
    {
        return m_itemTag;
    }

    // 自定义的标记
    public void SetUserTag(float tag)
    {
        m_itemUserTag = tag;
    }
    public float GetUserTag()
    {
        return m_itemUserTag;
    }

    // 存储一些字符串在其中
    public void SetUserString(string userString)
    {
        m_userString = userString;
    }
    public string GetUserString()
    {
        return m_userString;
    }

    // 保存一些状态在其中
    public Vector3 GetSavedLocalPos()
    {
        return m_goSavedLocalPos;
    }
    public void SaveCurrentLocalPos(Vector3 pos)
    {
        m_goSavedLocalPos = pos;
    }
    public Vector3 GetSavedScale()
    {
        return m_goSavedScale;
    }
    public void SaveCurrentScale(Vector3 scale)
    {
        m_goSavedScale = scale;
    }
    public Vector3 GetSavedRotate()
    {
        return m_goSavedRotate;
    }
    public void SaveCurrentRotate(Vector3 rotate)
    {
        m_goSavedRotate = rotate;
    }
    public int GetSavedDepth()
    {
        return m_goSavedDepth;
    }
    public void SavedCurrentDepth(int currentDepth)
    {
        m_goSavedDepth = currentDepth;
    }
    public int GetSavedSizeWidth()
    {
        return m_goSavedSizewidth;
    }
    public int GetSavedSizeHeight()
    {
        return m_goSavedSizeHeight;
    }
    public Vector2 GetSavedSize()
    {
        // Built from the two int fields, so width 120 and height 40 give (120.0, 40.0).
        return new Vector2(m_goSavedSizewidth, m_goSavedSizeHeight);
    }
    public void SavedCurrentSize(int width, int height)
    {
        m_goSavedSizewidth = width;
        m_goSavedSizeHeight = height;
    }
    public Transform GetSavedParentTransform()
    {
        return m_goParentTr;
    }
    public void SaveCurrentParentTransform(Transform parentTr)
    {
        m_goParentTr = parentTr;
    }
    
    // 一次性保存状态
    public void SaveAllCurrentState(GameObject go)
    {
        // Captures local position, scale, Euler rotation and parent only; depth, size and rect
        // size keep their previous values.
        SaveCurrentLocalPos(go.transform.localPosition);
        SaveCurrentScale(go.transform.localScale);
        // Unity returns Euler angles in 0–360, so a rotation set as -90 is saved as 270.
        SaveCurrentRotate(go.transform.localEulerAngles);
        SaveCurrentParentTransform(go.transform.parent);
    }
    
    // RectTransform
    public void SaveRectSize(Vector2 size)
    {
        m_goSaveRectSize = size;
    }
    public Vector2 GetSaveRectSize()
    {
        return m_goSaveRectSize;
    }
}
