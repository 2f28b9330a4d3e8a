/*
 * Names the protocol spoken over a link; None is the first and default value.
 */
namespace StationControl
{
    /// <summary>
    /// 协议类型
    /// </summary>
    public enum ProtocolType
    {
        None,
        IControlSimlateNet,
        IControlSimlateSingle,
        IControlDigitNet,
        IControlDigitSingle,
        IControl_ZX,
        LDMS,
        TrackTrolley,
        Sta,
    }
}
