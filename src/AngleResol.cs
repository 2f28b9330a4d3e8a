namespace StationControl
{
    /// <summary>
    /// 角度分辨率
    /// </summary>
    public enum AngleResol
    {
        /// <summary>
        /// high is 0, so default(AngleResol) is high.
        /// </summary>
        high,
        low
    }
}
