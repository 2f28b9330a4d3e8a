namespace StationControl
{
    /// <summary>
    /// Holds no state, so constructing it has no effect.
    /// </summary>
    public class Comm
    {
        public Comm()
        {
        }
    }
}
