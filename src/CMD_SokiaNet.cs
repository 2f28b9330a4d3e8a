using System;
using System.Text.RegularExpressions;

namespace StationControl
{
    /// <summary>
    /// 索佳NET命令包含属性
    /// </summary>
    public class CMD_SokiaNet
    {
        public string CMD_RefressType(int type, double num)
        {
            return "*" + string.Format("/PG{0},{1}", type, num.ToString("F1"));
        }

        public string CMD_Look(string har, string var)
        {
            // Arguments are inserted verbatim; CMD_TurnToPosition normalizes them first.
            return "*" + string.Format("DHA{0}VA{1}", har, var);
        }

        /// <summary>
        /// 通用于  关闭自动安平 停止测距 停止马达运转
        /// </summary>
        public string CMD_StopMeasureAndMotor
        {
            get { return "*Q"; }
        }

        public string CMD_StopTurning
        {
            get { return "*R"; }
        }
        /// <summary>
        /// 关闭自动输出
        /// </summary>
        public string CMD_StopDataOutput
        {
            get { return "*ST0"; }
        }
        /// <summary>
        /// 获得仪器参数以B开头
        /// </summary>
        public string CMD_GetInstrumentContant
        {
            get { return "B"; }
        }

        public string CMD_refreshMoter
        {
            // Same text as CMD_GetMotorConst; the reply is parsed by IsMotorDate.
            get { return "*PA"; }
        }

        /// <summary>
        /// 读取' '后置点标高
        /// </summary>
        public string CMD_GetBacksignNEZ
        {
            get { return "Dd"; }
        }
        /// <summary>
        /// 读取测站点标高
        /// </summary>
        public string CMD_GetStationNEZ
        {
            get { return "Da"; }
        }

        #region 获取当前气泡位置 交互
        public string CMD_GetBubbleDate
        {
            get { return "Ee"; }
        }

        #endregion



        /// <summary>
        /// 索佳马达查询命令
        /// </summary>
        public string CMD_GetMotorConst
        {
            get { return "*PA"; }
        }
        /// <summary>
        /// 查询反射片常数
        /// </summary>
        public string CMD_GetReflectorConstant
        {
            get { return "C"; }
        }

        public string CMD_GetSD
        {
            get { return "*ST2"; }
        }

        public string CMD_GetAngle
        {
            get { return "*ST1"; }
        }

        public string CMD_PowerOff
        {
            get { return "*POFF"; }
        }

        public string CMD_PowerOn
        {
            get { return "*PON"; }
        }

        public string CMD_Set_Azimuth_Angle(params string[] p)
        {
            return "Xi";
        }
        /// <summary>
        /// 读取仪器高
        /// </summary>
        public string CMD_GetInstrumentHight
        {
            // Instrument height and target height both come back in the single De reply that
            // IsEnvironmentParam reads.
            get { return CMD_InvironmentSetting; }
        }
        /// <summary>
        /// 读取目标高
        /// </summary>
        public string CMD_GetTargetHeight
        {
            get { return CMD_InvironmentSetting; }
        }

        public string CMD_InvironmentSetting
        {
            get { return "De"; }
        }

        /// <summary>
        /// 开启激光指引
        /// </summary>
        public string CMD_LaserLightON
        {
            get { return "*GLON"; }
        }
        /// <summary>
        /// 关闭激光指引
        /// </summary>
        public string CMD_LaserLightOFF
        {
            get { return "*GLOFF"; }
        }
        /// <summary>
        /// 发送倒镜命令
        /// </summary>
        public string CMD_DaoJing
        {
            get { return "*DHF"; }
        }
        /// <summary>
        /// 设置单次最高精度测量方式
        /// </summary>
        public string CMD_SetDistanceMeasureOneTimeHightPricision
        {
            get { return "Xa"; }
        }


        /// <summary>
        /// 设置连续最高精度测量方式
        /// </summary>
        public string CMD_SetDistanceMeasureMulTimeHightPricision
        {
            get { return "Xb"; }
        }
        /// <summary>
        /// 设置单次低精度测量方式
        /// </summary>
        public string CMD_SetDistanceMeasureOneTimeLowPricision
        {
            get { return "Xc"; }
        }
        /// <summary>
        /// 设置连续低精度测量方式
        /// </summary>
        public string CMD_SetDistanceMeasureMulTimeLowPricision
        {
            get { return "Xd"; }
        }



        public string CMD_GetIntrumentID
        {
            get { return "A"; }
        }

        public string CMD_AtuoTrackingOn
        {
            get { return "*TBON"; }
        }

        public string CMD_AtuoTrackingOff
        {
            get { return "*TBSP"; }
        }

        /// <summary>
        /// Same command as CMD_GetSD; subclasses may replace it, and IsSearchResult reads the
        /// reply.
        /// </summary>
        public virtual string CMD_Search
        {
            get { return "*ST2"; }
        }

        /// <summary>
        /// 设置仪器常数，包括测距单位，温度气压单位，棱镜常数
        /// </summary>
        public string CMD_SetInstrumentConst(MeasureDistanceUnit MeasureDistanceUnit, TempAndAirUnit tempAndAirUnit, CRcorrect CRcorrect, double PrismConst, AngleMesUnit AngleMesUnit, AngleResol AngleResol, VangleDis VangleDis, VcircelIndex VcircelIndex, TiltAngCmp TiltAngCmp, HcircleIndex HcircleIndex, CoorFormat CoorFormat)
        {
            // Field order must match the groups read back by IsInstrumentContant. Enums go out as
            // their integer values and the prism constant with one decimal, so -30 gives "-30.0".
            // The last four fields are sent empty.
            return string.Format("/B {0},{1},{2},{3:f1},{4},{5},{6},{7},{8},{9},{10},,,,", (int)MeasureDistanceUnit, (int)tempAndAirUnit, (int)CRcorrect, PrismConst, (int)AngleMesUnit, (int)AngleResol, (int)VangleDis, (int)VcircelIndex, (int)TiltAngCmp, (int)HcircleIndex, (int)CoorFormat);
        }
        /// <summary>
        /// 设置棱镜常数
        /// </summary>
        public string CMD_SetPrismCons(double PrismConst)
        {
            // Only the fourth field (prism constant) and the eleventh (coordinate format, fixed at
            // 0) are filled.
            return string.Format("/B ,,,{0:f1},,,,,,,0,,,,", PrismConst);
        }

        #region 设置反射镜
        public string CMD_SetRefector(RefressType refectorType)
        {
            switch (refectorType)
            {
                case RefressType.棱镜:
                    return "/C 0,,,,";
                case RefressType.反射片:
                    return "/C 1,,,,";
                case RefressType.无棱镜:
                    return "/C 2,,,,";
                default:
                    // Any unlisted reflector type falls back to the prism code.
                    return "/C 0,,,,";
            }
        }
        #endregion
        #region 设置反射镜常数
        public virtual string CMD_SetRelectorConstant(RefressType refectorType, double PrismConst, double prism_aperture)
        {
            // The first field is the numeric value of the reflector type.
            return string.Format("*/PG {0},{1},,", (int)refectorType, PrismConst.ToString("f1"));
        }
        #endregion

        /// <summary>
        /// 设置马达搜索范围
        /// </summary>
        /// <param name="m">motor对象</param>
        /// <returns></returns>
        public string CMD_SetMotorSearchRange(motor m)
        {
            // Search ranges go out with four decimals, the precision IsMotorDate captures on the
            // way back.
            return string.Format("*/PA {0},{1},{2:f4},{3:f4},,,,", (int)m.Search_Method, (int)m.AutoTrackingSetting, m.HSearchRan, m.VSearchRan);
        }


        public string CMD_SetUserAtrState(ON_OFF_TYPE On)
        {
            if (On == ON_OFF_TYPE.OFF)
            {
                return "*/PA 0,,,";
            }
            else
            {
                return "*/PA 1,,,";
            }
        }
        /// <summary>
        /// 设置'后视点'标高
        /// 注：默认为关闭状态
        /// </summary>
        /// <param name="N">N</param>
        /// <param name="E">E</param>
        /// <param name="Z">Z</param>
        /// <returns></returns>
        public string CMD_SetBackSignNEZ(double N, double E, double Z)
        {
            return string.Format("/Dd {0:F3},{1:F3},{2:F3},,,,", N, E, Z);
        }
        /// <summary>
        /// 设置测站标高
        /// 注：默认为关闭状态
        /// </summary>
        /// <param name="N">N</param>
        /// <param name="E">E</param>
        /// <param name="Z">Z</param>
        /// <returns></returns>
        public string CMD_SetStationNEZ(double N, double E, double Z)
        {
            return string.Format("/Da {0:F3},{1:F3},{2:F3},,,,", N, E, Z);
        }

        public string CMD_SetTelescopeAngle(string[] dufenmiao)
        {
            // Needs at least three parts, joined as D.MMSS: {"90","15","26"} gives "/Dc
            // 90.1526,,,,".
            return string.Format("/Dc {0}.{1}{2},,,,", dufenmiao[0], dufenmiao[1], dufenmiao[2]);
        }

        /// <summary>
        /// 设置环境气压，仪器高，目标高
        /// </summary>
        /// <param name="InstrumentHigh"></param>
        /// <param name="TargetHigh"></param>
        /// <param name="Temp"></param>
        /// <param name="Preasure"></param>
        /// <returns></returns>
        public string CMD_SetEnvironment(double InstrumentHigh, double TargetHigh, double Temp, double Preasure)
        {
            // Heights use three decimals. Temperature and pressure are rounded to whole numbers,
            // so 27.6 becomes "28".
            return string.Format("/De {0:f3},{1:f3},{2:f0},{3:f0},,,,", InstrumentHigh, TargetHigh, Temp, Preasure);
        }

        /// <summary>
        /// 设置索佳仪器仪器高 
        /// </summary>
        /// <param name="InstrumentHigh"></param>
        /// <returns></returns>
        public string CMD_SetInstrumentHight(double InstrumentHigh)
        {
            // Positional: this fills only the first field, and CMD_SetTargetHeight fills only the
            // second.
            return string.Format("/De {0:f3},,,,,,,", InstrumentHigh);
        }
        /// <summary>
        /// 设置目标高
        /// </summary>
        /// <param name="TargetHeight"></param>
        /// <returns></returns>
        public string CMD_SetTargetHeight(double TargetHeight)
        {
            return string.Format("/De ,{0:f3},,,,,,", TargetHeight);
        }

        #region 微调
        public string FineAdjust(TurningMode TurningMode)
        {
            string dir = "";
            switch (TurningMode)
            {
                case TurningMode.右水平:
                    dir = "101";
                    break;
                case TurningMode.左水平:
                    dir = "001";
                    break;
                case TurningMode.上垂直:
                    dir = "010";
                    break;
                case TurningMode.下垂直:
                    dir = "000";
                    break;
                default:
                    break;
            }
            // An unlisted mode leaves dir empty, so "*SJ000" is sent.
            return string.Format("*SJ{0}000", dir);
        }

        #endregion

        /// <summary>
        /// 要求转镜命令
        /// </summary>
        /// <param name="Har">索佳表示法 09015.26</param>
        /// <param name="Var">索佳表示法 90015.26</param>
        /// <returns></returns>
        public string CMD_TurnToPosition(string Har, string Var)
        {
            // Both angles are padded by DHAPosition to DDDMMSS before sending.
            return string.Format("*DHA{0}VA{1},,,,", DHAPosition(Har), DHAPosition(Var));
        }

        public string CMD_TurnRange(double dH, double dV)
        {
            // Relative turn. Each offset in decimal degrees becomes a signed DDDMMSS string via
            // DHIRange.
            return string.Format("*DHI{0}VI{1},,,,", DHIRange(dH), DHIRange(dV));
        }

        /// <summary>
        /// 转镜与测量命令
        /// </summary>
        /// <param name="H">009.1215</param>
        /// <param name="V">009.1215</param>
        /// <returns></returns>
        public string CMD_TurnToPositionAndGetSD(string H, string V)
        {
            return string.Format("*ST4 {0},{1},12.123,,,", H, V);
        }


        public string CMD_Turn(string HDir, string HSpeed, string VDir, string VSpeed)
        {
            // Parts are concatenated as given, with no padding or validation.
            return string.Format("*JH{0}{1}V{2}{3},,,,", HDir, HSpeed, VDir, VSpeed);
        }

        /// <summary>
        /// 匹配角度
        /// </summary>
        /// <param name="Receive"></param>
        /// <param name="Har"></param>
        /// <param name="Var"></param>
        /// <param name="SR"></param>
        /// <returns></returns>
        public bool IsAngle(string Receive, ref string Har, ref string Var, ref ExecuteResult SR)
        {
            // *ST1 0,0,123.1234,12.3245,100.00 
            //搜索中0
            //电量0-4
            //水平角123.00-359.99
            //竖直角0.0-180.00
            var tempRegex = @"(\*ST1\s[0-5]),\d+,(\d+\.\d+),(\d+\.\d+)";
            // The pattern is unanchored, so surrounding text is tolerated. Only a *ST1 reply with
            // status 0-5 yields angles; Har and Var stay untouched on every other branch.
            if (Regex.IsMatch(Receive, tempRegex))
            {
                Match m = Regex.Match(Receive, tempRegex);

                Har = m.Groups[2].Value;
                Var = m.Groups[3].Value;

                SR = ExecuteResult.OK;
                return true;
            }
            else if (Regex.IsMatch(Receive, @"\*ST[1-2]\s\d,\d+,E\d+,E\d+"))
            {
                // E codes in both angle fields of a *ST1 or *ST2 reply are reported as
                // Dip_Angle_Gauge.
                SR = ExecuteResult.Dip_Angle_Gauge;
                return true;
            }
            else if (Regex.IsMatch(Receive, "E572"))
            {
                // E572 anywhere in the text counts as a timeout. A true result means the reply was
                // recognized, not that it succeeded.
                SR = ExecuteResult.Communication_timeout;
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsSD(string Receive, ref string Har, ref string Var, ref double SD, ref ExecuteResult sr)
        {
            // The slope distance needs a decimal point. The status and battery fields are matched
            // but not used.
            Match m = Regex.Match(Receive, @"\*ST\d\s(?<搜索状态>\d),(?<电量>\d+),(?<水平角>\d+\.\d+),(?<竖直角>\d+\.\d+),(?<斜距>\d+\.\d+)");
            if (m.Success)
            {
                Har = m.Groups["水平角"].Value;
                Var = m.Groups["竖直角"].Value;
                SD = Convert.ToDouble(m.Groups["斜距"].Value);
                sr = ExecuteResult.OK;

                return true;
            }
            else
            {
                m = Regex.Match(Receive, @"\*ST\d\s(?<搜索状态>\d),(?<电量>\d+),(?<水平角>\d+\.\d+),(?<竖直角>\d+\.\d+),(E\d?)");
                if (m.Success)
                {
                    Har = m.Groups["水平角"].Value;
                    Var = m.Groups["竖直角"].Value;
                    // When the distance field is an E code, the angles are still returned and SD
                    // keeps its previous value.
                    sr = ExecuteResult.No_target_found;
                    return true;
                }
                else if (Regex.IsMatch(Receive, @"\*ST\d\s\d,(\d+),(E\d+),(E\d+)"))
                {
                    sr = ExecuteResult.Dip_Angle_Gauge;
                    return true;
                }
                else if (Regex.IsMatch(Receive, "E572"))
                {
                    sr = ExecuteResult.Communication_timeout;
                    return true;
                }
            }
            return false;
        }

        public bool IsMotorDate(string Receive, motor m)
        {
            // Search method 0-2 and tracking 0-1 bound the enum casts. Only the first four
            // decimals of each range are captured.
            Match tm = Regex.Match(Receive, @"\*PA\s([0-2]),([0-1]),(\d+\.\d{4}),(\d+\.\d{4})");
            if (tm.Success)
            {
                m.Search_Method = (Search_Method)Convert.ToInt32(tm.Groups[1].Value);
                m.AutoTrackingSetting = (AutoTrackingSetting)Convert.ToInt32(tm.Groups[2].Value);
                m.HSearchRan = Convert.ToDouble(tm.Groups[3].Value);
                m.VSearchRan = Convert.ToDouble(tm.Groups[4].Value);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsInstrumentContant(string Receive, BCommand InstrumentConst)
        {
            //设置测距单位
            //设置温度气压单位000
            //设置棱镜常数和温度改正    002
            //棱镜常数
            //设置角度单位001
            //设置角度分辨率           000
            //天顶距企业方式            000
            //天顶距索引                000高度角
            //倾斜改正                  000
            //水平方向测量单元          000顺时针
            //               000
            //坐标关系                  000（N-x,E-y,z）         
            var tempRegex = @"B\s([0-1]),([0-4]),([0-2]),(\-?\d+\.?\d*),([0-2]),([0-1]),([0-2]),([0-1]),([0-2]),([0-1]),([0-1])";
            // Groups 1-11 follow the field order of CMD_SetInstrumentConst. The digit ranges bound
            // each enum cast, and the prism constant may be negative or whole.
            if (Regex.IsMatch(Receive, tempRegex))
            {
                Match m = Regex.Match(Receive, tempRegex);
                InstrumentConst.MeasureDistanceUnit = (MeasureDistanceUnit)Convert.ToInt32(m.Groups[1].Value);
                InstrumentConst.tempAndAirUnit = (TempAndAirUnit)Convert.ToInt32(m.Groups[2].Value);
                InstrumentConst.CRcorrect = (CRcorrect)Convert.ToInt32(m.Groups[3].Value);
                InstrumentConst.PrismConst = Convert.ToDouble(m.Groups[4].Value);
                InstrumentConst.AngleMesUnit = (AngleMesUnit)Convert.ToInt32(m.Groups[5].Value);
                InstrumentConst.AngleResol = (AngleResol)Convert.ToInt32(m.Groups[6].Value);
                InstrumentConst.VangleDis = (VangleDis)Convert.ToInt32(m.Groups[7].Value);
                InstrumentConst.VcircelIndex = (VcircelIndex)Convert.ToInt32(m.Groups[8].Value);
                InstrumentConst.TiltAngCmp = (TiltAngCmp)Convert.ToInt32(m.Groups[9].Value);
                InstrumentConst.HcircleIndex = (HcircleIndex)Convert.ToInt32(m.Groups[10].Value);
                InstrumentConst.CoorFormat = (CoorFormat)Convert.ToInt32(m.Groups[11].Value);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsEnvironmentParam(string Receive, DeCommand instrumentConstatnt)
        {
            //仪器高2
            //目标高0
            //温度27
            //气压1013
            //ppm    0;
            var tempRegex = @"De\s(\-?\d+\.\d+),(\d+\.\d+),(\-?\d+),(\d+),(\-?\d+)";
            // Instrument height, temperature and ppm may be negative; target height and pressure
            // may not. Temperature and pressure must be whole numbers.
            if (Regex.IsMatch(Receive, tempRegex))
            {
                Match m = Regex.Match(Receive, tempRegex);
                instrumentConstatnt.InstrumentHigh = Convert.ToDouble(m.Groups[1].Value);
                instrumentConstatnt.TargetHigh = Convert.ToDouble(m.Groups[2].Value);
                instrumentConstatnt.Temp = Convert.ToInt32(m.Groups[3].Value);
                instrumentConstatnt.Preasure = Convert.ToInt32(m.Groups[4].Value);
                instrumentConstatnt.Ppm = Convert.ToDouble(m.Groups[5].Value);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsStationNEZ(string Receive, ref double N, ref double E, ref double Z)
        {
            //N  -1234.234, E 12312.422, Z 12.423,
            var tempRegex = @"Da\s(\-?\d+\.\d+),(\-?\d+\.\d+),(\-?\d+\.\d+)";
            if (Regex.IsMatch(Receive, tempRegex))
            {
                Match m = Regex.Match(Receive, tempRegex);
                N = Convert.ToDouble(m.Groups[1].Value);
                E = Convert.ToDouble(m.Groups[2].Value);
                Z = Convert.ToDouble(m.Groups[3].Value);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsBacksignNEZ(string Receive, ref double N, ref double E, ref double Z)
        {
            //N  -1234.234, E 12312.422, Z 12.423,
            var tempRegex = @"Dd\s(\-?\d+\.\d+),(\-?\d+\.\d+),(\-?\d+\.\d+)";
            if (Regex.IsMatch(Receive, tempRegex))
            {
                Match m = Regex.Match(Receive, tempRegex);
                N = Convert.ToDouble(m.Groups[1].Value);
                E = Convert.ToDouble(m.Groups[2].Value);
                Z = Convert.ToDouble(m.Groups[3].Value);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsBubbleDate(string Receive, ref string Har, ref string Var, ref double X, ref double Y)
        {
            // Ee 0000,1,1.6842,17.565,  90.3123,  9.5408,  0.923, 1.728,

            // Ee 0000,1, 1.5,   0,     90.3123,  9.5408,  0.923, 1.728,

            var tempRegex = @"Ee\s(?<状态>\d\d\d\d),(\d),(?<目标高>\-?\d+\.?\d*),(?<ppm>\-?\d+),(?<Var>\d+\.?\d*),(?<Har>\d+\.?\d*),(?<X>\-?\d+(\.\d+)?),(?<Y>\-?\d+(\.\d+)?)";

            if (Regex.IsMatch(Receive, tempRegex))
            {
                Match m = Regex.Match(Receive, tempRegex);
                // The reply lists the vertical angle before the horizontal one.
                Har = m.Groups["Har"].Value;
                Var = m.Groups["Var"].Value;
                X = Convert.ToDouble(m.Groups["X"].Value);
                Y = Convert.ToDouble(m.Groups["Y"].Value);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsBubbleDateError(string Receive)
        {
            // Ee 0000,1,1.6842,17.565,  90.3123,  9.5408,  0.923, 1.728,

            // Ee 0000,1, 1.5,   0,     90.3123,  9.5408,  0.923, 1.728,

            var tempRegex = @"Ee\s(\d\d\d\d),(\d),(\-?\d+\.?\d*),(\-?\d+),(E?\d*),(E?\d*)";

            // Matches when the fifth and sixth fields hold an E code, bare digits or nothing.
            if (Regex.IsMatch(Receive, tempRegex))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsError(string Receive)
        {
            //Ed 0100,0,-101.2,-4094,0,0,E387
            //状态 距离单位 温度气压测距PPM    常数单位 角度单位 角度分辨率 搜索方式 自动轴补 水平方向测量单元
            //状态
            //    状态0
            //    本设置0
            //    自动补偿状态0
            //    倾斜改正状态0
            //距离单位 0 
            //温度气压单位 0
            //C  R 改正 1 
            //测距PPM 5 --
            //棱镜常数 1 --
            //第2E代码
            //常数单位 0
            //角度单位 0
            //角度分辨 0
            //第3E代码
            //搜索方式 0
            //自动轴补 0
            //水平方向 0
            //不改动 功能
            //是否有ATR

            return Regex.IsMatch(Receive, @"Ed\s([0-1])([0-1])([0-2])([0-1]),0,(\-?\d+\.\d+),(\-?\d+),(E\d+),(E\d+),(E\d+)");
        }

        public bool IsFinishTurning(string Receive, ref ExecuteResult ER)
        {
            var tempRegex = @"E\d\d\d";
            // "OK" anywhere wins. Otherwise any E followed by three digits is reported as
            // Dip_Angle_Gauge.
            if (Receive.Contains("OK"))
            {
                ER = ExecuteResult.OK;
                return true;
            }
            else if (Regex.IsMatch(Receive, tempRegex))
            {
                ER = ExecuteResult.Dip_Angle_Gauge;
                return true;
            }
            else
            {
                return false;
            }
        }

        public virtual bool IsSearchResult(string Receive, ref ExecuteResult ER)
        {
            string Har = "";
            string Var = "";
            double SD = 0.0;
            ExecuteResult SR = ExecuteResult.OK;
            if (IsSD(Receive, ref Har, ref Var, ref SD, ref SR))
            {
                if (SR == ExecuteResult.OK)
                {
                    ER = ExecuteResult.OK;
                }
                else
                {
                    // Every non-OK result from IsSD, including tilt errors and timeouts, is
                    // collapsed to No_target_found.
                    ER = ExecuteResult.No_target_found;
                }
                return true;
            }
            else
            {
                return false;
            }

        }

        public bool Is_GetTrackResult(string Receive, ref ExecuteResult ER)
        {
            if (Receive.Contains("OK"))
            {
                ER = ExecuteResult.OK;
                return true;
            }
            else if (Receive.Contains("E"))
            {
                // Once "OK" is absent, any capital E in the text counts as a failed track.
                ER = ExecuteResult.No_target_found;
                return true;
            }
            else
            {
                return false;
            }
        }
        #region 静态方法

        /// <summary>
        /// 返回索佳架式机的指令相对角度表示法
        /// </summary>
        /// <param name="dJiao"></param>
        /// <returns></returns>
        public static string DHIRange(double dJiao)
        {
            // Converts decimal degrees to signed DDDMMSS with seconds truncated: 12.5 gives
            // "+0123000" and -1.25 gives "-0011500". Zero gets a "-" sign.
            double tempJiao = Math.Abs(dJiao);
            int Du = Convert.ToInt32(Math.Floor(tempJiao));
            double Fen = (tempJiao - Du) * 60;
            int IFen = Convert.ToInt32(Math.Floor(Fen));
            double Miao = (Fen - IFen) * 60;
            int IMiao = Convert.ToInt32(Math.Floor(Miao));
            string Position = "";
            //如果度大于360减360
            if (Du >= 360)
            {
                // 360 is subtracted only once, so 725 degrees becomes 365.
                Du -= 360;
            }

            if (Du < 10)
            {
                Position = "00" + Du;
            }
            else if (Du < 100)
            {
                Position = "0" + Du;
            }
            else
            {
                Position = Du.ToString();
            }

            if (IFen < 10)
            {
                Position = Position + "0" + IFen;
            }
            else
            {
                Position += IFen;
            }

            if (IMiao < 10)
            {
                Position = Position + "0" + IMiao;
            }
            else
            {
                Position += IMiao;
            }


            if (dJiao > 0)
            {
                Position = "+" + Position;
            }
            else
            {
                Position = "-" + Position;
            }

            return Position;


        }

        public static string DHAPosition(string Position)
        {
            // Any single character may separate degrees from MMSS. Degrees are padded to three
            // digits, so "9.1526" gives "0091526"; longer degree parts are kept whole.
            Match m = Regex.Match(Position, @"(\d+).(\d\d)(\d\d)");
            string DU = m.Groups[1].Value;
            string Fen = m.Groups[2].Value;
            string Miao = m.Groups[3].Value;
            if (DU.Length == 1)
            {
                DU = "00" + DU;
            }
            else if (DU.Length == 2)
            {
                DU = "0" + DU;
            }

            return DU + Fen + Miao;
        }

        /// <summary>
        /// 将所给度分秒格式DD.MMSSss 
        /// </summary>
        /// <param name="DATA"></param>
        /// <returns></returns>
        static public string ChangeDoubleToString(double DATA)
        {
            // Only rounds to three decimals; no degree, minute or second conversion happens.
            return DATA.ToString("F3");
        }

        public bool Is_GetIntrumentID(string Receive, ref string Xinghao, ref string ID)
        {
            // The model may contain one hyphen, and the serial must be followed by a comma.
            Match m = Regex.Match(Receive, @"A\s(\w+\-?\w+),(\w+),");
            if (m.Success)
            {
                Xinghao = m.Groups[1].Value;
                ID = m.Groups[2].Value;
                return true;
            }
            else
                return false;
        }


        public bool IsPoon(string Receive)
        {
            // True for "OK" anywhere or for a reply containing "C " followed by digits.
            return Receive.Contains("OK") || Regex.IsMatch(Receive, @"C\s\d+");

        }

        #endregion
    }
}
