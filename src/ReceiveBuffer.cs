using System.Collections.Generic;

namespace StationControl
{
    /// <summary>
    /// 接收器
    /// </summary>
    public class ReceiveBuffer
    {
        /// <summary>
        /// 通信协议类型
        /// </summary>
        public ProtocolType ProType { get; set; }
        /// <summary>
        /// 开始符
        /// </summary>
        public string Begin { get; set; }
        /// <summary>
        /// 结束符
        /// </summary>
        public string End { get; set; }
        /// <summary>
        /// 收到的每个字节按序放入该队列
        /// </summary>
        public Queue<byte> BufferQueue { get; set; }
        /// <summary>
        /// 用于处理队列里的数据
        /// </summary>
        public List<byte> BufferList { get; set; }

        /// <summary>
        /// Every listed protocol frames messages with CR LF at both the start and the end, and gets
        /// a fresh, empty queue and list.
        /// </summary>
        public ReceiveBuffer(ProtocolType proType)
        {
            this.ProType = proType;
            // Each case sets the same values, so any one protocol's markers can be changed without
            // touching the others.
            switch (proType)
            {
                case ProtocolType.IControlSimlateSingle:
                    // Begin and End are the same string, so a marker cannot be told apart as a
                    // start or an end by its bytes alone.
                    Begin = "\r\n";
                    End = "\r\n";
                    this.BufferQueue = new Queue<byte>();
                    this.BufferList = new List<byte>();
                    break;
                case ProtocolType.IControlSimlateNet:
                    Begin = "\r\n";
                    End = "\r\n";
                    this.BufferQueue = new Queue<byte>();
                    this.BufferList = new List<byte>();
                    break;
                case ProtocolType.IControlDigitSingle:
                    Begin = "\r\n";
                    End = "\r\n";
                    this.BufferQueue = new Queue<byte>();
                    this.BufferList = new List<byte>();
                    break;
                case ProtocolType.IControlDigitNet:
                    Begin = "\r\n";
                    End = "\r\n";
                    this.BufferQueue = new Queue<byte>();
                    this.BufferList = new List<byte>();
                    break;
                case ProtocolType.IControl_ZX:
                    Begin = "\r\n";
                    End = "\r\n";
                    this.BufferQueue = new Queue<byte>();
                    this.BufferList = new List<byte>();
                    break;
                case ProtocolType.LDMS:
                    Begin = "\r\n";
                    End = "\r\n";
                    this.BufferQueue = new Queue<byte>();
                    this.BufferList = new List<byte>();
                    break;
                case ProtocolType.TrackTrolley:
                    Begin = "\r\n";
                    End = "\r\n";
                    this.BufferQueue = new Queue<byte>();
                    this.BufferList = new List<byte>();
                    break;
                case ProtocolType.Sta:
                    Begin = "\r\n";
                    End = "\r\n";
                    this.BufferQueue = new Queue<byte>();
                    this.BufferList = new List<byte>();
                    break;
                // Any other ProtocolType leaves Begin, End, BufferQueue and BufferList null, so
                // callers must check them before use.
                default:
                    break;
            }
        }
    }
}
