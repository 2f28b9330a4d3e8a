using System;
using System.Collections.Generic;

namespace StationControl
{
    public class BufferOperate
    {

        QueueHelper queueHelper = new QueueHelper();
        /// <summary>
        /// 负责拆分跟协议的类型
        /// </summary>
        /// <param name="receiveBuffer"></param>
        /// <returns></returns>
        public List<List<byte>> GetCompleteReply(ReceiveBuffer receiveBuffer)
        {
            // Other protocol types and any failure return this list, either empty or holding the
            // frames split before the failure.
            List<List<byte>> completeReplys = new List<List<byte>>();
            try
            {
                switch (receiveBuffer.ProType)
                {
                    case ProtocolType.Sta:
                        // The literal is interned, so this lock and the one in AddQueue are the
                        // same object, and splitting never runs while bytes are being enqueued.
                        lock ("AddQueue")
                        {
                            STA_Produce(receiveBuffer, completeReplys);
                        }
                        break;

                    default:
                        break;
                }
                return completeReplys;
            }
            catch
            {
                return completeReplys;
            }
        }

        /// <summary>
        /// 添加队列
        /// </summary>
        /// <param name="receiveBuffer"></param>
        /// <param name="bytes"></param>
        public void AddQueue(ReceiveBuffer receiveBuffer, byte[] bytes)
        {
            try
            {
                lock ("AddQueue")
                {
                    queueHelper.Enqueue<byte>(receiveBuffer.BufferQueue, bytes);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 拆分索佳NET协议
        /// </summary>
        /// <param name="receiveBuffer"></param>
        /// <param name="completeReplys"></param>
        void STA_Produce(ReceiveBuffer receiveBuffer, List<List<byte>> completeReplys)
        {
            // Splits on CR LF (13, 10). Bytes without a terminator stay in BufferList across
            // calls, so a frame may arrive in pieces. Each emitted frame ends in 13, 10, and
            // "AB\r\n" yields [65, 66, 13, 10].
            try
            {
                while (true)
                {
                    // Two bytes are needed so a CR always has its follower; the last byte waits in
                    // the queue for the next call.
                    if (receiveBuffer.BufferQueue.Count > 1)
                    {
                        byte buffer1 = receiveBuffer.BufferQueue.Dequeue();
                        if (buffer1 == 13)
                        {
                            byte buffer2 = receiveBuffer.BufferQueue.Dequeue();
                            if (buffer2 == 10)
                            {
                                receiveBuffer.BufferList.Add(buffer1);
                                receiveBuffer.BufferList.Add(buffer2);
                                List<byte> completebytes = new List<byte>();
                                completebytes.AddRange(receiveBuffer.BufferList);
                                receiveBuffer.BufferList.Clear();
                                completeReplys.Add(completebytes);
                            }
                            else
                            {
                                // A CR not followed by LF still ends the frame, with the LF
                                // supplied here; the second byte, even another CR, opens the next
                                // frame as data.
                                receiveBuffer.BufferList.Add(buffer1);
                                receiveBuffer.BufferList.Add(10);
                                List<byte> completebytes = new List<byte>();
                                completebytes.AddRange(receiveBuffer.BufferList);
                                receiveBuffer.BufferList.Clear();
                                receiveBuffer.BufferList.Add(buffer2);
                                completeReplys.Add(completebytes);
                            }
                        }
                        else
                        {
                            receiveBuffer.BufferList.Add(buffer1);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
