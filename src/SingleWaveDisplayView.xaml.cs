/*
 * Shows one wave curve inside a horizontally scrolling viewer and zooms it by resizing the inner
 * grid. The boolean dependency properties IsRefreshSingleWaveView, IsExtend and IsCompress work as
 * one-shot triggers. Setting one to true makes OnPropertyChanged queue RefreshView, WaveExtend or
 * WaveCompress on the dispatcher, and each of those sets its flag back to false, so a later true
 * counts as a new change. A size change queues AdjustSingleDisplayView, which rebuilds the grid
 * width from the viewer width and a shared zoom index. Whether the selected wave is 0 decides
 * which zoom index and fallback grid are used, and scrolling writes the view geometry into shared
 * export fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace OBROVIA
{
    public partial class SingleWaveDisplayView : UserControl
    {
        #region Constructor
        public SingleWaveDisplayView()
        {
            InitializeComponent();
            // Builds the status binding in code after InitializeComponent, because MGDAnalyseMsg
            // exists only once the XAML is loaded. The text block then follows the STRState
            // property of the shared project parameter object.
            Binding bindresult = new Binding("STRState")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };

            this.MGDAnalyseMsg.SetBinding(TextBlock.TextProperty, bindresult);
        }
        #endregion
        #region IsRefreshSingleWaveView

        /// <summary>
        /// Trigger flag: only a change to true causes a redraw, and RefreshView clears it
        /// afterwards.
        /// </summary>
        public bool IsRefreshSingleWaveView
        {
            get { return (bool)GetValue(IsRefreshSingleWaveViewProperty); }
            set { SetValue(IsRefreshSingleWaveViewProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsRefreshSingleWaveView.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsRefreshSingleWaveViewProperty =
            DependencyProperty.Register("IsRefreshSingleWaveView", typeof(bool), typeof(SingleWaveDisplayView),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        #endregion

        #region IsExtendProperty
        /// <summary>
        /// Trigger flag for one doubling step of the grid width. WaveExtend clears it afterwards.
        /// </summary>
        public bool IsExtend
        {
            get { return (bool)GetValue(IsExtendProperty); }
            set { SetValue(IsExtendProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsExtend.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsExtendProperty =
            DependencyProperty.Register("IsExtend", typeof(bool), typeof(SingleWaveDisplayView),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        #endregion
        #region IsCompressProperty
        /// <summary>
        /// Trigger flag for one halving step of the grid width. WaveCompress clears it afterwards.
        /// </summary>
        public bool IsCompress
        {
            get { return (bool)GetValue(IsCompressProperty); }
            set { SetValue(IsCompressProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsCompress.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsCompressProperty =
            DependencyProperty.Register("IsCompress", typeof(bool), typeof(SingleWaveDisplayView),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        #endregion
        #region Overrides Method

        /// <summary>
        /// Runs for every dependency property change on this control and picks the work by property
        /// name. The work is queued with BeginInvoke rather than run inline, so width changes and
        /// flag resets happen outside this callback.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.NewValue == e.OldValue)
            {
                return;
            }
            string strPropertyName = e.Property.Name;

            // A resize reapplies the current zoom factor to the new viewport width.
            if (string.Compare(strPropertyName, "ActualHeight") == 0 || string.Compare(strPropertyName, "ActualWidth") == 0)
            {
                this.Dispatcher.BeginInvoke(new SingleDisplaySizeChange(AdjustSingleDisplayView));
            }
            if (string.Compare(strPropertyName, "IsRefreshSingleWaveView") == 0)
            {
                // Only the change to true acts. The reset to false inside RefreshView also comes
                // through here and is ignored.
                if (IsRefreshSingleWaveView)
                {
                    this.Dispatcher.BeginInvoke(new SingleWaveDisplayViewchange(RefreshView));
                }
            }
            if (string.Compare(strPropertyName, "IsExtend") == 0)
            {
                if (IsExtend)
                {
                    this.Dispatcher.BeginInvoke(new SingleWaveExtendChange(WaveExtend));
                }
            }
            if (string.Compare(strPropertyName, "IsCompress") == 0)
            {
                if (IsCompress)
                {
                    this.Dispatcher.BeginInvoke(new SingleWaveCompressChange(WaveCompress));
                }
            }
            return;
        }

        #endregion
        //Adjust The Width
        public void AdjustSingleDisplayView()
        {
            // Sets the grid width to the viewer width times 2^(index-1). Index 1 keeps one
            // viewport and index 6 gives 32 viewports. For example, a 500-pixel viewer at index 4
            // gives a 4000-pixel grid. An index outside 1 to 6 leaves the width unchanged.
            double extendWidth = SV.ActualWidth;
            // Wave 0 reads the average-wave zoom index, and every other wave reads the general
            // zoom index.
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
            {
                switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
                {
                    case 1:
                        this.SingleMGDGrid.Width = extendWidth; break;
                    case 2:
                        this.SingleMGDGrid.Width = extendWidth * 2; break;
                    case 3:
                        this.SingleMGDGrid.Width = extendWidth * 4; break;
                    case 4:
                        this.SingleMGDGrid.Width = extendWidth * 8; break;
                    case 5:
                        this.SingleMGDGrid.Width = extendWidth * 16; break;
                    case 6:
                        this.SingleMGDGrid.Width = extendWidth * 32; break;
                }
            }
            else
            {
                switch (App.MGDSystemSetData.INt32ExtendIndex)
                {
                    case 1:
                        this.SingleMGDGrid.Width = extendWidth; break;
                    case 2:
                        this.SingleMGDGrid.Width = extendWidth * 2; break;
                    case 3:
                        this.SingleMGDGrid.Width = extendWidth * 4; break;
                    case 4:
                        this.SingleMGDGrid.Width = extendWidth * 8; break;
                        
                    case 5:
                        this.SingleMGDGrid.Width = extendWidth * 16; break;
                        
                    case 6:
                        this.SingleMGDGrid.Width = extendWidth * 32; break;
                        
                }
            }
        }

        public void RecoverSingleDisplayViewWaveExtendToZero(int countavg, int countnormal)
        {
            // Undoes a zoom by dividing the current actual width by 2^(count-1). For example, a
            // count of 4 gives a divisor of 8, so a 4000-pixel grid returns to 500, and a count of
            // 1 leaves the width as it is.
            int timesavg = (int)Math.Pow(2, countavg - 1);
            int timesnormal = (int)Math.Pow(2, countnormal - 1);
            int times = 0;
            // Only the divisor that matches the selected wave is used. The other one is computed
            // but ignored.
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
            {
                times = timesavg;
            }
            else
            {
                times = timesnormal;
            }
            this.SingleMGDGrid.Width = this.SingleMGDGrid.ActualWidth / times;
        }

        private void WaveExtend()
        {
            // Starts from the laid-out width, not the Width property, so repeated calls compound.
            // Indexes 2 to 6 double the width once, and index 1 leaves it alone. One doubling
            // matches one step of the 2^(index-1) table in AdjustSingleDisplayView.
            double extendwidth = this.SingleMGDGrid.ActualWidth;
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
            {
                switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
                {
                    case 1:
                        break;
                    case 2:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                    case 3:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                    case 4:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                    case 5:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                    case 6:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                }
            }
            else
            {
                switch (App.MGDSystemSetData.INt32ExtendIndex)
                {
                    case 1:
                        break;
                    case 2:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                    case 3:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                    case 4:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                    case 5:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                    case 6:
                        this.SingleMGDGrid.Width = extendwidth * 2;
                        break;
                }
            }
            // Clears the trigger so that setting IsExtend to true again is seen as a change.
            IsExtend = false;
        }

        private void WaveCompress()
        {
            MainWindow mainWindow = App.Current.MainWindow as MainWindow;
            // Halves the laid-out width once for indexes 1 to 5 and leaves it alone at index 6, so
            // 2000 pixels become 1000.
            double compmresswidth = this.SingleMGDGrid.ActualWidth;
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
            {
                // A width near zero means the grid has not been laid out yet. In that case the
                // matching grid of the main display view supplies the width to halve.
                if (compmresswidth < 0.000001)
                {
                    compmresswidth = mainWindow.myMainView.curveStaff.mainDisplayView.GridMGDAnalyse.ActualWidth;
                }
                switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
                {
                    case 6:
                        break;
                    case 1:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 2:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 3:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 4:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 5:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                }
            }
            else
            {
                if (compmresswidth < 0.000001)
                {
                    // Non-zero waves fall back to the curve grid instead of the analysis grid.
                    compmresswidth = mainWindow.myMainView.curveStaff.mainDisplayView.GridMGDCurve.ActualWidth;
                }
                switch (App.MGDSystemSetData.INt32ExtendIndex)
                {
                    case 1:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 2:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 3:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 4:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 5:
                        this.SingleMGDGrid.Width = compmresswidth / 2;
                        break;
                    case 6:
                        break;
                }
            }
            // Clears the trigger so that setting IsCompress to true again is seen as a change.
            IsCompress = false;
        }
        private void RefreshView()
        {

            // Gives the shared selected wave index to both the curve control and the message
            // control. After that it marks the curve selected and flags it for redraw.
            SingleMGDCurve.INT32CurveIndex = App.MGDWaveParaMsg.Int32CurrentSelectWave;

            this.SingleMGDCurveMsg.Int32CurrentIndex = App.MGDWaveParaMsg.Int32CurrentSelectWave;
            SingleMGDCurve.BisSelect = true;
            SingleMGDCurve.IsReDraw = true;
            // Hands the whole shared wave parameter object to the model, then clears the refresh
            // trigger.
            SingleMGDMOdel.SetValue(App.MGDWaveParaMsg);
            IsRefreshSingleWaveView = false;
        }


        public void UpdateSingleWaveMsg(int Int32Integral, float FA, float FV, float FD, float FT, float FDL, float FL)
        {
            // Stores the integral and the six float readings in the message control, then flags it
            // for redraw so the new values are shown.
            SingleMGDCurveMsg.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
            SingleMGDCurveMsg.IsReDraw = true;
        }
        public void SwitchToSingleView()
        {
            // Copies the Width property, not ActualWidth, from the main view's analysis or curve
            // grid. A grid with no explicit width has NaN there, and NaN makes this grid size
            // automatically.
            MainWindow mainWindow = App.Current.MainWindow as MainWindow;

            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
            {
                this.SingleMGDGrid.Width = mainWindow.myMainView.curveStaff.mainDisplayView.GridMGDAnalyse.Width;
            }
            else
            {
                this.SingleMGDGrid.Width = mainWindow.myMainView.curveStaff.mainDisplayView.GridMGDCurve.Width;
            }
        }

        private void SV_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Records the scroll geometry in the shared export fields, truncated to int, so 1234.7
            // is stored as 1234. The total length is the curve's laid-out width, and the view
            // length is the viewer's width.
            double offsetH = this.SV.HorizontalOffset;
            double viewlength = this.SV.ActualWidth;
            double totallength = this.SingleMGDCurve.ActualWidth;
            App.MGDWaveParaMsg.I32ExpoortTotalLength = (int)totallength;
            App.MGDWaveParaMsg.I32EportViewLength = (int)viewlength;
            App.MGDWaveParaMsg.I32ExportOffset = (int)offsetH;
        }
    }
}
