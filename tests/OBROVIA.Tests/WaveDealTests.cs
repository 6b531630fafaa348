/*
 * Checks the per-channel editing operations of MGDWavePara on small records built by Make, where
 * LFMGDSourceData keeps the file's samples, LFMGDDrawData holds the edited waves, and slot 0 is
 * the average. The operations covered are shifts, reversal, offset, rotation, exponential gain,
 * integral and differential, band filtering, wavelet and Hilbert denoising, averaging, copy and
 * paste, and recovery. The round-trip test copies the recorded per-channel state into a fresh
 * record through Reopen and requires ReDealAllWave to rebuild the same drawn waves.
 */
using System;
using System.Linq;
using OBROVIA;
using Xunit;

public class WaveDealTests
{
    /// <summary>
    /// Four alternating values then zeros, so every shift and offset can be traced sample by
    /// sample.
    /// </summary>
    static readonly float[] Wave = { 1, -2, 3, -4, 0, 0, 0, 0 };

    // A record holding the file's samples in every channel (0 = average), nothing applied.
    static MGDWavePara Make(int chnNumber, Func<int, float[]> samples, float interval = 1000)
    {
        var p = new MGDWavePara();
        p.WaveChnNumber = chnNumber;
        p.WaveDataNumber = samples(0).Length;
        p.CProjectMessagePara.FSampleInterval = interval;
        for (int chn = 0; chn <= chnNumber; chn++)
        {
            p.LFMGDSourceData.Add(samples(chn));
            p.LFMGDDrawData.Add((float[])samples(chn).Clone());
            if (chn > 0)
            {
                p.LBISSelectForAverage.Add(false);
            }
        }
        return p;
    }

    static void Near(float[] expected, float[] actual, double tol, int from = 0, int to = -1)
    {
        // A negative to means the full length; the message names the first index that differs.
        for (int i = from; i < (to < 0 ? expected.Length : to); i++)
        {
            Assert.True(Math.Abs(expected[i] - actual[i]) <= tol, $"[{i}] {expected[i]} != {actual[i]}");
        }
    }

    [Theory]
    [InlineData("left", new float[] { 3, -4, 0, 0, 0, 0, 0, 0 })]
    [InlineData("reverse", new float[] { -1, 2, -3, 4, 0, 0, 0, 0 })]
    [InlineData("autoreverse", new float[] { -1, 2, -3, 4, 0, 0, 0, 0 })]
    [InlineData("up", new float[] { 1.4f, -1.6f, 3.4f, -3.6f, .4f, .4f, .4f, .4f })]
    [InlineData("rotate", new float[] { .9f, -2.05f, 3, -3.95f, .1f, .15f, .2f, .25f })]
    [InlineData("amplify", new float[] { 1, -2.1810f, 3.5676f, -5.1874f, 0, 0, 0, 0 })]
    public void Operation_GivesExpectedSamples(string op, float[] expected)
    {
        var p = Make(1, c => (float[])Wave.Clone());
        switch (op)
        {
            case "left":
                p.WaveMoveLeft(1, 2);
                break;
            case "reverse":
                p.WaveMoveReverse(1);
                break;
            case "autoreverse":
                // The first call reverses the wave; the second reports false and leaves it
                // reversed.
                Assert.True(p.AutoReverse(1));
                Assert.False(p.AutoReverse(1));
                break;
            case "up":
                p.WaveMoveUp(1, 10);
                break;
            case "rotate":
                // Rotation is refused while the channel's pivot position is still 0.
                Assert.False(p.WaveRotation(1, 1, 10));
                p.WaveRoaPosition[1] = 2;
                Assert.True(p.WaveRotation(1, 1, 10));
                break;
            case "amplify":
                p.LCWaveMessage[1].m_ExponentialAmplification = 1;
                p.ExponentialAmplification(1);
                break;
        }
        Near(expected, p.LFMGDDrawData[1], 1e-3);
    }

    [Fact]
    public void IntegralThenDifferential_ReturnsWave_AndStopsAtLimits()
    {
        var p = Make(1, c => (float[])Wave.Clone());
        Assert.True(p.Integral(1));
        Assert.Equal(0, p.LInt32IntegralIndex[1]);
        // With interval 1000 the integral is the running sum times 0.001: 1, -1, 2, -2, then -2
        // held across the zero tail.
        Near(new float[] { .001f, -.001f, .002f, -.002f, -.002f, -.002f, -.002f, -.002f }, p.LFMGDDrawData[1], 1e-7);
        // One integral already sets the index to 0; a second is refused.
        Assert.False(p.Integral(1));
        Assert.True(p.Differential(1));
        Near(Wave, p.LFMGDDrawData[1], 1e-4);
        Assert.True(p.Differential(1));
        Assert.False(p.Differential(1));
        // Two differentials take the index from 0 to 2, so it started at 1. It moves one step each
        // call, and a third call is refused.
        Assert.Equal(2, p.LInt32IntegralIndex[1]);
    }

    static float[] Sine(int n, double cycles, double amp = 1)
    {
        return Enumerable.Range(0, n).Select(i => (float)(amp * Math.Sin(2 * Math.PI * cycles * i / n))).ToArray();
    }

    [Fact]
    public void DigitalFiltering_KeepsBandOnly()
    {
        // 10 µs sampling: 100 Hz kept, DC and 20 kHz removed by 20 Hz .. 2000 Hz
        float[] tone = Enumerable.Range(0, 4096).Select(i => (float)Math.Sin(2 * Math.PI * 100 * i * 1e-5)).ToArray();
        float[] noisy = tone.Select((v, i) => v + 0.5f + 0.3f * (float)Math.Sin(2 * Math.PI * 20000 * i * 1e-5)).ToArray();
        var p = Make(1, c => (float[])noisy.Clone(), 10);
        p.LCWaveMessage[1].m_I32HighPassFilter = 20;
        p.LCWaveMessage[1].m_I32LowPassFilter = 2000;
        p.DigitalFiltering(1);
        Assert.Equal(1, p.IsCalFilter[1]);
        // Only samples 1000 to 3000 are compared, away from the filter's start and end transients.
        Near(tone, p.LFMGDDrawData[1], 0.05, 1000, 3000);
    }

    [Fact]
    public void WaveletAndHilbert_RemoveNoise_AndAreRecorded()
    {
        float[] clean = Sine(1024, 4);
        // Alternating ±0.05 noise on a four-cycle sine, identical in both channels.
        var p = Make(2, c => clean.Select((v, i) => v + (i % 2 == 0 ? .05f : -.05f)).ToArray());
        p.WaveLetDeal(1, 10, 3);
        Near(clean, p.LFMGDDrawData[1], 0.03);
        // a short wave at the top rank the dialog offers, mirrored out to 1024 (that rank shrinks the wave too)
        var s = Make(1, c => p.LFMGDSourceData[1].Take(256).ToArray());
        s.WaveLetDeal(1, 10, 10);
        Near(clean, s.LFMGDDrawData[1], 0.09, 0, 256);
        // Hilbert: a burst of 8 cycles, then noise under the valve
        float[] burst = Sine(1024, 16).Select((v, i) => i < 512 ? v : 0).ToArray();
        // The source is replaced directly, so the Hilbert pass must read LFMGDSourceData rather
        // than the drawn wave.
        p.LFMGDSourceData[2] = burst.Select((v, i) => i < 512 ? v : (i % 3 - 1) * .02f).ToArray();
        p.HilbertDenoising(2, 20, 2);
        Near(burst, p.LFMGDDrawData[2], 0.05, 32, 480);
        // Past the burst the noise lies under the valve and must become exactly zero.
        Near(burst, p.LFMGDDrawData[2], 0, 560);
        // Wavelet and Hilbert passes are logged per channel as type 0 and type 1, with their valve
        // and rank, for replay on reopening.
        Assert.Equal(new[] { 0 }, p.WaveLetDealType[1]);
        Assert.Equal(new[] { 1 }, p.WaveLetDealType[2]);
        Assert.Equal(new[] { 20 }, p.WaveLetDealValve[2]);
        Assert.Equal(new[] { 2 }, p.WaveLetDealRank[2]);
    }

    [Fact]
    public void CalAverageWave_AveragesSelectedDrawnChannels()
    {
        // Channel c holds Wave × c, and flags 0 and 2 select channels 1 and 3, so the average is
        // (1 + 3)/2 = 2 × Wave.
        var p = Make(3, c => Wave.Select(v => v * c).ToArray());
        p.LBISSelectForAverage[0] = p.LBISSelectForAverage[2] = true;
        p.CalAverageWave();
        Near(Wave.Select(v => v * 2).ToArray(), p.LFMGDDrawData[0], 1e-6);
        p.WaveMoveReverse(3); // a selected channel changes: the average follows
        // After channel 3 is reversed the average is (1 - 3)/2 = -1 × Wave, recomputed without
        // another CalAverageWave call.
        Near(Wave.Select(v => -v).ToArray(), p.LFMGDDrawData[0], 1e-6);
    }

    // Copies the state that MGDAnalyseSaveData keeps into a fresh record holding only the file's samples.
    static MGDWavePara Reopen(MGDWavePara a)
    {
        var b = Make(a.WaveChnNumber, c => (float[])a.LFMGDSourceData[c].Clone(), a.CProjectMessagePara.FSampleInterval);
        b.WaveMovePre = a.WaveMovePre;
        for (int c = 0; c <= a.WaveChnNumber; c++)
        {
            b.LeftDataCount[c] = a.LeftDataCount[c];
            b.RightDataCount[c] = a.RightDataCount[c];
            b.UpOrDownCount[c] = a.UpOrDownCount[c];
            b.IsWaveReserve[c] = a.IsWaveReserve[c];
            b.LInt32IntegralIndex[c] = a.LInt32IntegralIndex[c];
            b.IsCalFilter[c] = a.IsCalFilter[c];
            b.LCWaveMessage[c].m_I32HighPassFilter = a.LCWaveMessage[c].m_I32HighPassFilter;
            b.LCWaveMessage[c].m_I32LowPassFilter = a.LCWaveMessage[c].m_I32LowPassFilter;
            b.LCWaveMessage[c].m_ExponentialAmplification = a.LCWaveMessage[c].m_ExponentialAmplification;
            b.WaveRoaPosition[c] = a.WaveRoaPosition[c];
            b.Int32IsUporDownSide[c] = a.Int32IsUporDownSide[c];
            b.WaveLetDealType[c].AddRange(a.WaveLetDealType[c]);
            b.WaveLetDealValve[c].AddRange(a.WaveLetDealValve[c]);
            b.WaveLetDealRank[c].AddRange(a.WaveLetDealRank[c]);
            b.LBIsPaste[c] = a.LBIsPaste[c];
            if (a.LBIsPaste[c])
            {
                // A pasted wave cannot be rebuilt from the source samples, so its drawn copy is
                // carried over as saved.
                b.LFMGDDrawData[c] = (float[])a.LFMGDDrawData[c].Clone(); // saved pasted wave
            }
            if (c > 0)
            {
                b.LBISSelectForAverage[c - 1] = a.LBISSelectForAverage[c - 1];
            }
        }
        return b;
    }

    [Fact]
    public void RecordedState_RebuildsSameWaves_AndRecoverReturnsFileSamples()
    {
        // Channel c is a two-cycle sine of amplitude c+1, giving each channel a distinct wave
        // before the edits.
        var a = Make(3, c => Sine(64, 2, c + 1), 10);
        a.WaveMoveLeft(1, 3);
        a.WaveMoveUp(1, 20);
        a.Integral(1);
        a.LCWaveMessage[2].m_I32HighPassFilter = 500;
        a.DigitalFiltering(2);
        a.WaveRoaPosition[2] = 5;
        a.WaveRotation(2, -1, 20);
        a.WaveLetDeal(2, 5, 2);
        a.LCWaveMessage[2].m_ExponentialAmplification = 3;
        a.ExponentialAmplification(2);
        a.WaveCopy(2);
        a.WavePaste(3);
        a.WaveMoveRight(3, 4);
        a.LBISSelectForAverage[0] = a.LBISSelectForAverage[2] = true;
        a.CalAverageWave();
        // Reversing slot 0 edits the average itself, which the replay must also reproduce.
        a.WaveMoveReverse(0);

        var b = Reopen(a);
        b.ReDealAllWave();
        for (int c = 0; c <= 3; c++)
        {
            Near(a.LFMGDDrawData[c], b.LFMGDDrawData[c], 1e-5);
        }

        b.WaveMoveLeft(3, 1); // the pasted wave stays the channel's samples after reopening
        // Shift by -1 is a move left by one sample; the pasted wave is shifted, not replaced by
        // the file's channel 3.
        Near(MGDWavePara.Shift(a.LFMGDDrawData[3], -1), b.LFMGDDrawData[3], 1e-5);

        a.RecoverChn(1);
        Assert.Equal(a.LFMGDSourceData[1], a.LFMGDDrawData[1]);
        // Recovering every channel also clears the paste flag, drops the reversal of slot 0 and
        // recomputes the average from the still-selected channels 1 and 3: amplitudes 2 and 4 give
        // 3.
        a.RecoverAllChn();
        for (int c = 1; c <= 3; c++)
        {
            Assert.Equal(a.LFMGDSourceData[c], a.LFMGDDrawData[c]);
        }
        Assert.False(a.LBIsPaste[3]);
        Near(Sine(64, 2, 3), a.LFMGDDrawData[0], 1e-5); // average of channels 1 and 3
    }
}
