// Stand-in for the Unity engine's UnityEngine.Events: the one delegate type the scripts use.
namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
}
