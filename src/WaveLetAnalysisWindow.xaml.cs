/*
 * A dialog for denoising one channel of an MGDWavePara, by wavelet or by Hilbert. The type passed
 * to the constructor picks the mode, and the constructor fills in a threshold of 10 and a rank of
 * 3. When the window loads it draws the channel as stored. Preview checks the input and draws the
 * array that WaveLetPreview returns. OK checks the same input, calls HilbertDenoising or
 * WaveLetDeal on the shared MGDWavePara, clears BIsCancel and closes the window.
 */
using System;
using System.Windows;

namespace OBROVIA
{
    /// <summary>
    /// Shows a channel denoised by wavelet (MGDWavePara.WaveLetDealWavelet) or Hilbert
    /// (WaveLetDealHilbert) with the entered threshold and rank; OK applies it to the channel.
    /// </summary>
    public partial class WaveLetAnalysisWindow : Window
    {
        private MGDWavePara _para;
        private int _chn;
        private int _type;

        public WaveLetAnalysisWindow(MGDWavePara para, int chn, int type)
        {
            InitializeComponent();
            _para = para;
            _chn = chn;
            _type = type;
            // In Hilbert mode only the title and the rank label change. The rank box still
            // supplies the third argument, which goes to HilbertDenoising.
            if (type == MGDWavePara.WaveLetDealHilbert)
            {
                Title = "希尔伯特降噪";
                RankName.Text = "平滑点数";
            }
            ValveTB.Text = "10";
            RankTB.Text = "3";
            WaveletCurve.INT32CurveIndex = chn;
            // The first drawing is put off until Loaded and shows the channel's LFMGDDrawData
            // entry.
            Loaded += (s, e) => ShowWave(para.LFMGDDrawData[chn]);
        }

        /// <summary>False after OK (the channel was processed), true otherwise.</summary>
        public bool BIsCancel { get; set; } = true;

        private void ShowWave(float[] wave)
        {
            // Every drawing, original or preview, reuses the channel's LInt32GanTou,
            // LInt32GanTail, LInt32GanFree and LInt32IntegralIndex entries, along with the project
            // sample interval and WaveDataNumber.
            WaveletCurve.SetValue(wave, _para.LInt32GanTou[_chn], _para.LInt32GanTail[_chn], _para.LInt32GanFree[_chn],
                _para.CProjectMessagePara.FSampleInterval, _para.WaveDataNumber, _para.LInt32IntegralIndex[_chn]);
        }

        /// <summary>Threshold 0..100 %, rank 0..10; a message and false otherwise.</summary>
        private bool ReadInput(out int valve, out int rank)
        {
            // The non-short-circuit & runs both TryParse calls, so both out parameters are
            // assigned on every path. For example, "abc" and "3" give ok = false, which leads to
            // the message.
            bool ok = int.TryParse(ValveTB.Text, out valve) & int.TryParse(RankTB.Text, out rank);
            // Both bounds are inclusive: a threshold of 100 passes, 101 fails.
            if (ok && valve >= 0 && valve <= 100 && rank >= 0 && rank <= 10)
            {
                return true;
            }
            MessageBox.Show(this, "输入数据错误，阈值请输入0~100之间的整数，层数请输入0~10之间的整数", null, MessageBoxButton.OK, MessageBoxImage.Hand);
            return false;
        }

        private void Preview_Click(object sender, RoutedEventArgs e)
        {
            int valve, rank;
            if (ReadInput(out valve, out rank))
            {
                ShowWave(_para.WaveLetPreview(_chn, _type, valve, rank));
            }
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            int valve, rank;
            if (!ReadInput(out valve, out rank))
            {
                return;
            }
            // Any type other than WaveLetDealHilbert is handled by WaveLetDeal.
            if (_type == MGDWavePara.WaveLetDealHilbert)
            {
                _para.HilbertDenoising(_chn, valve, rank);
            }
            else
            {
                _para.WaveLetDeal(_chn, valve, rank);
            }
            // Cleared only after the channel has been processed. Closing from the title bar leaves
            // the default of true.
            BIsCancel = false;
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            BIsCancel = true;
            Close();
        }
    }
}
