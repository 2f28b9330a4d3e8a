/*
 * Vertical angle zero reference: zenith, or one of two horizontal conventions.
 */
namespace StationControl
{
    /// <summary>
    /// 竖直度盘结构
    /// </summary>
    public enum VangleDis
    {
        Zenith,
        Horizontal_0degree,
        Horizontal_90degree
    }
}
