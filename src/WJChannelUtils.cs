namespace TORVILOR
{
    public static class WJChannelUtils
    {
        // 渠道是否强制免费获得物品（没有这样的渠道）
        public static bool IsForceGetFreeItem()
        {
            return false;
        }
    }
}
