using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// Holds the main (all channels), single-wave and analysis views of the open file and runs the
    /// wave processing on the selected channel.
    /// </summary>
    public partial class CurveStaff : UserControl
    {
        private DisplayView _eDisplayView = DisplayView.Main;
        private bool _bUpdataCurrentDisplayView = false;
        private bool _bWaveDeal = false;

        public CurveStaff()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view shown. Setting it shows that view and collapses the other two; callers then set
        /// UpdataCurrentDisplayView to lay it out and draw it.
        /// </summary>
        public DisplayView EDisplayView
        {
            get { return _eDisplayView; }
            set
            {
                _eDisplayView = value;
                mainDisplayView.Visibility = value == DisplayView.Main ? Visibility.Visible : Visibility.Collapsed;
                singleWaveDisplayView.Visibility = value == DisplayView.SingleWave ? Visibility.Visible : Visibility.Collapsed;
                AnalyseDisplayView.Visibility = value == DisplayView.Analyse ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// One-shot trigger: true gives the current view the main view's stretch width and redraws
        /// it, then the flag is false again.
        /// </summary>
        public bool UpdataCurrentDisplayView
        {
            get { return _bUpdataCurrentDisplayView; }
            set
            {
                _bUpdataCurrentDisplayView = value;
                if (value)
                {
                    if (_eDisplayView == DisplayView.SingleWave)
                    {
                        singleWaveDisplayView.SwitchToSingleView();
                    }
                    else if (_eDisplayView == DisplayView.Analyse)
                    {
                        AnalyseDisplayView.SwitchToAnalyseView();
                    }
                    RefreshCurrentDisplayView();
                    _bUpdataCurrentDisplayView = false;
                }
            }
        }

        /// <summary>
        /// Redraws the view shown. The analysis view draws stored results, so the selected analysis
        /// is computed first.
        /// </summary>
        public void RefreshCurrentDisplayView()
        {
            switch (_eDisplayView)
            {
                case DisplayView.Main:
                    mainDisplayView.IsRefreshMainView = true;
                    break;
                case DisplayView.SingleWave:
                    singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    break;
                case DisplayView.Analyse:
                    CalAnalyseData();
                    AnalyseDisplayView.IsRefreshAnalyseView = true;
                    break;
            }
        }

        /// <summary>
        /// Computes the data of App.MGDWaveParaMsg.EAnalyseWaveType that MGDAnalyCurve draws. The
        /// energy map has no data of its own.
        /// </summary>
        private void CalAnalyseData()
        {
            MGDWavePara para = App.MGDWaveParaMsg;
            if (!App.AppFile.IsOpen || para.WaveChnNumber <= 0)
            {
                return;
            }
            switch (para.EAnalyseWaveType)
            {
                case AnalyseWaveType.Spectrum:
                    para.CalSpectrumData();
                    break;
                case AnalyseWaveType.Phase:
                    para.CalPhaseData();
                    break;
                case AnalyseWaveType.ReflectionExtraction:
                    para.CalReflectionExtraction();
                    break;
                case AnalyseWaveType.NumericalSimulation:
                    para.CalNumericalSimulation();
                    break;
                case AnalyseWaveType.TimeFrequencyAnalysis:
                    para.CalTimeFrequencyAnalyse();
                    break;
            }
        }

        /// <summary>
        /// A click on a curve that is not selected (MGDCurve): it becomes the current channel, is
        /// highlighted, the parameter panel shows its own lengths, speeds, filters and gain, and
        /// the amplification menu its zoom level (1..8).
        /// </summary>
        public void WaveSelectDeal(int chn, int zoomRate)
        {
            MGDWavePara para = App.MGDWaveParaMsg;
            para.Int32CurrentSelectWave = chn;
            mainDisplayView.ControlSelectMGDCurve(chn);
            // BIsSwitchChn keeps these assignments from counting as edits of the file.
            ProjectMessagePara msg = para.CProjectMessagePara;
            ProjectMessagePara wave = para.LCWaveMessage[chn];
            para.BIsSwitchChn = true;
            msg.FPresetLength = wave.m_FPresetLength;
            msg.FMeasureLength = wave.m_FMeasureLength;
            msg.FExposedLength = wave.m_FExposedLength;
            msg.I32GanTiWaveSpeed = wave.m_I32GanTiWaveSpeed;
            msg.I32GanXiWaveSpeed = wave.m_I32GanXiWaveSpeed;
            msg.I32HighPassFilter = wave.m_I32HighPassFilter;
            msg.I32LowPassFilter = wave.m_I32LowPassFilter;
            msg.ExponentialAmplification = wave.m_ExponentialAmplification;
            para.BIsSwitchChn = false;
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            if (mainWindow != null)
            {
                mainWindow.SetZoomRateChecked(zoomRate);
            }
        }

        /// <summary>
        /// The processing that BWaveDeal runs on the current channel.
        /// </summary>
        public WaveDeal EWaveDeal { get; set; }

        /// <summary>
        /// One-shot trigger: true runs EWaveDeal on App.MGDWaveParaMsg.Int32CurrentSelectWave and
        /// redraws (RefreshDealtWave), then the flag is false again.
        /// </summary>
        public bool BWaveDeal
        {
            get { return _bWaveDeal; }
            set
            {
                _bWaveDeal = value;
                if (value)
                {
                    if (App.AppFile.IsOpen && DealWave(EWaveDeal, App.MGDWaveParaMsg.Int32CurrentSelectWave))
                    {
                        RefreshDealtWave();
                    }
                    _bWaveDeal = false;
                }
            }
        }

        /// <summary>
        /// After a wave was processed: marks the file changed and redraws the wave views. The
        /// analysis view is recomputed when shown, otherwise when it is next switched to.
        /// </summary>
        public void RefreshDealtWave()
        {
            App.MGDWaveParaMsg.BIsDeal = true;
            mainDisplayView.IsRefreshMainView = true;
            singleWaveDisplayView.IsRefreshSingleWaveView = true;
            if (_eDisplayView == DisplayView.Analyse)
            {
                RefreshCurrentDisplayView();
            }
        }

        /// <summary>
        /// False when the processing could not be applied (nothing to paste, no rotation position,
        /// no further integral or differential), so nothing needs redrawing.
        /// </summary>
        private bool DealWave(WaveDeal deal, int chn)
        {
            MGDWavePara para = App.MGDWaveParaMsg;
            switch (deal)
            {
                case WaveDeal.DigitalFiltering:
                    para.DigitalFiltering(chn);
                    return true;
                case WaveDeal.ExponentialAmplification:
                    para.ExponentialAmplification(chn);
                    return true;
                case WaveDeal.Integral:
                    return para.Integral(chn);
                case WaveDeal.Differential:
                    return para.Differential(chn);
                case WaveDeal.WaveMoveLeft:
                    para.WaveMoveLeft(chn);
                    return true;
                case WaveDeal.WaveMoveRight:
                    para.WaveMoveRight(chn);
                    return true;
                case WaveDeal.WaveMoveUp:
                    para.WaveMoveUp(chn);
                    return true;
                case WaveDeal.WaveMoveDown:
                    para.WaveMoveDown(chn);
                    return true;
                case WaveDeal.WaveMoveReverse:
                    para.WaveMoveReverse(chn);
                    return true;
                case WaveDeal.AutoReverse:
                    return para.AutoReverse(chn);
                case WaveDeal.WaveRotationUp:
                    return para.WaveRotation(chn, 1);
                case WaveDeal.WaveRotationDown:
                    return para.WaveRotation(chn, -1);
                case WaveDeal.WavePaste:
                    if (!para.WavePaste(chn))
                    {
                        return false;
                    }
                    break;
                case WaveDeal.RecoverChn:
                    para.RecoverChn(chn);
                    break;
                case WaveDeal.RecoverAllChn:
                    para.RecoverAllChn();
                    break;
                case WaveDeal.AverageWave:
                    para.CalAverageWave();
                    return true;
                default:
                    return false;
            }
            // These three cleared the channel's gain. The panel takes it, so Apply can't bring back
            // the old one.
            para.CProjectMessagePara.ExponentialAmplification = para.LCWaveMessage[para.Int32CurrentSelectWave].m_ExponentialAmplification;
            return true;
        }
    }
}
