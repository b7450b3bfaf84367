using UnityEngine;

/// <summary>
/// 单例组件：Instance 先在场景中查找，找不到时创建一个挂有该组件的对象。
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = FindObjectOfType<T>();
                if (s_instance == null)
                {
                    s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return s_instance;
        }
    }
}
