namespace TORVILOR
{
    /// <summary>
    /// 激励广告：这里只有广告失败的原因（没有广告服务）。
    /// </summary>
    public class RenveVanHelper
    {
        public enum ADS_FAILED
        {
            None,
            NetworkNotReachable,
            NotReady,
            UserCancel,
            Timeout,
            Cooldown,
        }
    }
}
