namespace StationControl
{
    /// <summary>
    /// 执行结果：  0-成功 1-警告：陀螺仪检测不通过 2-执行超时，3-没有目标。
    /// </summary>
    public enum ExecuteResult
    {
        /// <summary>
        /// OK is 0; the order matches the 0-3 codes in the summary.
        /// </summary>
        OK,
        Dip_Angle_Gauge,
        Communication_timeout, //Communication timeout
        No_target_found
    }
}
