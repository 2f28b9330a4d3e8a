/*
 * Drives a total station over a serial port: it opens the port named by the first command-line
 * argument, queues every received chunk as ASCII text, then sends a fixed sequence of commands and
 * prints each parsed reply. Send pairs each write with one blocking Take, so replies match
 * commands only while each reply arrives as exactly one receive callback.
 */
using System;
using System.Collections.Concurrent;
using System.Text;

namespace StationControl
{
    /// <summary>
    /// 示例：经串口向全站仪发送命令并解析回复。参数：串口路径
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Running without an argument throws IndexOutOfRangeException here.
            SerialPortParmeter spParam = new SerialPortParmeter
            {
                PortName = args[0],
                Parity = SerialPortParmeter.ConvertParity("无"),
                StopBits = SerialPortParmeter.ConvertStopBits("1")
            };
            SerialPortManager manager = new SerialPortManager(ProtocolType.Sta, spParam,
                (sender, isOpen, commName) => Console.WriteLine(commName + " open: " + isOpen),
                (sender, commName, newGuid, oldGuid) => Console.WriteLine(commName + " GUID: " + oldGuid + " -> " + newGuid),
                "Station", "station-1");
            manager.Open();
            // Hands received text from the receive callback to Send, whose Take waits until an
            // item exists.
            BlockingCollection<string> replies = new BlockingCollection<string>();
            manager.BegainReceive((sender, bytes) => replies.Add(Encoding.ASCII.GetString(bytes)));

            string Send(string command)
            {
                manager.WriteString(command + "\r\n");
                // Blocks indefinitely if no reply arrives; a reply split across callbacks leaves
                // its tail for the next command.
                string reply = replies.Take();
                Console.Write(command + " -> " + reply);
                return reply;
            }

            CMD_SokiaNet cmd = new CMD_SokiaNet();
            // These results are reused through ref by every parse call, so a printed value may be
            // left over from an earlier call.
            ExecuteResult er = ExecuteResult.OK;
            double n = 0, e = 0, z = 0, sd = 0;
            string har = "", var = "";
            Console.WriteLine("IsPoon: " + cmd.IsPoon(Send(cmd.CMD_PowerOn)));
            Console.WriteLine("IsFinishTurning: " + cmd.IsFinishTurning(Send(cmd.CMD_SetStationNEZ(100, 200, 10)), ref er) + " " + er);
            // Concatenation evaluates left to right, so IsStationNEZ fills n, e and z before they
            // are read.
            Console.WriteLine("IsStationNEZ: " + cmd.IsStationNEZ(Send(cmd.CMD_GetStationNEZ), ref n, ref e, ref z) + " N " + n + " E " + e + " Z " + z);
            Console.WriteLine("IsFinishTurning: " + cmd.IsFinishTurning(Send(cmd.CMD_SetBackSignNEZ(130, 240, 10)), ref er) + " " + er);
            Console.WriteLine("IsFinishTurning: " + cmd.IsFinishTurning(Send(cmd.CMD_TurnToPosition("9.1526", "90.0000")), ref er) + " " + er);
            Console.WriteLine("IsFinishTurning: " + cmd.IsFinishTurning(Send(cmd.CMD_TurnRange(1.5, -2.25)), ref er) + " " + er);
            Console.WriteLine("IsAngle: " + cmd.IsAngle(Send(cmd.CMD_GetAngle), ref har, ref var, ref er) + " H " + har + " V " + var + " " + er);
            Console.WriteLine("IsSD: " + cmd.IsSD(Send(cmd.CMD_GetSD), ref har, ref var, ref sd, ref er) + " H " + har + " V " + var + " SD " + sd + " " + er);
            manager.Close();
        }
    }
}
