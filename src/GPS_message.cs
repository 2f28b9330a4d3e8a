namespace StationControl
{
    /// <summary>
    /// Plain field holder; nothing is checked or converted when values are assigned.
    /// </summary>
    public class GPS_message
    {
        public double x;
        public double y;
        public double z;
        public int mode;
        public string order;
        public string period;
    }
}
