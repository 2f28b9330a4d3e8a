namespace StationControl
{
    /// <summary>
    /// 竖直度盘结构
    /// </summary>
    public enum VcircelIndex
    {
        /// <summary>
        /// Auto is 0; same members as HcircleIndex, but a distinct type.
        /// </summary>
        Auto,
        Manual
    }
}
