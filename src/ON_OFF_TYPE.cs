namespace StationControl
{
    /// <summary>
    /// ON or OFF
    /// </summary>
   public enum ON_OFF_TYPE
    {
        /// <summary>
        /// The first member has value 0 and is the default.
        /// </summary>
        OK,
        OFF
    }
}
