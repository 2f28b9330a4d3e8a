// 索佳全站仪的简单替身（stand-in）：这些机器上没有该设备。
// A plain stand-in for the Sokkia instrument, a device these machines lack: it answers the NET commands
// that CMD_SokiaNet builds over a pseudo-terminal pair made by socat, in the forms its parsers read.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

namespace StationControl
{
    class Program
    {
        /// <summary>
        /// 仪器记录：名称 → 各字段
        /// </summary>
        static Dictionary<string, string[]> records = new Dictionary<string, string[]>
        {
            ["Da"] = "0.000,0.000,0.000".Split(','),
            ["Dd"] = "0.000,0.000,0.000".Split(','),
            ["De"] = "0.000,0.000,15,1013,0".Split(','),
            ["B"] = "1,0,0,-30.0,0,0,0,0,0,0,0".Split(','),
            ["C"] = "0,-30.0".Split(','),
            ["*PA"] = "1,0,10.0000,10.0000".Split(','),
            ["Ee"] = "0000,1,0.000,0,90.0000,0.0000,0.000,0.000".Split(','),
            ["A"] = "SRX-1,100001,".Split(',')
        };
        /// <summary>
        /// 望远镜当前方向（秒）
        /// </summary>
        static int har = 0, var = 90 * 3600;

        /// <summary>
        /// 参数：伪终端路径 PATH；仪器端为 PATH.dev
        /// </summary>
        static void Main(string[] args)
        {
            string path = args[0];
            Process socat = Process.Start("socat", $"pty,raw,echo=0,link={path} pty,raw,echo=0,link={path}.dev");
            PosixSignalRegistration stop = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c =>
            {
                socat.Kill();
                File.Delete(path);
                File.Delete(path + ".dev");
            });
            while (!File.Exists(path) || !File.Exists(path + ".dev"))
            {
                Thread.Sleep(100);
            }
            SerialPort sp = new SerialPort(path + ".dev", 9600, Parity.None, 8, StopBits.One) { NewLine = "\r\n" };
            sp.Open();
            Console.WriteLine("TotalStation stand-in on " + path);
            while (true)
            {
                string command = sp.ReadLine();
                string answer = Answer(command);
                Console.WriteLine(command + " -> " + answer);
                sp.Write(answer + "\r\n");
            }
        }

        static string Answer(string command)
        {
            Match m = Regex.Match(command, @"^(\*?)/([A-Za-z]+)\s?(.*)$");
            if (m.Success)
            {
                string name = m.Groups[1].Value + m.Groups[2].Value;
                List<string> fields = records.ContainsKey(name) ? records[name].ToList() : new List<string>();
                string[] set = m.Groups[3].Value.Split(',');
                for (int i = 0; i < set.Length; i++)
                {
                    if (set[i] != "")
                    {
                        while (fields.Count <= i)
                        {
                            fields.Add("");
                        }
                        fields[i] = set[i];
                    }
                }
                records[name] = fields.ToArray();
                return "OK";
            }
            if (records.ContainsKey(command))
            {
                return command + " " + string.Join(",", records[command]);
            }
            m = Regex.Match(command, @"^\*DHA(\d{3})(\d\d)(\d\d)VA(\d{3})(\d\d)(\d\d)");
            if (m.Success)
            {
                har = Seconds(m, 1);
                var = Seconds(m, 4);
                return "OK";
            }
            m = Regex.Match(command, @"^\*DHI([+-])(\d{3})(\d\d)(\d\d)VI([+-])(\d{3})(\d\d)(\d\d)");
            if (m.Success)
            {
                har = ((har + (m.Groups[1].Value == "-" ? -1 : 1) * Seconds(m, 2)) % 1296000 + 1296000) % 1296000;
                var += (m.Groups[5].Value == "-" ? -1 : 1) * Seconds(m, 6);
                return "OK";
            }
            if (command == "*ST1")
            {
                return "*ST1 0,4," + Dms(har) + "," + Dms(var);
            }
            if (command == "*ST2")
            {
                double sum = 0;
                for (int i = 0; i < 3; i++)
                {
                    // The distance in *ST2 is computed as the straight-line gap between the Dd and
                    // Da records, and it is E only when they coincide. A real instrument instead
                    // measures the distance to whatever the telescope points at.
                    double d = double.Parse(records["Dd"][i], CultureInfo.InvariantCulture) - double.Parse(records["Da"][i], CultureInfo.InvariantCulture);
                    sum += d * d;
                }
                return "*ST2 0,4," + Dms(har) + "," + Dms(var) + "," + (sum == 0 ? "E" : Math.Sqrt(sum).ToString("F3", CultureInfo.InvariantCulture));
            }
            // Any other command starting with * gets OK and changes nothing, so fine-adjust and
            // search commands report success here without moving the telescope.
            return command.StartsWith("*") ? "OK" : "E999";
        }

        /// <summary>
        /// 度分秒分组（从 index 起三组）转为秒
        /// </summary>
        static int Seconds(Match m, int index)
        {
            return int.Parse(m.Groups[index].Value) * 3600 + int.Parse(m.Groups[index + 1].Value) * 60 + int.Parse(m.Groups[index + 2].Value);
        }

        /// <summary>
        /// 秒转为索佳表示法 d.mmss
        /// </summary>
        static string Dms(int seconds)
        {
            return string.Format("{0}.{1:00}{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
        }
    }
}
