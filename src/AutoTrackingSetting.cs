/*
 * Selects between automatic pointing and continuous automatic target tracking.
 */
namespace StationControl
{
    /// <summary>
    /// 自动跟踪设置
    /// </summary>
    public enum AutoTrackingSetting
    {
        AutoPointing,
        AutoTracking
    }
}
