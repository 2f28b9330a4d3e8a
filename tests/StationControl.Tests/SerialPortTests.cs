/*
 * Exercises SerialPortManager against a real pseudo-terminal pair. WithPortPair starts socat,
 * waits for both links, hands one end to the manager and opens the other as the far device, then
 * removes the pair however the test ends. The tests check open and close notifications, replies
 * split across writes, passive receiving and its handover to the normal callback, writing, and
 * failure on a port never opened. Plain unit tests cover the parameter string conversions and how
 * BufferOperate splits a buffer into lines.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using Xunit;

namespace StationControl.Tests
{
    public class SerialPortTests
    {
        [Fact]
        public void 串口参数转换()
        {
            // ConvertStopBits reads "1.5" as OnePointFive and falls back to None for a count
            // StopBits has no member for, such as 3.
            Assert.Equal(StopBits.OnePointFive, SerialPortParmeter.ConvertStopBits("1.5"));
            Assert.Equal(StopBits.None, SerialPortParmeter.ConvertStopBits("3"));
            // ConvertParity takes the Chinese name as well as a letter code.
            Assert.Equal(Parity.Odd, SerialPortParmeter.ConvertParity("奇"));
            Assert.Equal(Parity.None, SerialPortParmeter.ConvertParity("N"));
        }

        /// <summary>
        /// 用 socat 建立一对伪终端，一端交给 SerialPortManager，另一端用 SerialPort 打开
        /// </summary>
        private static void WithPortPair(Action<SerialPortManager, SerialPort, BlockingCollection<bool>> test)
        {
            // A fresh GUID per run keeps tests from sharing pty links.
            string path = Path.Combine(Path.GetTempPath(), "station-" + Guid.NewGuid().ToString("N"));
            // raw,echo=0 stops both ends from altering or echoing bytes, so what one side writes
            // is what the other reads.
            Process socat = Process.Start("socat", $"pty,raw,echo=0,link={path} pty,raw,echo=0,link={path}.far");
            try
            {
                // socat creates the links asynchronously, and opening either end before both exist
                // would fail.
                while (!File.Exists(path) || !File.Exists(path + ".far"))
                {
                    Thread.Sleep(50);
                }
                BlockingCollection<bool> opens = new BlockingCollection<bool>();
                // Every open or close report lands in opens, so tests can wait for the flag with a
                // timeout.
                SerialPortManager manager = new SerialPortManager(ProtocolType.Sta, new SerialPortParmeter { PortName = path },
                    (sender, isOpen, commName) => opens.Add(isOpen), null, "Station", "1");
                // ReadTimeout keeps far.ReadLine from hanging a test when nothing arrives.
                using (SerialPort far = new SerialPort(path + ".far") { NewLine = "\r\n", ReadTimeout = 5000 })
                {
                    far.Open();
                    test(manager, far, opens);
                }
            }
            finally
            {
                // This runs even after a failed assertion. Waiting for exit before deleting
                // ensures socat is gone, and File.Delete does not throw if a link is already
                // removed.
                socat.Kill();
                socat.WaitForExit();
                File.Delete(path);
                File.Delete(path + ".far");
            }
        }

        [Fact]
        public void 串口收发()
        {
            WithPortPair((manager, far, opens) =>
            {
                BlockingCollection<string> replies = new BlockingCollection<string>();
                Assert.True(manager.Open());
                // Opening must report true through the callback within five seconds.
                Assert.True(opens.TryTake(out bool isOpen, 5000) && isOpen);
                // 回调抛出异常后，后面的回复仍要送到
                manager.BegainReceive((sender, bytes) =>
                {
                    replies.Add(Encoding.ASCII.GetString(bytes));
                    throw new InvalidOperationException();
                });

                // The trailing O starts the next reply, so only the completed Da line may be
                // delivered first.
                far.Write("Da 1.000,2.000,3.000\r\nO");
                Assert.True(replies.TryTake(out string first, 5000));
                Assert.Equal("Da 1.000,2.000,3.000\r\n", first);
                // K\r\n completes the buffered O, so the second callback gets OK\r\n whole even
                // though the first callback threw.
                far.Write("K\r\n");
                Assert.True(replies.TryTake(out string second, 5000));
                Assert.Equal("OK\r\n", second);

                Assert.True(manager.WriteString("*ST1\r\n"));
                // ReadLine strips the \r\n, so only the command text comes back.
                Assert.Equal("*ST1", far.ReadLine());

                Assert.True(manager.Close());
                // Closing reports false through the same callback.
                Assert.True(opens.TryTake(out isOpen, 5000));
                Assert.False(isOpen);
            });
        }

        [Fact]
        public void 被动接收()
        {
            WithPortPair((manager, far, opens) =>
            {
                BlockingCollection<string> passive = new BlockingCollection<string>();
                BlockingCollection<string> replies = new BlockingCollection<string>();
                manager.Open();
                manager.BeginPassiveReceive((sender, bytes) => passive.Add(Encoding.ASCII.GetString(bytes)));
                // With only a passive handler set, the unsolicited E101 goes to it.
                far.Write("E101\r\n");
                Assert.True(passive.TryTake(out string reply, 5000));
                Assert.Equal("E101\r\n", reply);

                manager.BegainReceive((sender, bytes) => replies.Add(Encoding.ASCII.GetString(bytes)));
                // Handing the passive reply over must reach the normal receive callback. The zero
                // wait means the reply is expected to be delivered already when the call returns.
                manager.IsPassiveReceiveCallBack(manager, Encoding.ASCII.GetBytes(reply), false);
                Assert.True(replies.TryTake(out string handed, 0));
                Assert.Equal("E101\r\n", handed);
                manager.Close();
            });
        }

        [Fact]
        public void 未打开时写入失败()
        {
            // The port is never opened, so WriteString must return false.
            SerialPortManager manager = new SerialPortManager(ProtocolType.Sta, new SerialPortParmeter(), null, null, "Station", "1");
            Assert.False(manager.WriteString("*ST1\r\n"));
        }

        [Fact]
        public void 按回车换行拆分回复()
        {
            BufferOperate bufferOperate = new BufferOperate();
            ReceiveBuffer buffer = new ReceiveBuffer(ProtocolType.Sta);
            // A lone \r also ends a reply, so OK\r comes out as OK\r\n and AB\r\n comes out
            // unchanged. The unfinished C stays behind as the one queued entry.
            bufferOperate.AddQueue(buffer, Encoding.ASCII.GetBytes("OK\rAB\r\nC"));
            var replies = bufferOperate.GetCompleteReply(buffer);
            Assert.Equal(new[] { "OK\r\n", "AB\r\n" }, replies.ConvertAll(r => Encoding.ASCII.GetString(r.ToArray())));
            Assert.Single(buffer.BufferQueue);

            // The later \r\n completes the left-over C.
            bufferOperate.AddQueue(buffer, Encoding.ASCII.GetBytes("\r\n"));
            Assert.Equal("C\r\n", Encoding.ASCII.GetString(bufferOperate.GetCompleteReply(buffer)[0].ToArray()));
        }
    }
}
