// Small working replacement of DOTween (DG.Tweening), own code written from the project's calls: the audio module's
// shortcuts (AudioSource volume and pitch, an AudioMixer's exposed float) and the control of the tweens whose target
// is an AudioMixer (complete, kill, flip, go to a time, pause, play, play backwards or forwards, restart, rewind).
// Each returns how many tweens it acted on.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.Audio;

namespace DG.Tweening
{
    public static class DOTweenModuleAudio
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this AudioSource target, float endValue, float duration) =>
            DOTween.ToFloat(target, () => target.volume, x => target.volume = x, endValue, duration);

        public static TweenerCore<float, float, FloatOptions> DOPitch(this AudioSource target, float endValue, float duration) =>
            DOTween.ToFloat(target, () => target.pitch, x => target.pitch = x, endValue, duration);

        public static TweenerCore<float, float, FloatOptions> DOSetFloat(this AudioMixer target, string floatName, float endValue, float duration) =>
            DOTween.ToFloat(target, () => { target.GetFloat(floatName, out float v); return v; }, x => target.SetFloat(floatName, x),
                endValue, duration);

        public static int DOComplete(this AudioMixer target, bool withCallbacks) => Each(target, t => DOTween.Complete(t, withCallbacks));
        public static int DOKill(this AudioMixer target, bool complete) => DOTween.Kill(target, complete);
        public static int DOFlip(this AudioMixer target) => Each(target, t => t.backwards = !t.backwards);
        public static int DOGoto(this AudioMixer target, float to, bool andPlay) => Each(target, t => { t.Goto(to); t.playing = andPlay; });
        public static int DOPause(this AudioMixer target) => Each(target, t => t.playing = false);
        public static int DOPlay(this AudioMixer target) => Each(target, t => t.playing = true);
        public static int DOPlayBackwards(this AudioMixer target) => Each(target, t => { t.backwards = true; t.playing = true; });
        public static int DOPlayForward(this AudioMixer target) => Each(target, t => { t.backwards = false; t.playing = true; });
        public static int DORestart(this AudioMixer target) => Each(target, t => { t.backwards = false; t.Goto(0f); t.playing = true; });
        public static int DORewind(this AudioMixer target) => Each(target, t => { t.Goto(0f); t.playing = false; });
        /// <summary>Plays back to the start from where the tween is, then stops there.</summary>
        public static int DOSmoothRewind(this AudioMixer target) => Each(target, t => { t.backwards = true; t.playing = true; });
        public static int DOTogglePause(this AudioMixer target) => Each(target, t => t.playing = !t.playing);

        static int Each(AudioMixer target, Action<Tween> action)
        {
            var found = DOTween.Find(target);
            foreach (Tween t in found) action(t);
            return found.Count;
        }
    }
}
