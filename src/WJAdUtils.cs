namespace TORVILOR
{
    /// <summary>
    /// 广告工具：这里只有插屏广告的位置等级（没有广告服务，广告从不显示）。
    /// </summary>
    public class WJAdUtils
    {
        public enum ChartboostLevel
        {
            LEVEL_START_UP,
            LEVEL_CLICK_PLAY_BUTTON,
            LEVEL_RESUME,
            LEVEL_PICTURE,
            LEVEL_LOADING_IN_GAME,
            LEVEL_LOADING_OUT_GAME,
        }
    }
}
