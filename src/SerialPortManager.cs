using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Timers;

namespace StationControl
{
    public class SerialPortManager : ICommunication
    {
        private string guid;

        private OpenCallBack openCallBack;
        private GUIDChangedCallBack guidChangedCallBack;
        private ReceiveCallBack receiveCallBack;
        private ReceiveCallBack passiveReceiveCallBack;

        private Timer timer = new Timer();
        /// <summary>
        /// 是否正在处理数据
        /// </summary>
        private bool isHandleData = false;
        private CommType method = CommType.Com;
        public string CommName { get; set; }
        public string GUID
        {
            get { return guid; }

            set
            {
                string oldGuid = GUID;
                guid = value;
                if (guidChangedCallBack != null)
                {
                    guidChangedCallBack(this, CommName, GUID, oldGuid);
                }
            }
        }

        public ProtocolType Protocol { get; set; }

        public CommType Method
        {
            get { return method; }
        }

        private bool isConnect = false;

        public bool IsConnect
        {
            get { return isConnect; }
            set { isConnect = value; }
        }

        BufferOperate bufferOperate = new BufferOperate();

        SerialPort sp;


        /// <summary>
        /// 构造函数，用于串口通信连接server端
        /// </summary>
        /// <param name="proType">通信协议类型</param>
        /// <param name="spParam">串口参数集合，用于初始化串口</param>
        /// <param name="openCallBack">该串口打开是否成功回调函数，以便后续继续初始化其他数据</param>
        /// <param name="guidChangedCallBack">唯一标识改变后的回调函数，以便后续继续初始化其他数据</param>
        /// <param name="commName">该串口客户端名称</param>
        /// <param name="guid">该串口客户端唯一标识</param>
        public SerialPortManager(ProtocolType proType, SerialPortParmeter spParam, OpenCallBack openCallBack, GUIDChangedCallBack guidChangedCallBack, string commName, string guid)
        {
            // The timer starts before ReceiveBuffer is assigned below; the null checks in
            // Timer_Elapsed cover ticks in that window.
            timer.Elapsed += Timer_Elapsed;
            timer.Interval = 50;
            timer.Start();

            this.CommName = commName;
            // Set before guidChangedCallBack is stored, so the initial GUID raises no change
            // callback.
            this.GUID = guid;
            this.Protocol = proType;
            this.openCallBack = openCallBack;
            this.guidChangedCallBack = guidChangedCallBack;
            sp = new SerialPort()
            {
                BaudRate = spParam.BaudRate,
                DataBits = spParam.DataBits,
                Parity = spParam.Parity,
                StopBits = spParam.StopBits,
                PortName = spParam.PortName
            };
            sp.DataReceived += Sp_DataReceived;

            this.ReceiveBuffer = new ReceiveBuffer(proType);
            IsPassiveReceiveBusiness();
        }


        /// <summary>
        /// 线程处理收到的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Timer ticks run on pool threads and may overlap. This flag skips a tick while the
            // previous one is still delivering frames.
            if (!isHandleData)
            {
                if (this.ReceiveBuffer == null) { return; }
                if (this.ReceiveBuffer.BufferQueue == null) { return; }

                isHandleData = true;
                try
                {
                    if (this.ReceiveBuffer.BufferQueue.Count > 0)
                    {
                        List<List<byte>> completeReplys = bufferOperate.GetCompleteReply(this.ReceiveBuffer);

                        foreach (List<byte> item in completeReplys)
                        {
                            if (item.Count > 0)
                            {
                                // A registered receive callback takes every frame; the passive
                                // callback gets frames only when none is set.
                                if (receiveCallBack != null)
                                {
                                    receiveCallBack(this, item.ToArray());
                                }
                                else
                                {
                                    if (passiveReceiveCallBack != null)
                                    {
                                        passiveReceiveCallBack(this, item.ToArray());
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    isHandleData = false;
                }
            }
        }

        public bool WriteBytes(Byte[] bytes, int offset, int count)
        {
            try
            {
                // Nothing is written until Open has succeeded, and port exceptions come back as
                // false.
                if (isConnect)
                {
                    sp.Write(bytes, offset, count);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool WriteString(string text)
        {
            try
            {
                if (isConnect)
                {
                    sp.Write(text);
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void BegainReceive(ReceiveCallBack receiveCallBack)
        {
            this.receiveCallBack = receiveCallBack;
        }
        public void BeginPassiveReceive(ReceiveCallBack passiveReceiveCallBack)
        {
            this.passiveReceiveCallBack = passiveReceiveCallBack;
        }

        public IsPassiveReceiveCallBack IsPassiveReceiveCallBack { get; set; }
        private void IsPassiveReceiveBusiness()
        {
            this.IsPassiveReceiveCallBack = delegate(ICommunication sender, byte[] completeReply, bool isPassiveReceive)
            {
                // Non-passive replies go to the active receive callback. For passive ones the
                // handler is rebuilt and the reply is not forwarded.
                if (!isPassiveReceive)
                {
                    if (receiveCallBack != null)
                    {
                        receiveCallBack(this, completeReply);
                    }
                }
                else
                {
                    IsPassiveReceiveBusiness();
                }
            };
        }

        private void Sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Reads only what is buffered at this moment; later bytes raise another event.
                // Read errors are swallowed and those bytes are lost.
                int bytesNumber = sp.BytesToRead;
                byte[] bytes = new byte[bytesNumber];
                sp.Read(bytes, 0, bytesNumber);
                if (bytes.Length == 0) { return; }
                bufferOperate.AddQueue(this.ReceiveBuffer, bytes);
            }

            catch { }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            try
            {
                sp.Open();

                this.isConnect = true;

                // openCallBack is invoked without a null check, so it must be supplied.
                openCallBack(this, true, this.CommName);

                return true;
            }
            catch (InvalidOperationException)
            {
                // SerialPort.Open throws InvalidOperationException when the port is already open,
                // so that case is reported as connected too.
                this.isConnect = true;

                openCallBack(this, true, this.CommName);

                return true;
            }
            catch (Exception)
            {
                this.isConnect = false;
                return false;
            }
        }

        public ReceiveBuffer ReceiveBuffer { get; set; }

        public void BeginReceive()
        {

        }

        public bool Close()
        {
            try
            {
                if (sp.IsOpen)
                {
                    sp.Close();
                    this.isConnect = false;
                    openCallBack(this, false, this.CommName);
                    return true;
                }
                else
                {
                    // Closing a port that is not open succeeds without raising openCallBack.
                    this.isConnect = false;
                    return true;
                }
            }
            catch (Exception)
            {

                // A failed close leaves the connection reported as up and raises no callback.
                this.isConnect = true;

                return false;
            }
        }

    }
}
