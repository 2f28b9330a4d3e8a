namespace StationControl
{
    /// <summary>
    /// 测距 棱镜模式
    /// </summary>
    public enum RefressType
    {
        /// <summary>
        /// 棱镜 (prism) is 0 and the default value.
        /// </summary>
        棱镜,
        反射片,
        无棱镜,
        _360度棱镜
    }
}
