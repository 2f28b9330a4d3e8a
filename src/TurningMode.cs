/*
 * Ways to turn the instrument: auto pointing, clockwise, counterclockwise, shortest, continuous,
 * or horizontally right or left and vertically up or down.
 */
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
        ContinueTurning,
        右水平,
        左水平,
        上垂直,
        下垂直
    }
}
