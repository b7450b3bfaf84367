/// <summary>
/// 刘海屏适配：按靠向的一边调整 UI 锚点；这里只有边的枚举。
/// </summary>
public class UGUIAnchorFitNotchScreen
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }
}
