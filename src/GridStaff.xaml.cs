/*
 * User control whose code only loads the content declared in its XAML.
 */
namespace OBROVIA
{
    using System.Windows;
    using System.Windows.Controls;

	public partial class GridStaff : UserControl
	{
		public GridStaff()
		{
			this.InitializeComponent();
		}
	}
}
