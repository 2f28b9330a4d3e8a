/*
 * Lists whether the correction is off or applied in one of two variants.
 */
namespace StationControl
{
    /// <summary>
    /// 加光速改正
    /// </summary>
    public enum CRcorrect
    {
        NONE,
        AppLied_K0142,
        AppLied_K020
    }
}
