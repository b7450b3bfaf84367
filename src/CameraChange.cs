/*
 * Animates a CanvasScaler's reference resolution toward a fraction of its starting value while
 * shifting chosen objects. Start records the original resolution, and ChangeCanvasScale sets the
 * target and rate and starts DOTween moves. Update then steps the scale linearly each frame until
 * it passes the target.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CameraChange : MonoBehaviour
{
    // Gameobject/Obj自身偏移位置
    public Vector3 OffsetMovePos = Vector3.zero;
    public Vector3 GetOffsetMovePos()
    {
        return OffsetMovePos;
    }

    // GameObject/Obj列表偏移
    public List<GameObject> OffsetMoveGoList = new List<GameObject>();

    public GameObject ChangeCanvasGo;
    private CanvasScaler mCanvasScaler;
    private Vector2 mOldSize = Vector2.zero;
    private bool mIsUpdate = false;
    private float mChangeScale = 1;
    private float mCurrentScale = 1;
    private float mDiffScale = 1;
    private bool mIsToBig = false;
    private float mDuration = 1;
    /// <summary>
    /// Does nothing until Start has found a CanvasScaler. The target is clamped to 0–1, and the
    /// difference is taken from the current scale, which may be mid-animation.
    /// </summary>
    public void ChangeCanvasScale(float scale, float duration = 1)
    {
        if (mCanvasScaler == null)
        {
            return;
        }
        scale = Mathf.Max(scale, 0);
        scale = Mathf.Min(scale, 1);
        this.mChangeScale = scale;
        this.mDuration = duration;
        this.mIsUpdate = true;
        this.mDiffScale = scale - mCurrentScale;
        this.mIsToBig = this.mDiffScale > 0;

        // 改变对应gameobject的偏移
        if (OffsetMoveGoList.Count != 0)
        {
            for (int i = 0; i < OffsetMoveGoList.Count; i++)
            {
                Vector3 tempOffset = OffsetMovePos;
                // Shrinking moves each object by +OffsetMovePos and growing moves it by
                // -OffsetMovePos, relative to where it is at the call.
                if (mIsToBig == true)
                {
                    tempOffset = -tempOffset;
                }

                GameObject go = OffsetMoveGoList[i];
                go.transform.DOLocalMove(go.transform.localPosition + tempOffset, duration);
            }
        }
    }

    void Start()
    {
        if (ChangeCanvasGo == null)
        {
            Debug.LogError("请选择需要改变的Canvas的GameObject");
            return;
        } 
        mCanvasScaler = ChangeCanvasGo.GetComponent<CanvasScaler>();
        if (mCanvasScaler == null)
        {
            Debug.LogError("当前Canvas没有找到CanvasScaler，请检查");
            return;
        }
        mOldSize = mCanvasScaler.referenceResolution;
        mCurrentScale = 1;
    }

    void Update()
    {
        if (mIsUpdate)
        {
            // Linear step: going from 1 to 0.8 over duration 1 at 0.02 s per frame subtracts 0.004
            // each frame, so it takes about 50 frames.
            mCurrentScale += Time.deltaTime * mDiffScale / mDuration;
            mCanvasScaler.referenceResolution = mOldSize * mCurrentScale;

            if (mIsToBig && mCurrentScale >= mChangeScale)
            {
                mIsUpdate = false;
                // When growing, the scale stops wherever the last step left it, at or past the
                // target; only a target of 1 snaps back to the exact original resolution.
                if (mChangeScale >= 1)
                {
                    mCanvasScaler.referenceResolution = mOldSize;
                }
            }
            else if (!mIsToBig && mCurrentScale <= mChangeScale)
            {
                mCanvasScaler.referenceResolution = mOldSize * mChangeScale;
                mIsUpdate = false;
            }
        }
    }
}
