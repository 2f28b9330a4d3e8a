/*
 * Carries instrument and target heights, temperature, pressure and ppm; temperature and pressure
 * are whole numbers.
 */
namespace StationControl
{
    public class DeCommand
    {
        public double InstrumentHigh { get; set; }
        public double TargetHigh { get; set; }
        public int  Temp{get;set;}
        public int Preasure { get; set; }
        public double Ppm { get; set; }
    }
}
