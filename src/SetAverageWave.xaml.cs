/*
 * Lets the user pick which wave channels take part in averaging, using fifteen check boxes named
 * Wave1 to Wave15. The caller runs SetEnable with the channel count. SetEnable fills the boxes
 * from the shared App.MGDWaveParaMsg.LBISSelectForAverage array and disables the boxes past that
 * count. On OK, GetSelectWave copies the ticks back into the same array by index and the window
 * closes, while Cancel closes without writing anything. BIsCancel tells the caller afterward which
 * button ended the dialog, and MaxPoint is a plain pair of float coordinates.
 */
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// SetAverageWave.xaml 的交互逻辑
    /// </summary>
    public partial class SetAverageWave : Window
    {
        /// <summary>
        /// Backing field for BIsCancel; it holds false unless something sets it. OK sets it to
        /// false and Cancel sets it to true, so closing the window any other way leaves it false
        /// even though nothing was written back.
        /// </summary>
        private bool _BisCancel;
        /// <summary>
        /// Read after the dialog closes to learn whether the shared selection was updated: false
        /// after OK, true after Cancel. The setter writes the field directly with no checks.
        /// </summary>
        public bool BIsCancel
        {
            get { return _BisCancel; }
            set { _BisCancel = value; }
        }

        /// <summary>
        /// The check boxes are created from the XAML here. SetEnable must therefore run after this
        /// constructor and before the window is shown for the boxes to reflect the stored
        /// selection.
        /// </summary>
        public SetAverageWave()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 根据输入的波形通道号来确定或屏蔽掉框
        /// </summary>
        /// <param name="value"> 波形通道数量</param>
        public void SetEnable(int value)
        {
            // Only the counts 3, 6, 9, 12 and 15 are handled; any other value matches no case and
            // leaves every box as the XAML defines it. Each case enables boxes 1 to value, copies
            // entries 0 to value minus one of LBISSelectForAverage into them, and unchecks and
            // disables the rest. The array must hold at least value entries, or an
            // IndexOutOfRangeException is thrown.
            switch (value)
            {
                // With three channels only Wave1 to Wave3 stay usable, each loaded from entries 0
                // to 2 of the shared array.
                case 3:
                    Wave1.IsEnabled = true;
                    Wave1.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[0];
                    Wave2.IsEnabled = true;
                    Wave2.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[1];
                    Wave3.IsEnabled = true;
                    Wave3.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[2];
                    // Boxes past the channel count are cleared as well as disabled, so none of
                    // them shows a tick while greyed out.
                    Wave4.IsChecked = false;
                    Wave5.IsChecked = false;
                    Wave6.IsChecked = false;
                    Wave7.IsChecked = false;
                    Wave8.IsChecked = false;
                    Wave9.IsChecked = false;
                    Wave10.IsChecked = false;
                    Wave11.IsChecked = false;
                    Wave12.IsChecked = false;
                    Wave13.IsChecked = false;
                    Wave14.IsChecked = false;
                    Wave15.IsChecked = false;
                    Wave4.IsEnabled = false;
                    Wave5.IsEnabled = false;
                    Wave6.IsEnabled = false;
                    Wave7.IsEnabled = false;
                    Wave8.IsEnabled = false;
                    Wave9.IsEnabled = false;
                    Wave10.IsEnabled = false;
                    Wave11.IsEnabled = false;
                    Wave12.IsEnabled = false;
                    Wave13.IsEnabled = false;
                    Wave14.IsEnabled = false;
                    Wave15.IsEnabled = false;
                    break;
                // Example: value 6 enables Wave1 to Wave6 with the ticks stored in entries 0 to 5.
                // It then clears and disables Wave7 to Wave15.
                case 6:
                    Wave1.IsEnabled = true;
                    Wave2.IsEnabled = true;
                    Wave3.IsEnabled = true;
                    Wave4.IsEnabled = true;
                    Wave5.IsEnabled = true;
                    Wave6.IsEnabled = true;
                    Wave1.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[0];
                    Wave2.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[1];
                    Wave3.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[2];
                    Wave4.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[3];
                    Wave5.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[4];
                    Wave6.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[5];
                    Wave7.IsChecked = false;
                    Wave8.IsChecked = false;
                    Wave9.IsChecked = false;
                    Wave10.IsChecked = false;
                    Wave11.IsChecked = false;
                    Wave12.IsChecked = false;
                    Wave13.IsChecked = false;
                    Wave14.IsChecked = false;
                    Wave15.IsChecked = false;
                    Wave7.IsEnabled = false;
                    Wave8.IsEnabled = false;
                    Wave9.IsEnabled = false;
                    Wave10.IsEnabled = false;
                    Wave11.IsEnabled = false;
                    Wave12.IsEnabled = false;
                    Wave13.IsEnabled = false;
                    Wave14.IsEnabled = false;
                    Wave15.IsEnabled = false;
                    break;
                case 9:
                    Wave1.IsEnabled = true;
                    Wave2.IsEnabled = true;
                    Wave3.IsEnabled = true;
                    Wave4.IsEnabled = true;
                    Wave5.IsEnabled = true;
                    Wave6.IsEnabled = true;
                    Wave7.IsEnabled = true;
                    Wave8.IsEnabled = true;
                    Wave9.IsEnabled = true;
                    Wave1.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[0];
                    Wave2.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[1];
                    Wave3.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[2];
                    Wave4.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[3];
                    Wave5.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[4];
                    Wave6.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[5];
                    Wave7.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[6];
                    Wave8.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[7];
                    Wave9.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[8];
                    Wave10.IsChecked = false;
                    Wave11.IsChecked = false;
                    Wave12.IsChecked = false;
                    Wave13.IsChecked = false;
                    Wave14.IsChecked = false;
                    Wave15.IsChecked = false;
                    Wave10.IsEnabled = false;
                    Wave11.IsEnabled = false;
                    Wave12.IsEnabled = false;
                    Wave13.IsEnabled = false;
                    Wave14.IsEnabled = false;
                    Wave15.IsEnabled = false;
                    break;
                // Same pattern for twelve channels: entries 0 to 11 feed Wave1 to Wave12, and only
                // Wave13 to Wave15 are cleared and disabled.
                case 12:

                    Wave1.IsEnabled = true;
                    Wave2.IsEnabled = true;
                    Wave3.IsEnabled = true;
                    Wave4.IsEnabled = true;
                    Wave5.IsEnabled = true;
                    Wave6.IsEnabled = true;
                    Wave7.IsEnabled = true;
                    Wave8.IsEnabled = true;
                    Wave9.IsEnabled = true;
                    Wave10.IsEnabled = true;
                    Wave11.IsEnabled = true;
                    Wave12.IsEnabled = true;
                    Wave1.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[0];
                    Wave2.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[1];
                    Wave3.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[2];
                    Wave4.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[3];
                    Wave5.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[4];
                    Wave6.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[5];
                    Wave7.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[6];
                    Wave8.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[7];
                    Wave9.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[8];
                    Wave10.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[9];
                    Wave11.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[10];
                    Wave12.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[11];
                    Wave13.IsChecked = false;
                    Wave14.IsChecked = false;
                    Wave15.IsChecked = false;
                    Wave13.IsEnabled = false;
                    Wave14.IsEnabled = false;
                    Wave15.IsEnabled = false;
                    break;
                // With 15 every box is enabled and loaded from entries 0 to 14, so no box needs
                // clearing. This case needs the array to have at least 15 entries.
                case 15:
                    Wave1.IsEnabled = true;
                    Wave2.IsEnabled = true;
                    Wave3.IsEnabled = true;
                    Wave4.IsEnabled = true;
                    Wave5.IsEnabled = true;
                    Wave6.IsEnabled = true;
                    Wave7.IsEnabled = true;
                    Wave8.IsEnabled = true;
                    Wave9.IsEnabled = true;
                    Wave10.IsEnabled = true;
                    Wave11.IsEnabled = true;
                    Wave12.IsEnabled = true;
                    Wave13.IsEnabled = true;
                    Wave14.IsEnabled = true;
                    Wave15.IsEnabled = true;
                    Wave1.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[0];
                    Wave2.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[1];
                    Wave3.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[2];
                    Wave4.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[3];
                    Wave5.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[4];
                    Wave6.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[5];
                    Wave7.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[6];
                    Wave8.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[7];
                    Wave9.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[8];
                    Wave10.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[9];
                    Wave11.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[10];
                    Wave12.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[11];
                    Wave13.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[12];
                    Wave14.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[13];
                    Wave15.IsChecked = App.MGDWaveParaMsg.LBISSelectForAverage[14];
                    break;
            }
        }

        /// <summary>
        /// 确认选择的波形
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Marks the dialog as confirmed before the write-back, so a caller reading BIsCancel
            // once the window has closed sees false.
            _BisCancel = false;
            // Writes the ticks into the shared array before Close, so the caller finds the new
            // selection in place as soon as the window has closed.
            GetSelectWave();
            // Closing here ends the dialog; the selection has already been stored by the call
            // above.
            this.Close();
        }

        /// <summary>
        /// 获取选择的波形，确定哪些波形参与平均
        /// </summary>
        private void GetSelectWave()
        {

            // Switches on App.MGDWaveParaMsg.WaveChnNumber, not on the value passed to SetEnable,
            // so boxes and entries line up only when the caller passed that same number. Any count
            // outside 3, 6, 9, 12 and 15 writes nothing.
            switch (App.MGDWaveParaMsg.WaveChnNumber)
            {
                // Only entries below the channel count are written; higher entries keep whatever
                // they held. A later call to SetEnable with a larger count loads and shows those
                // older ticks again.
                case 3:
                    // IsChecked is a nullable bool, and comparing it with true turns both false
                    // and the indeterminate null state into false.
                    App.MGDWaveParaMsg.LBISSelectForAverage[0] = Wave1.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[1] = Wave2.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[2] = Wave3.IsChecked == true;
                    break;
                case 6:
                    App.MGDWaveParaMsg.LBISSelectForAverage[0] = Wave1.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[1] = Wave2.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[2] = Wave3.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[3] = Wave4.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[4] = Wave5.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[5] = Wave6.IsChecked == true;
                    break;
                case 9:
                    App.MGDWaveParaMsg.LBISSelectForAverage[0] = Wave1.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[1] = Wave2.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[2] = Wave3.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[3] = Wave4.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[4] = Wave5.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[5] = Wave6.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[6] = Wave7.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[7] = Wave8.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[8] = Wave9.IsChecked == true;
                    break;
                case 12:
                    App.MGDWaveParaMsg.LBISSelectForAverage[0] = Wave1.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[1] = Wave2.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[2] = Wave3.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[3] = Wave4.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[4] = Wave5.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[5] = Wave6.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[6] = Wave7.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[7] = Wave8.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[8] = Wave9.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[9] = Wave10.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[10] = Wave11.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[11] = Wave12.IsChecked == true;
                    break;
                // Example: with 15 channels, a tick on Wave13 stores true in entry 12, since box n
                // always maps to index n minus one.
                case 15:
                    App.MGDWaveParaMsg.LBISSelectForAverage[0] = Wave1.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[1] = Wave2.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[2] = Wave3.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[3] = Wave4.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[4] = Wave5.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[5] = Wave6.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[6] = Wave7.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[7] = Wave8.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[8] = Wave9.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[9] = Wave10.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[10] = Wave11.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[11] = Wave12.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[12] = Wave13.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[13] = Wave14.IsChecked == true;
                    App.MGDWaveParaMsg.LBISSelectForAverage[14] = Wave15.IsChecked == true;
                    break;

            }
        }

        /// <summary>
        /// Ends the dialog without touching LBISSelectForAverage, so the selection that was loaded
        /// when the window opened stays in effect.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Set before Close so the caller reading BIsCancel afterwards sees true.
            _BisCancel = true;
            this.Close();
        }
    }
    /// <summary>
    /// Holds one point as two public float fields. As a struct it is copied on assignment, so
    /// changing a copy leaves the original unchanged.
    /// </summary>
    public struct MaxPoint
    {
        public float x;
        public float y;
        // Constructor:
        public MaxPoint(float xx, float yy)
        {
            // A struct constructor must assign every field before it returns, so both x and y are
            // set here from the two arguments.
            x = xx;
            y = yy;
        }
    }
}
