/*
 * Lets the user pick one defect type and one severity from radio buttons, and hands the choice
 * back through public properties. The caller reads BIsCancel after the window closes. Only an OK
 * click that App.MGDWaveParaMsg.CanDeleteAnalyseMessage() allows clears the flag and copies the
 * checked buttons into EDefectType and EDefectSeverity.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// DefectDialog.xaml 的交互逻辑
    /// </summary>
    public partial class DefectDialog : Window
    {
        public DefectDialog()
        {            
            this.InitializeComponent();
        }

        /// <summary>
        /// Starts true, so closing the window any way other than an allowed OK leaves the result
        /// marked as cancelled.
        /// </summary>
        private bool isCancel = true;
        public DefectType EDefectType { set; get; }
        public DefectSeverity EDefectSeverity { set; get; }

        public bool BIsCancel
        {
            get { return isCancel; } set { isCancel = value; }
        }

        private void Cancel_Clik(object sender, RoutedEventArgs e)
        {
            this.isCancel = true;
            this.Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // When this check fails the dialog still closes, but isCancel and both enum properties
            // keep their previous values.
            if(App.MGDWaveParaMsg.CanDeleteAnalyseMessage())
            {
                this.isCancel = false;

                // Each test stands alone: if no button in a group is checked, the property keeps
                // its earlier value, and if several were checked the later test would win.
                if(this.Rb1.IsChecked == true )
                {
                    this.EDefectType = DefectType.NotDense ;
                }
                if (this.Rb2.IsChecked == true)
                {
                    this.EDefectType = DefectType.EmpytPule;
                }
                if (this.Rb3.IsChecked == true)
                {
                    this.EDefectType = DefectType.Seam  ;
                }
                if (this.Rb4.IsChecked == true)
                {
                    this.EDefectSeverity = DefectSeverity.Slight ;
                }
                if (this.Rb5.IsChecked == true)
                {
                    this.EDefectSeverity = DefectSeverity.MoreSerious  ;
                }
                if (this.Rb6.IsChecked == true)
                {
                    this.EDefectSeverity = DefectSeverity.Serious;
                }
                if (this.Rb7.IsChecked == true)
                {
                    this.EDefectSeverity = DefectSeverity.VerySeious  ;
                }
            }
            
            this.Close();
        }
    }
}
