/*
 * Runs the main window. Every menu and toolbar command is bound here through Bind, with
 * can-execute tests built from App's shared state: the page App.MGDCurrentEWindowDefine selects,
 * whether App.AppFile is open, and the open folder's analysed files. Most wave processing only
 * sets CurveStaff.EWaveDeal and raises BWaveDeal for the curve views. Opening a file goes through
 * ConfirmSaveChanges and LoadFile, which runs SetValue and then the fixed arguments; RefreshView
 * then brings the menu checks and views in line with App.MGDWaveParaMsg. EnterReport and
 * ExitReport switch pages through visibility and App state, and the recent-file list is kept in
 * the registry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Xps.Packaging;
using Microsoft.Win32;
using OBROVIA.WordOffice;

namespace OBROVIA
{
    /// <summary>
    /// The main window: menu, toolbar and status bar around MainView, and the bindings of
    /// CustomCommands. LanguageCommand (there is no second language) and SelectItemCommand (no
    /// purpose in the code) are left unbound.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Length of the recent-file list; adding a path when the list is full pushes the oldest
        /// one out.
        /// </summary>
        private const int RecentMax = 8;
        /// <summary>
        /// One dialog for the whole life of the window, so the printer picked with SetPrintMachine
        /// is the one PrintExportCmd prints on.
        /// </summary>
        private PrintDialog _printDialog = new PrintDialog();
        /// <summary>
        /// Set by the first EnterReport, which sizes the report list's columns once.
        /// </summary>
        private bool _bReportColumnsSized;

        public MainWindow()
        {
            InitializeComponent();
            // MainView.xaml shows both pages at first. The report page is collapsed before the first
            // layout, because its curve reads the empty report list when it is first sized.
            SetReportMode(false);
            // RefreshView later appends the open file's path to this title.
            Title = myAppVersionInfo.AppName;
            InitializeCommandBindings();
        }

        #region 命令绑定
        /// <summary>
        /// Each command gets one CommandBinding on the window. Commands tested with IsFileOpen are
        /// disabled on the report page and while no file is open.
        /// </summary>
        private void InitializeCommandBindings()
        {
            // 文件
            Bind(CustomCommands.OpenFileCommand, OpenFileCmd, IsMainPage);
            Bind(CustomCommands.SaveFileCommand, () => SaveCurrentFile(), IsFileOpen);
            Bind(CustomCommands.SaveAsCommand, SaveAsCmd, IsFileOpen);
            // Both single-wave commands export the same image.
            Bind(CustomCommands.SaveAsSingleWaveCommand, ExportSingleWave, IsFileOpen);
            Bind(CustomCommands.SingleWaveBmpCommand, ExportSingleWave, IsFileOpen);
            Bind(CustomCommands.SaveAsWavesCommand, ExportWaves, IsFileOpen);
            Bind(CustomCommands.ExportExcelCommand, ExportExcelCmd, IsExportNameReady);
            Bind(CustomCommands.OutPutExcelCommand, OutPutExcelCmd, IsExportNameReady);
            // No can-execute test, so the command is enabled on either page and without a file.
            Bind(CustomCommands.PrintSettingsCommand, () => new MGDSet.MGDPrintSet { Owner = this }.ShowDialog());
            // The recent-file menu items pass their path as the parameter. Any other parameter, or
            // the report page, disables the command.
            Bind(CustomCommands.RecentListCommand, p => OpenFileAndProject((string)p), p => IsMainPage() && p is string);
            Bind(CustomCommands.ExitCommand, Close);

            // 波形处理
            Bind(CustomCommands.RecoverPreChnCommand, () => DealWave(WaveDeal.RecoverChn), IsFileOpen);
            Bind(CustomCommands.RecoverAllCHnCommand, () => DealWave(WaveDeal.RecoverAllChn), IsFileOpen);
            Bind(CustomCommands.RecoverALLProjectCommand, RecoverFileCmd, IsFileOpen);
            Bind(CustomCommands.WaveCopyCommand, WaveCopyCmd, IsFileOpen);
            Bind(CustomCommands.WavePlasterCommand, () => DealWave(WaveDeal.WavePaste), IsFileOpen);
            Bind(CustomCommands.WaveMoveLeftCommand, () => DealWave(WaveDeal.WaveMoveLeft), IsFileOpen);
            Bind(CustomCommands.WaveMoverightCommand, () => DealWave(WaveDeal.WaveMoveRight), IsFileOpen);
            Bind(CustomCommands.WaveMoveUpCommand, () => DealWave(WaveDeal.WaveMoveUp), IsFileOpen);
            Bind(CustomCommands.WaveMoveDownCommand, () => DealWave(WaveDeal.WaveMoveDown), IsFileOpen);
            Bind(CustomCommands.WaveMoveReverseCommand, () => DealWave(WaveDeal.WaveMoveReverse), IsFileOpen);
            Bind(CustomCommands.AutoReverseCommand, () => DealWave(WaveDeal.AutoReverse), IsFileOpen);
            Bind(CustomCommands.WaveExtendCommand, () => ExtendOrCompress(true), IsFileOpen);
            Bind(CustomCommands.WaveCompressCommand, () => ExtendOrCompress(false), IsFileOpen);
            Bind(CustomCommands.SetIntervalPointCommand, SetIntervalPointCmd, IsFileOpen);

            // 放大倍数, 填充方式, 横坐标
            Bind(CustomCommands.WaveAmplificationFactorCommandOne, () => SetZoomRate(1), IsFileOpen);
            Bind(CustomCommands.WaveAmplificationFactorCommandTwo, () => SetZoomRate(2), IsFileOpen);
            Bind(CustomCommands.WaveAmplificationFactorCommandThree, () => SetZoomRate(3), IsFileOpen);
            Bind(CustomCommands.WaveAmplificationFactorCommandFour, () => SetZoomRate(4), IsFileOpen);
            Bind(CustomCommands.WaveAmplificationFactorCommandFive, () => SetZoomRate(5), IsFileOpen);
            Bind(CustomCommands.WaveAmplificationFactorCommandSix, () => SetZoomRate(6), IsFileOpen);
            Bind(CustomCommands.WaveAmplificationFactorCommandSeven, () => SetZoomRate(7), IsFileOpen);
            Bind(CustomCommands.WaveAmplificationFactorCommandEight, () => SetZoomRate(8), IsFileOpen);
            Bind(CustomCommands.ForwardfillmodeCommand, () => SetFillMode(FillMode.Forwardfill), IsFileOpen);
            Bind(CustomCommands.BackfillmodeCommand, () => SetFillMode(FillMode.Backfill), IsFileOpen);
            Bind(CustomCommands.TwoWayfillmodeCommand, () => SetFillMode(FillMode.TwoWayfill), IsFileOpen);
            Bind(CustomCommands.NofillmodeCommand, () => SetFillMode(FillMode.Nofill), IsFileOpen);
            Bind(CustomCommands.TimelookmodeCommand, () => SetLookMode(LookMode.Time), IsFileOpen);
            Bind(CustomCommands.LengthlookmodeCommand, () => SetLookMode(LookMode.Length), IsFileOpen);

            // 分析设置
            Bind(CustomCommands.AutoAsureCalCommand, AutoAsureCalCmd, IsFileOpen);
            Bind(CustomCommands.SetAverageWaveCommand, SetAverageWaveCmd, IsFileOpen);
            Bind(CustomCommands.SetCalModeCommand, SetCalModeCmd, IsMainPage);
            Bind(CustomCommands.FixArgsAnalysisCommand, FixArgsAnalysisCmd, IsFileOpen);

            // 视图
            Bind(CustomCommands.MainViewCommand, () => ShowView(DisplayView.Main), IsFileOpen);
            Bind(CustomCommands.SingleWaveViewCommand, () => ShowView(DisplayView.SingleWave), IsFileOpen);
            // The View menu and the analysis menu each reach the spectrum and phase views through
            // their own command.
            Bind(CustomCommands.SpecturmViewCommand, () => ShowAnalyse(AnalyseWaveType.Spectrum), IsFileOpen);
            Bind(CustomCommands.PhaseViewCommand, () => ShowAnalyse(AnalyseWaveType.Phase), IsFileOpen);
            Bind(CustomCommands.MainPanelCommand, MainPanelCmd);
            Bind(CustomCommands.ToolBarCommand, () => ShowBar(menuToolBar, toolBar));
            Bind(CustomCommands.StatusBarCommand, () => ShowBar(menuStatusBar, statusBar));

            // 信号处理
            Bind(CustomCommands.IntegralCommand, () => DealWave(WaveDeal.Integral), IsFileOpen);
            Bind(CustomCommands.DifferentialCommand, () => DealWave(WaveDeal.Differential), IsFileOpen);
            Bind(CustomCommands.DigitalfilteringCommand, DigitalFilteringCmd, IsFileOpen);
            Bind(CustomCommands.ExponentialAmplificationCommand, ExponentialAmplificationCmd, IsFileOpen);
            Bind(CustomCommands.WaveformrotationCommandPosition, WaveRotationPositionCmd, IsFileOpen);
            Bind(CustomCommands.WaveformrotationCommandUp, () => WaveRotationCmd(WaveDeal.WaveRotationUp), IsFileOpen);
            Bind(CustomCommands.WaveformrotationCommandDown, () => WaveRotationCmd(WaveDeal.WaveRotationDown), IsFileOpen);
            Bind(CustomCommands.WaveLetAnalysisCommand, () => WaveLetCmd(MGDWavePara.WaveLetDealWavelet), IsFileOpen);
            Bind(CustomCommands.HilbertDenoisingCommand, () => WaveLetCmd(MGDWavePara.WaveLetDealHilbert), IsFileOpen);

            // 分析视图与缺陷
            Bind(CustomCommands.ViewSpectrumCommand, () => ShowAnalyse(AnalyseWaveType.Spectrum), IsFileOpen);
            Bind(CustomCommands.ViewPhaseCommand, () => ShowAnalyse(AnalyseWaveType.Phase), IsFileOpen);
            Bind(CustomCommands.ViewReflectionExtractionCommand, ReflectionExtractionCmd, IsFileOpen);
            Bind(CustomCommands.ViewNumeRicalSimulationCommand, NumericalSimulationCmd, IsFileOpen);
            Bind(CustomCommands.ViewEnergyMapCommand, () => ShowAnalyse(AnalyseWaveType.EnergyMap), IsFileOpen);
            Bind(CustomCommands.ViewTiFrequencyAnalysisCommand, () => ShowAnalyse(AnalyseWaveType.TimeFrequencyAnalysis), IsFileOpen);
            // Revoking needs at least one defect, which keeps RevokeDefect's decrement from going
            // below 0.
            Bind(CustomCommands.RevokeDefectCommand, () => RevokeDefect(false), HasDefect);
            Bind(CustomCommands.RevokeAllDefectsCommand, () => RevokeDefect(true), HasDefect);

            // 报告页面: Ctrl+F reaches FixArgsAnalysis (bound above), not ExportEMFImage
            Bind(CustomCommands.GenSingleReprotCommand, () => EnterReport(EReportType.SingleReprot), CanEnterReport);
            Bind(CustomCommands.GenProjectReportCommand, () => EnterReport(EReportType.ProjectReport), CanEnterReport);
            Bind(CustomCommands.GenUnitStatisticCommand, () => EnterReport(EReportType.UnitStaticReport), CanEnterReport);
            Bind(CustomCommands.WaveStaticCommand, () => EnterReport(EReportType.WaveStaticReport), CanEnterReport);
            // Both commands leave the report page.
            Bind(CustomCommands.ReportModeCommand, ExitReport, IsReportPage);
            Bind(CustomCommands.ExitExportReportCommand, ExitReport, IsReportPage);
            Bind(CustomCommands.ExportWordCommand, () => ExportReport(0, "导出报告"), IsReportPage);
            Bind(CustomCommands.ExportEMFImageCommand, () => ExportReport(1, "导出EMF图片"), IsReportPage);
            Bind(CustomCommands.ExportBMPImageCommand, () => ExportReport(2, "导出BMP图片"), IsReportPage);
            Bind(CustomCommands.PrintPreViewCommand, PrintPreViewCmd, IsReportPage);
            Bind(CustomCommands.SetPrintMachineCommand, () => _printDialog.ShowDialog());
            Bind(CustomCommands.PrintExportCommand, PrintExportCmd, IsReportPage);

            Bind(CustomCommands.AboutCommand, () => MessageBox.Show(this, myAppVersionInfo.AppName + "\n版本：" + myAppVersionInfo.AppVersionString, "关于", MessageBoxButton.OK, MessageBoxImage.Information));
        }

        /// <summary>
        /// Adapts a parameterless action and test to the parameter form. The cast gives the
        /// conditional expression a type, since a lambda has none on its own, and a missing test
        /// stays null.
        /// </summary>
        private void Bind(ICommand command, Action executed, Func<bool> canExecute = null)
        {
            Bind(command, p => executed(), canExecute == null ? (Func<object, bool>)null : p => canExecute());
        }

        /// <summary>
        /// Without canExecute the command can always execute.
        /// </summary>
        private void Bind(ICommand command, Action<object> executed, Func<object, bool> canExecute)
        {
            CommandBinding binding = new CommandBinding(command, (s, e) => executed(e.Parameter));
            if (canExecute != null)
            {
                binding.CanExecute += (s, e) => e.CanExecute = canExecute(e.Parameter);
            }
            CommandBindings.Add(binding);
        }
        #endregion

        #region 状态
        private bool IsReportPage()
        {
            // The report page is shown exactly while the window define is Export; any other value
            // counts as the main page.
            return App.MGDCurrentEWindowDefine == EWindowDefine.Export;
        }

        private bool IsMainPage()
        {
            return !IsReportPage();
        }

        /// <summary>
        /// A file is open and the main (analysis) page is shown.
        /// </summary>
        private bool IsFileOpen()
        {
            return App.AppFile != null && App.AppFile.IsOpen && IsMainPage();
        }

        /// <summary>
        /// The report page needs at least one analysed file in the open folder
        /// (MGDExportDataManage.SetValue reads the first of them).
        /// </summary>
        private bool CanEnterReport()
        {
            // doc is 1-based and 0 when no folder is open; doc 2, for example, tests
            // IsFileAnalyse[1]. Finding true with IndexOf means at least one file there is
            // analysed.
            int doc = App.FileProject.FileOpenDocumentIndex;
            return IsFileOpen() && doc > 0 && doc <= App.FileProject.IsFileAnalyse.Count
                && Array.IndexOf(App.FileProject.IsFileAnalyse[doc - 1], true) >= 0;
        }

        /// <summary>
        /// CMyExcel.ShowExportExcelDialog names the file after the report list's selected row
        /// (the node of record CurrentSelectIndex) unless the window is the template one, so the Excel
        /// exports wait until that list has been built on the report page.
        /// </summary>
        private bool IsExportNameReady()
        {
            // The template window needs no selected row. Otherwise the selected index must lie
            // inside LDataNode.
            int index = App.MGDExportDataMng.CurrentSelectIndex;
            return App.AppFile.IsOpen && (App.MGDCurrentEWindowDefine == EWindowDefine.Template
                || (index >= 0 && index < App.MGDExportDataMng.LDataNode.Count));
        }

        private bool HasDefect()
        {
            return IsFileOpen() && App.MGDWaveParaMsg.STDefectDefine.DefectNumber > 0;
        }
        #endregion

        #region MainWindow members used by the views
        /// <summary>
        /// Writes text in a status bar pane: 0 is the progress message, 1 the length or
        /// wave-speed mode.
        /// </summary>
        public void UpdateStatusInfo(string info, int index)
        {
            // Any index other than 1 writes pane 0.
            if (index == 1)
            {
                statusInfo1.Text = info;
            }
            else
            {
                statusInfo0.Text = info;
            }
        }

        /// <summary>
        /// Loads one .MGD file into App.AppFile and App.MGDWaveParaMsg. Unsaved changes of the open
        /// file are offered for saving first; Cancel there, or a file that can't be read, returns
        /// false and keeps the open file.
        /// </summary>
        public bool OpenFile(string strFilePath)
        {
            if (!ConfirmSaveChanges())
            {
                return false;
            }
            return LoadFile(strFilePath);
        }

        private bool LoadFile(string strFilePath)
        {
            // On failure SetValue is never called, so App.MGDWaveParaMsg still holds the previous
            // file.
            if (!App.AppFile.OpenFile(strFilePath))
            {
                return false;
            }
            App.MGDWaveParaMsg.SetValue(App.AppFile, true);
            // SetValue puts the file's own lengths and speeds in place. While fixed-parameter
            // analysis is on, the fixed values replace them after every load.
            if (App.MGDWaveParaMsg.BIsFixArgsAnalysis)
            {
                App.MGDWaveParaMsg.SetFixArgs(App.MGDFixArgs);
            }
            return true;
        }

        /// <summary>
        /// Shows the newly opened file in every view and panel.
        /// </summary>
        public void RefreshView()
        {
            MGDWavePara para = App.MGDWaveParaMsg;
            CurveStaff staff = myMainView.curveStaff;
            Title = myAppVersionInfo.AppName + " - " + App.FileProject.OpenFile;
            // The grade lists are switched to the file's standard. Their remap is meant for a change of
            // standard; here the file's own grades and its unchanged state are put back after it.
            int fullness = para.CProjectMessagePara.I32FullnessJudge;
            int maoGu = para.CProjectMessagePara.I32MaoGuGrade;
            bool bDeal = para.BIsDeal;
            myMainView.messageControl.UpdataTbNameByStandrad(para);
            para.CProjectMessagePara.I32FullnessJudge = fullness;
            para.CProjectMessagePara.I32MaoGuGrade = maoGu;
            para.BIsDeal = bDeal;
            // ZoomRateList has its 16 slots once a record is initialised; without them, level 4 is
            // checked.
            SetZoomRateChecked(para.ZoomRateList.Count == 16 ? para.ZoomRateList[para.Int32CurrentSelectWave] : 4);
            SetFillModeChecked(para.EFillMode);
            SetLookModeChecked(para.ELookMode[para.Int32CurrentSelectWave]);
            menuRotationPosition.IsChecked = para.BIsWaveRoPosition[para.Int32CurrentSelectWave];
            menuAutoAsureCal.IsChecked = para.BIsSureGanLength;
            // These flags ask the views to redraw from the new record.
            staff.mainDisplayView.IsRefreshMainView = true;
            staff.singleWaveDisplayView.IsRefreshSingleWaveView = true;
            staff.UpdataCurrentDisplayView = true;
        }

        /// <summary>
        /// Opens the file named on the command line, with its folder as the project.
        /// </summary>
        public void OpenFileByClickDocument()
        {
            OpenFileAndProject(App.ArgsOpenFile);
        }

        public void SetFixChecked(bool bFix)
        {
            // Keeps the menu item and the toolbar toggle checked alike.
            menuFixArgs.IsChecked = bFix;
            toolFixArgs.IsChecked = bFix;
        }

        /// <summary>
        /// After a click on the measured-length box (BIsSureGanLength true: the wave speed is
        /// solved from the length) or on the system wave-speed box (false: the length is solved):
        /// shows the mode on the AutoAsureCal menu item and in status pane index.
        /// </summary>
        public void AdjustGanLenthWaveSpeed(int index)
        {
            bool bLength = App.MGDWaveParaMsg.BIsSureGanLength;
            menuAutoAsureCal.IsChecked = bLength;
            UpdateStatusInfo(bLength ? "由实测杆长计算杆系波速" : "由杆系波速计算实测杆长", index);
        }

        /// <summary>
        /// Checks the amplification item of zoom level 1..8 (MGDCurve's ZoomRateList values).
        /// </summary>
        public void SetZoomRateChecked(int zoomRate)
        {
            // Item i stands for level i+1. For example, level 4 checks zoomRate4 and clears the
            // other seven, and a level outside 1..8 clears all eight.
            MenuItem[] items = { zoomRate1, zoomRate2, zoomRate3, zoomRate4, zoomRate5, zoomRate6, zoomRate7, zoomRate8 };
            for (int i = 0; i < items.Length; i++)
            {
                items[i].IsChecked = i + 1 == zoomRate;
            }
        }
        #endregion

        #region 文件
        private void OpenFileCmd()
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                Title = "打开",
                Filter = "MGD文件|*.MGD",
            };
            // ShowDialog returns a nullable bool, so only an explicit true opens the file.
            if (dlg.ShowDialog(this) == true)
            {
                OpenFileAndProject(dlg.FileName);
            }
        }

        /// <summary>
        /// Opens a file as a tree click does (ParameterBar.SwitchItemPro: the file, its folder's
        /// project, the tree, the views) and records it in the recent files.
        /// </summary>
        private void OpenFileAndProject(string strFilePath)
        {
            // The path joins the recent list only when the switch succeeds; a failure is reported
            // in status pane 0.
            if (myMainView.paraBar.SwitchItemPro(strFilePath))
            {
                AddRecentFile(strFilePath);
            }
            else
            {
                UpdateStatusInfo("未打开文件：" + strFilePath, 0);
            }
        }

        /// <summary>
        /// Writes the open file as its analysis stands and marks it analysed in the tree.
        /// </summary>
        private bool SaveCurrentFile()
        {
            // Written to the open file's path from the record as it stands.
            App.AppFile.SaveFile(App.FileProject.OpenFile, App.MGDWaveParaMsg);
            App.FileProject.AddNotApplyPorjectFilePath();
            // The tree is rebuilt from FileProject so the saved file shows with its analysed
            // state.
            myMainView.paraBar.InitialTreeNode(App.FileProject.FileDocumentPath, App.FileProject.FilePath, App.FileProject.IsFileAnalyse);
            App.MGDWaveParaMsg.BIsDeal = false;
            UpdateStatusInfo("保存完毕：" + App.FileProject.OpenFile, 0);
            // Always true, so ConfirmSaveChanges can chain it after its No test.
            return true;
        }

        /// <summary>
        /// False when the user cancels; Yes saves the open file first.
        /// </summary>
        private bool ConfirmSaveChanges()
        {
            // With no open file or no unsaved changes there is nothing to save, and no prompt is
            // shown.
            if (App.AppFile == null || !App.AppFile.IsOpen || !App.MGDWaveParaMsg.BIsDeal)
            {
                return true;
            }
            MessageBoxResult result = MessageBox.Show(this, "当前文件已修改，是否保存？", "提示", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Cancel)
            {
                return false;
            }
            // No goes on without saving; Yes returns the result of saving.
            return result == MessageBoxResult.No || SaveCurrentFile();
        }

        /// <summary>
        /// 另存为整个项目: copies the open file's folder (its .MGD files) to a chosen folder, the
        /// open file with its current analysis, and opens the copy.
        /// </summary>
        private void SaveAsCmd()
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog { Description = "选择项目另存的文件夹" };
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // FileOpenDocumentIndex is 1-based, hence the minus one.
            int doc = App.FileProject.FileOpenDocumentIndex - 1;
            string srcFolder = App.FileProject.FileDocumentPath[doc];
            // Full paths with trailing backslashes trimmed are compared ignoring case, so C:\Data\
            // and c:\data count as the same folder and are refused.
            if (string.Compare(Path.GetFullPath(srcFolder).TrimEnd('\\'), Path.GetFullPath(dlg.SelectedPath).TrimEnd('\\'), true) == 0)
            {
                MessageBox.Show(this, "请选择与当前项目不同的文件夹", "提示", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            string openName = Path.GetFileName(App.FileProject.OpenFile);
            // Every other file of the folder is copied as stored, overwriting any file of the same
            // name in the target.
            foreach (string name in App.FileProject.FilePath[doc])
            {
                if (string.Compare(name, openName, true) != 0)
                {
                    File.Copy(Path.Combine(srcFolder, name), Path.Combine(dlg.SelectedPath, name), true);
                }
            }
            // The open file is written from the record instead of copied, so the copy carries the
            // current analysis, unsaved changes included.
            string newFile = dlg.SelectedPath.TrimEnd('\\') + "\\" + openName;
            App.AppFile.SaveFile(newFile, App.MGDWaveParaMsg);
            // The record now matches the copy, which is then opened with its folder as the
            // project.
            App.MGDWaveParaMsg.BIsDeal = false;
            OpenFileAndProject(newFile);
        }

        /// <summary>
        /// The curve of the current wave in the view shown.
        /// </summary>
        private MGDCurve CurrentCurve()
        {
            CurveStaff staff = myMainView.curveStaff;
            switch (staff.EDisplayView)
            {
                case DisplayView.SingleWave:
                    return staff.singleWaveDisplayView.SingleMGDCurve;
                case DisplayView.Analyse:
                    return staff.AnalyseDisplayView.MGDCurveAnalyse;
            }
            // In the main view the curves are named MGDCurve plus the wave index, for example
            // MGDCurve0 for the average. A missing name or another element type gives null.
            return staff.mainDisplayView.FindName("MGDCurve" + App.MGDWaveParaMsg.Int32CurrentSelectWave) as MGDCurve;
        }

        private void ExportSingleWave()
        {
            WriteableBitmap bitmap = null;
            MGDCurve curve = CurrentCurve();
            // DrawExportBitmap fills bitmap through ref. With no curve, or when it returns false,
            // nothing is saved.
            if (curve != null && curve.DrawExportBitmap(ref bitmap))
            {
                SaveImage(bitmap, "单个波形导出为图片");
            }
        }

        /// <summary>
        /// The average wave and every channel of the main view, one below the other, in one image.
        /// </summary>
        private void ExportWaves()
        {
            List<BitmapSource> bitmaps = new List<BitmapSource>();
            int width = 0;
            int height = 0;
            // The bound <= includes the average and every channel. Curves that are missing or fail
            // to draw are left out.
            for (int chn = 0; chn <= App.MGDWaveParaMsg.WaveChnNumber; chn++)
            {
                WriteableBitmap bitmap = null;
                MGDCurve curve = myMainView.curveStaff.mainDisplayView.FindName("MGDCurve" + chn) as MGDCurve;
                if (curve != null && curve.DrawExportBitmap(ref bitmap))
                {
                    bitmaps.Add(bitmap);
                    // The image is as wide as the widest bitmap and as tall as all of them
                    // together. For example, 800x200, 800x200 and 600x150 give 800x550, with
                    // narrower images left-aligned on white.
                    width = Math.Max(width, bitmap.PixelWidth);
                    height += bitmap.PixelHeight;
                }
            }
            if (bitmaps.Count == 0)
            {
                return;
            }
            DrawingVisual visual = new DrawingVisual();
            using (DrawingContext dc = visual.RenderOpen())
            {
                dc.DrawRectangle(Brushes.White, null, new Rect(0, 0, width, height));
                double y = 0;
                foreach (BitmapSource bitmap in bitmaps)
                {
                    dc.DrawImage(bitmap, new Rect(0, y, bitmap.PixelWidth, bitmap.PixelHeight));
                    y += bitmap.PixelHeight;
                }
            }
            // At 96 DPI one device-independent unit is one pixel, which matches the pixel
            // rectangles drawn above.
            RenderTargetBitmap group = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            group.Render(visual);
            SaveImage(group, "波形组导出为图片");
        }

        private void SaveImage(BitmapSource bitmap, string title)
        {
            SaveFileDialog dlg = new SaveFileDialog
            {
                Title = title,
                FileName = Path.GetFileNameWithoutExtension(App.FileProject.OpenFile),
                Filter = "BMP图片|*.bmp|PNG图片|*.png|JPG图片|*.jpg",
                AddExtension = true,
            };
            if (dlg.ShowDialog(this) != true)
            {
                return;
            }
            BitmapEncoder encoder;
            // FilterIndex is 1-based in filter order: 2 is PNG, 3 is JPG, and anything else writes
            // BMP.
            switch (dlg.FilterIndex)
            {
                case 2:
                    encoder = new PngBitmapEncoder();
                    break;
                case 3:
                    encoder = new JpegBitmapEncoder();
                    break;
                default:
                    encoder = new BmpBitmapEncoder();
                    break;
            }
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            // FileMode.Create overwrites an existing file.
            using (FileStream stream = new FileStream(dlg.FileName, FileMode.Create))
            {
                encoder.Save(stream);
            }
        }

        /// <summary>
        /// The parameter table of the analysed files of the open folder.
        /// </summary>
        private void ExportExcelCmd()
        {
            CMyExcel excel = new CMyExcel();
            if (excel.ShowExportExcelDialog("导出参数Excel表格", true))
            {
                // The wait indicator runs during the export itself, not during the dialog.
                CustomWait.Start();
                excel.DoExportExcel();
                CustomWait.Stop();
            }
        }

        /// <summary>
        /// The drawn waves of the report list's selected file, the one the Excel file is named after,
        /// as LFMGDDrawData holds them: the average first (CMyExcel puts data[0] under its last
        /// column, AVG), then the channels.
        /// </summary>
        private void OutPutExcelCmd()
        {
            // The record comes from the report list rather than App.MGDWaveParaMsg, so the data
            // matches the file name.
            MGDWavePara para = App.MGDExportDataMng.LMGDWavePara[App.MGDExportDataMng.CurrentSelectIndex];
            CMyExcel excel = new CMyExcel();
            if (!excel.ShowExportExcelDialog("导出波形数据Excel"))
            {
                return;
            }
            // Only the average and the file's channels are exported, not the unused slots.
            List<float[]> data = para.LFMGDDrawData.GetRange(0, para.WaveChnNumber + 1);
            CustomWait.Start();
            // The selected wave's integral index is passed once for the whole table.
            excel.DoExportExcel(data, para.WaveDataNumber, para.CProjectMessagePara.FSampleInterval, para.FSenCoefficient, para.LInt32IntegralIndex[para.Int32CurrentSelectWave]);
            CustomWait.Stop();
        }

        #region 最近打开的文件
        private string RecentKeyPath
        {
            // Relative to HKEY_CURRENT_USER, under the program's own key.
            get { return ((App)Application.Current).AppRegistryKey + @"\RecentFiles"; }
        }

        /// <summary>
        /// Newest first, as values File0..File7 of the RecentFiles subkey of the program's key.
        /// </summary>
        private List<string> ReadRecentFiles()
        {
            List<string> files = new List<string>();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RecentKeyPath))
            {
                // A missing key gives an empty list. Empty values are skipped, so the list closes
                // up over gaps.
                for (int i = 0; key != null && i < RecentMax; i++)
                {
                    string file = key.GetValue("File" + i) as string;
                    if (!string.IsNullOrEmpty(file))
                    {
                        files.Add(file);
                    }
                }
            }
            return files;
        }

        private void AddRecentFile(string strFilePath)
        {
            List<string> files = ReadRecentFiles();
            // Duplicates, compared ignoring case, are removed, and then the path is put first; for
            // example, [A, B, C] with B added becomes [B, A, C].
            files.RemoveAll(f => string.Compare(f, strFilePath, true) == 0);
            files.Insert(0, strFilePath);
            if (!CRegeditOpt.CreateRegistrySubKey("RecentFiles"))
            {
                return;
            }
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RecentKeyPath, true))
            {
                // Only the first RecentMax entries are written. With eight already stored, a new
                // path pushes the oldest out, and unused slots are deleted without error when they
                // are absent.
                for (int i = 0; key != null && i < RecentMax; i++)
                {
                    if (i < files.Count)
                    {
                        key.SetValue("File" + i, files[i]);
                    }
                    else
                    {
                        key.DeleteValue("File" + i, false);
                    }
                }
            }
        }

        private void menuRecent_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            // SubmenuOpened bubbles up from nested menus, so only the menu's own opening rebuilds
            // the list.
            if (e.OriginalSource != menuRecent)
            {
                return;
            }
            // Rebuilt from the registry on every opening, so files added since the last opening
            // appear.
            menuRecent.Items.Clear();
            foreach (string file in ReadRecentFiles())
            {
                // A TextBlock header keeps underscores in paths from becoming access keys.
                menuRecent.Items.Add(new MenuItem
                {
                    Header = new TextBlock { Text = file },
                    Command = CustomCommands.RecentListCommand,
                    CommandParameter = file,
                });
            }
            if (menuRecent.Items.Count == 0)
            {
                // A disabled placeholder shows when the list is empty.
                menuRecent.Items.Add(new MenuItem { Header = "(无)", IsEnabled = false });
            }
        }
        #endregion
        #endregion

        #region 波形处理
        private void DealWave(WaveDeal deal)
        {
            // The operation is set before the flag, so it is already in place when BWaveDeal is
            // acted on.
            myMainView.curveStaff.EWaveDeal = deal;
            myMainView.curveStaff.BWaveDeal = true;
        }

        /// <summary>
        /// Reloads the open file from disk, dropping every change since it was last saved.
        /// </summary>
        private void RecoverFileCmd()
        {
            // Uses LoadFile rather than OpenFile: the changes are meant to be dropped, so no save
            // is offered.
            if (LoadFile(App.FileProject.OpenFile))
            {
                App.MGDWaveParaMsg.BIsDeal = false;
                RefreshView();
            }
        }

        private void WaveCopyCmd()
        {
            App.MGDWaveParaMsg.WaveCopy(App.MGDWaveParaMsg.Int32CurrentSelectWave);
            UpdateStatusInfo("已复制波形", 0);
        }

        /// <summary>
        /// Steps the stretch level (the average wave's own level when wave 0 is selected) within
        /// 1..INt32ExtendIndexMax, then stretches or compresses the main view and the view shown;
        /// a single-wave or analysis view takes the main view's width when switched to.
        /// </summary>
        private void ExtendOrCompress(bool bExtend)
        {
            SystemSetData sys = App.MGDSystemSetData;
            // The average wave has its own stretch level, and the channels share INt32ExtendIndex.
            bool bAverage = App.MGDWaveParaMsg.Int32CurrentSelectWave == 0;
            int index = (bAverage ? sys.Int32AvgWaveExtendIndex : sys.INt32ExtendIndex) + (bExtend ? 1 : -1);
            // For example, level 3 with a maximum of 5 becomes 4 on extend. At 5, extend gives 6,
            // which is out of range, so neither the stored level nor any view changes.
            if (index < 1 || index > sys.INt32ExtendIndexMax)
            {
                return;
            }
            if (bAverage)
            {
                sys.Int32AvgWaveExtendIndex = index;
            }
            else
            {
                sys.INt32ExtendIndex = index;
            }
            CurveStaff staff = myMainView.curveStaff;
            if (bExtend)
            {
                // The main view is always told, so it stays in step while another view is shown.
                staff.mainDisplayView.IsExtend = true;
            }
            else
            {
                staff.mainDisplayView.IsCompress = true;
            }
            if (staff.EDisplayView == DisplayView.SingleWave)
            {
                if (bExtend)
                {
                    staff.singleWaveDisplayView.IsExtend = true;
                }
                else
                {
                    staff.singleWaveDisplayView.IsCompress = true;
                }
            }
            else if (staff.EDisplayView == DisplayView.Analyse)
            {
                if (bExtend)
                {
                    staff.AnalyseDisplayView.IsExtend = true;
                }
                else
                {
                    staff.AnalyseDisplayView.IsCompress = true;
                }
            }
        }

        /// <summary>
        /// 截取区间: the export window becomes the part of the current view now on screen.
        /// </summary>
        private void SetIntervalPointCmd()
        {
            CurveStaff staff = myMainView.curveStaff;
            ScrollViewer viewer;
            FrameworkElement content;
            switch (staff.EDisplayView)
            {
                case DisplayView.SingleWave:
                    viewer = staff.singleWaveDisplayView.SV;
                    content = staff.singleWaveDisplayView.SingleMGDCurve;
                    break;
                case DisplayView.Analyse:
                    viewer = staff.AnalyseDisplayView.SV1;
                    content = staff.AnalyseDisplayView.MGDCurveAnalyse;
                    break;
                default:
                    // In the main view the average has its own viewer and curve; any channel is
                    // measured on scrollViewer and MGDCurve1.
                    bool bAverage = App.MGDWaveParaMsg.Int32CurrentSelectWave == 0;
                    viewer = bAverage ? staff.mainDisplayView.scrollViewer0 : staff.mainDisplayView.scrollViewer;
                    content = bAverage ? staff.mainDisplayView.MGDCurve0 : staff.mainDisplayView.MGDCurve1;
                    break;
            }
            // Passes the curve's full width, the visible width and the scroll offset, each
            // truncated to whole pixels.
            App.MGDWaveParaMsg.SetIntervalPoint((int)content.ActualWidth, (int)viewer.ActualWidth, (int)viewer.HorizontalOffset);
            UpdateStatusInfo("已截取当前显示的区间", 0);
        }

        private void SetZoomRate(int zoomRate)
        {
            MGDWavePara para = App.MGDWaveParaMsg;
            // The zoom level is kept per wave and is written only when the list has its 16 slots;
            // the menu check changes either way.
            if (para.ZoomRateList.Count == 16)
            {
                para.ZoomRateList[para.Int32CurrentSelectWave] = zoomRate;
            }
            SetZoomRateChecked(zoomRate);
            myMainView.curveStaff.RefreshCurrentDisplayView();
        }

        private void SetFillMode(FillMode fillMode)
        {
            // The fill mode is one value for the whole file, not one per wave.
            App.MGDWaveParaMsg.EFillMode = fillMode;
            SetFillModeChecked(fillMode);
            myMainView.curveStaff.RefreshCurrentDisplayView();
        }

        private void SetFillModeChecked(FillMode fillMode)
        {
            fillForward.IsChecked = fillMode == FillMode.Forwardfill;
            fillBack.IsChecked = fillMode == FillMode.Backfill;
            fillTwoWay.IsChecked = fillMode == FillMode.TwoWayfill;
            fillNo.IsChecked = fillMode == FillMode.Nofill;
        }

        /// <summary>
        /// The axis of every wave (the average and each channel).
        /// </summary>
        private void SetLookMode(LookMode lookMode)
        {
            MGDWavePara para = App.MGDWaveParaMsg;
            // The bound <= covers the average plus every channel, and unused slots keep their
            // axis.
            for (int chn = 0; chn <= para.WaveChnNumber; chn++)
            {
                para.ELookMode[chn] = lookMode;
            }
            SetLookModeChecked(lookMode);
            myMainView.curveStaff.RefreshCurrentDisplayView();
        }

        private void SetLookModeChecked(LookMode lookMode)
        {
            lookTime.IsChecked = lookMode == LookMode.Time;
            lookLength.IsChecked = lookMode == LookMode.Length;
        }

        private void DigitalFilteringCmd()
        {
            ProjectMessagePara msg = App.MGDWaveParaMsg.CProjectMessagePara;
            DigitalFilteringDialog dlg = new DigitalFilteringDialog { Owner = this };
            // The dialog starts from the panel's current filters. Cancel leaves both the filters
            // and the waves untouched.
            dlg.SetValue(msg.I32LowPassFilter, msg.I32HighPassFilter);
            dlg.ShowDialog();
            if (!dlg.BIsCancel)
            {
                // The new values are in the panel record before the filtering is queued.
                msg.I32LowPassFilter = dlg.Int32Low;
                msg.I32HighPassFilter = dlg.Int32High;
                DealWave(WaveDeal.DigitalFiltering);
            }
        }

        private void ExponentialAmplificationCmd()
        {
            ProjectMessagePara msg = App.MGDWaveParaMsg.CProjectMessagePara;
            ExponentDialog dlg = new ExponentDialog { Owner = this };
            // The dialog starts from the current gain. Cancel changes nothing and queues nothing.
            dlg.SetValue(msg.ExponentialAmplification);
            dlg.ShowDialog();
            if (!dlg.BIsCancel)
            {
                msg.ExponentialAmplification = dlg.Int32Expondent;
                DealWave(WaveDeal.ExponentialAmplification);
            }
        }

        /// <summary>
        /// Turns on or off choosing the rotation position: while on, a click on the wave records it.
        /// </summary>
        private void WaveRotationPositionCmd()
        {
            int chn = App.MGDWaveParaMsg.Int32CurrentSelectWave;
            App.MGDWaveParaMsg.WaveRotationPosition(chn);
            // The check follows the flag as it stands after the toggle, not the previous menu
            // state.
            menuRotationPosition.IsChecked = App.MGDWaveParaMsg.BIsWaveRoPosition[chn];
            UpdateStatusInfo(menuRotationPosition.IsChecked ? "请在波形上单击选择旋转位置" : string.Empty, 0);
        }

        private void WaveRotationCmd(WaveDeal deal)
        {
            // Rotation needs a chosen position. While the selected wave's position is unset, a
            // message is shown and nothing is queued.
            if (App.MGDWaveParaMsg.WaveRoaPosition[App.MGDWaveParaMsg.Int32CurrentSelectWave] == MGDWavePara.RoaPositionUnset)
            {
                MessageBox.Show(this, "请先选择波形旋转位置", "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            DealWave(deal);
        }

        private void WaveLetCmd(int type)
        {
            WaveLetAnalysisWindow dlg = new WaveLetAnalysisWindow(App.MGDWaveParaMsg, App.MGDWaveParaMsg.Int32CurrentSelectWave, type) { Owner = this };
            dlg.ShowDialog();
            // The dialog works on the record directly; the views redraw only when it was not
            // cancelled.
            if (!dlg.BIsCancel)
            {
                myMainView.curveStaff.RefreshDealtWave();
            }
        }

        private void SetAverageWaveCmd()
        {
            SetAverageWave dlg = new SetAverageWave { Owner = this };
            // The dialog enables choices for the file's channels only.
            dlg.SetEnable(App.MGDWaveParaMsg.WaveChnNumber);
            dlg.ShowDialog();
            if (!dlg.BIsCancel)
            {
                DealWave(WaveDeal.AverageWave);
            }
        }
        #endregion

        #region 分析
        /// <summary>
        /// Toggles between solving the wave speed from the measured length and the reverse.
        /// </summary>
        private void AutoAsureCalCmd()
        {
            App.MGDWaveParaMsg.BIsSureGanLength = !App.MGDWaveParaMsg.BIsSureGanLength;
            // Reports the new mode in status pane 1.
            AdjustGanLenthWaveSpeed(1);
        }

        /// <summary>
        /// The compaction method (Int32DegreeCompactionCal, kept in MGDPrintStyleJson.ini).
        /// </summary>
        private void SetCalModeCmd()
        {
            DegreeCompactionCal dlg = new DegreeCompactionCal { Owner = this };
            dlg.SetSelectData(App.MGDWaveParaMsg.Int32DegreeCompactionCal);
            dlg.ShowDialog();
            // Cancel, or choosing the same method again, changes nothing and writes nothing.
            if (dlg.IsCancel || dlg.SetSelect == App.MGDWaveParaMsg.Int32DegreeCompactionCal)
            {
                return;
            }
            App.MGDWaveParaMsg.Int32DegreeCompactionCal = dlg.SetSelect;
            App.MGDPrintStyleJsonIniF.WriteMGDJsonIni();
            // The ini is written even with no file open; the compaction and quality results are
            // recomputed only for an open file.
            if (App.AppFile.IsOpen)
            {
                App.MGDWaveParaMsg.CalMiShiDu();
                App.MGDWaveParaMsg.UpdateQualityJudege();
                myMainView.curveStaff.RefreshCurrentDisplayView();
            }
        }

        /// <summary>
        /// The same as the fixed-parameter button of MeaageControl.
        /// </summary>
        private void FixArgsAnalysisCmd()
        {
            MeaageControl messageControl = myMainView.messageControl;
            // On the report page nothing changes except that the toggles are put back in step.
            if (!App.MGDWaveParaMsg.IsReportMode)
            {
                // Turning the mode on needs the dialog's OK; turning it off needs no dialog.
                if (App.MGDWaveParaMsg.BIsFixArgsAnalysis == false)
                {
                    FixArgAnalyseDialog dlg = new FixArgAnalyseDialog { Owner = this };
                    dlg.ShowDialog();
                    if (dlg.IsOkOrNot)
                    {
                        messageControl.SetFixAnanlyseState(true);
                        messageControl.SetfixArgsButtonContent("取消固定");
                        App.MGDWaveParaMsg.BIsFixArgsAnalysis = true;
                    }
                }
                else
                {
                    messageControl.SetFixAnanlyseState(false);
                    messageControl.SetfixArgsButtonContent("固定参数");
                    App.MGDWaveParaMsg.BIsFixArgsAnalysis = false;
                }
            }
            // Also puts the toolbar toggle back after a cancelled dialog.
            SetFixChecked(App.MGDWaveParaMsg.BIsFixArgsAnalysis);
        }

        private void ShowView(DisplayView view)
        {
            CurveStaff staff = myMainView.curveStaff;
            staff.EDisplayView = view;
            staff.UpdataCurrentDisplayView = true;
            MainView.IsChecked = view == DisplayView.Main;
            SingleWaveView.IsChecked = view == DisplayView.SingleWave;
            // The spectrum item is checked for every analysis type except Phase, EnergyMap
            // included.
            SpectrumView.IsChecked = view == DisplayView.Analyse && App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Phase;
            PhaseView.IsChecked = view == DisplayView.Analyse && App.MGDWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Phase;
        }

        private void ShowAnalyse(AnalyseWaveType type)
        {
            App.MGDWaveParaMsg.EAnalyseWaveType = type;
            ShowView(DisplayView.Analyse);
        }

        /// <summary>
        /// The segment count (GapIndex) is asked first; the dialog sets it.
        /// </summary>
        private void ReflectionExtractionCmd()
        {
            SetRefinementIndexDialog dlg = new SetRefinementIndexDialog { Owner = this };
            // The dialog opens with the current value, and the view is shown whether or not the
            // dialog was confirmed.
            dlg.SetValue(App.MGDWaveParaMsg.GapIndex);
            dlg.ShowDialog();
            ShowAnalyse(AnalyseWaveType.ReflectionExtraction);
        }

        private void NumericalSimulationCmd()
        {
            new SetNuSimulationDialog { Owner = this }.ShowDialog();
            // The view is shown after the dialog closes, however it was closed.
            ShowAnalyse(AnalyseWaveType.NumericalSimulation);
        }

        /// <summary>
        /// Drops the last defect marked, or all of them, and recomputes the judgement as
        /// MGDCurve.Defect_Click does after adding one.
        /// </summary>
        private void RevokeDefect(bool bAll)
        {
            MGDWavePara para = App.MGDWaveParaMsg;
            if (bAll)
            {
                para.STDefectDefine.ClearDefect();
            }
            else
            {
                // HasDefect guards this command, so the count is at least 1 here and never goes
                // below 0.
                para.STDefectDefine.DefectNumber -= 1;
            }
            // The complete state, the compaction and the quality are recomputed in that order.
            para.UpdateCompleteState();
            para.CalMiShiDu();
            para.UpdateQualityJudege();
            para.BIsDeal = true;
            myMainView.curveStaff.RefreshCurrentDisplayView();
        }
        #endregion

        #region 界面
        private void MainPanelCmd()
        {
            Xceed.Wpf.AvalonDock.Layout.LayoutAnchorable panel = myMainView.left1;
            // Toggles the docked left pane, then checks the menu item to match its new visibility.
            if (panel.IsVisible)
            {
                panel.Hide();
            }
            else
            {
                panel.Show();
            }
            menuMainPanel.IsChecked = panel.IsVisible;
        }

        /// <summary>
        /// MainView.MainViewSizeChange reads menuToolBar and menuStatusBar to size the left pane.
        /// </summary>
        private void ShowBar(MenuItem menuItem, FrameworkElement bar)
        {
            // The check is flipped first, and the bar's visibility follows it.
            menuItem.IsChecked = !menuItem.IsChecked;
            bar.Visibility = menuItem.IsChecked ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SystemSet_Click(object sender, RoutedEventArgs e)
        {
            new SystemSet { Owner = this }.ShowDialog();
            // A redraw only matters while a file is open.
            if (App.AppFile.IsOpen)
            {
                myMainView.curveStaff.RefreshCurrentDisplayView();
            }
        }

        private void DisplaySetting_Click(object sender, RoutedEventArgs e)
        {
            if (new DisplaySettingWindow(this).ShowDialog() == true && App.AppFile.IsOpen)
            {
                myMainView.curveStaff.RefreshCurrentDisplayView();
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled only when the save prompt is cancelled; No closes without
            // saving.
            e.Cancel = !ConfirmSaveChanges();
        }
        #endregion

        #region 报告
        private void SetReportMode(bool bReport)
        {
            // The main and report pages are never shown together.
            myMainView.MainMode.Visibility = bReport ? Visibility.Collapsed : Visibility.Visible;
            myMainView.MainCurveStaff.Visibility = bReport ? Visibility.Collapsed : Visibility.Visible;
            myMainView.ReportMode.Visibility = bReport ? Visibility.Visible : Visibility.Collapsed;
            myMainView.ExportCurveStaff.Visibility = bReport ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The report page lists the analysed files of the open folder as saved, so unsaved changes
        /// are offered for saving first.
        /// </summary>
        private void EnterReport(EReportType reportType)
        {
            if (!ConfirmSaveChanges())
            {
                return;
            }
            // The window define is switched first, which turns the report commands on and the file
            // commands off.
            App.MGDCurrentEReportType = reportType;
            App.MGDCurrentEWindowDefine = EWindowDefine.Export;
            App.MGDWaveParaMsg.IsReportMode = true;
            CustomWait.Start();
            // SetValue reads the folder's analysed files, and SetLDataNode builds LDataNode, which
            // RefreshNode then shows.
            App.MGDExportDataMng.SetValue();
            App.MGDExportDataMng.SetLDataNode();
            CustomWait.Stop();
            myMainView.ExportRight.RefreshNode(App.MGDExportDataMng.LDataNode);
            myMainView.ExportRight.UpdateReportMessage();
            myMainView.exportReportLeft.UpdateStandradSelectMessage();
            SetReportMode(true);
            if (!_bReportColumnsSized)
            {
                // The report list sizes its columns when it is loaded, but it was loaded collapsed,
                // 0 wide. It is sized again once it is first shown.
                _bReportColumnsSized = true;
                // UpdateLayout gives the now-visible list its real width before Loaded is raised
                // again by hand.
                myMainView.UpdateLayout();
                myMainView.ExportRight.gDagaGrid.RaiseEvent(new RoutedEventArgs(FrameworkElement.LoadedEvent));
            }
        }

        private void ExitReport()
        {
            // Undoes EnterReport; RefreshView then puts the menus back in step with the open file.
            App.MGDCurrentEWindowDefine = EWindowDefine.Main;
            App.MGDCurrentEReportType = EReportType.NoReprot;
            App.MGDWaveParaMsg.IsReportMode = false;
            SetReportMode(false);
            RefreshView();
        }

        /// <summary>
        /// transFromImage 0 writes a Word document, 1 EMF and 2 BMP pages.
        /// </summary>
        private void ExportReport(int transFromImage, string title)
        {
            CMyWord word = new CMyWord();
            // The report is generated only when DoExportReport returns true.
            if (word.DoExportReport(title, transFromImage))
            {
                CustomWait.Start();
                word.GengrateMGDReport(App.MGDPrintSetInfo, App.MGDExportDataMng, transFromImage);
                CustomWait.Stop();
            }
        }

        private void PrintPreViewCmd()
        {
            PrintPreviewWindow preview = new PrintPreviewWindow { Owner = this };
            preview.PreView();
            preview.Show();
        }

        /// <summary>
        /// Prints the report (its XPS form, as the preview shows it) on the printer chosen with
        /// SetPrintMachine, else the default printer.
        /// </summary>
        private void PrintExportCmd()
        {
            // The report is rendered as XPS into memory.
            MemoryStream ms = new MemoryStream();
            CustomWait.Start();
            new CMyWord().GengrageMGDXps(ref ms, App.MGDPrintSetInfo, App.MGDExportDataMng);
            CustomWait.Stop();
            // Rewound so the package is read from the start.
            ms.Position = 0;
            Uri packageUri = new Uri("memorystream://PrintExport.xps");
            using (Package package = Package.Open(ms, FileMode.Open, FileAccess.Read))
            {
                // PackageStore maps the URI to the package so XpsDocument can resolve it. A
                // leftover registration from an earlier print is removed first, because AddPackage
                // refuses a URI that is already registered, and the entry is removed again after
                // printing.
                PackageStore.RemovePackage(packageUri);
                PackageStore.AddPackage(packageUri, package);
                XpsDocument doc = new XpsDocument(package, CompressionOption.SuperFast, packageUri.AbsoluteUri);
                // Prints on the printer chosen in _printDialog, with the program name as the job
                // description.
                _printDialog.PrintDocument(doc.GetFixedDocumentSequence().DocumentPaginator, myAppVersionInfo.AppName);
                doc.Close();
                PackageStore.RemovePackage(packageUri);
            }
        }
        #endregion
    }
}
