/*
 * Computes a station's position and orientation from target coordinates and measurements, keeping
 * results in the public StationPosition and Angle fields. SetStation_yzd takes given station
 * coordinates, checks the measured backsight elevation and derives orientation, reporting status
 * strings. getStationPtCoorByTargetDatas finds x and y by intersecting two horizontal distance
 * circles through linearIntersection_cw, and z by averaging two height estimates.
 */
using System;


namespace StationControl
{
    /// <summary>
    /// 测站数据解析
    /// </summary>
    public class StationDataSolve
    {
        /// <summary>
        /// Once SetStation_yzd assigns p1t, this is the caller's own array, so later element writes
        /// change that array too.
        /// </summary>
        public double[] StationPosition = new double[3];
        /// <summary>
        /// Orientation in radians, set by SetStation_yzd and wrapped by one turn of 2π.
        /// </summary>
        public double Angle = 0;

        #region 预置方程组求测站
        /// <summary>
        /// 预置方程组方式设置测站和定向角。
        /// </summary>
        /// <param name="p1t">测站坐标</param>
        /// <param name="p2t">后视坐标</param>
        /// <param name="p2s">后视方向值（度度制）</param>
        public string SetStation_yzd(double[] p1t, double[] p2t, double[] p2s)
        {
            if (!(p1t.Length == 3 && p2t.Length == 3) || !(p2s.Length == 3))
                return "ErrorLength";
            double dvatan2 = Math.Atan2(p2t[2] - p1t[2], Math.Sqrt((p2t[1] - p1t[1]) * (p2t[1] - p1t[1])
                + (p2t[0] - p1t[0]) * (p2t[0] - p1t[0])));
            double dva = p2s[1];

            // Rejects when measured and computed elevation differ by 0.5 arcseconds or more; for
            // example, a difference of 0.001° is 3.6″ and is reported as "ErrorHar:4秒".
            if (Math.Abs(dvatan2 * 180 / Math.PI - dva) * 3600 >= 0.5)
            {
                return "ErrorHar:" + (Math.Abs(dvatan2 * 180 / Math.PI - dva) * 3600).ToString("f0") + "秒";
            }
            StationPosition = p1t;
            double backsightAzimuth = Math.Atan2(p2t[1] - p1t[1], p2t[0] - p1t[0]);
            double backsightDirection = p2s[0] * Math.PI / 180;
            // Maps a measured direction to grid azimuth; for example, an azimuth of 30° with a
            // direction of 90° gives -60°, which wraps to 300°, all held as radians.
            Angle = backsightAzimuth - backsightDirection;
            if (Angle > Math.PI * 2) Angle -= Math.PI * 2;
            if (Angle < 0) Angle += Math.PI * 2;

            return "Finish";
        }
        #endregion 预置方程组求测站

        #region 后方交会求测站
        /// <summary>
        /// 后方交会求测站：仅检查参数长度。
        /// 各个点坐标顺序均为xyz。
        /// </summary>
        /// <param name="p1t">后视1坐标</param>
        /// <param name="p1s">后视1测站数据数组，依次为ABL</param>
        /// <param name="p2t">后视2坐标</param>
        /// <param name="p2s">后视2测站数据数组，依次为ABL</param>
        public string SetStation_hfjh(double[] p1t, double[] p1s, double[] p2t, double[] p2s)
        {
            if (!(p1t.Length == 3 && p1s.Length == 3 && p2t.Length == 3) || !(p2s.Length == 3))
                return "ErrorLength";

            return "Finish";
        }
        #endregion 后方交会求测站

        #region 根据测回法下的水平角，竖直角，斜距求测站坐标
        /// <summary>
        /// 根据测回法下的水平角，竖直角，斜距求测站坐标。
        /// </summary>
        public void getStationPtCoorByTargetDatas(
            double stationHigh,
            double target1_x, double target1_y, double target1_z,
            double target1_ha, double target1_va, double target1_sd, double target1_high,
            double target2_x, double target2_y, double target2_z,
            double target2_ha, double target2_va, double target2_sd, double target2_high)
        {
            // Angles here are radians, unlike in SetStation_yzd; vertical angles count up from
            // horizontal, so the cosine gives the horizontal distance.
            double includedAngle = target2_ha - target1_ha;
            if (includedAngle < 0) includedAngle += Math.PI * 2;
            else if (includedAngle > Math.PI * 2) includedAngle -= Math.PI * 2;

            double target1_hd = Math.Cos(target1_va) * target1_sd;//目标1可见的平距，远方无棱镜会有偏差
            double target2_hd = Math.Cos(target2_va) * target2_sd;

            double[] xy = new double[2];//求目标交会点坐标

            // Two circles meet at two points, and swapping the targets when the angle exceeds π
            // picks the other intersection.
            if (includedAngle > Math.PI)//外角
            {
                linearIntersection_cw(out xy, target2_x, target2_y, target2_hd, target1_x, target1_y, target1_hd);
            }
            else
            {
                linearIntersection_cw(out xy, target1_x, target1_y, target1_hd, target2_x, target2_y, target2_hd);
            }

            //竖直上求测站
            double stationZ1 = target1_z - Math.Sin(target1_va) * target1_sd + (target1_high - stationHigh); //目标1测站确定高程
            double stationZ2 = target2_z - Math.Sin(target2_va) * target2_sd + (target2_high - stationHigh);//目标2测站确定高程

            StationPosition[0] = xy[0];
            StationPosition[1] = xy[1];
            StationPosition[2] = (stationZ1 + stationZ2) / 2;
        }
        #endregion 根据测回法下的水平角，竖直角，斜距求测站坐标

        #region 根据两个已知点的方位角和间距，求未知点坐标
        /// <summary>
        /// 根据两个已知点的方位角和间距，求未知点坐标。
        /// </summary>
        public void linearIntersection_cw(out double[] coor, double xa, double ya, double dist_a, double xb, double yb, double dist_b)
        {
            coor = new double[2];
            if (ya == yb) yb += 1e-12;

            double azimuth_ab = Math.PI / 2 - Math.Atan2(xb - xa, yb - ya);
            if (azimuth_ab < 0) azimuth_ab += Math.PI * 2;

            double A = dist_a, B = dist_b, C = Math.Sqrt((xa - xb) * (xa - xb) + (ya - yb) * (ya - yb));
            // c equals (C²+A²−B²)/(2C), the distance along AB to the foot of the perpendicular; if
            // the circles do not meet, Acos gets an argument outside −1..1 and the results are
            // NaN.
            double c = A * Math.Cos(Math.Acos((C * C + A * A - B * B) / (2 * A * C)));
            double h = Math.Sqrt(A * A - c * c); 

            // The point lies h away at +90° to AB's direction; for example, points (0,0) and
            // (0,10) with distances 6 and 8 give c=3.6, h=4.8 and the point (−4.8, 3.6).
            coor[0] = xa + c * Math.Cos(azimuth_ab) - h * Math.Sin(azimuth_ab);
            coor[1] = ya + c * Math.Sin(azimuth_ab) + h * Math.Cos(azimuth_ab);
        }
        #endregion 根据两个已知点的方位角和间距，求未知点坐标
    }
}
