// Stand-in for the Spine runtime's SkeletonExtensions (namespace Spine): the methods that the XLua extension-method map
// names. The stand-in's animations key nothing, so posing a skeleton with one leaves it as it is.
using System.Collections.Generic;

namespace Spine
{
    public static class SkeletonExtensions
    {
        /// <summary>Weighted vertices are bound to bones.</summary>
        public static bool IsWeighted(this VertexAttachment va) => va.Bones != null && va.Bones.Length > 0;

        public static bool IsRenderable(this Attachment a) => a is RegionAttachment || a is MeshAttachment;

        public static bool InheritsRotation(this TransformMode mode) =>
            mode != TransformMode.OnlyTranslation && mode != TransformMode.NoRotationOrReflection;

        public static bool InheritsScale(this TransformMode mode) =>
            mode == TransformMode.Normal || mode == TransformMode.NoRotationOrReflection;

        public static void PoseSkeleton(this Animation animation, Skeleton skeleton, float time, bool loop = false) { }

        public static void SetKeyedItemsToSetupPose(this Animation animation, Skeleton skeleton) { }

        /// <summary>Lets the entry queued after this one start on the track's first update.</summary>
        public static void AllowImmediateQueue(this TrackEntry trackEntry)
        {
            if (trackEntry.trackLast < 0) trackEntry.trackLast = 0;
        }

        public static void FindNamesForSlot(this Skin skin, string slotName, SkeletonData skeletonData, List<string> results)
        {
            int slotIndex = skeletonData.FindSlotIndex(slotName);
            foreach (var e in skin.Attachments)
                if (e.Key.slotIndex == slotIndex) results.Add(e.Key.name);
        }

        public static void FindAttachmentsForSlot(this Skin skin, string slotName, SkeletonData skeletonData, List<Attachment> results)
        {
            int slotIndex = skeletonData.FindSlotIndex(slotName);
            foreach (var e in skin.Attachments)
                if (e.Key.slotIndex == slotIndex) results.Add(e.Value);
        }
    }
}
