namespace StationControl
{
    /// <summary>
    /// 角度测量单位
    /// </summary>
    public enum AngleMesUnit
    {   degree,
        /// <summary>
        /// Implicit values: degree is 0, gon 1, mil 2; inserting a member shifts later values.
        /// </summary>
        gon,
        mil,
    }
}
