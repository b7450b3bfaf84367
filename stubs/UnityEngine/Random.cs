// Stand-in for the Unity engine's Random: only named (an alias in RedeemCodeManager.cs); no member is called.
namespace UnityEngine
{
    public static partial class Random
    {
    }
}
