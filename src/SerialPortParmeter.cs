using System.IO.Ports;

namespace StationControl
{
    /// <summary>
    /// The defaults give 9600 baud, 8 data bits, no parity and one stop bit on COM1. The setters
    /// store any value without checking it.
    /// </summary>
    public class SerialPortParmeter
    {
        private int baudRate = 9600;
        private int dataBits = 8;
        private Parity parity = Parity.None;
        private StopBits stopBits = StopBits.One;
        private string portName = "COM1";


        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }
        public int DataBits
        {
            get { return dataBits; }
            set { dataBits = value; }
        }
        public Parity Parity
        {
            get { return parity; }
            set { parity = value; }
        }
        public StopBits StopBits
        {
            get { return stopBits; }
            set { stopBits = value; }
        }
        public string PortName
        {
            get { return portName; }
            set { portName = value; }
        }

        /// <summary>
        /// Maps the text forms "0", "1", "1.5" and "2". Any other text, including null, falls back
        /// to StopBits.None.
        /// </summary>
        public static StopBits ConvertStopBits(string stopBits)
        {
            switch (stopBits)
            {
                case "0":
                    return StopBits.None;
                case "1":
                    return StopBits.One;
                case "1.5":
                    return StopBits.OnePointFive;
                case "2":
                    return StopBits.Two;
                default:
                    return StopBits.None;
            }
        }
        /// <summary>
        /// Accepts the labels 无, 奇 and 偶 for none, odd and even. Unknown or null input yields
        /// Parity.None.
        /// </summary>
        public static Parity ConvertParity(string parity)
        {
            switch (parity)
            {
                case "无":
                    return Parity.None;
                case "奇":
                    return Parity.Odd;
                case "偶":
                    return Parity.Even;
                default:
                    return Parity.None;
            }
        }
    }
}
