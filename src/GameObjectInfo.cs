using UnityEngine;
using InspectorNote;

/// <summary>
/// 用于保存游戏物件的一些重要信息，例如在进入副本/ 增益物件之前的状态。
/// 之后该怪物离开副本，位置坐标等需要恢复到之前的状态。
/// </summary>
public class GameObjectInfo : MonoBehaviour
{
    /// <summary>
    /// Tag value kept by this component; defaults to zero until SetUserTag or the inspector sets
    /// it.
    /// </summary>
    [Customer]
    public
    // 用于存放怪物的唯一标识
    int UserTag;

    [Customer]
    public
    string UserName = string.Empty;

    [Customer]
    public
    string UserString = string.Empty;

    /// <summary>
    /// The Saved fields below are filled together by SaveAllCurrentState, so they describe one
    /// moment unless a single setter is called later.
    /// </summary>
    [Customer]
    public
    // 保存的世界坐标
    Vector3 SavedWorldPos = Vector3.zero;

    [Customer]
    public
    // 保存的局部坐标
    Vector3 SavedLocalPos = Vector3.zero;

    [Customer]
    public
    // 保存的局部大小
    Vector3 SavedLocalScale = Vector3.zero;

    [Customer]
    public
    // 保存的局部旋转角
    Vector3 SavedLocalEulerAngles = Vector3.zero;

    /// <summary>
    /// Sibling index under the saved parent, so it only restores draw order correctly when the
    /// object is put back under ParentTr.
    /// </summary>
    [Customer]
    public
    int SavedZOrder = 0;

    [Customer]
    public
    // 保存的Active
    bool SavedActive = true;

    /// <summary>
    /// Can be null when the saved object sat at the scene root.
    /// </summary>
    [Customer]
    public
    // 变换前的父亲节点
    Transform ParentTr;

    void Start()
    {
        
    }
    
    /// <summary>
    /// 设置UserTag
    /// </summary>
    /// <param name="userTag">User tag.</param>
    public void SetUserTag(int userTag)
    {
        this.UserTag = userTag;
    }

    /// <summary>
    /// 获取UserTag
    /// </summary>
    /// <returns>The user tag.</returns>
    public int GetUserTag()
    {
        return UserTag;
    }

    /// <summary>
    /// 设置UserName
    /// </summary>
    /// <param name="userName">User name.</param>
    public void SetUserName(string userName)
    {
        this.UserName = userName;
    }

    /// <summary>
    /// 获取UserName
    /// </summary>
    /// <returns>The user name.</returns>
    public string GetUserName()
    {
        return UserName;
    }

    /// <summary>
    /// 设置UserString
    /// </summary>
    /// <param name="userString">User string.</param>
    public void SetUserString(string userString)
    {
        this.UserString = userString;
    }

    /// <summary>
    /// 获取UserString
    /// </summary>
    /// <returns>The user string.</returns>
    public string GetUserString()
    {
        return UserString;
    }

    /// <summary>
    /// 设置保存的世界坐标
    /// </summary>
    /// <param name="pos">Position.</param>
    public void SetWorldPos(Vector3 pos)
    {
        SavedWorldPos = pos;
    }

    /// <summary>
    /// 获取保存的世界坐标
    /// </summary>
    /// <returns>The saved world position.</returns>
    public Vector3 GetSavedWorldPos()
    {
        return SavedWorldPos;
    }

    /// <summary>
    /// 设置保存的局部坐标
    /// </summary>
    /// <param name="pos">Position.</param>
    public void SetLocalPos(Vector3 pos)
    {
        SavedLocalPos = pos;
    }
    
    /// <summary>
    /// 获取保存的局部坐标
    /// </summary>
    /// <returns>The saved local position.</returns>
    public Vector3 GetSavedLocalPos()
    {
        return SavedLocalPos;
    }

    /// <summary>
    /// 设置保存的局部缩放
    /// </summary>
    /// <param name="scale">Scale.</param>
    public void SetLocalScale(Vector3 scale)
    {
        SavedLocalScale = scale;
    }
    
    /// <summary>
    /// 获取保存的局部缩放
    /// </summary>
    /// <returns>The saved local scale.</returns>
    public Vector3 GetSavedLocalScale()
    {
        return SavedLocalScale;
    }

    /// <summary>
    /// 设置保存的局部旋转角
    /// </summary>
    /// <param name="rotate">Rotate.</param>
    public void SetLocalRotate(Vector3 rotate)
    {
        SavedLocalEulerAngles = rotate;
    }

    /// <summary>
    /// 获取保存的局部旋转角
    /// </summary>
    /// <returns>The saved local rotate.</returns>
    public Vector3 GetSavedLocalRotate()
    {
        return SavedLocalEulerAngles;
    }

    /// <summary>
    /// 设置保存的ZOrder
    /// </summary>
    /// <param name="zOrder">Z order.</param>
    public void SetZOrder(int zOrder)
    {
        SavedZOrder = zOrder;
    }
    
    /// <summary>
    /// 获取保存的ZOrder
    /// </summary>
    /// <returns>The saved ZOrder.</returns>
    public int GetSavedZOrder()
    {
        return SavedZOrder;
    }

    /// <summary>
    /// 设置保存的Active
    /// </summary>
    /// <param name="isActive">If set to <c>true</c> is active.</param>
    public void SetSavedActive(bool isActive)
    {
        SavedActive = isActive;
    }
    
    /// <summary>
    /// 获取Active
    /// </summary>
    /// <returns><c>true</c>, if saved active was gotten, <c>false</c> otherwise.</returns>
    public bool GetSavedActive()
    {
        return SavedActive;
    }

    /// <summary>
    /// 设置改变前的父亲节点
    /// </summary>
    /// <param name="parent">Parent.</param>
    public void SetParentTr(Transform parent)
    {
        ParentTr = parent;
    }

    /// <summary>
    /// 获取改变前的父亲节点
    /// </summary>
    /// <returns>The saved parent tr.</returns>
    public Transform GetSavedParentTr()
    {
        return ParentTr;
    }

    /// <summary>
    /// 保存对象的所有属性
    /// </summary>
    /// <param name="go">Go.</param>
    public void SaveAllCurrentState(GameObject go = null)
    {
        // Null or omitted go falls back to the owning object, so a plain call always saves this
        // object.
        if (go == null)
            go = this.gameObject;

        //save objects worldPosition
        SetWorldPos(go.transform.position);

        //save objects localPosition
        SetLocalPos(go.transform.localPosition);

        //save objects localScale
        SetLocalScale(go.transform.localScale);

        //save objects local rotate
        SetLocalRotate(go.transform.localEulerAngles);

        //save objects siblingIndex, used to set ZOrder that cannot move to other layer
        SetZOrder(go.transform.GetSiblingIndex());

        //save objects activeness
        SetSavedActive(go.activeSelf);

        //save objects parent
        SetParentTr(go.transform.parent);
    }
}
