namespace StationControl
{
    /// <summary>
    /// X Y方向
    /// </summary>
    public enum CoorFormat
    {
        /// <summary>
        /// NEZ is 0, the default axis order.
        /// </summary>
        NEZ,
        ENZ
    }
}
