// Stand-in for the Spine runtime's animation state (spine-csharp, namespace Spine): an animation is a name and a
// duration, and each track of an AnimationState plays one entry at a time on the host's frames, with the entries
// queued after it. An entry's Complete fires each time its animation reaches its duration, and End when it stops
// playing (replaced, cleared, or at its end when it does not loop and nothing is queued). Nothing is posed or drawn.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; }
        public float Duration { get; set; }
    }

    public class SkeletonData
    {
        public readonly List<Animation> Animations = new List<Animation>();
        public readonly List<string> SlotNames = new List<string>();

        public Animation FindAnimation(string animationName) => Animations.Find(a => a.Name == animationName);
        public int FindSlotIndex(string slotName) => SlotNames.IndexOf(slotName);
    }

    public class Skeleton
    {
        /// <summary>The stand-in's skeleton has no bones: it always stands in its setup pose.</summary>
        public void SetBonesToSetupPose() { }
    }

    public class TrackEntry
    {
        internal TrackEntry next;
        internal float trackLast = -1;
        internal bool completed;

        public Animation Animation { get; internal set; }
        public bool Loop { get; set; }
        /// <summary>Seconds before the entry plays; for a queued entry, the track time of the entry before it.</summary>
        public float Delay { get; set; }
        public float TrackTime { get; set; }

        public event AnimationState.TrackEntryDelegate Complete, End;

        internal void OnComplete() => Complete?.Invoke(this);
        internal void OnEnd() => End?.Invoke(this);
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        readonly SkeletonData data;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public AnimationState(SkeletonData data) { this.data = data; }

        public TrackEntry GetCurrent(int trackIndex) => trackIndex < tracks.Count ? tracks[trackIndex] : null;

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = NewEntry(trackIndex, animationName, loop);
            ClearTrack(trackIndex);
            tracks[trackIndex] = entry;
            return entry;
        }

        /// <summary>
        /// Queues the animation after the track's last entry; a delay of 0 or less counts from the end of that entry's
        /// animation (of the loop it is playing). On an empty track the entry plays after the delay.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry entry = NewEntry(trackIndex, animationName, loop);
            TrackEntry last = tracks[trackIndex];
            if (last == null)
            {
                tracks[trackIndex] = entry;
                entry.Delay = Math.Max(delay, 0f);
                return entry;
            }
            while (last.next != null) last = last.next;
            last.next = entry;
            if (delay <= 0)
            {
                float d = last.Animation.Duration;
                delay += last.Loop && d > 0 ? d * (1 + (int)(last.TrackTime / d)) : Math.Max(d, last.TrackTime);
            }
            entry.Delay = Math.Max(delay, 0f);
            return entry;
        }

        /// <summary>Stops the track: its entry ends and what was queued after it is dropped.</summary>
        public void ClearTrack(int trackIndex)
        {
            TrackEntry current = GetCurrent(trackIndex);
            if (current == null) return;
            tracks[trackIndex] = null;
            current.next = null;
            current.OnEnd();
        }

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
        }

        /// <summary>Advances every track by delta seconds (SkeletonGraphic calls it each frame).</summary>
        public void Update(float delta)
        {
            for (int i = 0; i < tracks.Count; i++)
            {
                float time = delta;
                for (TrackEntry current = tracks[i]; current != null; current = tracks[i])
                {
                    if (current.Delay > 0)
                    {
                        current.Delay -= time;
                        if (current.Delay > 0) break;
                        time = -current.Delay;
                        current.Delay = 0;
                    }
                    bool applied = current.trackLast >= 0;
                    float last = current.trackLast = current.TrackTime;
                    current.TrackTime += time;
                    float d = current.Animation.Duration;
                    int completes = !current.Loop ? (!current.completed && current.TrackTime >= d ? 1 : 0)
                        : d > 0 ? (int)(current.TrackTime / d) - (int)(last / d) : 1;
                    current.completed |= completes > 0;
                    for (; completes > 0 && tracks[i] == current; completes--) current.OnComplete();
                    if (tracks[i] != current) break;

                    TrackEntry next = current.next;
                    if (next != null)
                    {
                        // A queued entry starts once the entry before it has been played for a frame and its delay is over.
                        if (!applied || current.TrackTime < next.Delay) break;
                        time = current.TrackTime - next.Delay;
                        next.Delay = 0;
                        tracks[i] = next;
                        current.OnEnd();
                        continue;
                    }
                    if (!current.Loop && current.completed)
                    {
                        tracks[i] = null;
                        current.OnEnd();
                    }
                    break;
                }
            }
        }

        TrackEntry NewEntry(int trackIndex, string animationName, bool loop)
        {
            Animation animation = data.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, nameof(animationName));
            while (tracks.Count <= trackIndex) tracks.Add(null);
            return new TrackEntry { Animation = animation, Loop = loop };
        }
    }
}
