/*
 * Preview window that only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// PrintingPreview.xaml 的交互逻辑
    /// </summary>
    public partial class PrintingPreview : Window
    {
        public PrintingPreview()
        {
            InitializeComponent();
        }
       
    }
}
