/*
 * Writes test files into a temporary folder and checks how CAppFile detects and opens them, how
 * MGDWavePara.SetValue turns them into waves, parameters and analysis state, and how CFileProject
 * lists and sorts a folder. NewFile lays out the new format section by section at fixed offsets,
 * optionally followed by an analysis area built by Analysis. OldFile writes the old format, with
 * that area appended unless the version is 3. Load is the common path: open, assert the detected
 * kind, then SetValue. Each test instance gets its own folder, created in the constructor and
 * deleted with its contents in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OBROVIA;
using Xunit;

public class FileModelTests : IDisposable
{
    /// <summary>
    /// The GUID makes the folder unique, and xUnit builds a new instance per test, so no two tests
    /// share files.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "fm" + Guid.NewGuid().ToString("N"));

    public FileModelTests()
    {
        Directory.CreateDirectory(dir);
    }
    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    static float[][] Waves(int chn, int len)
    {
        var w = new float[chn][];
        for (int c = 0; c < chn; c++)
        {
            w[c] = new float[len];
            for (int i = 0; i < len; i++)
            {
                // Each channel is a sine shifted by c and scaled by c+1, so a wave that lands in
                // the wrong slot fails the comparison.
                w[c][i] = (float)Math.Sin(i * 0.3 + c) * (c + 1);
            }
        }
        return w;
    }

    // An analysis area as GetValue fills it: one entry per wave (the average first), the project with it.
    static MGDAnalyseSaveData Analysis(int chn, string project, string testDate)
    {
        var sd = new MGDAnalyseSaveData();
        sd.ClearValue();
        // Runs chn+1 times, so each per-wave list gets the average slot as well as the chn real
        // waves.
        for (int c = 0; c <= chn; c++)
        {
            foreach (var l in new[] { sd.m_LeftMovePoint, sd.m_RightMovePoint, sd.m_HighFilter, sd.m_lowFilter, sd.m_IsCalFilter, sd.m_ExponentialAmplification, sd.m_WaveUpDownCount, sd.m_WaveReversal, sd.m_HeadIndex, sd.m_FreeIndex, sd.m_I32GanXiWaveSpeed })
            {
                l.Add(0);
            }
            // Records the source integral state, so reloading applies no integral or differential.
            sd.m_IntegralCount.Add(MGDWavePara.SourceIntegralIndex);
            // A distinct tail per wave, so slot 3 reads back as 43 in the asserts.
            sd.m_TailIndex.Add(40 + c);
            sd.m_I32GanTiWaveSpeed.Add(4800);
            sd.m_FPresetLength.Add(4.5f);
            sd.m_FMeasureLength.Add(4.2f);
            sd.m_FExposedLength.Add(0.3f);
        }
        // Sixteen wavelet history lists are added whatever chn is.
        for (int c = 0; c < 16; c++)
        {
            sd.m_WaveLetDealType.Add(new List<int>());
            sd.m_WaveLetDealValve.Add(new List<int>());
            sd.m_WaveLetDealRank.Add(new List<int>());
        }
        sd.m_EngineName = project;
        sd.m_TestDate = testDate;
        sd.m_GroutingDate = "2023-05-06";
        sd.m_MeasuredFullness = 85;
        // These values differ from the defaults and from the file's own sections, so the asserts
        // can tell they came from the area.
        sd.m_SelectChn = 2;
        sd._Int32TotalWaveEnergyStart = 7;
        sd._I32ExportOffset = 40;
        sd.m_DefectChn = 2;
        sd.m_DefectIndex[0] = 20;
        sd.m_DefectIndex[1] = 30;
        sd.m_defectdu[0] = (int)DefectSeverity.Serious;
        sd.m_WaveRoaPosition[5] = 20;
        sd.m_Int32IsUporDownSide[5] = 1;   // the tilt of wave 5 lies past the first four
        return sd;
    }

    // A new-format file written by the section writers, at positions of its own choosing; sd adds the analysis area.
    string NewFile(string name, string project, string testDate, MGDAnalyseSaveData sd = null, int chn = 6, int len = 64)
    {
        // BAF is 1 only when an analysis area follows; together with the header text it marks the
        // file as analysed.
        var ta = new MGDTestArgs { FPL = 4.5f, FEL = 0.3f, I32GTWS = 5100, I32GXWS = 3900, I32SN = chn, I32SL = len, FSI = 10, I32MGD = 22, STRGD = "2024-01-02", BAF = (byte)(sd == null ? 0 : 1) };
        var pm = new MGDProjectMessage { STRPN = project, STRIN = "Item", STRMGID = "B7", STRTD = testDate, STREQNUM = "E1" };
        var td = new MGDTestData();
        td.LFAD.AddRange(Waves(chn, len));
        // Wave data starts at 1300, and the result section is placed past it with room for chn ×
        // (len × 4 + 1) bytes. For 6 × 64 that is 1400 + 6 × 257 = 2942, so the area starts at
        // 2994.
        var loc = new MGDArgsLocation { I32PMIndex = 100, I32TAIndex = 1000, I32CAIndex = 1200, I32TDIndex = 1300, I32ARIndex = 1400 + chn * (len * 4 + 1) };
        int sdIndex = loc.I32ARIndex + 52;    // the analysis result is 52 bytes
        byte[] buf = new byte[sdIndex + (sd == null ? 0 : sd.saveLength(chn))];
        new MGDFileHeader { HeaderData = sd == null ? "TST-MGD-5.0.0-20240101" : "TST-MGD-5.1.3-20240101" }.WriteFile(ref buf, 0);
        // The location table sits right after the fixed-length header. FileOfNoKnownKindIsError
        // overwrites its int at offset 4 to break the section order.
        loc.WriteMGDArgsLocation(ref buf, ConstDefine.MGDFHI32HeaderLen);
        pm.WriteMGDProjectMessage(ref buf, loc.I32PMIndex);
        ta.WriteMGDTestArgs(ref buf, loc.I32TAIndex);
        new MGDCHnArgs { FSC = 1.5f }.WriteMGDCHnArgs(ref buf, loc.I32CAIndex);
        td.WriteMGDTestData(ref buf, loc.I32TDIndex, chn, len);
        new MGDAnalyseResult().WriteMGDAnalyseResult(ref buf, loc.I32ARIndex);
        // Only files with an area get one. The buffer was sized by saveLength(chn) for exactly
        // this write.
        sd?.WriteMGDAnalyseSaveData(ref buf, sdIndex, chn, null);
        string path = Path.Combine(dir, name);
        File.WriteAllBytes(path, buf);
        return path;
    }

    // An old-format file; versions other than 3 carry the analysis area after the waves.
    string OldFile(int version = 3, int chn = 6, int len = 32, string testDate = "2023-06-07")
    {
        // The grouting date is stored as milliseconds, and the tests expect it read back as the
        // same text date.
        var of = new OldMGDFileFormat { STRProjectName = "工程", I32SampleNumber = chn, I32SampleLength = len, FSampleInterval = 20, I32GanTiWaveSpeed = 5000, STRGroutDate = ShareElement.GetMilliSeconds("2023-05-06") };
        of.WaveData.AddRange(Waves(chn, len));
        of.Int32FileVersion = version;
        var sd = version == 3 ? null : Analysis(chn, "工程乙", testDate);
        // The old layout has 148 bytes of parameters, then chn × len floats; for 6 × 32 that is
        // 148 + 768 = 916, where the area begins.
        int end = 148 + chn * len * 4;
        byte[] buf = new byte[end + (sd == null ? 0 : sd.saveLength(chn))];
        of.WriteOldMaoGan(ref buf, 0);
        sd?.WriteMGDAnalyseSaveData(ref buf, end, chn, null);
        string path = Path.Combine(dir, "old.MGD");
        File.WriteAllBytes(path, buf);
        return path;
    }

    /// <summary>
    /// Fails the test if the open fails or the file is detected as another kind, before any value
    /// is read.
    /// </summary>
    static MGDWavePara Load(string path, OpenFileType expected)
    {
        var file = new CAppFile();
        Assert.True(file.OpenFile(path));
        Assert.Equal(expected, file.MGDOpenFileType);
        var p = new MGDWavePara();
        p.SetValue(file, false);
        return p;
    }

    [Fact]
    public void NewFilesOpenWithTheirWavesParametersAndAnalysis()
    {
        string path = NewFile("a.MGD", "工程甲", "2024-02-03");
        // IsFileAnalyse is checked on the path alone, without opening the file.
        Assert.False(new CAppFile().IsFileAnalyse(path));
        MGDWavePara p = Load(path, OpenFileType.NewMGD);
        // Slot 0 is the average, so file channel c lands in slot c+1: file wave 1 is slot 2.
        Assert.Equal(Waves(6, 64)[1], p.LFMGDSourceData[2]);
        Assert.Equal(new object[] { "工程甲", "B7", "2024-02-03", 22, 4.5f, 5100 }, new object[] { p.CProjectMessagePara.EngineName, p.CProjectMessagePara.MaoGanID, p.CProjectMessagePara.TestDate, p.CProjectMessagePara.I32MaoGanDiameter, p.CProjectMessagePara.FPresetLength, p.LCWaveMessage[3].m_I32GanTiWaveSpeed });

        path = NewFile("b.MGD", "工程甲", "2024-02-03", Analysis(6, "工程丙", "2024-03-04"));
        Assert.True(new CAppFile().IsFileAnalyse(path));
        MGDWavePara q = Load(path, OpenFileType.NewMGDAnalyseBasicNew);
        Assert.Equal(p.LFMGDSourceData[2], q.LFMGDSourceData[2]);
        // With an area present its values win over the file's sections: project 工程丙, not 工程甲, and
        // speed 4800, not 5100.
        Assert.Equal(new object[] { "工程丙", "2024-03-04", 85, 4800, 4.2f }, new object[] { q.CProjectMessagePara.EngineName, q.CProjectMessagePara.TestDate, q.CProjectMessagePara.MeasuredFullness, q.LCWaveMessage[3].m_I32GanTiWaveSpeed, q.LCWaveMessage[3].m_FMeasureLength });
        Assert.Equal(new[] { 2, 43, 7, 40 }, new[] { q.Int32CurrentSelectWave, q.LInt32GanTail[3], q.Int32TotalWaveEnergyStart[2], q.I32ExportOffset });
        // The area's defect channel and two indices become a single defect spanning 20 to 30, with
        // its severity kept.
        Assert.Equal(new object[] { 1, 2, 20, 30, DefectSeverity.Serious }, new object[] { q.STDefectDefine.DefectNumber, q.STDefectDefine.Int32Chn, q.STDefectDefine.Int32StartPoint[0], q.STDefectDefine.Int32EndPoint[0], q.STDefectDefine.defectSeverity[0] });
        Assert.Equal(new[] { 20, 1 }, new[] { q.WaveRoaPosition[5], q.Int32IsUporDownSide[5] });
        // Only wave 5 has a rotation position and side in the area, so only its drawn wave is
        // rebuilt tilted.
        Assert.NotEqual(q.LFMGDSourceData[5], q.LFMGDDrawData[5]);   // wave 5 drawn tilted, wave 4 as measured
        Assert.Equal(q.LFMGDSourceData[4], q.LFMGDDrawData[4]);
    }

    [Fact]
    public void FixedParametersReplaceTheOpenedFilesOwn()
    {
        MGDWavePara p = Load(NewFile("a.MGD", "p", "d"), OpenFileType.NewMGD);
        string changed = null;
        p.CProjectMessagePara.PropertyChanged += (s, e) => changed = e.PropertyName;
        // Speed and diameter carry fix flags; FMeasureLength 9 has none, and the asserts show the
        // measured length stays at the file's 4.5.
        p.SetFixArgs(new FixArgs { BIsFixGanTiWaveSpeed = true, I32GanTiWaveSpeed = 4000, BIsFixMaoGanDiameter = true, I32MaoGanDiameter = 28, FMeasureLength = 9 });
        // Speed 4000 reaches the project and every wave (slots 0 and 6 checked). The last
        // PropertyChanged carries an empty name, which by the INotifyPropertyChanged convention
        // means all properties changed.
        Assert.Equal(new object[] { 4000, 4000, 4000, 28, 4.5f, 4.5f, "" }, new object[] { p.CProjectMessagePara.I32GanTiWaveSpeed, p.LCWaveMessage[0].m_I32GanTiWaveSpeed, p.LCWaveMessage[6].m_I32GanTiWaveSpeed, p.CProjectMessagePara.I32MaoGanDiameter, p.CProjectMessagePara.FMeasureLength, p.LCWaveMessage[3].m_FMeasureLength, changed });
    }

    [Fact]
    public void APastedWaveEndsWithItsFile()
    {
        MGDAnalyseSaveData sd = Analysis(6, "p", "d");
        // One pasted wave of 64 zeros for slot 2; count, index and data lists must agree.
        sd.PasteWaveCount = 1;
        sd.PasteWaveIndex.Add(2);
        sd.PasteWaveData.Add(new float[64]);
        MGDWavePara p = Load(NewFile("a.MGD", "p", "d", sd), OpenFileType.NewMGDAnalyseBasicNew);
        Assert.True(p.LBIsPaste[2]);
        var file = new CAppFile();
        // A second file of another length loads into the same record, and the paste of the first
        // must not survive into it.
        Assert.True(file.OpenFile(NewFile("b.MGD", "p", "d", null, 6, 128)));
        p.SetValue(file, false);
        Assert.Equal(p.LFMGDSourceData[2], p.LFMGDDrawData[2]);
    }

    [Theory]
    [InlineData(3, OpenFileType.OldMGDAnalyseBasicOld)]
    [InlineData(10, OpenFileType.NewMGDAnalyseBasicOld)]
    public void OldFilesOpenWithTheirWavesParametersAndAnalysis(int version, OpenFileType kind)
    {
        string path = OldFile(version);
        // Version 3 has no area, so IsFileAnalyse must be false; version 10 carries one.
        Assert.Equal(version != 3, new CAppFile().IsFileAnalyse(path));
        MGDWavePara q = Load(path, kind);
        Assert.Equal(Waves(6, 32)[4], q.LFMGDSourceData[5]);
        Assert.Equal("2023-05-06", q.CProjectMessagePara.GroutingDate);
        Assert.Equal(version == 3 ? "工程" : "工程乙", q.CProjectMessagePara.EngineName);
        // Without an area the tail defaults to 0, the energy start to -1 and the speed to the
        // file's own 5000; with one they come from Analysis.
        Assert.Equal(version == 3 ? new[] { 0, -1, 5000 } : new[] { 43, 7, 4800 }, new[] { q.LInt32GanTail[3], q.Int32TotalWaveEnergyStart[2], q.LCWaveMessage[3].m_I32GanTiWaveSpeed });
        Assert.Equal(q.LFMGDSourceData[5], q.LFMGDDrawData[5]);      // old-based files hold the drawn waves
    }

    // An old-format file analysed and saved here: its area holds neither a report date nor a test date.
    [Fact]
    public void DatesAFileDoesNotHoldAreTodayAndItsLastWrite()
    {
        // An empty test date in the area makes the loader fall back on the file's last write time,
        // set next.
        string path = OldFile(10, testDate: "");
        File.SetLastWriteTime(path, new DateTime(2023, 6, 8, 9, 0, 0));
        ProjectMessagePara p = Load(path, OpenFileType.NewMGDAnalyseBasicOld).CProjectMessagePara;
        // The report date, held by neither the file nor the area, becomes today.
        Assert.Equal(DateTime.Today, Convert.ToDateTime(p.ReportDate));
        Assert.Equal(new DateTime(2023, 6, 8), Convert.ToDateTime(p.TestDate));
    }

    [Theory]
    [InlineData(0)]        // empty
    [InlineData(2)]        // old header with an unknown version
    [InlineData(3)]        // old header whose waves run past the end
    [InlineData(4)]        // new-format sections out of order
    public void FileOfNoKnownKindIsError(int kind)
    {
        // Kind 0 is an empty file; 2 is an old file with unknown version 5; 3 is an old version-3
        // file cut 4 bytes short of its waves; 4 is a new file with a location entry changed to
        // 200.
        string path = kind == 4 ? NewFile("x.MGD", "p", "d") : kind >= 2 ? OldFile(kind == 2 ? 5 : 3) : Path.Combine(dir, "x.MGD");
        byte[] b = kind == 0 ? new byte[0] : File.ReadAllBytes(path);
        if (kind == 3)
        {
            Array.Resize(ref b, b.Length - 4);
        }
        if (kind == 4)
        {
            BitConverter.GetBytes(200).CopyTo(b, ConstDefine.MGDFHI32HeaderLen + 4);
        }
        File.WriteAllBytes(path, b);
        var file = new CAppFile();
        // A valid file is opened first so the test can show that a failed open changes none of its
        // state.
        string open = NewFile("open.MGD", "p", "d");
        Assert.True(file.OpenFile(open));
        Assert.False(file.OpenFile(path));
        Assert.Equal(new object[] { true, open, OpenFileType.NewMGD, 64 }, new object[] { file.IsOpen, file.FileName, file.MGDOpenFileType, file.CMGDTestArgs.I32SL });   // the open file is kept
        // IsFileAnalyse also reports false for a file that cannot be read.
        Assert.False(file.IsFileAnalyse(path));
    }

    [Fact]
    public void ProjectListsTheFolderSortsItAndFollowsTheOpenFile()
    {
        NewFile("a.MGD", "Y", "2024-01-01");
        string b = NewFile("b.MGD", "X", "2024-03-01");
        NewFile("c.MGD", "Z", "2024-02-01");
        File.WriteAllText(Path.Combine(dir, "notes.txt"), "x");
        var proj = new CFileProject { OpenFile = "b.MGD" };    // a bare name, as on the command line or in a batch list
        string cwd = Environment.CurrentDirectory;
        // The bare name is resolved against the current directory. That setting is process-wide,
        // so it is restored in finally even when GetPath throws.
        Environment.CurrentDirectory = dir;
        try
        {
            proj.GetPath();
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
        }
        Assert.Equal(b, proj.OpenFile);
        // notes.txt is left out of the list; only the three .MGD files appear, in name order.
        Assert.Equal(new[] { dir }, proj.FileDocumentPath);
        Assert.Equal(new[] { "a.MGD", "b.MGD", "c.MGD" }, proj.FilePath[0]);
        // Both indices are 1-based: the first folder, and b as the second file.
        Assert.Equal(new[] { 1, 2 }, new[] { proj.FileOpenDocumentIndex, proj.FileOpenIndex });

        proj.m_FileSortType = FileSortType.BaseProName;
        proj.SortFile();
        // Sorting by project name orders X, Y, Z, and the open index follows b to position 1.
        Assert.Equal(new[] { "b.MGD", "a.MGD", "c.MGD" }, proj.FilePath[0]);
        Assert.Equal(1, proj.FileOpenIndex);

        NewFile("c.MGD", "Z", "2024-02-01", Analysis(6, "Z", "2024-02-01"));   // c analysed since
        // c was rewritten with an area after listing, so its flag only turns true once the project
        // rescans.
        proj.AddNotApplyPorjectFilePath();
        Assert.Equal(new[] { false, false, true }, proj.IsFileAnalyse[0]);

        proj.m_FileSortType = FileSortType.BaseTeseDate;
        proj.SortFile();
        // Test dates order a (01), c (02), b (03). The analysed flag moves with c, and the open
        // index follows b to 3.
        Assert.Equal(new[] { "a.MGD", "c.MGD", "b.MGD" }, proj.FilePath[0]);
        Assert.Equal(new[] { false, true, false }, proj.IsFileAnalyse[0]);
        Assert.Equal(3, proj.FileOpenIndex);
    }

    [Fact]
    public void AnUnreadableFileSortsWithAnEmptyProjectName()
    {
        string a = NewFile("a.MGD", "Y", "2024-01-01");
        // An empty file cannot be read, so it gets an empty project name and sorts before "Y",
        // pushing a to position 2.
        File.WriteAllText(Path.Combine(dir, "bad.MGD"), "");
        var proj = new CFileProject { OpenFile = a, m_FileSortType = FileSortType.BaseProName };
        proj.GetPath();
        Assert.Equal(new[] { "bad.MGD", "a.MGD" }, proj.FilePath[0]);
        Assert.Equal(2, proj.FileOpenIndex);
    }
}
