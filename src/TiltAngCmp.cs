/*
 * Tilt compensation setting: on, off, or for the vertical angle only.
 */
namespace StationControl
{
    /// <summary>
    /// 竖直度盘补偿
    /// </summary>
    public enum TiltAngCmp
    {
        Yes,
        No,
        Vertial_Angle_Only
    }
}
