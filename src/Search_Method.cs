namespace StationControl
{
    /// <summary>
    /// 搜索方法
    /// </summary>
    public enum Search_Method
    {
        /// <summary>
        /// No is 0, so an unset value means no search.
        /// </summary>
        No,
        Search,
        Turning
    }
}
