/*
 * Checks StationDataSolve's station setups. SetStation_yzd is tested against a known station and
 * target, where consistent observations pass, a one-second vertical mismatch is reported and a
 * short target array is refused. SetStation_hfjh is tested for array length only.
 * getStationPtCoorByTargetDatas is tested by simulating two observations from a known station and
 * orientation and expecting the station back for either target order.
 */
using System;
using Xunit;

namespace StationControl.Tests
{
    public class StationDataSolveTests
    {
        [Fact]
        public void 预置方程组设站()
        {
            StationDataSolve solve = new StationDataSolve();
            double[] station = { 100, 200, 50 };
            // The target lies 30 and 40 from the station on the first two axes. With the observed
            // 100°, Angle = atan2(40,30) − 100° in radians + 2π ≈ 0.9273 − 1.7453 + 6.2832 =
            // 5.4652.
            Assert.Equal("Finish", solve.SetStation_yzd(station, new double[] { 130, 240, 50 }, new double[] { 100, 0, 0 }));
            Assert.Equal(station, solve.StationPosition);
            Assert.Equal(Math.Atan2(40, 30) - 100 * Math.PI / 180 + 2 * Math.PI, solve.Angle, 12);

            // The target is 10 higher over a 50 horizontal distance, so its vertical angle is
            // atan(10/50) ≈ 11.3099°.
            Assert.Equal("Finish", solve.SetStation_yzd(station, new double[] { 130, 240, 60 }, new double[] { 100, 11.3099325, 0 }));
            // At equal height the vertical angle should be 0, so a one-second reading is rejected,
            // and the message states the size of the gap.
            Assert.Equal("ErrorHar:1秒", solve.SetStation_yzd(station, new double[] { 130, 240, 50 }, new double[] { 100, 1.0 / 3600, 0 }));
            Assert.Equal("ErrorLength", solve.SetStation_yzd(station, new double[] { 130, 240 }, new double[] { 100, 0, 0 }));
        }

        [Fact]
        public void 后方交会只检查长度()
        {
            StationDataSolve solve = new StationDataSolve();
            double[] p = { 1, 2, 3 };
            Assert.Equal("Finish", solve.SetStation_hfjh(p, p, p, p));
            Assert.Equal("ErrorLength", solve.SetStation_hfjh(p, p, p, new double[] { 1, 2 }));
        }

        [Fact]
        public void 两目标求测站坐标()
        {
            double[] station = { 1000, 2000, 50 };
            double orientation = 0.3;
            // 坐标和目标高，仪器高 1.5
            double[] t1 = { 1100, 2050, 60, 1.8 };
            double[] t2 = { 1020, 2150, 45, 2.1 };
            (double ha, double va, double sd) Observe(double[] t)
            {
                // dz adds the target height and takes off the 1.5 instrument height, which is also
                // the solver's first argument.
                double dx = t[0] - station[0], dy = t[1] - station[1], dz = t[2] + t[3] - station[2] - 1.5;
                double hd = Math.Sqrt(dx * dx + dy * dy);
                // Horizontal angles are measured from the orientation, and all angles here are in
                // radians.
                return (Math.Atan2(dy, dx) - orientation, Math.Atan2(dz, hd), Math.Sqrt(hd * hd + dz * dz));
            }

            // t2 在 t1 顺时针方向 56°，再交换两目标得 304°
            foreach (double[][] pair in new[] { new[] { t1, t2 }, new[] { t2, t1 } })
            {
                var o1 = Observe(pair[0]);
                var o2 = Observe(pair[1]);
                StationDataSolve solve = new StationDataSolve();
                solve.getStationPtCoorByTargetDatas(1.5,
                    pair[0][0], pair[0][1], pair[0][2], o1.ha, o1.va, o1.sd, pair[0][3],
                    pair[1][0], pair[1][1], pair[1][2], o2.ha, o2.va, o2.sd, pair[1][3]);
                for (int i = 0; i < 3; i++)
                {
                    // Agreement to six decimals is required for both target orders.
                    Assert.Equal(station[i], solve.StationPosition[i], 6);
                }
            }
        }
    }
}
