/*
 * Holds one value for each instrument setting, from distance, temperature and pressure units to
 * angle format, tilt compensation, coordinate order and prism constant, as plain settable
 * properties with no checks.
 */
namespace StationControl
{
    public class BCommand
    {
        public MeasureDistanceUnit MeasureDistanceUnit { get; set; }
        public TempAndAirUnit tempAndAirUnit { get; set; }
        public CRcorrect CRcorrect { get; set; }
        public double PrismConst { get; set; }
        public AngleMesUnit AngleMesUnit { get; set; }
        public AngleResol AngleResol { get; set; }
        public VangleDis VangleDis { get; set; }
        public VcircelIndex VcircelIndex { get; set; }
        public TiltAngCmp TiltAngCmp { get; set; }
        public HcircleIndex HcircleIndex { get; set; }
        public CoorFormat CoorFormat { get; set; }
    }
}
