// Stand-in for the Unity engine's UnityEngine.Scripting namespace: the Preserve attribute, which only tells Unity's
// code stripping to keep a member.
using System;

namespace UnityEngine.Scripting
{
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class PreserveAttribute : Attribute { }
}
