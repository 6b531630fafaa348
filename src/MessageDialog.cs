/*
 * A two-button window that records the pressed button in returnValue for the caller to read after
 * it closes: 1 for OK, 0 for Cancel, and -1 if closed any other way.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// MessageDialog.xaml 的交互逻辑
    /// </summary>
    public partial class MessageDialog : Window
    {
        public int returnValue = -1;
        public MessageDialog()
        {
            InitializeComponent();
        }
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            returnValue = 1;
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            returnValue = 0;
            this.Close();
        }
    }
}
