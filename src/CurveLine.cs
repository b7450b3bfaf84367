/*
 * Abstract base for components that follow a curve from startT to endT: subclasses return each
 * next position from the current one and decide when the end is reached.
 */
using DG.Tweening;
using UnityEngine;

/** 
 * 二阶曲线，基类。
 * */
public abstract class CurveLine : MonoBehaviour
{
    public Transform startT;
    public Transform endT;

    /** 
     * 给定控制移动方向的坐标。一般为碰撞器中心，(直线的垂直分量永远=0)。
     * 通过当前坐标，设置二阶曲线对应的类内的下一个应该出现的坐标，返回。
     * 此时二阶曲线类应该自身进行更新生成下一个坐标。
     * */
    public abstract Vector3 GetCoord(Vector3 pos);

    /**
     * 判断二阶曲线是否到达最后终点。
     * pos，表示当前坐标。返回是否到达。
     * */
    public abstract bool curveEnd(Vector3 pos);

    /** 
     * 返回起始点的坐标
     * */
    public virtual Vector3 GetStartPosition()
    {
        return startT.position;
    }

}
