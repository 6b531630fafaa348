/*
 * Simulates the response at the bolt head as a chain of lumped masses and springs. GetWave reads
 * the public m_ parameters, derives element mass, stiffness, damping and a stable sub-step, then
 * steps the chain under a half-sine head force. It records head velocity into v and head axial
 * force into f. The parameters must be set before calling GetWave, and each call replaces both
 * arrays.
 */
using System;

namespace OBROVIA
{
    /// <summary>
    /// 锚杆数值模拟：把锚杆分成若干质量-弹簧单元（一维波动方程），杆头受半正弦激励，
    /// 孔壁按等效波阻抗吸收能量（不超过极限抗拔力），杆底自由。
    /// 单位：N、Hz、m、s；v 为杆头质点速度，f 为杆头轴力（显示反射的极性）。
    /// </summary>
    public class Digitalsimulation
    {
        /// <summary>
        /// 输出点数，MGDCurveNumSimlation 固定画 1024 点
        /// </summary>
        public const int PointNumber = 1024;
        /// <summary>
        /// 杆体纵波波速(m/s)，钢锚杆
        /// </summary>
        public const float WaveSpeed = 5000f;
        /// <summary>
        /// Each element is m_Len/100 long; the last element has no right neighbour, so the bottom
        /// end is free.
        /// </summary>
        private const int Segments = 100;

        public float m_Amp;      //激励幅值
        public float m_Fre;      //激励频率
        public float m_Js;       //阻尼系数（杆体单元间粘滞阻尼，相对锚杆波阻抗）
        public float m_Qk;       //孔壁等效波阻抗（每米）
        public float m_Ru;       //极限抗拔力
        public float m_Z;        //锚杆波阻抗
        public float m_Len;      //锚杆长度
        public float m_Interval; //采样间隔

        public float[] v = new float[PointNumber];
        public float[] f = new float[PointNumber];

        public void GetWave()
        {
            // Fresh arrays on every call, so the early return on invalid parameters leaves
            // all-zero output rather than the previous run.
            v = new float[PointNumber];
            f = new float[PointNumber];
            if (m_Len <= 0 || m_Z <= 0 || m_Interval <= 0 || m_Fre <= 0)
            {
                return;
            }
            double dx = m_Len / Segments;
            //最高阶振型 ω = 2c/dx，其阻尼率 γ = (4·cInner + cWall)/mass；半隐式欧拉要求 ω²dt² + 2γdt < 4，取其一半
            double w = 2 * WaveSpeed / dx;
            double g = (4 * m_Js / dx + m_Qk / m_Z) * WaveSpeed;
            // dtMax is the positive root of ω²dt² + γ·dt = 1, with g as γ.
            double dtMax = 2 / (g + Math.Sqrt(g * g + 4 * w * w));
            // The output interval is split into nSub equal sub-steps no longer than dtMax; e.g.
            // interval 2e-6 s with dtMax 0.7e-6 s gives nSub 3 and dt ≈ 0.667e-6 s.
            int nSub = (int)Math.Ceiling(m_Interval / dtMax);
            double dt = m_Interval / nSub;
            double mass = m_Z * dx / WaveSpeed;   // ρA·dx，ρA = Z/c
            double k = m_Z * WaveSpeed / dx;      // EA/dx，EA = Z·c
            double cInner = m_Js * m_Z;
            double cWall = m_Qk * dx;
            double ruSeg = m_Ru / Segments;
            double pulse = 0.5 / m_Fre;           //半正弦脉冲宽度

            double[] u = new double[Segments];
            double[] vel = new double[Segments];
            double[] force = new double[Segments];
            double t = 0;
            for (int j = 0; j < PointNumber; j++)
            {
                // Recording comes before the sub-steps, so sample 0 is the rest state and sample j
                // is the state at j·m_Interval.
                v[j] = (float)vel[0];
                f[j] = (float)(k * (u[0] - u[1]));
                for (int s = 0; s < nSub; s++)
                {
                    for (int i = 0; i < Segments; i++)
                    {
                        double fi = 0;
                        // The first and last elements skip the missing neighbour, so spring and
                        // inner damping act only between adjacent elements.
                        if (i > 0)
                        {
                            fi += k * (u[i - 1] - u[i]) + cInner * (vel[i - 1] - vel[i]);
                        }
                        if (i < Segments - 1)
                        {
                            fi -= k * (u[i] - u[i + 1]) + cInner * (vel[i] - vel[i + 1]);
                        }
                        // Wall resistance is viscous but clipped to ±m_Ru/100 per element; e.g.
                        // cWall 1000 and ruSeg 50 at velocity 0.1 gives 100, clipped to 50.
                        double r = cWall * vel[i];
                        if (r > ruSeg)
                        {
                            r = ruSeg;
                        }
                        if (r < -ruSeg)
                        {
                            r = -ruSeg;
                        }
                        force[i] = fi - r;
                    }
                    // The head force acts only while t < pulse; e.g. m_Fre 2000 gives a 250 µs
                    // pulse peaking at m_Amp at 125 µs.
                    if (t < pulse)
                    {
                        force[0] += m_Amp * Math.Sin(Math.PI * t / pulse);
                    }
                    //半隐式欧拉
                    for (int i = 0; i < Segments; i++)
                    {
                        vel[i] += force[i] / mass * dt;
                        u[i] += vel[i] * dt;
                    }
                    t += dt;
                }
            }
        }
    }
}
