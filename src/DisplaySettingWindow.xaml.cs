/*
 * Dialog for editing the shared curve styles in place, where Cancel undoes the edits. On load it
 * snapshots each item from App.DisplaySetting, binds the list to the live items so edits take
 * effect at once, and wires the Yes and No buttons. OK keeps the edits, Cancel copies the snapshot
 * back, and both then drop the snapshot.
 */
namespace OBROVIA
{
    using System.Windows;

	public partial class DisplaySettingWindow : WindowBase
	{
		public DisplaySettingWindow()
		{
            this.InitializeComponent();
		}

        public DisplaySettingWindow(Window myOwner, bool bShowTaskBar = false)
        {
            this.InitializeComponent();
            this.Owner = myOwner;
            ShowInTaskbar = bShowTaskBar;
        }

        private int _ItemsCount = 1;
        private CurveStyleItem[] _curveStyleItemsBk = null;
        private void Window_Loaded(object sender, RoutedEventArgs e)
		{
            // The count is read once here, and both the snapshot and the Cancel restore loop use
            // it.
            _ItemsCount = App.DisplaySetting.CurveStyleItemCount;
            _curveStyleItemsBk = new CurveStyleItem[_ItemsCount];
            for (int ii = 0; ii < _ItemsCount; ii++)
            {
                _curveStyleItemsBk[ii] = new CurveStyleItem(App.DisplaySetting.CurveStyleItems[ii]);
            }

            // Clearing first makes the list rebind even if the same collection was already
            // assigned.
            this.listStyle.ItemsSource = null;
            this.listStyle.ItemsSource = App.DisplaySetting.CurveStyleItems;

            if(null != this.YesButton)
            {
                this.YesButton.Click += new RoutedEventHandler(OnOKClick);
            }
            if(null != this.NoButton)
            {
                this.NoButton.Click += new RoutedEventHandler(OnCancelClick);
            }
        }

        private void OnOKClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            e.Handled = true;
            Clear();
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            e.Handled = true;

            for(int ii = 0; ii < _ItemsCount; ii++)
            {
                // Copy goes through the properties, so bound rows show the restored values.
                App.DisplaySetting.CurveStyleItems[ii].Copy(_curveStyleItemsBk[ii]);
            }

            Clear();
        }

        private void Clear()
        {
            for (int ii = 0; ii < _ItemsCount; ii++)
            {
                _curveStyleItemsBk[ii] = null;
            }
            _curveStyleItemsBk = null;
        }
	}
    
}
