/*
 * Derives analysis results for a bolt wave and stores them on MGDWavePara. Mark changes enter
 * through CalGanLengthOrWaveSpeed, ReDefineDefect, CalInsertEnergy or CalComprehensive. These then
 * recompute in order: defect text, measured fullness into ProjectMessagePara.MeasuredFullness,
 * then grades that read that fullness. The instance methods read channel marks, the STDefectDefine
 * defect set and CProjectMessagePara, and pass the arithmetic to static helpers. The
 * Cal*Data-style methods rebuild per-channel lists for the analysis views over channels 0 to
 * WaveChnNumber inclusive. CalTimeFrequencyAnalyse works on the selected channel only and also
 * renders a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OBROVIA
{
    /// <summary>
    /// 时频图调色板的一项，分量 0~1
    /// </summary>
    public struct ColorRGB
    {
        /// <summary>
        /// TimeFrequencyImage multiplies each component by 255, casts it to a byte and writes the
        /// bytes in b, g, r order.
        /// </summary>
        public float r;
        public float g;
        public float b;
    }

    /// <summary>
    /// 分析视图“数值模拟”的一道数据：按实测波形对齐（Ali）的理想反射波形
    /// </summary>
    public class NumericalSimulationData
    {
        /// <summary>
        /// Length WaveDataNumber, filled by ReflectionModel.
        /// </summary>
        public float[] AliData;
    }

    /// <summary>
    /// Analysis: rod length / wave speed from the marks, defects, compaction (密实度/饱满度) and the
    /// quality grade under the selected standard, and the data of the analysis views (spectrum,
    /// phase, reflection extraction, numerical simulation, time-frequency). The public static
    /// methods hold the numeric rules and read no App state.
    /// </summary>
    public partial class MGDWavePara
    {
        /// <summary>频谱 (幅值谱，第 k 点 = k·1e6/(Δt·N) Hz)，每道一项，0 = 平均波</summary>
        public List<float[]> LFSpectrumData = new List<float[]>();
        /// <summary>瞬时相位(°，-90~90)，每道一项</summary>
        public List<float[]> LFPhaseData = new List<float[]>();
        /// <summary>相位图细化倍数：画前 N/PhaseRefineIndex 点</summary>
        public int PhaseRefineIndex = 1;
        /// <summary>
        /// One extractor per channel, WaveChnNumber + 1 entries, rebuilt whole by
        /// CalReflectionExtraction.
        /// </summary>
        public List<ReflectionExtraction> LCReflectExtraction = new List<ReflectionExtraction>();
        /// <summary>反射提取的比较点数（SetRefinementIndexDialog，1~50）</summary>
        public int GapIndex = 5;
        /// <summary>
        /// Reset to false by CalReflectionExtraction after it rebuilds with the current GapIndex.
        /// </summary>
        public bool IsGapIndexChange = false;
        public List<NumericalSimulationData> LFNumericalSimulation = new List<NumericalSimulationData>();
        /// <summary>时频分析：第 r 项为第 r 个频率（自低到高）随时间的幅值，长 N</summary>
        public List<float[]> TimefrequencyAnalyse = new List<float[]>();
        /// <summary>
        /// Replaced on each CalTimeFrequencyAnalyse; null when the analysis has no rows or no
        /// samples.
        /// </summary>
        public Image TimefrequencyBitmap = null;
        /// <summary>
        /// 256 entries, indexed by a magnitude scaled to 0..255.
        /// </summary>
        public ColorRGB[] color = CreatePalette();
        /// <summary>
        /// Largest magnitude over all rows of the last time-frequency analysis; a value of 0 paints
        /// every pixel with palette entry 0.
        /// </summary>
        public double Maxtimefrequencyanalsye = 0;
        /// <summary>true：杆长为定值，标记改变时求杆系波速；false：波速为定值，求实测杆长</summary>
        public bool BIsSureGanLength = false;

        /// <summary>时频分析的频率行数</summary>
        public const int TimeFrequencyRows = 128;
        /// <summary>时频图的最高频率(Hz)，与 MGDAnalyCurve 的纵坐标一致</summary>
        public const float TimeFrequencyMaxHz = 25000f;

        #region 杆长、缺陷、密实度、质量评判
        /// <summary>
        /// type: 1 外露长度改变, 2 杆体波速改变, 3 实测杆长改变, 4 杆系波速改变, 5 杆底, 6 自由端,
        /// 7 杆头标记改变, 0 综合计算。返回 0 成功，1 杆系波速小于0，2 实测杆长小于外露长度（均不写入）。
        /// </summary>
        public int CalGanLengthOrWaveSpeed(int type)
        {
            int ch = Int32CurrentSelectWave;
            ProjectMessagePara p = CProjectMessagePara;
            // Speed is solved for when the measured length itself changed (type 3), or when length
            // is fixed and the change is not to the system speed. Type 4 always solves for length;
            // e.g. type 7 with BIsSureGanLength true recomputes the system speed.
            bool bSpeed = type == 3 || (type != 4 && BIsSureGanLength);
            int speed = p.I32GanXiWaveSpeed;
            float length = p.FMeasureLength;
            // Local copies go in by ref, so a nonzero result leaves ProjectMessagePara untouched.
            int ret = CalLengthOrSpeed(bSpeed, LInt32GanTou[ch], LInt32GanFree[ch], LInt32GanTail[ch], p.FSampleInterval,
                p.I32GanTiWaveSpeed, ref speed, ref length, p.FExposedLength);
            if (ret != 0)
            {
                return ret;
            }
            if (bSpeed)
            {
                p.I32GanXiWaveSpeed = speed;
            }
            else
            {
                p.FMeasureLength = length;
            }
            // Defect positions depend on the speeds, fullness on the anchor length, and the grades
            // read the fullness, so this order is required.
            UpdateCompleteState();
            CalMiShiDu();
            UpdateQualityJudege();
            return 0;
        }

        /// <summary>
        /// 杆底、自由端改变后把缺陷限制在 [自由端, 杆底] 内，移出范围的缺陷删除
        /// </summary>
        public void ReDefineDefect()
        {
            DefectDefine d = STDefectDefine;
            int ch = d.Int32Chn;
            // A defect set whose channel is outside the mark lists is not clipped, but the
            // recalculation below still runs.
            if (ch >= 0 && ch < LInt32GanFree.Count)
            {
                int lo = LInt32GanFree[ch];
                int hi = LInt32GanTail[ch];
                int n = 0;
                for (int i = 0; i < d.DefectNumber; i++)
                {
                    // Each range is normalised to start ≤ end and clipped to [free, tail]; e.g.
                    // marks 300..120 with free 150 and tail 900 become 150..300. A range wholly
                    // outside gives e ≤ s and is dropped.
                    int s = Math.Max(Math.Min(d.Int32StartPoint[i], d.Int32EndPoint[i]), lo);
                    int e = Math.Min(Math.Max(d.Int32StartPoint[i], d.Int32EndPoint[i]), hi);
                    if (e <= s)
                    {
                        continue;
                    }
                    // Kept entries are compacted forward in place; n never exceeds i, so no unread
                    // entry is overwritten, and slots past the new count keep old values.
                    d.Int32StartPoint[n] = s;
                    d.Int32EndPoint[n] = e;
                    d.defectType[n] = d.defectType[i];
                    d.defectSeverity[n] = d.defectSeverity[i];
                    n++;
                }
                d.DefectNumber = n;
            }
            UpdateCompleteState();
            CalMiShiDu();
            UpdateQualityJudege();
        }

        /// <summary>
        /// 未手动定义能量范围时，入射波取杆头到入射脉冲结束，波动总能量取杆头到杆底
        /// </summary>
        public void CalInsertEnergy(int chn)
        {
            // A manually edited energy range is kept; only the default ranges are recomputed.
            if (!LBIsEditWaveEnergy[chn])
            {
                int head = LInt32GanTou[chn];
                // The tail is clipped to the last sample so IncidentEnd and the later energy sums
                // stay inside the data.
                int tail = Math.Min(LInt32GanTail[chn], WaveDataNumber - 1);
                Int32InsertWaveEnergyStart[chn] = head;
                Int32InsertWaveEnergyEnd[chn] = IncidentEnd(LFMGDDrawData[chn], head, tail);
                Int32TotalWaveEnergyStart[chn] = head;
                Int32TotalWaveEnergyEnd[chn] = tail;
            }
            CalMiShiDu();
            UpdateQualityJudege();
        }

        /// <summary>
        /// 实测密实度(饱满度)：Int32DegreeCompactionCal 0 缺陷长度法，1 按缺陷程度加权的缺陷长度法，
        /// 2 能量法（入射波能量/波动总能量）
        /// </summary>
        public void CalMiShiDu()
        {
            int ch = Int32CurrentSelectWave;
            ProjectMessagePara p = CProjectMessagePara;
            double dValue;
            if (Int32DegreeCompactionCal == 2)
            {
                // A negative bound makes the method return early, so MeasuredFullness keeps its
                // previous value.
                if (Int32InsertWaveEnergyStart[ch] < 0 || Int32InsertWaveEnergyEnd[ch] < 0
                    || Int32TotalWaveEnergyStart[ch] < 0 || Int32TotalWaveEnergyEnd[ch] < 0)
                {
                    return;
                }
                dValue = EnergyCompaction(LFMGDDrawData[ch], Int32InsertWaveEnergyStart[ch], Int32InsertWaveEnergyEnd[ch],
                    Int32TotalWaveEnergyStart[ch], Int32TotalWaveEnergyEnd[ch]);
            }
            else
            {
                List<double> lengths = new List<double>();
                DefectDefine d = STDefectDefine;
                // Defects count only when the defect set belongs to the selected channel;
                // otherwise the list is empty and a positive anchor length gives 100.
                if (d.Int32Chn == ch)
                {
                    for (int i = 0; i < d.DefectNumber; i++)
                    {
                        double l = Math.Abs(MarkDistance(d.Int32EndPoint[i], LInt32GanTou[ch], LInt32GanFree[ch], p.FSampleInterval, p.I32GanTiWaveSpeed, p.I32GanXiWaveSpeed)
                            - MarkDistance(d.Int32StartPoint[i], LInt32GanTou[ch], LInt32GanFree[ch], p.FSampleInterval, p.I32GanTiWaveSpeed, p.I32GanXiWaveSpeed));
                        // The weighted method scales each length by (severity + 1)/4, so Slight
                        // counts a quarter and VerySeious the full length; e.g. 0.8 m Serious
                        // counts 0.6 m.
                        lengths.Add(Int32DegreeCompactionCal == 1 ? l * ((int)d.defectSeverity[i] + 1) / 4.0 : l);
                    }
                }
                // The anchor length is the measured length minus the exposed length.
                dValue = DefectCompaction(p.FMeasureLength - p.FExposedLength, lengths);
            }
            // Stored as a rounded integer percent, which FullnessGrade compares against its
            // thresholds.
            p.MeasuredFullness = (int)Math.Round(dValue);
        }

        /// <summary>
        /// 按所选规程评判长度、密实度(饱满度/注浆体完整性)等级和锚固质量等级
        /// </summary>
        public void UpdateQualityJudege()
        {
            ProjectMessagePara p = CProjectMessagePara;
            int standard = p.I32StandradSelect;
            // FullnessGrade reads MeasuredFullness, so CalMiShiDu must have run first; the length
            // result also feeds the anchoring grade.
            int lengthJudge = LengthJudge(standard, App.MGDPrintSetInfo.ElengthStandrad, p.FMeasureLength, p.FPresetLength);
            int fullness = FullnessGrade(standard, p.MeasuredFullness);
            p.I32LengthJudgment = lengthJudge;
            p.I32FullnessJudge = fullness;
            p.I32MaoGuGrade = MaoGuGrade(standard, lengthJudge, fullness);
        }

        /// <summary>
        /// 缺陷描述：距杆头的位置、程度和类型，只写缺陷所在道
        /// </summary>
        public void UpdateCompleteState()
        {
            int ch = Int32CurrentSelectWave;
            ProjectMessagePara p = CProjectMessagePara;
            DefectDefine d = STDefectDefine;
            // A defect set on another channel leaves STRCompleteState unchanged, so it can still
            // hold text from that other channel.
            if (d.Int32Chn != ch)
            {
                return;
            }
            string str = string.Empty;
            for (int i = 0; i < d.DefectNumber; i++)
            {
                double s = MarkDistance(d.Int32StartPoint[i], LInt32GanTou[ch], LInt32GanFree[ch], p.FSampleInterval, p.I32GanTiWaveSpeed, p.I32GanXiWaveSpeed);
                double e = MarkDistance(d.Int32EndPoint[i], LInt32GanTou[ch], LInt32GanFree[ch], p.FSampleInterval, p.I32GanTiWaveSpeed, p.I32GanXiWaveSpeed);
                // Distances are ordered, so reversed marks still print the smaller value first.
                str += DefectText(Math.Min(s, e), Math.Max(s, e), (int)d.defectType[i], (int)d.defectSeverity[i]);
            }
            p.STRCompleteState = str;
        }

        /// <summary>
        /// 综合质量评判；bCalLength 为 true 时先按标记重算杆长或杆系波速
        /// </summary>
        public void CalComprehensive(bool bCalLength)
        {
            // If bCalLength is false or the recalculation fails with a nonzero result, the plain
            // chain below still refreshes the text, fullness and grades.
            if (bCalLength && CalGanLengthOrWaveSpeed(0) == 0)
            {
                return; //成功时已评判
            }
            UpdateCompleteState();
            CalMiShiDu();
            UpdateQualityJudege();
        }

        /// <summary>
        /// 采样点 idx 距杆头的距离(m)：杆头到自由端用杆体波速，其后用杆系波速，往返取一半
        /// </summary>
        public static double MarkDistance(int idx, int head, int free, float intervalUs, int ganTiSpeed, int ganXiSpeed)
        {
            // Speed (m/s) times interval (µs) is divided by 2e6 to convert to seconds and halve
            // the round trip. E.g. head 100, free 300, idx 500, 1 µs, body 5000, system 4000 gives
            // (200·5000 + 200·4000)/2e6 = 0.9 m.
            if (idx <= free)
            {
                return (idx - head) * (double)ganTiSpeed * intervalUs / 2e6;
            }
            return ((free - head) * (double)ganTiSpeed + (idx - free) * (double)ganXiSpeed) * intervalUs / 2e6;
        }

        /// <summary>
        /// bSpeed：由杆长求杆系波速，否则由波速求杆长。返回 0/1/2，同 CalGanLengthOrWaveSpeed
        /// </summary>
        public static int CalLengthOrSpeed(bool bSpeed, int head, int free, int tail, float intervalUs, int ganTiSpeed,
            ref int ganXiSpeed, ref float length, float exposedLength)
        {
            if (bSpeed)
            {
                if (length < exposedLength)
                {
                    return 2;
                }
                // This inverts MarkDistance at the tail: the round-trip length
                // 2e6·length/interval, minus the body part, divided by the samples from free to
                // tail. With the example above, length 0.9 gives (1.8e6 − 1e6)/200 = 4000.
                double v = (2e6 * length / intervalUs - (free - head) * (double)ganTiSpeed) / (tail - free);
                // Result 1 covers no samples beyond the free end or a negative speed; nothing is
                // written through the refs then.
                if (tail <= free || v < 0)
                {
                    return 1;
                }
                ganXiSpeed = (int)Math.Round(v);
                return 0;
            }
            // In length mode the current system speed passed by ref is used as is.
            float l = (float)MarkDistance(tail, head, free, intervalUs, ganTiSpeed, ganXiSpeed);
            if (l < exposedLength)
            {
                return 2;
            }
            length = l;
            return 0;
        }

        /// <summary>
        /// 缺陷长度法：(锚固长度 - 缺陷长度之和)/锚固长度，0~100
        /// </summary>
        public static double DefectCompaction(double anchorLength, IList<double> defectLengths)
        {
            // A zero or negative anchor length yields 0 instead of a division.
            if (anchorLength <= 0)
            {
                return 0;
            }
            double sum = 0;
            foreach (double l in defectLengths)
            {
                sum += l;
            }
            // Clamped to 0..100; e.g. anchor 4 m with defects of 0.6 m and 0.4 m gives 75.
            return Math.Max(0, Math.Min(100, (anchorLength - sum) / anchorLength * 100));
        }

        /// <summary>
        /// 能量法：入射波能量占波动总能量的百分比（反射回来的能量越少越密实）
        /// </summary>
        public static double EnergyCompaction(float[] x, int insertStart, int insertEnd, int totalStart, int totalEnd)
        {
            double total = Energy(x, totalStart, totalEnd);
            // An empty or all-zero total range yields 0.
            if (total <= 0)
            {
                return 0;
            }
            // Capped at 100 because the incident range is not required to lie inside the total
            // range.
            return Math.Min(100, Energy(x, insertStart, insertEnd) / total * 100);
        }

        /// <summary>
        /// Sum of squares over the inclusive range between start and end, taken in either order and
        /// clipped to the array.
        /// </summary>
        public static double Energy(float[] x, int start, int end)
        {
            double e = 0;
            for (int i = Math.Max(0, Math.Min(start, end)); i <= Math.Max(start, end) && i < x.Length; i++)
            {
                e += (double)x[i] * x[i];
            }
            return e;
        }

        /// <summary>
        /// 入射脉冲结束点：[head, tail] 内幅值最大点之后第一次变号处
        /// </summary>
        public static int IncidentEnd(float[] x, int head, int tail)
        {
            // The peak is the largest absolute sample in [head, tail], keeping the first one on
            // ties.
            int p = head;
            for (int i = head; i <= tail && i < x.Length; i++)
            {
                if (Math.Abs(x[i]) > Math.Abs(x[p]))
                {
                    p = i;
                }
            }
            int e = p;
            // The walk continues while samples keep the peak's sign, so a zero sample also ends
            // it. E.g. samples 0, 2, 5, 3, −1 from head give the peak at 5 and the end at 3.
            while (e + 1 <= tail && e + 1 < x.Length && x[e + 1] * x[p] > 0)
            {
                e++;
            }
            return e;
        }

        /// <summary>
        /// 长度评判，0 合格，1 不合格：实测杆长不小于设计杆长的 95%；DL/T 5424-2009 关键部位
        /// (lengthStandard 0) 不小于设计杆长
        /// </summary>
        public static int LengthJudge(int standard, int lengthStandard, float measure, float preset)
        {
            // Only standard index 1 with lengthStandard 0 requires the full design length. The
            // 1e-6 tolerance lets a value equal to the threshold pass; e.g. preset 10 m accepts
            // 9.5 m at ratio 0.95.
            double ratio = (standard == 1 && lengthStandard == 0) ? 1.0 : 0.95;
            return measure >= preset * ratio - 1e-6 ? 0 : 1;
        }

        /// <summary>
        /// 密实度(饱满度)等级：A ≥90%，B ≥80%，C ≥75%，D &lt;75%（JGJ/T 182-2009、DL/T 5424-2009、
        /// JGJ 476-2019）；DL/T 5820-2021 注浆体完整性 Ⅰ ≥90%，Ⅱ ≥75%，Ⅲ &lt;75%
        /// </summary>
        public static int FullnessGrade(int standard, int fullness)
        {
            // Results are 0-based grade indexes; standard index 3 has three grades and the others
            // have four.
            if (standard == 3)
            {
                return fullness >= 90 ? 0 : (fullness >= 75 ? 1 : 2);
            }
            return fullness >= 90 ? 0 : (fullness >= 80 ? 1 : (fullness >= 75 ? 2 : 3));
        }

        /// <summary>
        /// 锚固质量等级：长度合格时 A/B/C/D 对应 Ⅰ/Ⅱ/Ⅲ/Ⅳ，长度不合格为 Ⅳ；DL/T 5820-2021 长度合格且
        /// 完整性 Ⅰ 为 Ⅰ，合格且 Ⅱ 为 Ⅱ，其余 Ⅲ
        /// </summary>
        public static int MaoGuGrade(int standard, int lengthJudge, int fullnessGrade)
        {
            // For standard index 3, a failed length or fullness grade 2 gives 2, and otherwise the
            // fullness grade passes through. For the other standards, a failed length forces 3.
            if (standard == 3)
            {
                return lengthJudge == 0 && fullnessGrade < 2 ? fullnessGrade : 2;
            }
            return lengthJudge == 0 ? fullnessGrade : 3;
        }

        /// <summary>
        /// type and severity are the DefectType and DefectSeverity enum values used as array
        /// indexes. Each entry ends with its own separator, so entries can be concatenated
        /// directly.
        /// </summary>
        public static string DefectText(double start, double end, int type, int severity)
        {
            string[] types = { "不密实", "空浆", "缝隙" };
            string[] severities = { "轻微", "较严重", "严重", "非常严重" };
            return start.ToString("F2") + "~" + end.ToString("F2") + "m" + severities[severity] + types[type] + "；";
        }
        #endregion

        #region 分析视图数据
        /// <summary>
        /// 各道幅值谱
        /// </summary>
        public void CalSpectrumData()
        {
            // Channels 0 through WaveChnNumber inclusive, so LFMGDDrawData must hold WaveChnNumber
            // + 1 channels.
            LFSpectrumData.Clear();
            for (int ch = 0; ch <= WaveChnNumber; ch++)
            {
                LFSpectrumData.Add(AmplitudeSpectrum(LFMGDDrawData[ch], WaveDataNumber));
            }
        }

        /// <summary>
        /// 各道瞬时相位
        /// </summary>
        public void CalPhaseData()
        {
            LFPhaseData.Clear();
            for (int ch = 0; ch <= WaveChnNumber; ch++)
            {
                LFPhaseData.Add(InstantPhase(LFMGDDrawData[ch], WaveDataNumber));
            }
        }

        /// <summary>
        /// 各道反射提取（局部极大值的样条包络），比较点数为 GapIndex
        /// </summary>
        public void CalReflectionExtraction()
        {
            LCReflectExtraction.Clear();
            for (int ch = 0; ch <= WaveChnNumber; ch++)
            {
                ReflectionExtraction re = new ReflectionExtraction();
                re.SetGapIndex(GapIndex);
                re.SetwaveData(WaveDataNumber, LFMGDDrawData[ch]);
                LCReflectExtraction.Add(re);
            }
            // Marks the extractions as current for this GapIndex.
            IsGapIndexChange = false;
        }

        /// <summary>
        /// 各道数值模拟：入射脉冲在自由端、缺陷起止点和杆底处按实测幅值重现
        /// </summary>
        public void CalNumericalSimulation()
        {
            LFNumericalSimulation.Clear();
            DefectDefine d = STDefectDefine;
            for (int ch = 0; ch <= WaveChnNumber; ch++)
            {
                // Event points are the free end, each defect start and end on the defect's
                // channel, and the bottom. Their contributions add, so order does not matter.
                List<int> events = new List<int>();
                events.Add(LInt32GanFree[ch]);
                if (d.Int32Chn == ch)
                {
                    for (int i = 0; i < d.DefectNumber; i++)
                    {
                        events.Add(d.Int32StartPoint[i]);
                        events.Add(d.Int32EndPoint[i]);
                    }
                }
                events.Add(LInt32GanTail[ch]);
                LFNumericalSimulation.Add(new NumericalSimulationData
                {
                    AliData = ReflectionModel(LFMGDDrawData[ch], WaveDataNumber, LInt32GanTou[ch], LInt32GanTail[ch], events)
                });
            }
        }

        /// <summary>
        /// 当前道的时频分析、时频图和最大值；最高频率同 MGDAnalyCurve：1e6/Δt/(2·细化指数)，不超过 25kHz
        /// </summary>
        public void CalTimeFrequencyAnalyse()
        {
            // E.g. a 1 µs interval with refinement 2 gives 250 kHz, capped at 25 kHz; a 40 µs
            // interval with refinement 1 gives 12.5 kHz.
            float interval = CProjectMessagePara.FSampleInterval;
            float fmax = Math.Min(1e6f / interval / (2 * App.MGDSystemSetData.Int32RefinementIndex), TimeFrequencyMaxHz);
            TimefrequencyAnalyse = TimeFrequency(LFMGDDrawData[Int32CurrentSelectWave], WaveDataNumber, interval, fmax, TimeFrequencyRows);
            Maxtimefrequencyanalsye = 0;
            foreach (float[] row in TimefrequencyAnalyse)
            {
                Maxtimefrequencyanalsye = Math.Max(Maxtimefrequencyanalsye, myAlgorithm.GetAbsMaxValue(row, row.Length));
            }
            TimefrequencyBitmap = TimeFrequencyImage(TimefrequencyAnalyse, color, Maxtimefrequencyanalsye);
        }

        /// <summary>
        /// 幅值谱：第 k 点为频率 k/(N·Δt) 的单边幅值，只算到 N/2
        /// </summary>
        public static float[] AmplitudeSpectrum(float[] x, int n)
        {
            float[] amp = new float[n];
            double[] re = new double[n], im = new double[n];
            for (int i = 0; i < n; i++)
            {
                re[i] = x[i];
            }
            // Power-of-two lengths use the in-place DealFft; other lengths use a direct DFT for
            // bins 0..n/2 only, the only bins read below.
            if ((n & (n - 1)) == 0)
            {
                DealFft(re, im, false);
            }
            else
            {
                double[] xr = (double[])re.Clone();
                for (int k = 0; k <= n / 2; k++)
                {
                    double sr = 0, si = 0;
                    for (int i = 0; i < n; i++)
                    {
                        // k·i is reduced mod n in long arithmetic, so the angle stays within one
                        // turn and the product does not overflow int.
                        double a = -2 * Math.PI * ((long)k * i % n) / n;
                        sr += xr[i] * Math.Cos(a);
                        si += xr[i] * Math.Sin(a);
                    }
                    re[k] = sr;
                    im[k] = si;
                }
            }
            for (int k = 0; k <= n / 2 && k < n; k++)
            {
                // Single-sided scaling: bin 0 is divided by n and the other bins are doubled; e.g.
                // a unit-amplitude cosine exactly on bin k reads 1.
                amp[k] = (float)(Math.Sqrt(re[k] * re[k] + im[k] * im[k]) * (k == 0 ? 1 : 2) / n);
            }
            return amp;
        }

        /// <summary>
        /// 瞬时相位(°)：解析信号（希尔伯特变换）的 atan(虚部/实部)，取值 -90~90
        /// </summary>
        public static float[] InstantPhase(float[] x, int n)
        {
            double[] re, im;
            AnalyticSignal(x, n, out re, out im);
            float[] ph = new float[n];
            for (int i = 0; i < n; i++)
            {
                // atan of the ratio rather than atan2, so phases half a turn apart give the same
                // value; a zero real part gives 0.
                ph[i] = re[i] == 0 ? 0 : (float)(Math.Atan(im[i] / re[i]) * 180 / Math.PI);
            }
            return ph;
        }

        /// <summary>
        /// 反射模型：杆头起的入射脉冲（到幅值最大点后的第一次变号）在每个事件点重现，
        /// 幅度取实测波形在该点对应峰位处的值与入射峰值之比
        /// </summary>
        public static float[] ReflectionModel(float[] x, int n, int head, int tail, IList<int> events)
        {
            float[] y = new float[n];
            // A head outside the samples gives an all-zero model.
            if (head < 0 || head >= n)
            {
                return y;
            }
            int end = IncidentEnd(x, head, Math.Min(tail, n - 1));
            int peak = head;
            for (int i = head; i <= end; i++)
            {
                if (Math.Abs(x[i]) > Math.Abs(x[peak]))
                {
                    peak = i;
                }
            }
            // A zero peak would make every echo gain a division by zero, so the model is left with
            // no pulse.
            if (x[peak] == 0)
            {
                return y;
            }
            for (int i = head; i <= end; i++)
            {
                y[i] += x[i];
            }
            foreach (int ev in events)
            {
                // pk is where the echo's peak lands; the measured value there over the incident
                // peak sets the gain, sign included. E.g. peak 40 at head+10 and event 500 with
                // x[510] = −12 gives gain −0.3.
                int pk = ev + peak - head;
                // Events at or before the head, or with a peak past the data, are skipped; the
                // tail of an echo is cut at n.
                if (ev <= head || pk >= n)
                {
                    continue;
                }
                float a = x[pk] / x[peak];
                for (int i = head; i <= end && ev + i - head < n; i++)
                {
                    y[ev + i - head] += a * x[i];
                }
            }
            return y;
        }

        /// <summary>
        /// 短时傅里叶变换（汉宁窗）：rows 个频率 0~fmax，每行 n 个时刻的幅值
        /// </summary>
        public static List<float[]> TimeFrequency(float[] x, int n, float intervalUs, float fmax, int rows)
        {
            // Window of 128 samples, or the whole record when it is shorter.
            int w = Math.Min(n, 128);
            double[] win = new double[w];
            double wsum = 0;
            for (int m = 0; m < w; m++)
            {
                // Hann window sampled at bin centres; dividing by wsum and doubling makes a sine
                // on a row frequency read about its amplitude.
                win[m] = 0.5 - 0.5 * Math.Cos(2 * Math.PI * (m + 0.5) / w);
                wsum += win[m];
            }
            List<float[]> result = new List<float[]>();
            for (int r = 0; r < rows; r++)
            {
                // Row r is at fmax·r/(rows − 1), so row 0 is 0 Hz and the last row is fmax. omega
                // is radians per sample, with the interval in µs.
                double omega = 2 * Math.PI * (fmax * r / (rows - 1)) * intervalUs / 1e6;
                double[] c = new double[w], s = new double[w];
                for (int m = 0; m < w; m++)
                {
                    c[m] = win[m] * Math.Cos(omega * m);
                    s[m] = win[m] * Math.Sin(omega * m);
                }
                float[] row = new float[n];
                for (int t = 0; t < n; t++)
                {
                    double sr = 0, si = 0;
                    for (int m = 0; m < w; m++)
                    {
                        // The window is centred on t, and samples outside the record are skipped,
                        // so values near both ends come out lower.
                        int k = t - w / 2 + m;
                        if (k < 0 || k >= n)
                        {
                            continue;
                        }
                        sr += x[k] * c[m];
                        si += x[k] * s[m];
                    }
                    row[t] = (float)(2 * Math.Sqrt(sr * sr + si * si) / wsum);
                }
                result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// 时频图：宽 = 时刻数，高 = 频率行数，最高频率在上
        /// </summary>
        public static Bitmap TimeFrequencyImage(List<float[]> tf, ColorRGB[] palette, double max)
        {
            if (tf.Count == 0 || tf[0].Length == 0)
            {
                return null;
            }
            int w = tf[0].Length, h = tf.Count;
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            BitmapData bd = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb);
            byte[] buf = new byte[bd.Stride * h];
            for (int y = 0; y < h; y++)
            {
                // Rows are written in reverse, so the highest frequency is the top image row.
                float[] row = tf[h - 1 - y];
                for (int x = 0; x < w; x++)
                {
                    // The magnitude is scaled by the maximum to an index from 0 to 255.
                    int ci = max > 0 ? (int)Math.Min(255, row[x] / max * 255) : 0;
                    // Offsets use bd.Stride because the stride can exceed 3·w for row padding.
                    int o = y * bd.Stride + x * 3;
                    buf[o] = (byte)(palette[ci].b * 255);
                    buf[o + 1] = (byte)(palette[ci].g * 255);
                    buf[o + 2] = (byte)(palette[ci].r * 255);
                }
            }
            // The whole buffer, padding included, is copied in one call before unlocking.
            Marshal.Copy(buf, 0, bd.Scan0, buf.Length);
            bmp.UnlockBits(bd);
            return bmp;
        }

        /// <summary>
        /// 256 色 jet 调色板：0 深蓝 → 255 深红
        /// </summary>
        public static ColorRGB[] CreatePalette()
        {
            ColorRGB[] p = new ColorRGB[256];
            for (int i = 0; i < 256; i++)
            {
                // Each channel is a clamped triangle of peak 1.5, centred at t = 0.75 for red, 0.5
                // for green and 0.25 for blue. E.g. i = 0 gives r 0, g 0, b 0.5, and i = 255 gives
                // r 0.5, g 0, b 0.
                float t = i / 255f;
                p[i].r = Math.Max(0, Math.Min(1, 1.5f - Math.Abs(4 * t - 3)));
                p[i].g = Math.Max(0, Math.Min(1, 1.5f - Math.Abs(4 * t - 2)));
                p[i].b = Math.Max(0, Math.Min(1, 1.5f - Math.Abs(4 * t - 1)));
            }
            return p;
        }
        #endregion
    }
}
