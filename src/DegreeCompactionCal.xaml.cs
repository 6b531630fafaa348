/*
 * Offers three radio choices, mapped to the integers 0, 1 and 2, which the caller can preset with
 * SetSelectData and read back through SetSelect after the window closes. OK copies the checked
 * button into _SetSelect and clears IsCancel. Cancel sets IsCancel and leaves the selection as it
 * was.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// DegreeCompactionCal.xaml 的交互逻辑
    /// </summary>
    public partial class DegreeCompactionCal : Window
    {
        public DegreeCompactionCal()
        {
            this.InitializeComponent();
        }
        private int _SetSelect;
        /// <summary>
        /// Defaults to false, so closing the window without either button leaves IsCancel false
        /// unless the caller set it beforehand.
        /// </summary>
        private bool _isCancel;

        public int SetSelect
        {
            get
            {
                return this._SetSelect;
            }
            set
            {
                this._SetSelect = value;
            }
        }

        public bool IsCancel
        {
            get
            {
                return this._isCancel;
            }
            set
            {
                this._isCancel = value;
            }
        }
        /// <summary>
        /// Stores the value first, then checks the matching button. For data outside 0 to 2, such
        /// as 5, the value is stored but no button changes, and a later OK with nothing checked
        /// returns 5 unchanged.
        /// </summary>
        public void SetSelectData(int data)
        {
            this._SetSelect = data;
            switch (data)
            {
                case 0:
                    this.RB1.IsChecked = true;
                    this.RB2.IsChecked = false;
                    this.RB3.IsChecked = false;
                    break;
                case 1:
                    this.RB1.IsChecked = false;
                    this.RB2.IsChecked = true;
                    this.RB3.IsChecked = false;
                    break;
                case 2:
                    this.RB1.IsChecked = false;
                    this.RB2.IsChecked = false;
                    this.RB3.IsChecked = true;
                    break;
                default:
                    break;
            }
        }
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            this._isCancel = false;
            // If no button is checked, _SetSelect keeps whatever SetSelectData or an earlier OK
            // stored.
            if (this.RB1.IsChecked == true)
            {
                this._SetSelect = 0;
            }
            if (this.RB2.IsChecked == true)
            {
                this._SetSelect = 1;
            }
            if (this.RB3.IsChecked == true)
            {
                this._SetSelect = 2;
            }
            this.Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this._isCancel = true;
            this.Close();
        }
     }
}
