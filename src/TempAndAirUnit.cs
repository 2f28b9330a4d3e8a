/*
 * Each value pairs a temperature unit letter with a pressure unit: hPa, mmHg or inchHg.
 */
namespace StationControl
{
    /// <summary>
    /// 气压，温度单位
    /// </summary>
    public enum TempAndAirUnit
    {
        C_hPa,
        C_mmHg,
        F_hPa,
        F_mmHg,
        F_inchHg,
        C_inchHg,
    }
}
