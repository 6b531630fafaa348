/*
 * Exercises the analysis side of MGDWavePara and the Digitalsimulation model with small synthetic
 * inputs whose answers can be worked by hand. The inputs are the peaks of a damped cosine, echoes
 * of a three-sample pulse, the spectrum of a pure sine, and a simulated bolt whose bottom echo
 * returns after 2L/c. The static grading helpers for fullness, length, quality, compaction and rod
 * length or speed are checked at their limits. Each test builds its own input, so no state passes
 * between tests.
 */
using System;
using System.Linq;
using OBROVIA;
using Xunit;

public class AnalyseTests
{
    /// <summary>
    /// Adds the same array twice to the draw list, so slot 0 (the average) and slot 1 (the channel)
    /// both hold w; the tests read channel 1.
    /// </summary>
    static MGDWavePara Para(float[] w)
    {
        MGDWavePara p = new MGDWavePara { WaveChnNumber = 1, WaveDataNumber = w.Length };
        p.LFMGDDrawData.Add(w);
        p.LFMGDDrawData.Add(w);
        return p;
    }

    [Fact]
    public void ReflectionExtractionFollowsThePeaks()
    {
        int n = 512;
        float[] w = new float[n];
        for (int i = 0; i < n; i++)
        {
            // Decays with a time constant of 200 samples and has a period of 50 samples, so the
            // positive peaks fall at 0, 50, …, 500, and the next one, at 550, lies past n = 512.
            w[i] = (float)(Math.Exp(-i / 200.0) * Math.Cos(2 * Math.PI * i / 50));
        }
        MGDWavePara p = Para(w);
        p.IsGapIndexChange = true;
        // The flag is set beforehand and asserted false afterwards, so the calculation must clear
        // it.
        p.CalReflectionExtraction();
        ReflectionExtraction re = p.LCReflectExtraction[1];
        Assert.False(p.IsGapIndexChange);
        Assert.True(re.isCalOk);
        // The curve holds one point per sample, yet its first and last x are the peaks at 50 and
        // 500, with y equal to the wave there.
        Assert.Equal(n, re.PtX.Count);
        Assert.Equal(50, re.PtX[0], 6);      // first peak (sample 0 is an end point)
        Assert.Equal(500, re.PtX[n - 1], 6); // last peak
        Assert.Equal(w[50], re.PtY[0], 5);
        Assert.Equal(w[500], re.PtY[n - 1], 5);
    }

    [Fact]
    public void NumericalSimulationRepeatsTheIncidentPulseAtTheMarks()
    {
        // incident pulse at 10..12, free-end echo -0.5 at 40, bottom echo 0.25 at 80
        float[] w = new float[128];
        // Each echo is written only at mark+1, where the pulse peaks. The expected output scales
        // the whole 1, 2, 1 pulse by that sample over the incident peak: -1/2 = -0.5 across 40..42
        // and 0.5/2 = 0.25 across 80..82.
        w[10] = 1;
        w[11] = 2;
        w[12] = 1;
        w[41] = -1;
        w[81] = 0.5f;
        // Sample 100 lies at none of the marks, so the simulation must leave it at 0 instead of
        // copying it.
        w[100] = 0.3f;
        MGDWavePara p = Para(w);
        p.LInt32GanTou[1] = 10;
        p.LInt32GanFree[1] = 40;
        p.LInt32GanTail[1] = 80;
        p.CalNumericalSimulation();
        float[] sim = p.LFNumericalSimulation[1].AliData;
        Assert.Equal(new float[] { 1, 2, 1, -0.5f, -1, -0.5f, 0.25f, 0.5f, 0.25f }, new[] { 10, 11, 12, 40, 41, 42, 80, 81, 82 }.Select(i => sim[i]));
        Assert.Equal(0, sim[100]);
    }

    [Theory]
    [InlineData(1024, 50)]
    [InlineData(1000, 40)]
    public void SpectrumPeaksAtTheSineFrequency(int n, int bin)
    {
        float[] w = new float[n];
        for (int i = 0; i < n; i++)
        {
            // Exactly bin whole cycles over n samples with amplitude 3, so all the energy falls in
            // one bin of height 3. The case n = 1000 checks a length that is not a power of two.
            w[i] = (float)(3 * Math.Sin(2 * Math.PI * bin * i / n));
        }
        float[] amp = MGDWavePara.AmplitudeSpectrum(w, n);
        // Only the first half is searched, since for real input the upper half mirrors the lower.
        int max = Array.IndexOf(amp, amp.Take(n / 2).Max());
        Assert.Equal(bin, max);
        Assert.Equal(3, amp[bin], 2);
    }

    [Fact]
    public void SimulationReturnsFromTheBoltBottom()
    {
        // 10 m bolt, 0.25 ms pulse, 10 us samples: the free bottom returns the pulse after 2L/c
        Digitalsimulation sim = new Digitalsimulation { m_Amp = 15000, m_Fre = 2000, m_Z = 3400, m_Len = 10, m_Interval = 1e-5f, m_Ru = 1e9f };
        sim.GetWave();
        // Converts the round trip 2L/c into a sample count at the 1e-5 s step.
        int back = (int)Math.Round(2 * 10 / Digitalsimulation.WaveSpeed / 1e-5);
        // The incident velocity is force over impedance, 15000 / 3400 ≈ 4.41, checked to one
        // decimal within the first 100 samples.
        Assert.Equal(15000 / 3400f, sim.v.Take(100).Max(), 1);
        // Searches a 100-sample window starting 50 before the expected return, then requires the
        // peak no earlier than back and at most 25 samples later.
        int peak = Array.IndexOf(sim.v, sim.v.Skip(back - 50).Take(100).Max());
        Assert.InRange(peak, back, back + 25);
        Assert.True(sim.v[peak] > 1.5 * 15000 / 3400f);   // velocity doubles at the free head
        // the hole wall takes energy away
        sim.m_Qk = 2000;
        // GetWave runs again on the same object, so every other field keeps its earlier value and
        // only m_Qk differs.
        sim.GetWave();
        Assert.True(sim.v.Skip(back - 50).Take(100).Max() < 0.5 * 15000 / 3400f);
    }

    [Fact]
    public void SimulationStaysBoundedUnderHighDamping()
    {
        // the dialog's inputs with damping 1.0: the wave stays within the applied force and still rises above half the incident velocity
        Digitalsimulation sim = new Digitalsimulation { m_Amp = 15000, m_Fre = 50, m_Js = 1, m_Qk = 100, m_Ru = 44e6f, m_Z = 3400, m_Len = 10, m_Interval = 0.00035f };
        sim.GetWave();
        // Every velocity and force sample must stay within ±m_Amp, even with the coarse 0.35 ms
        // step.
        Assert.All(sim.v.Concat(sim.f), x => Assert.InRange(x, -15000f, 15000f));
        Assert.True(sim.v.Max() > 0.5 * 15000 / 3400f);
    }

    [Theory]
    [InlineData(0, 90, 0)] [InlineData(0, 89, 1)] [InlineData(0, 80, 1)] [InlineData(0, 79, 2)] [InlineData(0, 75, 2)] [InlineData(0, 74, 3)]
    [InlineData(3, 90, 0)] [InlineData(3, 89, 1)] [InlineData(3, 75, 1)] [InlineData(3, 74, 2)]
    public void FullnessGradeAtTheLimits(int standard, int fullness, int grade)
    {
        // For standard 0 the limits are 90, 80 and 75 (≥90→0, 80–89→1, 75–79→2, <75→3). Standard 3
        // has two limits only (≥90→0, 75–89→1, <75→2).
        Assert.Equal(grade, MGDWavePara.FullnessGrade(standard, fullness));
    }

    [Theory]
    [InlineData(0, 0, 9.5f, 0, 2, 2)]   // JGJ/T 182: length >= 95 %, grade C -> III
    [InlineData(0, 0, 9.4f, 1, 0, 3)]   // too short -> IV
    [InlineData(1, 0, 9.9f, 1, 0, 3)]   // DL/T 5424 key part needs the full length
    [InlineData(1, 1, 9.5f, 0, 1, 1)]   // other part: 95 %
    [InlineData(3, 0, 9.5f, 0, 1, 1)]   // DL/T 5820: integrity II -> II
    [InlineData(3, 0, 9.5f, 0, 2, 2)]
    [InlineData(3, 0, 9.4f, 1, 0, 2)]
    public void LengthAndQualityGrade(int standard, int lengthStandard, float measure, int lengthJudge, int fullnessGrade, int maoGu)
    {
        // Design length is 10, so 9.5 is exactly 95 % and passes, while 9.4 fails. Under standard
        // 1, key part (lengthStandard 0), even 9.9 fails.
        Assert.Equal(lengthJudge, MGDWavePara.LengthJudge(standard, lengthStandard, measure, 10f));
        Assert.Equal(maoGu, MGDWavePara.MaoGuGrade(standard, lengthJudge, fullnessGrade));
    }

    [Fact]
    public void CompactionByDefectLengthAndByEnergy()
    {
        // Defects of 0.6 + 0.4 = 1 on length 4 leave 3/4 = 75 %. A defect of 5 exceeds the length
        // and yields 0, not the negative -25 %.
        Assert.Equal(75, MGDWavePara.DefectCompaction(4, new[] { 0.6, 0.4 }), 9);
        Assert.Equal(0, MGDWavePara.DefectCompaction(4, new[] { 5.0 }), 9);
        float[] w = { 0, 2, 2, 0, 1, 1, 0 };
        // The squared samples sum to 8 over 0..3 and to 10 over 0..6, and 8/10 gives the expected
        // 80.
        Assert.Equal(80, MGDWavePara.EnergyCompaction(w, 0, 3, 0, 6), 9);
        // Index 2 holds both the first peak before the drop to -1 and the range maximum, 3.
        Assert.Equal(2, MGDWavePara.IncidentEnd(new float[] { 0, 1, 3, -1, 2 }, 0, 4));
    }

    [Theory]
    // marks 100/120/1100 at 10 us, rod-body 5000 m/s, rod-system 4000 m/s -> 20.1 m
    [InlineData(false, 0f, 0f, 0, 20.1f, 4000)]
    [InlineData(true, 20.1f, 0f, 0, 20.1f, 4000)]
    [InlineData(false, 0f, 25f, 2, 0f, 4000)]     // measured below exposed
    [InlineData(true, 0.4f, 0.1f, 1, 0.4f, 4000)] // rod-system speed would be negative
    [InlineData(true, 0.4f, 1f, 2, 0.4f, 4000)]
    public void RodLengthOrSpeedFromMarks(bool bSpeed, float length, float exposed, int ret, float outLength, int outSpeed)
    {
        // With bSpeed the speed starts as a placeholder 1 and must be computed from the given
        // length (20.1 gives back 4000). Otherwise the speed 4000 is given and the length is
        // computed.
        int speed = bSpeed ? 1 : 4000;
        int r = MGDWavePara.CalLengthOrSpeed(bSpeed, 100, 120, 1100, 10f, 5000, ref speed, ref length, exposed);
        Assert.Equal(ret, r);
        // Length and speed are only checked on success; nonzero codes flag impossible inputs.
        if (ret == 0)
        {
            Assert.Equal(outLength, length, 3);
            Assert.Equal(outSpeed, speed);
        }
    }
}
