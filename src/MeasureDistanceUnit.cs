namespace StationControl
{
    /// <summary>
    /// 距离测量单位
    /// </summary>
    public enum MeasureDistanceUnit
    {
        /// <summary>
        /// feet is 0, so it, not meters, is the default.
        /// </summary>
        feet,
        meters,
    }
}
