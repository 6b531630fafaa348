/*
 * Builds a natural cubic spline through n points and evaluates it. The constructor solves once for
 * the second derivative at each knot, GetValue applies them on the interval that holds t, and
 * GetInterpolationPts samples the curve evenly between the first and last knot.
 */
using System;

namespace OBROVIA
{
    /// <summary>
    /// 三次样条插值（自然边界）：ReflectionExtraction 用它拟合局部极大值点
    /// </summary>
    public class CCubicSplineInterpolation
    {
        private double[] m_x;
        private double[] m_y;
        private double[] m_m; //各节点二阶导数
        private int m_n;

        /// <summary>
        /// x 须递增；n 为点数
        /// </summary>
        public CCubicSplineInterpolation(double[] x, double[] y, int n)
        {
            m_n = n;
            m_x = x;
            m_y = y;
            m_m = new double[n];
            // With fewer than three points every second derivative stays zero, so two points give
            // a straight line.
            if (n < 3)
            {
                return;
            }
            //追赶法解三对角方程组，两端二阶导数为0
            double[] c = new double[n];
            // The forward sweep starts from zero c[0] and d[0], and the back sweep stops at 1, so
            // the end second derivatives stay zero. For x {0,1,2} and y {0,1,0}: c[1] = 0.25 and
            // d[1] = -3, so m_m[1] = -3.
            double[] d = new double[n];
            for (int i = 1; i < n - 1; i++)
            {
                double h0 = x[i] - x[i - 1];
                double h1 = x[i + 1] - x[i];
                double a = h0 / 6.0;
                double b = (h0 + h1) / 3.0 - a * c[i - 1];
                c[i] = h1 / 6.0 / b;
                d[i] = ((y[i + 1] - y[i]) / h1 - (y[i] - y[i - 1]) / h0 - a * d[i - 1]) / b;
            }
            for (int i = n - 2; i >= 1; i--)
            {
                m_m[i] = d[i] - c[i] * m_m[i + 1];
            }
        }

        /// <summary>
        /// 样条在 t 处的值
        /// </summary>
        public double GetValue(double t)
        {
            int k = 0;
            // A t outside the knots uses the first or last interval and extrapolates. With the
            // example above, GetValue(0.5) = 0.5 + 0.1875 = 0.6875.
            while (k < m_n - 2 && t > m_x[k + 1])
            {
                k++;
            }
            double h = m_x[k + 1] - m_x[k];
            double a = (m_x[k + 1] - t) / h;
            double b = (t - m_x[k]) / h;
            return a * m_y[k] + b * m_y[k + 1] + ((a * a * a - a) * m_m[k] + (b * b * b - b) * m_m[k + 1]) * h * h / 6.0;
        }

        /// <summary>
        /// 在首末节点之间等间隔取 n 个点；少于2个节点时返回false，px/py 保持为0
        /// </summary>
        public bool GetInterpolationPts(int n, ref double[] px, ref double[] py)
        {
            if (m_n < 2)
            {
                return false;
            }
            // An n of 1 gives one point at the first knot. px and py must hold at least n items.
            double step = n > 1 ? (m_x[m_n - 1] - m_x[0]) / (n - 1) : 0;
            for (int i = 0; i < n; i++)
            {
                px[i] = m_x[0] + step * i;
                py[i] = GetValue(px[i]);
            }
            return true;
        }
    }
}
