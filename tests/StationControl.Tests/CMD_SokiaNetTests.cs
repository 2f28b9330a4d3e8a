/*
 * Checks CMD_SokiaNet in both directions. It covers the strings its CMD_ and FineAdjust methods
 * build for settings, coordinates, environment, motor search and telescope turns. It also covers
 * how its Is… methods read replies into ref arguments or into objects passed in, and they return
 * false for replies they do not take. ExecuteResult outputs are seeded with Dip_Angle_Gauge or
 * left at an earlier, different value, so each assertion on them proves the parser wrote them.
 */
using Xunit;

namespace StationControl.Tests
{
    public class CMD_SokiaNetTests
    {
        /// <summary>
        /// xUnit builds a new test class instance for every test, so each [Fact] works with its own
        /// CMD_SokiaNet.
        /// </summary>
        private readonly CMD_SokiaNet cmd = new CMD_SokiaNet();

        [Fact]
        public void 仪器设置命令()
        {
            // Expected /B fields follow the argument order, with enum values as digits (meters 1,
            // F_hPa 2, high 0, HcircleIndex.Auto 0) and the prism constant written as -30.0.
            // Setting commands end in four empty fields, as the lines below also expect.
            Assert.Equal("/B 1,2,1,-30.0,1,0,2,1,2,0,1,,,,", cmd.CMD_SetInstrumentConst(MeasureDistanceUnit.meters, TempAndAirUnit.F_hPa, CRcorrect.AppLied_K0142, -30, AngleMesUnit.gon, AngleResol.high, VangleDis.Horizontal_90degree, VcircelIndex.Manual, TiltAngCmp.Vertial_Angle_Only, HcircleIndex.Auto, CoorFormat.ENZ));
            // Coordinates are written with three decimals, so -100.5 becomes -100.500.
            Assert.Equal("/Da -100.500,200.250,10.000,,,,", cmd.CMD_SetStationNEZ(-100.5, 200.25, 10));
            // Heights take three decimals, while temperature and pressure are written as whole
            // numbers.
            Assert.Equal("/De 1.500,1.600,20,1013,,,,", cmd.CMD_SetEnvironment(1.5, 1.6, 20, 1013));
            // The motor command starts with *, writes Turning as 2 and AutoTracking as 1, and
            // gives the search ranges four decimals.
            Assert.Equal("*/PA 2,1,12.5000,7.2500,,,,", cmd.CMD_SetMotorSearchRange(new motor { Search_Method = Search_Method.Turning, AutoTrackingSetting = AutoTrackingSetting.AutoTracking, HSearchRan = 12.5, VSearchRan = 7.25 }));
            Assert.Equal("/C 0,,,,", cmd.CMD_SetRefector(RefressType.棱镜));
            Assert.Equal("/C 1,,,,", cmd.CMD_SetRefector(RefressType.反射片));
            Assert.Equal("/C 2,,,,", cmd.CMD_SetRefector(RefressType.无棱镜));
            // _360度棱镜 gives the same code 0 as 棱镜.
            Assert.Equal("/C 0,,,,", cmd.CMD_SetRefector(RefressType._360度棱镜));
        }

        [Fact]
        public void 望远镜转动命令()
        {
            // Angle strings are in d.mmss with degrees padded to three digits, so 9.1526 becomes
            // 0091526 and 90.0000 becomes 0900000.
            Assert.Equal("*DHA0091526VA0900000,,,,", cmd.CMD_TurnToPosition("9.1526", "90.0000"));
            // Relative turns take decimal degrees. 1.5° is 1°30'00" → +0013000, and -2.25° is
            // 2°15'00" with the sign written apart → -0021500.
            Assert.Equal("*DHI+0013000VI-0021500,,,,", cmd.CMD_TurnRange(1.5, -2.25));
            // 361.5° wraps to 1.5° for the horizontal turn, while -120.75 stays 120°45' for the
            // vertical one.
            Assert.Equal("*DHI+0013000VI-1204500,,,,", cmd.CMD_TurnRange(361.5, -120.75));
            // FineAdjust strings have no trailing empty fields. Each direction has its own digits,
            // and ShortestTurning gives only three.
            Assert.Equal("*SJ101000", cmd.FineAdjust(TurningMode.右水平));
            Assert.Equal("*SJ001000", cmd.FineAdjust(TurningMode.左水平));
            Assert.Equal("*SJ010000", cmd.FineAdjust(TurningMode.上垂直));
            Assert.Equal("*SJ000000", cmd.FineAdjust(TurningMode.下垂直));
            Assert.Equal("*SJ000", cmd.FineAdjust(TurningMode.ShortestTurning));
        }

        [Fact]
        public void 测量回复()
        {
            string har = "", var = "";
            double sd = 0;
            ExecuteResult sr = ExecuteResult.Dip_Angle_Gauge;
            // IsAngle takes H and V from the third and fourth fields as text and sets sr to OK.
            Assert.True(cmd.IsAngle("*ST1 0,4,123.4500,90.1230\r\n", ref har, ref var, ref sr));
            Assert.Equal(("123.4500", "90.1230", ExecuteResult.OK), (har, var, sr));

            sr = ExecuteResult.Dip_Angle_Gauge;
            // A *ST2 reply adds the slope distance as a fifth field, parsed to a double.
            Assert.True(cmd.IsSD("*ST2 0,4,10.0000,89.5930,15.321\r\n", ref har, ref var, ref sd, ref sr));
            Assert.Equal(("10.0000", "89.5930", 15.321, ExecuteResult.OK), (har, var, sd, sr));

            // Status 3 with distance E still yields both angles, but the result is
            // No_target_found; sd is not compared here.
            Assert.True(cmd.IsSD("*ST2 0,3,11.0000,91.0000,E\r\n", ref har, ref var, ref sd, ref sr));
            Assert.Equal(("11.0000", "91.0000", ExecuteResult.No_target_found), (har, var, sr));

            // A bare error code counts as a handled reply, and E572 maps to Communication_timeout.
            Assert.True(cmd.IsSD("E572\r\n", ref har, ref var, ref sd, ref sr));
            Assert.Equal(ExecuteResult.Communication_timeout, sr);

            // OK is not a distance reply, so IsSD returns false.
            Assert.False(cmd.IsSD("OK\r\n", ref har, ref var, ref sd, ref sr));

            ExecuteResult er = ExecuteResult.Dip_Angle_Gauge;
            // IsSearchResult accepts a line without the trailing \r\n and gives OK for a distance
            // and No_target_found for E.
            Assert.True(cmd.IsSearchResult("*ST2 0,4,10.0000,89.5930,15.321", ref er));
            Assert.Equal(ExecuteResult.OK, er);
            Assert.True(cmd.IsSearchResult("*ST2 0,4,10.0000,89.5930,E", ref er));
            Assert.Equal(ExecuteResult.No_target_found, er);
        }

        [Fact]
        public void 仪器状态回复()
        {
            motor m = new motor();
            // IsMotorDate fills the motor passed in, reading back the same values
            // CMD_SetMotorSearchRange wrote above, trailing comma included.
            Assert.True(cmd.IsMotorDate("*PA 2,1,12.5000,7.2500,", m));
            Assert.Equal((Search_Method.Turning, AutoTrackingSetting.AutoTracking, 12.5, 7.25), (m.Search_Method, m.AutoTrackingSetting, m.HSearchRan, m.VSearchRan));

            BCommand b = new BCommand();
            // Replies have no leading slash. First field 0 is feet, against 1 for meters in the /B
            // command above. The sixth and tenth fields at 1 give AngleResol.low and
            // HcircleIndex.Manual.
            Assert.True(cmd.IsInstrumentContant("B 0,2,1,-30.0,1,1,2,1,2,1,1", b));
            Assert.Equal((MeasureDistanceUnit.feet, TempAndAirUnit.F_hPa, CRcorrect.AppLied_K0142, -30.0, AngleMesUnit.gon, AngleResol.low), (b.MeasureDistanceUnit, b.tempAndAirUnit, b.CRcorrect, b.PrismConst, b.AngleMesUnit, b.AngleResol));
            Assert.Equal((VangleDis.Horizontal_90degree, VcircelIndex.Manual, TiltAngCmp.Vertial_Angle_Only, HcircleIndex.Manual, CoorFormat.ENZ), (b.VangleDis, b.VcircelIndex, b.TiltAngCmp, b.HcircleIndex, b.CoorFormat));

            DeCommand de = new DeCommand();
            Assert.True(cmd.IsEnvironmentParam("De 1.500,1.600,-5,1013,3", de));
            // Temp and pressure compare as integers and Ppm as a double.
            Assert.Equal((1.5, 1.6, -5, 1013, 3.0), (de.InstrumentHigh, de.TargetHigh, de.Temp, de.Preasure, de.Ppm));

            double n = 0, e = 0, z = 0;
            Assert.True(cmd.IsStationNEZ("Da -100.500,200.250,10.000", ref n, ref e, ref z));
            Assert.Equal((-100.5, 200.25, 10.0), (n, e, z));

            string xinghao = "", id = "";
            // The empty field after the serial number is accepted.
            Assert.True(cmd.Is_GetIntrumentID("A SRX-1,123456,", ref xinghao, ref id));
            Assert.Equal(("SRX-1", "123456"), (xinghao, id));
        }

        [Fact]
        public void 状态回复()
        {
            ExecuteResult er = ExecuteResult.Dip_Angle_Gauge;
            // IsFinishTurning returns true for both OK and an error code. E101 changes er from OK
            // to Dip_Angle_Gauge.
            Assert.True(cmd.IsFinishTurning("OK\r\n", ref er));
            Assert.Equal(ExecuteResult.OK, er);
            Assert.True(cmd.IsFinishTurning("E101\r\n", ref er));
            Assert.Equal(ExecuteResult.Dip_Angle_Gauge, er);

            Assert.True(cmd.Is_GetTrackResult("OK", ref er));
            Assert.Equal(ExecuteResult.OK, er);
            Assert.True(cmd.Is_GetTrackResult("E", ref er));
            Assert.Equal(ExecuteResult.No_target_found, er);
            // Only OK and E are track results; anything else returns false.
            Assert.False(cmd.Is_GetTrackResult("x", ref er));

            // IsPoon accepts OK and a record reply, but not an E error code.
            Assert.True(cmd.IsPoon("OK"));
            Assert.True(cmd.IsPoon("C 0,-30.0"));
            Assert.False(cmd.IsPoon("E999"));

            // An Ed reply holding E codes counts as an error.
            Assert.True(cmd.IsError("Ed 0100,0,-101.2,-4094,E100,E200,E387"));
            Assert.False(cmd.IsError("OK"));

            string har = "", var = "";
            double x = 0, y = 0;
            // In an Ee reply the fifth field is V and the sixth is H, so har gets 9.5408 and var
            // gets 90.3123; the last two fields give x and y.
            Assert.True(cmd.IsBubbleDate("Ee 0000,1,1.6842,17,90.3123,9.5408,0.923,-1.728,", ref har, ref var, ref x, ref y));
            Assert.Equal(("9.5408", "90.3123", 0.923, -1.728), (har, var, x, y));

            // E100 in the angle fields marks the bubble reading as failed.
            Assert.True(cmd.IsBubbleDateError("Ee 0000,1,1.5,0,E100,E100,"));
            Assert.False(cmd.IsBubbleDateError("Ee 0000,1,1.5,0,90.3123,9.5408,0.923,1.728,"));
        }
    }
}
