/*
 * A modal dialog for entering one integer from 0 to 100. The caller seeds it with SetValue, shows
 * it, and after it closes reads BIsCancel and Int32Expondent. OK accepts valid input, stores it,
 * clears BIsCancel and closes. On invalid input it shows an error over the main window, puts the
 * last accepted value back into the text box and stays open. Cancel sets BIsCancel and closes
 * without changing Int32Expondent. Closing the window any other way leaves BIsCancel at whatever
 * it held before, which is false unless set.
 */
using System;

using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// ExponentDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ExponentDialog : Window
    {

        public ExponentDialog()
        {
            InitializeComponent();
        }
        private bool _bisCancel;
        public bool BIsCancel
        {
            get { return _bisCancel; }
            set { _bisCancel = value; }
        }
        public int Int32Expondent
        {
            get;
            set;
        }
        /// <summary>
        /// Updates both the text box and the stored value, so a rejected entry later falls back to
        /// this number.
        /// </summary>
        public void SetValue(int value)
        {
            DataExponentTB.Text = value.ToString();
            Int32Expondent = value;
        }
        /// <summary>
        /// ok按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Ok_Click(object sender, RoutedEventArgs e)
        {
            int exp = 0;
            bool isForamtError = false;
            try
            {
                // Non-numeric text raises FormatException and values outside the int range raise
                // OverflowException; both count as bad input below.
                exp = Convert.ToInt32(DataExponentTB.Text);
                // Both bounds are inclusive, so 0 and 100 pass while -1 or 101 are rejected.
                if (exp < 0 || exp > 100)
                {
                    isForamtError = true;
                }                
            }
            catch (FormatException)
            {
                isForamtError = true;
            }
            catch (OverflowException)
            {
                isForamtError = true;
            }
            if (isForamtError)
            {
                MainWindow mainWnd = Application.Current.MainWindow as MainWindow;

                string msg;
                msg = "输入\"指数放大\"数据错误，请输入0~100之间的整数";
                MessageBox.Show(mainWnd, msg, null, MessageBoxButton.OK, MessageBoxImage.Error);
                // Restores the text to the last accepted value and returns, keeping the dialog
                // open for another try.
                DataExponentTB.Text = Int32Expondent.ToString() ;
                return;
            }
            Int32Expondent = exp;
            _bisCancel = false;
            Close();
        }

        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Cancel_Click(object sender, RoutedEventArgs e)
        {
            _bisCancel = true;
            Close();
        }
    }
}
