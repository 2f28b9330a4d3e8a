/*
 * Default environment values: temperature 25.0, pressure 1015.0 and ppm 4.0, all held as public
 * fields.
 */
namespace StationControl
{
    public class sEnvironment
    {
        public double Temp = 25.0;
        public double preasure =1015.0;
        public double ppm =4.0;
        public sEnvironment()
        { }
    }
}
