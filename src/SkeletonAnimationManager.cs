using Spine.Unity;

namespace SpineAnim
{
    /// <summary>
    /// Plays the game's animations on a SkeletonGraphic's animation state. A null graphic is skipped.
    /// </summary>
    public class SkeletonAnimationManager : MonoSingleton<SkeletonAnimationManager>
    {
        /// <summary>Sets the animation on the graphic's track, replacing what the track played.</summary>
        public void UpdateAnimation(string animName, bool loop, int trackIndex, SkeletonGraphic graphic)
        {
            if (graphic == null)
                return;
            graphic.AnimationState.SetAnimation(trackIndex, animName, loop);
        }

        /// <summary>Stops the posture animations the graphic plays: every track is cleared.</summary>
        public void StopPostureChange(SkeletonGraphic graphic)
        {
            if (graphic == null)
                return;
            graphic.AnimationState.ClearTracks();
        }
    }
}
