namespace StationControl
{
    /// <summary>
    /// 水平度盘结构
    /// </summary>
    public enum HcircleIndex
    {
        /// <summary>
        /// Auto is 0, so a new BCommand reports Auto unless set.
        /// </summary>
        Auto,
        Manual
    }
}
