/*
 * Asks for a gap value between 1 and 50. On OK, a changed value is stored in
 * App.MGDWaveParaMsg.GapIndex and its IsGapIndexChange flag is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// SetRefinementIndexDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SetRefinementIndexDialog : Window
    {
        //锚杆分段数
        private int _int32RefinementIndex = 8;

        public SetRefinementIndexDialog()
        {

            InitializeComponent();

        }

        public int Int32RefinementIndex
        {
            get { return _int32RefinementIndex; }
            set { _int32RefinementIndex = value; }
        }

        /// <summary>
        /// 设置加厚点
        /// </summary>
        /// <param name="data"></param>
        public void SetValue(int data)
        {
            // Fills both the text box and the field; OK_Click reads only the text box and writes
            // to App.MGDWaveParaMsg, not to this field.
            this.GanpTb.Text = data.ToString();
            _int32RefinementIndex = data;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            MainWindow aWndMain = Application.Current.MainWindow as MainWindow;
            try
            {
                int value = Convert.ToInt32(this.GanpTb.Text);
                // Out-of-range values show the 1-to-50 message and leave the dialog open.
                if (value < 1 || value > 50)
                {
                    String str = "请输入1到50之间的数";
                    System.Windows.MessageBox.Show(aWndMain, str, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    // The dialog closes only when the value differs from the current GapIndex; an
                    // equal value changes nothing and the dialog stays open.
                    if (value != App.MGDWaveParaMsg.GapIndex)
                    {
                        App.MGDWaveParaMsg.IsGapIndexChange = true;
                        App.MGDWaveParaMsg.GapIndex = value;

                        this.Close();
                    }
                }
            }
            catch (System.FormatException)
            {
                String str = "输入格式错误！";
                System.Windows.MessageBox.Show(aWndMain, str, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (System.OverflowException)
            {
                // Text beyond the int range throws OverflowException and gets the same range
                // message.
                String str = "请输入1到50之间的数";
                System.Windows.MessageBox.Show(aWndMain, str, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
