using UnityEngine;

/// <summary>
/// 2D 音效播放；PlayingEffectInfo 记录一个正在播放的音效。
/// </summary>
public class WJSound2D
{
    public class PlayingEffectInfo
    {
        public AudioSource Source;
        // 开始播放的时间
        public float StartTime;
        // AudioSource 是否取自对象池
        public bool IsInPool;
        public int KeyEffectId;
        public bool IsPause;

        public PlayingEffectInfo()
        {
        }

        public PlayingEffectInfo(AudioSource source, float startTime, bool isInPool, int keyEffectId)
        {
            Source = source;
            StartTime = startTime;
            IsInPool = isInPool;
            KeyEffectId = keyEffectId;
        }
    }
}
