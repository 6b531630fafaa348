/*
 * Reads eight numeric fields and copies them into one Digitalsimulation instance. It then passes
 * that instance, App.MGDWaveParaMsg and two check-box flags to NumberSimulationCurve.SetValue to
 * draw a simulated curve. OK and Quit only close the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// SetNuSimulationDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SetNuSimulationDialog : Window
    {
        /// <summary>
        /// These defaults are used until a click parses the text boxes; they are then overwritten
        /// field by field.
        /// </summary>
        private float jilifuzhi = 15000;
        private float jiliHz = 50;
        private float zhunixishu = (float)0.3;
        private float QKTanXian = 100;
        /// <summary>
        /// 44 × 100 × 10000 = 44,000,000.
        /// </summary>
        private float UltimateResistance = 44 * (float)(100 * 10000);
        private float MaoGanZImpedance = 3400;
        private float int32MaoGanLength = 10;
        private float fSampleInterval = (float)0.00035;
        /// <summary>
        /// Created once and refilled on every click, so each simulation sees the latest parsed
        /// values.
        /// </summary>
        private Digitalsimulation digitalsimulation = new Digitalsimulation();
        public SetNuSimulationDialog()
        {

            InitializeComponent();

        }

        private void MoniWaveBtn_Click(object sender, RoutedEventArgs e)
        {
            bool Flg = false;
            float up;
            float down;
            up = 100000000;
            down = (float)0.001;

            //数据检查
            try
            {
                // Convert.ToSingle follows the current culture, and an empty or non-numeric box
                // throws FormatException. Fields are assigned in order, so values parsed before a
                // failing box are already replaced.
                jilifuzhi = Convert.ToSingle(this.JiliFuzhiTBox.Text);
                jiliHz = Convert.ToSingle(this.jiliHzTBox.Text);
                zhunixishu = Convert.ToSingle(this.zunixishu.Text);
                QKTanXian = Convert.ToSingle(this.Qktanxian.Text);
                UltimateResistance = Convert.ToSingle(this.RujixianKpa.Text);
                MaoGanZImpedance = Convert.ToSingle(this.MaoGanZZK.Text);
                int32MaoGanLength = Convert.ToSingle(this.MaoGanLength.Text);
                fSampleInterval = Convert.ToSingle(this.SampleInterval.Text);

            }
            catch (FormatException)
            {
                Flg = true; //输入的格式不对
            }

            // On bad input only the error message is shown and no curve is drawn.
            if (Flg)
            {
                MainWindow aWndMain = Application.Current.MainWindow as MainWindow;
                String str = "请输入" + down.ToString() + "-" + up.ToString() + "内的数";
                str = "输入数据错误";
                System.Windows.MessageBox.Show(aWndMain, str, "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            //实例化结构体值
            this.digitalsimulation.m_Fre = jiliHz;
            this.digitalsimulation.m_Ru = UltimateResistance;
            this.digitalsimulation.m_Qk = QKTanXian;
            this.digitalsimulation.m_Len = int32MaoGanLength;
            this.digitalsimulation.m_Js = zhunixishu;
            this.digitalsimulation.m_Interval = fSampleInterval;
            this.digitalsimulation.m_Z = MaoGanZImpedance;
            this.digitalsimulation.m_Amp = jilifuzhi;



            bool bFirstMGDLenghtFlg = false;
            bool bAddMGDLenghtFlg = false;
            // CB1 sets the add flag and CB2 the first flag; SetValue receives them in the order
            // first, then add.
            if( CB1.IsChecked == true)
            {
                bAddMGDLenghtFlg = true;
            }
            if (CB2.IsChecked == true)
            {
                bFirstMGDLenghtFlg = true;
            }
            this.NumberSimulationCurve.SetValue(App.MGDWaveParaMsg, digitalsimulation, bFirstMGDLenghtFlg, bAddMGDLenghtFlg);

        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Quit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }

}
