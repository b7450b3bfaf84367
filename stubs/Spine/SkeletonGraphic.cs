// Stand-in for spine-unity's SkeletonGraphic (namespace Spine.Unity): a UI graphic holding a skeleton and its animation
// state, which it advances by the frame's time in Update. Nothing is posed or drawn. The skeleton data, which Unity
// loads from the inspector's skeleton data asset, is set directly; a graphic without any has an empty one.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        SkeletonData skeletonData;
        [NonSerialized] Skeleton skeleton;
        [NonSerialized] AnimationState state;

        public SkeletonData SkeletonData
        {
            get => skeletonData ??= new SkeletonData();
            set { skeletonData = value; skeleton = null; state = null; }
        }

        public Skeleton Skeleton => skeleton ??= new Skeleton();
        public AnimationState AnimationState => state ??= new AnimationState(SkeletonData);

        void Update() => AnimationState.Update(Time.deltaTime);
    }
}
