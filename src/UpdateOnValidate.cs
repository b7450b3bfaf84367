/*
 * Holds a scale ratio and a callback for this object; Awake replaces the inspector's ScaleRatio
 * with the object's local x scale.
 */
using UnityEngine;

public class UpdateOnValidate : MonoBehaviour
{ 
    private DeerCSUtils.GameObjetCallback mOnValidateCallback;

    [Range(0, 1)]
    public float ScaleRatio = 0.1f;

    private Vector3 mOldScale = Vector3.zero;
    void Awake()
    {
        mOldScale = this.gameObject.transform.localScale;
        ScaleRatio = this.gameObject.transform.localScale.x;
    }

    public void SetOnValidateCallback(DeerCSUtils.GameObjetCallback callback)
    {
        this.mOnValidateCallback = callback;
    }

    // 获取/设置 当前缩放比
    public float GetScaleRatio()
    {
        return ScaleRatio;
    }
    /// <summary>
    /// Stores the value as given; the Range attribute limits only the inspector slider, not this
    /// setter.
    /// </summary>
    public void SetScaleRaito(float ratio)
    {
        ScaleRatio = ratio;
    }
}
