/*
 * Distance measurement modes: Fast and Prec, each also with a Repid variant.
 */
namespace StationControl
{
    /// <summary>
    /// 测距模式
    /// </summary>
    public enum MeasureSdMode
    {
        Fast,
        RepidFast,
        Prec,
        RepidPrec
    }
}
