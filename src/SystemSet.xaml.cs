/*
 * A settings dialog that copies the shared App.MGDSystemSetData into its controls when it is
 * built, lets the user switch between two panels by clicking their headers, and on OK parses,
 * checks and writes the values back before saving with App.MGDJSONIni.WriteMGDJsonConfigIni and
 * closing. Numbers travel as text in T1–T5, flags in C1 and C2, colours in CP1–CP3, line styles in
 * the radio pairs RB1/RB2 and RB3/RB4, and the decimal count as CB1's index. Nothing is assigned
 * to the shared settings until every text box parses and the extend maximum is in range, so a
 * rejected OK leaves them unchanged. Changing the extend maximum also resets the current extend
 * state in the main window's views.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace OBROVIA
{
    /// <summary>
    /// SystemSet.xaml 的交互逻辑
    /// </summary>
    public partial class SystemSet : Window
    {
        public SystemSet()
        {
            // InitializeComponent must run first so the named controls exist before InitData fills
            // them.
            InitializeComponent();
            //初始化相关数据
            InitData();
        }
        /// <summary>
        /// Mirrors OkBtnClick: each control set here is read back there, so a new setting needs
        /// matching code in both. PileLengthDecimal is shown as CB1's index minus one, so the
        /// default 2 selects the second item.
        /// </summary>
        private void InitData()
        {
            //系统设置

            T1.Text = App.MGDSystemSetData.Int32WaveZoomCof.ToString();
            T2.Text = App.MGDSystemSetData.Int32WavelRMovePoints.ToString();
            T3.Text = App.MGDSystemSetData.Int32WaveUDMovePre.ToString();
            T4.Text = App.MGDSystemSetData.Int32RefinementIndex.ToString();
            T5.Text = App.MGDSystemSetData.INt32ExtendIndexMax.ToString();

            if (App.MGDSystemSetData.BIsModifyTestDateTime)
            {
                this.C1.IsChecked = true;
            }
            else
            {
                this.C1.IsChecked = false;
            }

            if (App.MGDSystemSetData.BIsModeifyExCompressStatus)
            {
                this.C2.IsChecked = true;
            }
            else
            {
                this.C2.IsChecked = false;
            }
            //显示设置
            byte a = App.MGDSystemSetData.WaveColor.A;
            byte b = App.MGDSystemSetData.WaveColor.B;
            byte g = App.MGDSystemSetData.WaveColor.G;
            byte r = App.MGDSystemSetData.WaveColor.R;

            // The stored colour is a System.Drawing.Color while the picker takes a WPF Color, so
            // the channels are copied one by one and passed to FromArgb in A, R, G, B order, not
            // the order the locals were read in.
            this.CP1.SelectedColor = System.Windows.Media.Color.FromArgb(a, r, g, b);

            // LineType 0 selects RB2 and any other value selects RB1; OkBtnClick maps RB2 back to
            // 0 and RB1 to 1.
            if (App.MGDSystemSetData.LineType == 0)
            {
                this.RB1.IsChecked = false;
                this.RB2.IsChecked = true;
            }
            else
            {
                this.RB1.IsChecked = true;
                this.RB2.IsChecked = false;
            }
    
            a = App.MGDSystemSetData.MidLineColor.A;
             b = App.MGDSystemSetData.MidLineColor.B;
             g = App.MGDSystemSetData.MidLineColor.G;
             r = App.MGDSystemSetData.MidLineColor.R;

            this.CP2.SelectedColor = System.Windows.Media.Color.FromArgb(a, r, g, b);
            // MidLineType uses the opposite pairing: 0 selects RB3, anything else RB4.
            if (App.MGDSystemSetData.MidLineType == 0)
            {
                this.RB3.IsChecked = true;
                this.RB4.IsChecked = false;
            }
            else
            {
                this.RB3.IsChecked = false;
                this.RB4.IsChecked = true;
            }
  
            a = App.MGDSystemSetData.DefectColor.A;
            b = App.MGDSystemSetData.DefectColor.B;
            g = App.MGDSystemSetData.DefectColor.G;
            r = App.MGDSystemSetData.DefectColor.R;

            this.CP3.SelectedColor = System.Windows.Media.Color.FromArgb(a, r, g, b);

           


            //杆长小数
            this.CB1.SelectedIndex = App.MGDSystemSetData.PileLengthDecimal - 1;


        }

        //系统设置标签
        private void G1MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Header click for the system panel: its header turns dark blue with white text, the
            // other header white with black text, and only B1 is shown. Setting e.Handled stops
            // the press from routing further up the element tree.
            SolidColorBrush brush1 = new SolidColorBrush(Colors.DarkBlue);
            SolidColorBrush brush2 = new SolidColorBrush(Colors.White);
            SolidColorBrush brush3 = new SolidColorBrush(Colors.Black);
            this.G1.Background = brush1;
            this.G2.Background = brush2;
            this.LabelTitle.Content = "系统设置";
            this.B1.Visibility = System.Windows.Visibility.Visible;
            this.B2.Visibility = System.Windows.Visibility.Hidden;
            this.LF1.Foreground = brush2;
            this.LF2.Foreground = brush3;

            e.Handled = true;
        }

        //显示设置标签
        private void G2MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Mirror of G1MouseLeftButtonDown for the display panel, showing B2 and hiding B1.
            SolidColorBrush brush1 = new SolidColorBrush(Colors.DarkBlue);
            SolidColorBrush brush2 = new SolidColorBrush(Colors.White);
            SolidColorBrush brush3 = new SolidColorBrush(Colors.Black);
            this.G1.Background = brush2;
            this.G2.Background = brush1;
            this.LabelTitle.Content = "显示设置";
            this.B1.Visibility = System.Windows.Visibility.Hidden;
            this.B2.Visibility = System.Windows.Visibility.Visible;
            this.LF1.Foreground = brush3;
            this.LF2.Foreground = brush2;

            e.Handled = true;
        }
        private void G3MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clears both headers to white with black text but leaves the title and the visible
            // panel as they were.
            SolidColorBrush brush1 = new SolidColorBrush(Colors.White);
            SolidColorBrush brush2 = new SolidColorBrush(Colors.Black);
            this.G1.Background = brush1;
            this.G2.Background = brush1;
            this.LF1.Foreground = brush2;
            this.LF2.Foreground = brush2;
          
            e.Handled = true;
        }

        /// <summary>
        /// The old extend indices are read before both are set to 1, because the three views
        /// receive the old values to undo their current stretch; reading them after the reset would
        /// pass 1 and 1. If the main window is not a MainWindow or has no myMainView, neither index
        /// is touched.
        /// </summary>
        private void AdjustExtendStateByMaxExtend()
        {
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            if (null != mainWindow && null != mainWindow.myMainView)
            {
                int index = App.MGDSystemSetData.Int32AvgWaveExtendIndex;
                int index1 = App.MGDSystemSetData.INt32ExtendIndex;

                App.MGDSystemSetData.INt32ExtendIndex = 1;
                App.MGDSystemSetData.Int32AvgWaveExtendIndex = 1;
                mainWindow.myMainView.curveStaff.AnalyseDisplayView.RecoverAnalyseDisplayViewWaveExtendToZero(index, index1);
                mainWindow.myMainView.curveStaff.singleWaveDisplayView.RecoverSingleDisplayViewWaveExtendToZero(index, index1);
                mainWindow.myMainView.curveStaff.mainDisplayView.RecoverMainDisplayViewWaveExtendToZero(index, index1);
            }


        }
        //确认按钮
        private void OkBtnClick(object sender, RoutedEventArgs e)
        {
            // mainWindow serves only as the owner of the error message boxes.
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            //系统设置
            int zoom = 0;
            int move = 0;
            int pre = 0;
            int ref1 = 0;
            int extendIndexMax = 0;


            // One flag per text box; each starts true and is cleared when its parse fails, so all
            // five boxes are tried before any error is reported.
            bool b1 = true;
            bool b2 = true;
            bool b3 = true;
            bool b4 = true;
            bool b5 = true;


            // Convert.ToInt32 throws FormatException for text such as "12a" or an empty box, and
            // OverflowException for values outside Int32 such as "3000000000"; both just clear the
            // flag.
            try
            {
                zoom = Convert.ToInt32(T1.Text);
            }
            catch (System.FormatException)
            {
                b1 = false;
            }
            catch (System.OverflowException)
            {
                b1 = false;
            }
            try
            {
                move = Convert.ToInt32(T2.Text);
            }
            catch (System.FormatException)
            {
                b2 = false;
            }
            catch (System.OverflowException)
            {
                b2 = false;
            }
            try
            {
                pre = Convert.ToInt32(T3.Text);
            }
            catch (System.FormatException)
            {
                b3 = false;
            }
            catch (System.OverflowException)
            {
                b3 = false;
            }
            try
            {
                ref1 = Convert.ToInt32(T4.Text);
            }
            catch (System.FormatException)
            {
                b4 = false;
            }
            catch (System.OverflowException)
            {
                b4 = false;
            }
            try
            {
                extendIndexMax = Convert.ToInt32(T5.Text);
            }
            catch (System.FormatException)
            {
                b5 = false;
            }
            catch (System.OverflowException)
            {
                b5 = false;
            }

            // Any failed parse shows one message and returns before any setting is assigned,
            // leaving the user's text in place for correction.
            if (!(b1 && b2 && b3 && b4 && b5))
            {
                string sError = "输入格式错误！";
                System.Windows.MessageBox.Show(mainWindow, sError, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The extend maximum must lie in 1 to 4; 5 or 0 is rejected, T5 is reset to the stored
            // maximum, and nothing else is saved even though the other boxes parsed.
            if (extendIndexMax > 4 || extendIndexMax < 1)
            {
                string sError = "拉伸压缩档位请输入1~4之间的数";
                System.Windows.MessageBox.Show(mainWindow, sError, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                this.T5.Text = App.MGDSystemSetData.INt32ExtendIndexMax.ToString();
                return;
            }

            App.MGDSystemSetData.Int32WaveZoomCof = zoom;
            App.MGDSystemSetData.Int32WavelRMovePoints = move;
            App.MGDSystemSetData.Int32WaveUDMovePre = pre;
            App.MGDSystemSetData.Int32RefinementIndex = ref1;
            // Only a real change triggers the reset, so pressing OK with the same maximum keeps
            // the views' current extend state. The new maximum is stored before
            // AdjustExtendStateByMaxExtend runs.
            if (App.MGDSystemSetData.INt32ExtendIndexMax != extendIndexMax)
            {
                App.MGDSystemSetData.INt32ExtendIndexMax = extendIndexMax;
                AdjustExtendStateByMaxExtend();
            }

            if (this.C1.IsChecked == true)
            {
                App.MGDSystemSetData.BIsModifyTestDateTime = true;
            }
            else
            {
                App.MGDSystemSetData.BIsModifyTestDateTime = false;
            }

            if (this.C2.IsChecked == true)
            {
                App.MGDSystemSetData.BIsModeifyExCompressStatus = true;
            }
            else
            {
                App.MGDSystemSetData.BIsModeifyExCompressStatus = false;
            }
           
      
            //显示设置
            byte a = CP1.SelectedColor.Value.A;
            // SelectedColor is read through .Value, so each picker must hold a colour at this
            // point; the channels go back into a System.Drawing.Color in A, R, G, B order.
            byte b = CP1.SelectedColor.Value.B;
            byte g = CP1.SelectedColor.Value.G;
            byte r = CP1.SelectedColor.Value.R;
            App.MGDSystemSetData.WaveColor = System.Drawing.Color.FromArgb(a, r, g, b);
           

            // LineType is written only when the pair is in one of its two consistent states; if
            // neither or both are checked, the stored value stays as it was.
            if (this.RB1.IsChecked == false && this.RB2.IsChecked == true)
            {
                App.MGDSystemSetData.LineType = 0;
            }
            if (this.RB1.IsChecked == true && this.RB2.IsChecked == false)
            {
                App.MGDSystemSetData.LineType = 1;
            }

            a = CP2.SelectedColor.Value.A;
            b = CP2.SelectedColor.Value.B;
            g = CP2.SelectedColor.Value.G;
            r = CP2.SelectedColor.Value.R;

            App.MGDSystemSetData.MidLineColor = System.Drawing.Color.FromArgb(a, r, g, b);


            // Same guard for MidLineType, with RB3 meaning 0 and RB4 meaning 1.
            if (this.RB3.IsChecked == true && this.RB4.IsChecked == false)
            {
                App.MGDSystemSetData.MidLineType = 0;
            }
            if (this.RB3.IsChecked == false && this.RB4.IsChecked == true)
            {
                App.MGDSystemSetData.MidLineType = 1;
            }
            


            a = CP3.SelectedColor.Value.A;
            b = CP3.SelectedColor.Value.B;
            g = CP3.SelectedColor.Value.G;
            r = CP3.SelectedColor.Value.R;
            App.MGDSystemSetData.DefectColor = System.Drawing.Color.FromArgb(a, r, g, b);

           


            //杆长小数
            App.MGDSystemSetData.PileLengthDecimal = this.CB1.SelectedIndex + 1;

            // Saving happens once, after every field is assigned. Just above, CB1's index is
            // stored plus one, so the second item gives 2 and no selection (index -1) gives 0.
            App.MGDJSONIni.WriteMGDJsonConfigIni();
            Close();

        }

        private void CancelBtnClick(object sender, RoutedEventArgs e)
        {
            // Closes without touching App.MGDSystemSetData, so edits in the controls are dropped;
            // only OkBtnClick writes them back.
            Close();
        }

    }
}
