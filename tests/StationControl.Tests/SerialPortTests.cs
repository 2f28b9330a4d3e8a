using System.IO.Ports;
using Xunit;

namespace StationControl.Tests
{
    public class SerialPortTests
    {
        [Fact]
        public void 串口参数转换()
        {
            Assert.Equal(StopBits.OnePointFive, SerialPortParmeter.ConvertStopBits("1.5"));
            Assert.Equal(StopBits.None, SerialPortParmeter.ConvertStopBits("3"));
            Assert.Equal(Parity.Odd, SerialPortParmeter.ConvertParity("奇"));
            Assert.Equal(Parity.None, SerialPortParmeter.ConvertParity("N"));
        }
    }
}
