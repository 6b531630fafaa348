/*
 * Modal input for a low and a high filter value: SetValue fills the two text boxes and remembers
 * the values, OK_Click accepts them only if both parse as integers from 0 to 50000, and BIsCancel
 * tells the caller afterwards whether new values were accepted.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// DigitalFilteringDialog.xaml 的交互逻辑
    /// </summary>
    public partial class DigitalFilteringDialog : Window
    {
        /// <summary>
        /// 是否取消标记
        /// </summary>
        bool m_bIsCancel = true;

        public DigitalFilteringDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts true and is cleared only by a successful OK, so closing the window by any other
        /// means still reads as cancelled.
        /// </summary>
        public bool BIsCancel
        {
            get
            {
                return m_bIsCancel;
            }
            set
            {
                m_bIsCancel = value;
            }
        }
        public int Int32Low { get; set; }
        public int Int32High { get; set; }

        /// <summary>
        /// The stored values are what OK_Click puts back into the boxes when input is rejected, so
        /// call this before showing the dialog.
        /// </summary>
        public void SetValue(int low, int high)
        {
            LowFilter.Text = low.ToString();
            HighFilter.Text = high.ToString();
            Int32Low = low;
            Int32High = high;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            bool flag1 = false;
            bool flag2 = false;
            int tempLow = 0;
            int tempHigh = 0;

            // Both boxes follow the same rule: a parse failure or a value outside 0 to 50000
            // inclusive marks the input bad, so "60000" or "12a" in either box rejects both.
            try
            {
                tempLow = Convert.ToInt32(LowFilter.Text);
                if (tempLow < 0 || tempLow > 50000)
                {
                    flag2 = true;
                }
            }
            catch (FormatException)
            {
                flag2 = true;
            }
            catch (OverflowException)
            {
                flag2 = true;
            }

            try
            {
                tempHigh = Convert.ToInt32(HighFilter.Text);
                if (tempHigh < 0 || tempHigh > 50000)
                {
                    flag2 = true;
                }
            }
            catch (FormatException)
            {
                flag1 = true;
            }
            catch (OverflowException)
            {
                flag1 = true;
            }

            // On bad input the boxes are reset to the last accepted values and the dialog stays
            // open, with Int32Low and Int32High left unchanged.
            if (flag2 | flag1)
            {
                MainWindow win = System.Windows.Application.Current.MainWindow as MainWindow;
                string str = "输入\"滤波\"数据错误，请输入0~50000之间的整数";
                MessageBox.Show(win, str, null, MessageBoxButton.OK, MessageBoxImage.Hand);

                LowFilter.Text = Int32Low.ToString();
                HighFilter.Text = Int32High.ToString();

                return;
            }

            Int32Low = tempLow;
            Int32High = tempHigh;

            m_bIsCancel = false;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            m_bIsCancel = true;
            this.Close();
        }
    }
}
