namespace StationControl
{
    /// <summary>
    /// 转动方向模式
    /// </summary>
    public enum TurningMode
    {
        AutoPointing,
        ClockWiseTurning,
        CounterClockWiseTurning,
        ShortestTurning,
        ContinueTurning
    }
}
