using System;
using System.Collections.Generic;

namespace OBROVIA
{
    /// <summary>
    /// Wave processing: each command records its state in the per-channel lists and the drawn wave
    /// LFMGDDrawData[chn] is rebuilt from the file's samples (LFMGDSourceData) and that state, so a
    /// saved and reopened file shows the same waves. Index 0 is the average wave.
    /// </summary>
    public partial class MGDWavePara
    {
        /// <summary>The file's samples are velocities (LInt32IntegralIndex 1 = m/s; 0 = m, 2 = m/s²).</summary>
        public const int SourceIntegralIndex = 1;
        /// <summary>WaveRoaPosition value for "no rotation position chosen".</summary>
        public const int RoaPositionUnset = 1000000;
        /// <summary>WaveLetDealType values.</summary>
        public const int WaveLetDealWavelet = 0;
        public const int WaveLetDealHilbert = 1;

        /// <summary>Up/down and rotation step, percent of the wave's max |x| (SystemSetData.Int32WaveUDMovePre, saved as m_WaveMovePre).</summary>
        public int WaveMovePre = 10;

        /// <summary>The copied wave (WaveCopy), kept across files until pasted.</summary>
        public static float[] CopyWaveData;
        public static int CopyWaveIntegralIndex = SourceIntegralIndex;

        // Pasted channels: the pasted samples and their integral index replace the file's samples.
        private Dictionary<int, float[]> _PasteBase = new Dictionary<int, float[]>();
        private Dictionary<int, int> _PasteIntegral = new Dictionary<int, int>();

        #region commands
        public void WaveMoveLeft(int chn)
        {
            WaveMoveLeft(chn, App.MGDSystemSetData.Int32WavelRMovePoints);
        }

        public void WaveMoveRight(int chn)
        {
            WaveMoveRight(chn, App.MGDSystemSetData.Int32WavelRMovePoints);
        }

        public void WaveMoveUp(int chn)
        {
            WaveMoveUp(chn, App.MGDSystemSetData.Int32WaveUDMovePre);
        }

        public void WaveMoveDown(int chn)
        {
            WaveMoveDown(chn, App.MGDSystemSetData.Int32WaveUDMovePre);
        }

        public bool WaveRotation(int chn, int upOrDown)
        {
            return WaveRotation(chn, upOrDown, App.MGDSystemSetData.Int32WaveUDMovePre);
        }

        public void WaveMoveLeft(int chn, int points)
        {
            LeftDataCount[chn] += points;
            DealChn(chn);
        }

        public void WaveMoveRight(int chn, int points)
        {
            RightDataCount[chn] += points;
            DealChn(chn);
        }

        public void WaveMoveUp(int chn, int pre)
        {
            WaveMovePre = pre;
            UpOrDownCount[chn]++;
            DealChn(chn);
        }

        public void WaveMoveDown(int chn, int pre)
        {
            WaveMovePre = pre;
            UpOrDownCount[chn]--;
            DealChn(chn);
        }

        public void WaveMoveReverse(int chn)
        {
            IsWaveReserve[chn] = IsWaveReserve[chn] == 0 ? 1 : 0;
            DealChn(chn);
        }

        /// <summary>
        /// 自动取负: reverses the wave when its largest excursion is negative, so the main peak
        /// points up. Returns whether it reversed.
        /// </summary>
        public bool AutoReverse(int chn)
        {
            float[] x = LFMGDDrawData[chn];
            float max = 0;
            for (int i = 0; i < x.Length; i++)
            {
                if (Math.Abs(x[i]) > Math.Abs(max))
                {
                    max = x[i];
                }
            }
            if (max >= 0)
            {
                return false;
            }
            WaveMoveReverse(chn);
            return true;
        }

        /// <summary>Integrates once (m/s² → m/s → m); false at m.</summary>
        public bool Integral(int chn)
        {
            if (LInt32IntegralIndex[chn] <= 0)
            {
                return false;
            }
            LInt32IntegralIndex[chn]--;
            DealChn(chn);
            return true;
        }

        /// <summary>Differentiates once (m → m/s → m/s²); false at m/s².</summary>
        public bool Differential(int chn)
        {
            if (LInt32IntegralIndex[chn] >= 2)
            {
                return false;
            }
            LInt32IntegralIndex[chn]++;
            DealChn(chn);
            return true;
        }

        /// <summary>Band-pass with LCWaveMessage[chn].m_I32HighPassFilter / m_I32LowPassFilter (Hz, 0 = off).</summary>
        public void DigitalFiltering(int chn)
        {
            IsCalFilter[chn] = 1;
            DealChn(chn);
        }

        /// <summary>Applies LCWaveMessage[chn].m_ExponentialAmplification (0..100).</summary>
        public void ExponentialAmplification(int chn)
        {
            DealChn(chn);
        }

        /// <summary>Turns the click-to-set rotation position on or off (MGDCurve records WaveRoaPosition).</summary>
        public void WaveRotationPosition(int chn)
        {
            BIsWaveRoPosition[chn] = !BIsWaveRoPosition[chn];
        }

        /// <summary>Tilts the wave about WaveRoaPosition[chn] by one step up (+1) or down (-1); false without a position.</summary>
        public bool WaveRotation(int chn, int upOrDown, int pre)
        {
            if (WaveRoaPosition[chn] == RoaPositionUnset)
            {
                return false;
            }
            WaveMovePre = pre;
            Int32IsUporDownSide[chn] += upOrDown;
            DealChn(chn);
            return true;
        }

        /// <summary>Rebuilds the average wave from the channels selected in LBISSelectForAverage.</summary>
        public void CalAverageWave()
        {
            DealChn(0);
        }

        public void WaveLetDeal(int chn, int valve, int rank)
        {
            AddWaveLetDeal(chn, WaveLetDealWavelet, valve, rank);
            DealChn(chn);
        }

        public void HilbertDenoising(int chn, int valve, int rank)
        {
            AddWaveLetDeal(chn, WaveLetDealHilbert, valve, rank);
            DealChn(chn);
        }

        /// <summary>The channel's wave as it would be drawn with one more wavelet/Hilbert step; records nothing.</summary>
        public float[] WaveLetPreview(int chn, int type, int valve, int rank)
        {
            AddWaveLetDeal(chn, type, valve, rank);
            try
            {
                return BuildChn(chn);
            }
            finally
            {
                int last = WaveLetDealType[chn].Count - 1;
                WaveLetDealType[chn].RemoveAt(last);
                WaveLetDealValve[chn].RemoveAt(last);
                WaveLetDealRank[chn].RemoveAt(last);
            }
        }

        public void WaveCopy(int chn)
        {
            CopyWaveData = (float[])LFMGDDrawData[chn].Clone();
            CopyWaveIntegralIndex = LInt32IntegralIndex[chn];
        }

        /// <summary>Replaces the channel's samples by the copied wave; false when nothing was copied.</summary>
        public bool WavePaste(int chn)
        {
            if (CopyWaveData == null)
            {
                return false;
            }
            float[] wave = new float[WaveDataNumber];
            Array.Copy(CopyWaveData, wave, Math.Min(wave.Length, CopyWaveData.Length));
            ResetDeal(chn, CopyWaveIntegralIndex);
            _PasteBase[chn] = wave;
            _PasteIntegral[chn] = CopyWaveIntegralIndex;
            LBIsPaste[chn] = true;
            DealChn(chn);
            return true;
        }

        /// <summary>Returns one channel to the file's own samples (RecoverPreChn).</summary>
        public void RecoverChn(int chn)
        {
            ResetDeal(chn, SourceIntegralIndex);
            DealChn(chn);
        }

        public void RecoverAllChn()
        {
            for (int chn = 1; chn <= WaveChnNumber; chn++)
            {
                ResetDeal(chn, SourceIntegralIndex);
            }
            ResetDeal(0, SourceIntegralIndex);
            ReDealAllWave();
        }

        /// <summary>截取区间: the export window (total drawn length, visible length, offset).</summary>
        public void SetIntervalPoint(int totalLength, int viewLength, int offset)
        {
            I32ExpoortTotalLength = totalLength;
            I32EportViewLength = viewLength;
            I32ExportOffset = offset;
        }

        /// <summary>
        /// Rebuilds every drawn wave from LFMGDSourceData and the recorded state (after SetValue).
        /// A pasted channel read back from a file holds the saved pasted wave in LFMGDDrawData,
        /// which already carries its processing: it becomes that channel's samples.
        /// </summary>
        public void ReDealAllWave()
        {
            for (int chn = 0; chn <= WaveChnNumber; chn++)
            {
                if (LBIsPaste[chn] && !_PasteBase.ContainsKey(chn))
                {
                    ResetDeal(chn, LInt32IntegralIndex[chn]);
                    _PasteBase[chn] = (float[])LFMGDDrawData[chn].Clone();
                    _PasteIntegral[chn] = LInt32IntegralIndex[chn];
                    LBIsPaste[chn] = true;
                }
            }
            for (int chn = 1; chn <= WaveChnNumber; chn++)
            {
                LFMGDDrawData[chn] = BuildChn(chn);
            }
            LFMGDDrawData[0] = BuildChn(0);
        }
        #endregion

        #region state
        private void AddWaveLetDeal(int chn, int type, int valve, int rank)
        {
            WaveLetDealType[chn].Add(type);
            WaveLetDealValve[chn].Add(valve);
            WaveLetDealRank[chn].Add(rank);
        }

        /// <summary>Clears a channel's processing state (filter values themselves are kept).</summary>
        private void ResetDeal(int chn, int integral)
        {
            LeftDataCount[chn] = 0;
            RightDataCount[chn] = 0;
            UpOrDownCount[chn] = 0;
            IsWaveReserve[chn] = 0;
            LInt32IntegralIndex[chn] = integral;
            IsCalFilter[chn] = 0;
            LCWaveMessage[chn].m_ExponentialAmplification = 0;
            BIsWaveRoPosition[chn] = false;
            WaveRoaPosition[chn] = RoaPositionUnset;
            Int32IsUporDownSide[chn] = 0;
            WaveLetDealType[chn].Clear();
            WaveLetDealValve[chn].Clear();
            WaveLetDealRank[chn].Clear();
            LBIsPaste[chn] = false;
            _PasteBase.Remove(chn);
            _PasteIntegral.Remove(chn);
        }

        /// <summary>Rebuilds one channel; a channel in the average also rebuilds the average.</summary>
        private void DealChn(int chn)
        {
            LFMGDDrawData[chn] = BuildChn(chn);
            if (chn > 0 && LBISSelectForAverage[chn - 1])
            {
                LFMGDDrawData[0] = BuildChn(0);
            }
        }

        /// <summary>The channel's samples with its recorded processing applied, in a new array.</summary>
        private float[] BuildChn(int chn)
        {
            float[] x;
            int integral = SourceIntegralIndex;
            if (_PasteBase.ContainsKey(chn))
            {
                x = (float[])_PasteBase[chn].Clone();
                integral = _PasteIntegral[chn];
            }
            else if (chn == 0)
            {
                x = AverageOfSelected();
            }
            else
            {
                x = (float[])LFMGDSourceData[chn].Clone();
            }

            float interval = CProjectMessagePara.FSampleInterval;
            for (; integral > LInt32IntegralIndex[chn]; integral--)
            {
                x = Integrate(x, interval);
            }
            for (; integral < LInt32IntegralIndex[chn]; integral++)
            {
                x = Differentiate(x, interval);
            }
            if (IsCalFilter[chn] != 0)
            {
                x = BandPass(x, interval, LCWaveMessage[chn].m_I32HighPassFilter, LCWaveMessage[chn].m_I32LowPassFilter);
            }
            for (int i = 0; i < WaveLetDealType[chn].Count; i++)
            {
                if (WaveLetDealType[chn][i] == WaveLetDealHilbert)
                {
                    x = HilbertDenoise(x, WaveLetDealValve[chn][i], WaveLetDealRank[chn][i]);
                }
                else
                {
                    x = WaveletDenoise(x, WaveLetDealValve[chn][i], WaveLetDealRank[chn][i]);
                }
            }
            if (LCWaveMessage[chn].m_ExponentialAmplification != 0)
            {
                x = ExpAmplify(x, LCWaveMessage[chn].m_ExponentialAmplification);
            }
            if (IsWaveReserve[chn] != 0)
            {
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] = -x[i];
                }
            }
            if (WaveRoaPosition[chn] != RoaPositionUnset && Int32IsUporDownSide[chn] != 0)
            {
                x = Rotate(x, WaveRoaPosition[chn], Int32IsUporDownSide[chn] * WaveMovePre);
            }
            if (UpOrDownCount[chn] != 0)
            {
                float d = UpOrDownCount[chn] * WaveMovePre / 100f * myAlgorithm.GetAbsMaxValue(x, x.Length);
                for (int i = 0; i < x.Length; i++)
                {
                    x[i] += d;
                }
            }
            return Shift(x, RightDataCount[chn] - LeftDataCount[chn]);
        }

        /// <summary>Mean of the drawn waves of the selected channels, else the file's average.</summary>
        private float[] AverageOfSelected()
        {
            float[] avg = new float[WaveDataNumber];
            int count = 0;
            for (int chn = 1; chn <= WaveChnNumber; chn++)
            {
                if (!LBISSelectForAverage[chn - 1])
                {
                    continue;
                }
                count++;
                for (int i = 0; i < avg.Length; i++)
                {
                    avg[i] += LFMGDDrawData[chn][i];
                }
            }
            if (count == 0)
            {
                return (float[])LFMGDSourceData[0].Clone();
            }
            for (int i = 0; i < avg.Length; i++)
            {
                avg[i] /= count;
            }
            return avg;
        }
        #endregion

        #region signal
        /// <summary>Moves the samples right (n &gt; 0) or left (n &lt; 0), zero fill.</summary>
        public static float[] Shift(float[] x, int n)
        {
            float[] y = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                int j = i - n;
                if (j >= 0 && j < x.Length)
                {
                    y[i] = x[j];
                }
            }
            return y;
        }

        /// <summary>Running sum × Δt (interval in µs).</summary>
        public static float[] Integrate(float[] x, float interval)
        {
            double dt = interval * 1e-6, s = 0;
            float[] y = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                s += x[i] * dt;
                y[i] = (float)s;
            }
            return y;
        }

        /// <summary>Backward difference / Δt, the inverse of Integrate.</summary>
        public static float[] Differentiate(float[] x, float interval)
        {
            double dt = interval * 1e-6;
            float[] y = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                y[i] = (float)((x[i] - (i > 0 ? (double)x[i - 1] : 0)) / dt);
            }
            return y;
        }

        /// <summary>
        /// Zero-phase 2nd-order Butterworth high pass at highPass Hz and low pass at lowPass Hz
        /// (run forward and backward); a cut of 0 or at/above Nyquist is off.
        /// </summary>
        public static float[] BandPass(float[] x, float interval, int highPass, int lowPass)
        {
            double fs = 1e6 / interval;
            double[] y = new double[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                y[i] = x[i];
            }
            if (highPass > 0 && highPass < fs / 2)
            {
                DealFiltFilt(y, highPass / fs, true);
            }
            if (lowPass > 0 && lowPass < fs / 2)
            {
                DealFiltFilt(y, lowPass / fs, false);
            }
            float[] r = new float[x.Length];
            for (int i = 0; i < r.Length; i++)
            {
                r[i] = (float)y[i];
            }
            return r;
        }

        private static void DealFiltFilt(double[] y, double f, bool high)
        {
            double w = 2 * Math.PI * f, c = Math.Cos(w), alpha = Math.Sin(w) / Math.Sqrt(2);
            double a0 = 1 + alpha, a1 = -2 * c / a0, a2 = (1 - alpha) / a0;
            double b0 = (high ? (1 + c) : (1 - c)) / 2 / a0, b1 = (high ? -(1 + c) : (1 - c)) / a0, b2 = b0;
            for (int pass = 0; pass < 2; pass++)
            {
                double x1 = 0, x2 = 0, y1 = 0, y2 = 0;
                for (int k = 0; k < y.Length; k++)
                {
                    int i = pass == 0 ? k : y.Length - 1 - k;
                    double v = b0 * y[i] + b1 * x1 + b2 * x2 - a1 * y1 - a2 * y2;
                    x2 = x1;
                    x1 = y[i];
                    y2 = y1;
                    y1 = v;
                    y[i] = v;
                }
            }
        }

        /// <summary>Gain rising exponentially from 1 at the first sample to 1+e at the end.</summary>
        public static float[] ExpAmplify(float[] x, int e)
        {
            float[] y = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                y[i] = (float)(x[i] * Math.Pow(1 + e, (double)i / x.Length));
            }
            return y;
        }

        /// <summary>Tilts the wave about sample pos: the end moves by pre % of max |x| per wave length.</summary>
        public static float[] Rotate(float[] x, int pos, int pre)
        {
            float k = pre / 100f * myAlgorithm.GetAbsMaxValue(x, x.Length) / x.Length;
            float[] y = new float[x.Length];
            for (int i = 0; i < x.Length; i++)
            {
                y[i] = x[i] + k * (i - pos);
            }
            return y;
        }

        private static readonly double[] DealD4 =
        {
            (1 + Math.Sqrt(3)) / (4 * Math.Sqrt(2)), (3 + Math.Sqrt(3)) / (4 * Math.Sqrt(2)),
            (3 - Math.Sqrt(3)) / (4 * Math.Sqrt(2)), (1 - Math.Sqrt(3)) / (4 * Math.Sqrt(2))
        };

        /// <summary>
        /// Daubechies-4 wavelet denoising: rank levels, detail coefficients soft-thresholded at
        /// valve % of the wave's max |x|. The wave is mirrored out to a multiple of 2^rank.
        /// </summary>
        public static float[] WaveletDenoise(float[] x, int valve, int rank)
        {
            int n = x.Length, block = 1 << rank;
            int len = (n + block - 1) / block * block;
            double[] a = new double[len];
            for (int i = 0; i < len; i++)
            {
                int j = i % Math.Max(2 * n - 2, 1);
                a[i] = x[j < n ? j : 2 * n - 2 - j];
            }
            double thr = valve / 100.0 * myAlgorithm.GetAbsMaxValue(x, x.Length);
            int m = len;
            for (int lev = 0; lev < rank && m >= 4; lev++, m >>= 1)
            {
                double[] t = new double[m];
                for (int i = 0; i < m / 2; i++)
                {
                    double s = 0, d = 0;
                    for (int k = 0; k < 4; k++)
                    {
                        double v = a[(2 * i + k) % m];
                        s += DealD4[k] * v;
                        d += (k % 2 == 0 ? DealD4[3 - k] : -DealD4[3 - k]) * v;
                    }
                    t[i] = s;
                    t[m / 2 + i] = Math.Sign(d) * Math.Max(Math.Abs(d) - thr, 0);
                }
                Array.Copy(t, a, m);
            }
            for (m <<= 1; m <= len; m <<= 1)
            {
                double[] t = new double[m];
                for (int i = 0; i < m / 2; i++)
                {
                    for (int k = 0; k < 4; k++)
                    {
                        int j = (2 * i + k) % m;
                        t[j] += DealD4[k] * a[i] + (k % 2 == 0 ? DealD4[3 - k] : -DealD4[3 - k]) * a[m / 2 + i];
                    }
                }
                Array.Copy(t, a, m);
            }
            float[] y = new float[n];
            for (int i = 0; i < n; i++)
            {
                y[i] = (float)a[i];
            }
            return y;
        }

        /// <summary>
        /// Analytic signal (Hilbert transform) of the first n samples, zero padded so that it
        /// does not wrap around: re is the signal, im its Hilbert transform.
        /// </summary>
        private static void AnalyticSignal(float[] x, int n, out double[] re, out double[] im)
        {
            int len = 1;
            while (len < 2 * n)
            {
                len <<= 1;
            }
            re = new double[len];
            im = new double[len];
            for (int i = 0; i < n; i++)
            {
                re[i] = x[i];
            }
            DealFft(re, im, false);
            for (int i = 1; i < len; i++)
            {
                double g = i < len / 2 ? 2 : (i == len / 2 ? 1 : 0);
                re[i] *= g;
                im[i] *= g;
            }
            DealFft(re, im, true);
        }

        /// <summary>
        /// Hilbert denoising: envelope and phase from the analytic signal; the envelope is
        /// smoothed over 2·rank+1 samples and where it stays under valve % of its maximum the
        /// wave is set to 0; elsewhere the wave is envelope·cos(phase).
        /// </summary>
        public static float[] HilbertDenoise(float[] x, int valve, int rank)
        {
            int n = x.Length;
            double[] re, im;
            AnalyticSignal(x, n, out re, out im);
            double[] env = new double[n];
            double max = 0;
            for (int i = 0; i < n; i++)
            {
                double s = 0;
                int c = 0;
                for (int j = Math.Max(0, i - rank); j <= Math.Min(n - 1, i + rank); j++, c++)
                {
                    s += Math.Sqrt(re[j] * re[j] + im[j] * im[j]);
                }
                env[i] = s / c;
                max = Math.Max(max, env[i]);
            }
            float[] y = new float[n];
            for (int i = 0; i < n; i++)
            {
                if (env[i] < valve / 100.0 * max)
                {
                    continue;
                }
                y[i] = (float)(env[i] * Math.Cos(Math.Atan2(im[i], re[i])));
            }
            return y;
        }

        /// <summary>In-place radix-2 FFT (inverse scaled by 1/n).</summary>
        private static void DealFft(double[] re, double[] im, bool inverse)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1)
                {
                    j ^= bit;
                }
                j ^= bit;
                if (i < j)
                {
                    double t = re[i];
                    re[i] = re[j];
                    re[j] = t;
                    t = im[i];
                    im[i] = im[j];
                    im[j] = t;
                }
            }
            for (int size = 2; size <= n; size <<= 1)
            {
                double ang = (inverse ? 2 : -2) * Math.PI / size;
                for (int s = 0; s < n; s += size)
                {
                    for (int k = 0; k < size / 2; k++)
                    {
                        double wr = Math.Cos(ang * k), wi = Math.Sin(ang * k);
                        int p = s + k, q = p + size / 2;
                        double tr = re[q] * wr - im[q] * wi, ti = re[q] * wi + im[q] * wr;
                        re[q] = re[p] - tr;
                        im[q] = im[p] - ti;
                        re[p] += tr;
                        im[p] += ti;
                    }
                }
            }
            if (inverse)
            {
                for (int i = 0; i < n; i++)
                {
                    re[i] /= n;
                    im[i] /= n;
                }
            }
        }
        #endregion
    }
}
