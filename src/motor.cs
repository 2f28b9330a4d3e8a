namespace StationControl
{
    public class motor 
    {
        /// <summary>
        /// These fields start at 10, while HSearchRan and VSearchRan start at 0 until they are set.
        /// </summary>
        public double stHSearchRan = 10;
        public double stVSearchRan = 10;
        public motor()
        {
            this.Search_Method = Search_Method.Search;
            this.AutoTrackingSetting = AutoTrackingSetting.AutoPointing;
        }
        public Search_Method Search_Method { get; set; }
        public AutoTrackingSetting AutoTrackingSetting { get; set; }
        /// <summary>
        /// 毫米为单位
        /// </summary>
        public double HSearchRan { get; set; }
        /// <summary>
        /// 毫米为单位
        /// </summary>
        public double VSearchRan { get; set; }


        /// <summary>
        /// These are static, so a change affects every motor instance.
        /// </summary>
        public static int SpanMaxSpeed = 16;
        public static int SpanMinSpeed = 10;

    }
}
