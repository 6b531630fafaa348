/*
 * Finds the local peaks of a sampled waveform and fits a cubic spline through them, giving a
 * smooth envelope with as many points as the input. SetwaveData copies the samples, runs
 * ComputerMaxPoint to fill the peak list, then runs GetReflectData to build the spline and fill
 * PtX and PtY, and sets isCalOk from the spline result. The peak test compares each sample with up
 * to the gap-index count of neighbours on each side. Its tolerance grows as more neighbours are
 * confirmed lower. SetGapIndex only changes the window used by the next peak search.
 */
using System.Collections.Generic;

namespace OBROVIA
{
    /// <summary>
    /// 超声波反射局部最大值提取算法类
    /// </summary>
    public class ReflectionExtraction
    {
        private List<MaxPoint> m_ptMax = new List<MaxPoint>(); //曲线的局部极大值点
        private int m_nNum;        //波形点数
        private float[] m_pfData = null; //原始波形数据

        private List<double> m_ptx = new List<double>();
        private List<double> m_pty = new List<double>();

        /// <summary>
        /// Number of neighbours checked on each side of a candidate peak; it also picks the
        /// starting tolerance step in ComputerMaxPoint.
        /// </summary>
        private int m_nGapIndex = 5;
        //构造函数
        public ReflectionExtraction()
        {
            m_ptMax.Clear(); //确保是空的
            m_nNum = 0;
            m_nGapIndex = 5;
            this.isCalOk = false;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Num"></param>
        /// <param name="wavedata"></param>
        public ReflectionExtraction(int Num, float[] wavedata)
        {

            // wavedata must hold at least Num values. PtX and PtY are left empty and no fit is run,
            // so isCalOk stays false.
            m_ptMax.Clear(); //确保是空的
            m_nNum = Num;
            m_pfData = new float[Num];
            for (int i = 0; i < Num; i++)
            {
                m_pfData[i] = 0.0f;
            }
            // Copies only the first Num samples; any extra values in wavedata are ignored.
            for (int i = 0; i < Num; i++)
            {
                m_pfData[i] = wavedata[i];
            }

            m_nGapIndex = 5; //默认5个点
            ComputerMaxPoint();
            m_ptx = new List<double>();
            m_pty = new List<double>();

            this.isCalOk = false;

        }
        //析构函数
        ~ReflectionExtraction()
        {
            m_ptMax.Clear(); //清空数据

            if (m_ptx != null)
            {
                m_ptx.Clear();
            }
            if (m_pty != null)
            {
                m_pty.Clear();
            }
        }

        /// <summary>
        /// 拟合处理是否标志
        /// </summary>
        public bool isCalOk
        {
            set;
            get;
        }

        /// <summary>
        /// X坐标信息
        /// </summary>
        public List<double> PtX
        {
            get { return m_ptx; }
        }

        /// <summary>
        /// Y坐标信息
        /// </summary>
        public List<double> PtY
        {
            get { return m_pty; }
        }


        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="num"></param>
        /// <param name="wave"></param>
        public void SetwaveData(int num, float[] wave)
        {
            // Replaces the stored samples and then reruns both stages, so PtX and PtY match this
            // wave; wave must hold at least num values.
            m_nNum = num;
            m_pfData = new float[num];
            for (int i = 0; i < num; i++)
            {
                m_pfData[i] = 0.0f;
            }
            for (int i = 0; i < num; i++)
            {
                m_pfData[i] = wave[i];
            }
            ComputerMaxPoint();

            // The returned success flag is not checked here; callers read it from isCalOk.
            GetReflectData();
        }


        /// <summary>
        /// 设置比较的GAP节点数据余量
        /// </summary>
        /// <param name="nGap"></param>
        public void SetGapIndex(int nGap)
        {
            // Takes effect on the next ComputerMaxPoint call; peaks already found are not
            // recomputed.
            m_nGapIndex = nGap;
        }

        /// <summary>
        /// 求解曲线的局部极大值点
        /// </summary>
        public void ComputerMaxPoint()
        {
            m_ptMax.Clear();
            int ptmaxIndex = 0;
            // The search below finds the index of the largest sample; if no sample exceeds this
            // start value, index 0 is used.
            float ptmax = -1000000;
            //先查找出最大值索引
            for (int i = 0; i < m_nNum; i++)
            {
                if (m_pfData[i] > ptmax)
                {
                    ptmax = m_pfData[i];
                    ptmaxIndex = i;
                }
            }

            //初始化容差范围
            int nGap = m_nGapIndex;
            // Tolerance for each step of confirmed neighbours: steps 0 and 1 accept any drop of
            // zero or more, and later steps need a drop scaled by the global maximum. For a
            // maximum of 2000 the table is {0, 0, 0.02, 0.2, 0.2}.
            float[] fOffset = new float[] { 0.0f, 0.0f, (float)(0.00001* m_pfData[ptmaxIndex]), (float)(0.0001 * m_pfData[ptmaxIndex]), (float)(0.0001 * m_pfData[ptmaxIndex]) };
            // The first and last samples are never tested as peaks.
            for (int i = 1; i < m_nNum - 1; i++)
            {

                // A smaller gap starts further up the tolerance table: a gap of 5 or more starts
                // at step 0 and a gap of 3 starts at step 2, so shorter windows are stricter from
                // the first neighbour.
                int nCurGap = 5 - nGap;
                if (nCurGap < 0)
                {
                    nCurGap = 0;
                }
                bool bLeftMax = false;
                bool bRightMax = false;
                // Only positive samples can become peaks.
                if (m_pfData[i] > 0)
                {
                    // Right side: the next sample must be lower by at least the current tolerance,
                    // and each confirmed neighbour moves one step up the table, capped at step 4.
                    if (m_pfData[i] - m_pfData[i + 1] >= fOffset[nCurGap]) //控制地底图形曲线在某合适值内
                    {
                        if (nCurGap < 4)
                        {
                            nCurGap++;  //叠加两个点差
                        }

                        int n = 0;
                        for (n = i + 2; n <= (i + nGap); n++)
                        {
                            if (n < m_nNum && m_pfData[i] - m_pfData[n] >= fOffset[nCurGap])
                            {
                                if (nCurGap < 4)
                                {
                                    nCurGap++;  //叠加n个点差
                                }
                                continue;
                            }
                            else
                            {
                                if (n >= m_nNum)
                                {
                                    //边界时默认为局部最大值
                                    bRightMax = true;
                                    break;
                                }
                                if (m_pfData[i] - m_pfData[n] < fOffset[nCurGap])
                                {
                                    bRightMax = false;
                                    break;
                                }
                            }
                        }
                        // The loop ends with n = i + nGap + 1 only when every right neighbour
                        // passed, because a failed comparison breaks earlier. With nGap 1 the loop
                        // body never runs and n already equals i + 2, so only the i + 1 check
                        // decides.
                        if (n == (i + nGap + 1))
                        {
                            bRightMax = true;
                        }

                        if (bRightMax)
                        {
                            //上面都没有找到则认为是局部最大值点
                            int nLeftCurGap = 5 - nGap;
                            if (nLeftCurGap < 0)
                            {
                                nLeftCurGap = 0;
                            }
                            int m = 0;
                            for (m = i - 1; m >= (i - nGap); m--)
                            {
                                if (m >=0 && m_pfData[i] - m_pfData[m] >= fOffset[nLeftCurGap])
                                {
                                    if (nLeftCurGap < 4)
                                    {
                                        nLeftCurGap++;  //叠加n个点差
                                    }
                                    continue;
                                }
                                else
                                {
                                    if (m < 0)
                                    {
                                        //边界时默认为局部最大值
                                        bLeftMax = true;
                                        break;
                                    }
                                    if (m_pfData[i] - m_pfData[m] < fOffset[nLeftCurGap])
                                    {
                                        bLeftMax = false;
                                        break;
                                    }
                                }
                            }
                            // As on the right, m reaches i - nGap - 1 only when every left
                            // neighbour passed.
                            if (m == (i - nGap - 1))
                            {
                                bLeftMax = true;
                            }

                            if (bRightMax && bLeftMax && m_pfData[i] >= 0)
                            {
                                // Example with gap 3 on samples 0, 1, 3, 2, 1, 0: the start step
                                // is 2 and the maximum 3 gives tolerances 0.00003 and then 0.0003.
                                // At i = 2 the right drops 1, 2 and 3 pass. The left drops 2 and 3
                                // pass and the walk then leaves the array, which counts as a pass,
                                // so index 2 with value 3 is added.
                                m_ptMax.Add(new MaxPoint(i, m_pfData[i])); //添加局部值点到链表中
                            }
                        }
                    }
                   

                }
            }
        }


        /// <summary>
        /// 求解回波函数数据
        /// </summary>
        /// <returns></returns>
        public bool GetReflectData()
        {
            // Peaks are read in the order ComputerMaxPoint added them, which is ascending sample
            // index.
            int n = m_ptMax.Count;
            //清空点信息
            m_ptx.Clear();
            m_pty.Clear();

            double[] x = new double[n];
            double[] y = new double[n];
            //点信息
            for (int i = 0; i < n; i++)
            {
                x[i] = m_ptMax[i].x;
                y[i] = m_ptMax[i].y;
            }

            int nm = m_nNum;
            double[] px = new double [nm];  //X坐标
            double[] py = new double[nm];  //Y坐标

            //拟合波形
            CCubicSplineInterpolation spline = new CCubicSplineInterpolation(x, y, n);
            // The spline through the peaks is asked for m_nNum output points, so the fitted curve
            // has the same length as the input wave.
            bool isOk = spline.GetInterpolationPts(nm, ref px, ref py);

            // All m_nNum points are copied even when the fit reports failure; isCalOk is the only
            // signal of which case occurred.
            for (int i = 0; i < m_nNum; i++)
            {
                m_ptx.Add(px[i]);
                m_pty.Add(py[i]);
            }

            isCalOk = isOk;

            return isOk;
        }
    }
}
