/*
 * Lays out and drives a view of sixteen curve rows, MGDCurve0 to MGDCurve15, each paired with an
 * info row, MGDCurveMsg0 to MGDCurveMsg15. Row 0 is paired with scrollViewer0 and GridMGDAnalyse,
 * and rows 1 to 15 with scrollViewer and GridMGDCurve; scrollViewerMsg scrolls alongside
 * scrollViewer. Three bool dependency properties act as one-shot triggers: setting one to true
 * makes OnPropertyChanged queue the matching work on the Dispatcher, and that work sets the flag
 * back to false. Size changes are queued the same way and recompute row heights and zoom widths
 * from the shared settings in App.MGDSystemSetData. Selection, visibility by channel count and
 * per-row values come in through public methods. The scroll handlers keep the two vertical
 * scrollers aligned and write the current horizontal view into the export fields of
 * App.MGDWaveParaMsg.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace OBROVIA
{
    /// <summary>
    /// MainDisplayView.xaml 的交互逻辑
    /// </summary>
    public partial class MainDisplayView : UserControl
    {
        /// <summary>
        /// Registered with a default of false and used as a one-shot request. OnPropertyChanged
        /// reacts only to a change to true, by queuing CurverControl, and CurverControl ends by
        /// setting the flag back to false, so the next true is again a change. Setting it to true
        /// while it is still true raises no change notification and queues nothing.
        /// </summary>
        public static readonly DependencyProperty IsRefreshMainViewProperty = DependencyProperty.Register("IsRefreshMainView",
                                                                             typeof(bool),
                                                                             typeof(MainDisplayView),
                                                                             new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        /// <summary>
        /// One-shot request to widen the active grid, handled like IsRefreshMainView: a change to
        /// true queues Extend, and Extend clears the flag when it finishes.
        /// </summary>
        public static readonly DependencyProperty IsExtendProperty = DependencyProperty.Register("IsExtend",
                                                                             typeof(bool),
                                                                             typeof(MainDisplayView),
                                                                             new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        /// <summary>
        /// One-shot request to narrow the active grid: a change to true queues Compress, which
        /// clears the flag at its end.
        /// </summary>
        public static readonly DependencyProperty IsCompressProperty = DependencyProperty.Register("IsCompress",
                                                                             typeof(bool),
                                                                             typeof(MainDisplayView),
                                                                             new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        public MainDisplayView()
        {
            // Builds the XAML tree and assigns the named elements (the MGDCurve and MGDCurveMsg
            // rows, the scroll viewers and the grids). Every other member uses those fields, so
            // nothing may touch them before this call has run.
            InitializeComponent();
        }

        /// <summary>
        /// CLR wrapper over IsRefreshMainViewProperty. Bindings and styles write through SetValue
        /// directly and bypass these accessors, which is why the reaction to a change lives in
        /// OnPropertyChanged rather than in the setter.
        /// </summary>
        public bool IsRefreshMainView
        {
            get
            {
                return (bool)GetValue(IsRefreshMainViewProperty);
            }
            set
            {
                SetValue(IsRefreshMainViewProperty, value);
            }
        }

        /// <summary>
        /// Wrapper for IsExtendProperty; as with IsRefreshMainView, the setter holds no logic of
        /// its own and the work starts in OnPropertyChanged.
        /// </summary>
        public bool IsExtend
        {
            get
            {
                return (bool)GetValue(IsExtendProperty);
            }
            set
            {
                SetValue(IsExtendProperty, value);
            }
        }

        /// <summary>
        /// Wrapper for IsCompressProperty; a change to true is what triggers Compress, not the
        /// setter itself.
        /// </summary>
        public bool IsCompress
        {
            get
            {
                return (bool)GetValue(IsCompressProperty);
            }
            set
            {
                SetValue(IsCompressProperty, value);
            }
        }

        /// <summary>
        /// WPF calls this for every dependency property change on the control, including its own
        /// layout properties such as ActualWidth, so each branch filters by property name. No work
        /// is done inline: each branch posts a delegate with Dispatcher.BeginInvoke, so the work
        /// runs later on the UI thread, after the current change notification has returned.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Both values arrive as object, so this == compares references rather than the bool or
            // double inside; the early return applies only when both sides refer to the same
            // instance.
            if (e.NewValue == e.OldValue)
            {
                return;
            }

            // Name is the registered name of the property that changed, such as "ActualWidth" or
            // "IsExtend". string.Compare with no options is case-sensitive, so the checks below
            // must match these names exactly.
            string tStr = e.Property.Name;

            // A change to either rendered dimension queues a full recalculation of heights and
            // widths. If both dimensions change in one layout pass, AdjuseMainDisplaySize is
            // queued twice and runs twice against the same final size.
            if (string.Compare(tStr, "ActualHeight") == 0 || string.Compare(tStr, "ActualWidth") == 0)
            {
                /* 增加安全性 */
                Dispatcher.BeginInvoke(new MainDisplaySizeChange(AdjuseMainDisplaySize));
            }

            // Only the change to true queues CurverControl. The reset to false that CurverControl
            // performs comes back through this method and fails the && IsRefreshMainView test, so
            // it queues nothing.
            if (string.Compare(tStr, "IsRefreshMainView") == 0 && IsRefreshMainView)
            {
                Dispatcher.BeginInvoke(new MainDisplayViewchange(CurverControl));
            }

            // Because the work is queued, Extend's own reset of IsExtend to false happens later on
            // the Dispatcher, not nested inside this change callback; that reset fails the &&
            // IsExtend test.
            if (string.Compare(tStr, "IsExtend") == 0 && IsExtend)
            {
                Dispatcher.BeginInvoke(new MainDisplayExtend(Extend));
            }

            // Same pattern for Compress: only the change to true queues it, and its later reset to
            // false is ignored here.
            if (string.Compare(tStr, "IsCompress") == 0 && IsCompress)
            {
                Dispatcher.BeginInvoke(new MainDisplayCompress(Compress));
            }

        }


        /// <summary>
        /// 调整图形显示区域大小
        /// </summary>
        public void AdjuseMainDisplaySize()
        {
            // Each row is given a quarter of the control's ActualHeight, so four rows add up to
            // the control's height. Row 0 of each column takes the full quarter, while rows 1 to
            // 15 subtract 25 first. Example: with ActualHeight 425, MGDCurve0 gets 106.25 and
            // MGDCurve1 to MGDCurve15 get (425 − 25) / 4 = 100 each.
            int _leave = 0;
            MGDCurve0.Height = (this.ActualHeight - _leave) / 4;

            _leave = 25;
            MGDCurve1.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve2.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve3.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve4.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve5.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve6.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve7.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve8.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve9.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve10.Height = (this.ActualHeight - _leave) / 4;

            MGDCurve11.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve12.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve13.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve14.Height = (this.ActualHeight - _leave) / 4;
            MGDCurve15.Height = (this.ActualHeight - _leave) / 4;

            //msg
            _leave = 0;
            // The info column repeats the same split, so each MGDCurveMsg row keeps the height of
            // the MGDCurve row with the same number: 106.25 for row 0 and 100 for the others in
            // the example above.
            MGDCurveMsg0.Height = (this.ActualHeight - _leave) / 4;

            _leave = 25;
            MGDCurveMsg1.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg2.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg3.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg4.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg5.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg6.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg7.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg8.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg9.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg10.Height = (this.ActualHeight - _leave) / 4;

            MGDCurveMsg11.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg12.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg13.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg14.Height = (this.ActualHeight - _leave) / 4;
            MGDCurveMsg15.Height = (this.ActualHeight - _leave) / 4;
            // Widths are recalculated after heights on every resize, because a resize also changes
            // the viewer widths that AdjuseExtendWidth multiplies. It reads them as laid out at
            // the moment this queued call runs.
            AdjuseExtendWidth();
        }

        private void AdjuseExtendWidth()
        {
            // The rendered widths of the two scroll viewers are the 1× base for the two zoom
            // tables below: scrollViewer0 for GridMGDAnalyse and scrollViewer for GridMGDCurve.
            double _Viewwidth = scrollViewer0.ActualWidth;
            double _CurveWidth = scrollViewer.ActualWidth;

            // Sets GridMGDAnalyse.Width to the viewer width × 2^(index − 1): index 1 gives 1× and
            // index 6 gives 32×. Example: scrollViewer0.ActualWidth 600 with
            // Int32AvgWaveExtendIndex 3 gives 2400. An index outside 1 to 6 matches no case and
            // leaves Width as it was.
            switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
            {
                case 1:
                    {
                        GridMGDAnalyse.Width = _Viewwidth * 1;
                    }
                    break;
                case 2:
                    {
                        GridMGDAnalyse.Width = _Viewwidth * 2;
                    }
                    break;
                case 3:
                    {
                        GridMGDAnalyse.Width = _Viewwidth * 4;
                    }
                    break;
                case 4:
                    {
                        GridMGDAnalyse.Width = _Viewwidth * 8;
                    }
                    break;
                case 5:
                    {
                        GridMGDAnalyse.Width = _Viewwidth * 16;
                    }
                    break;
                case 6:
                    {
                        GridMGDAnalyse.Width = _Viewwidth * 32;
                    }
                    break;
            }
            // Same table for the curve grid, driven by INt32ExtendIndex and scrollViewer, so the
            // two zoom levels are independent of each other. Here the break sits inside each case
            // block, which has the same effect as the switch above.
            switch (App.MGDSystemSetData.INt32ExtendIndex)
            {
                case 1:
                    {
                        GridMGDCurve.Width = _CurveWidth * 1;
                        break;
                    }
                case 2:
                    {
                        GridMGDCurve.Width = _CurveWidth * 2;
                        break;
                    }
                case 3:
                    {
                        GridMGDCurve.Width = _CurveWidth * 4;
                        break;
                    }
                case 4:
                    {
                        GridMGDCurve.Width = _CurveWidth * 8;
                        break;
                    }
                case 5:
                    {
                        GridMGDCurve.Width = _CurveWidth * 16;
                        break;
                    }
                case 6:
                    {
                        GridMGDCurve.Width = _CurveWidth * 32;
                        break;
                    }
            }
        }
        private void Compress()
        {
            // Int32CurrentSelectWave decides which grid is zoomed: 0 targets GridMGDAnalyse and
            // Int32AvgWaveExtendIndex, and any other value targets GridMGDCurve and
            // INt32ExtendIndex.
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
            {

                // Index 1 to 5 halves the grid from ActualWidth, the last laid-out width, not from
                // Width: ActualWidth 2400 becomes Width 1200. Index 6, or any value outside 1 to
                // 6, changes nothing. Extend has the opposite gaps: nothing at 1 and doubling at 2
                // to 6.
                switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
                {
                    case 1:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth / 2;
                        }
                        break;
                    case 2:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth / 2;
                        }
                        break;
                    case 3:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth / 2;
                        }
                        break;
                    case 4:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth / 2;
                        }
                        break;
                    case 5:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth / 2;
                        }
                        break;
                    case 6:
                        break;
                }
            }
            else
            {
                // Same rule for the curve grid, keyed by INt32ExtendIndex. Halving starts from
                // GridMGDCurve.ActualWidth, which only changes after a layout pass has applied an
                // earlier Width.
                switch (App.MGDSystemSetData.INt32ExtendIndex)
                {
                    case 1:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth / 2;
                            break;
                        }
                    case 2:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth / 2;
                            break;
                        }
                    case 3:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth / 2;
                            break;
                        }
                    case 4:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth / 2;
                            break;
                        }
                    case 5:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth / 2;
                            break;
                        }
                    case 6:
                        {
                            break;
                        }
                }
            }
            // Clearing the flag last makes the next IsCompress = true a real change that
            // OnPropertyChanged will see again. The change to false itself queues nothing.
            IsCompress = false;
        }

        /// <summary>
        /// Divides each grid's Width by 2^(count − 1), the same factor AdjuseExtendWidth uses at
        /// that index. Example: countavg 4 divides GridMGDAnalyse.Width by 8, so 4000 becomes 500.
        /// A count of 1 divides by 1 and leaves the width unchanged.
        /// </summary>
        public void RecoverMainDisplayViewWaveExtendToZero(int countavg, int countnormal)
        {
            // Math.Pow returns a double, and the cast to int truncates it; for counts of 1 and up
            // the results are whole powers of two (1, 2, 4 and so on), so nothing is lost.
            int _avgtimes = (int)Math.Pow(2, countavg - 1);
            int _normaltimes = (int)Math.Pow(2, countnormal - 1);

            // Width is read here, not ActualWidth, so the division starts from the last value
            // assigned, even one not yet laid out. A Width that was never assigned is NaN, and NaN
            // divided by any number stays NaN.
            GridMGDAnalyse.Width = GridMGDAnalyse.Width / _avgtimes;
            GridMGDCurve.Width = GridMGDCurve.Width / _normaltimes;
        }

        /// <summary>
        /// Doubles the selected wave's grid from its laid-out width, using the same wave-0 split as
        /// Compress. For wave 0 at Int32AvgWaveExtendIndex 2 to 6, ActualWidth 1200 becomes Width
        /// 2400; at index 1, or at any value outside 1 to 6, nothing changes.
        /// </summary>
        private void Extend()
        {
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
            {
                switch (App.MGDSystemSetData.Int32AvgWaveExtendIndex)
                {
                    case 1:
                        break;
                    case 2:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth * 2;
                        }
                        break;
                    case 3:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth * 2;
                        }
                        break;
                    case 4:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth * 2;
                        }
                        break;
                    case 5:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth * 2;
                        }
                        break;
                    case 6:
                        {
                            GridMGDAnalyse.Width = GridMGDAnalyse.ActualWidth * 2;
                        }
                        break;
                }
            }
            else
            {
                // Same rule for the curve grid: INt32ExtendIndex 2 to 6 doubles GridMGDCurve from
                // its ActualWidth, and 1 or unlisted values leave it alone.
                switch (App.MGDSystemSetData.INt32ExtendIndex)
                {
                    case 1:
                        {
                            break;
                        }
                    case 2:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth * 2;	//当前视口的二倍即可增大
                            break;
                        }
                    case 3:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth * 2;	//当前视口的二倍即可增大
                            break;
                        }
                    case 4:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth * 2;	//当前视口的二倍即可增大
                            break;
                        }
                    case 5:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth * 2;	//当前视口的二倍即可增大
                            break;
                        }
                    case 6:
                        {
                            GridMGDCurve.Width = GridMGDCurve.ActualWidth * 2;	//当前视口的二倍即可增大
                            break;
                        }
                }
            }
            // Cleared last, like the other two triggers, so that a later IsExtend = true is a
            // change that queues Extend again.
            IsExtend = false;
        }



        /// <summary>
        /// 选中控制
        /// </summary>
        public void ControlSelectMGDCurve(int data)
        {
            // Marks exactly one curve as selected: data 0 to 15 sets BisSelect to true on the
            // MGDCurve with that number and to false on the other fifteen. Any other value matches
            // no case and leaves every BisSelect as it was.
            switch (data)
            {
                case 0:
                    {
                        IsMGDCureSelect(true, false, false, false, false, false, false,
                                               false, false, false, false, false, false, false, false, false);
                        break;
                    }
                case 1:
                    {
                        IsMGDCureSelect(false, true, false, false, false, false, false,
                                               false, false, false, false, false, false, false, false, false);
                        break;
                    }
                case 2:
                    {

                        IsMGDCureSelect(false, false, true, false, false, false, false,
                                       false, false, false, false, false, false, false, false, false);
                        break;
                    }
                case 3:
                    {

                        IsMGDCureSelect(false, false, false, true, false, false, false,
                                                false, false, false, false, false, false, false, false, false);
                        break;
                    }
                case 4:
                    {

                        IsMGDCureSelect(false, false, false, false, true, false, false,
                                                false, false, false, false, false, false, false, false, false);
                        break;
                    }
                case 5:
                    {

                        IsMGDCureSelect(false, false, false, false, false, true, false,
                                               false, false, false, false, false, false, false, false, false);
                        break;
                    }
                case 6:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, true,
                                              false, false, false, false, false, false, false, false, false);
                        break;
                    }
                case 7:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                               true, false, false, false, false, false, false, false, false);
                        break;
                    }
                case 8:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                               false, true, false, false, false, false, false, false, false);
                        break;
                    }
                case 9:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                               false, false, true, false, false, false, false, false, false);
                        break;
                    }
                case 10:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                                false, false, false, true, false, false, false, false, false);
                        break;
                    }
                case 11:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                                false, false, false, false, true, false, false, false, false);
                        break;
                    }
                case 12:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                               false, false, false, false, false, true, false, false, false);
                        break;
                    }
                case 13:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                               false, false, false, false, false, false, true, false, false);
                        break;
                    }
                case 14:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                                false, false, false, false, false, false, false, true, false);
                        break;
                    }
                case 15:
                    {

                        IsMGDCureSelect(false, false, false, false, false, false, false,
                                                false, false, false, false, false, false, false, false, true);
                        break;
                    }
            }
        }

        /// <summary>
        /// 选中索引
        /// </summary>
        private void IsMGDCureSelect(bool b1, bool b2, bool b3, bool b4, bool b5, bool b6,
                                    bool b7, bool b8, bool b9, bool b10, bool b11, bool b12,
                                        bool b13, bool b14, bool b15, bool b16)
        {
            // The parameters are numbered from 1 and the controls from 0, so each bN goes to
            // MGDCurve(N − 1): b1 drives MGDCurve0 and b16 drives MGDCurve15.
            MGDCurve0.BisSelect = b1;
            MGDCurve1.BisSelect = b2;
            MGDCurve2.BisSelect = b3;
            MGDCurve3.BisSelect = b4;
            MGDCurve4.BisSelect = b5;
            MGDCurve5.BisSelect = b6;
            MGDCurve6.BisSelect = b7;
            MGDCurve7.BisSelect = b8;
            MGDCurve8.BisSelect = b9;
            MGDCurve9.BisSelect = b10;
            MGDCurve10.BisSelect = b11;
            MGDCurve11.BisSelect = b12;
            MGDCurve12.BisSelect = b13;
            MGDCurve13.BisSelect = b14;
            MGDCurve14.BisSelect = b15;
            MGDCurve15.BisSelect = b16;
        }


        /// <summary>
        /// 结合通道数，选择曲线图显示
        /// </summary>
        public void CurverControl()
        {
            // Shows as many curve rows, counted from MGDCurve1 upward, as WaveChnNumber gives: 3,
            // 6, 9, 12 or 15. MGDCurve0 and MGDCurveMsg0 are not among the rows this method shows
            // or hides.
            switch (App.MGDWaveParaMsg.WaveChnNumber)
            {
                case 3:
                    {
                        IsMGDCurveVisibilty(Visibility.Visible, Visibility.Visible, Visibility.Visible,
                               Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                               Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                               Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                               Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed);
                    }
                    break;
                case 6:
                    {
                        IsMGDCurveVisibilty(Visibility.Visible, Visibility.Visible, Visibility.Visible,
                              Visibility.Visible, Visibility.Visible, Visibility.Visible,
                              Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                              Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                              Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed);
                    }
                    break;
                case 9:
                    {
                        IsMGDCurveVisibilty(Visibility.Visible, Visibility.Visible, Visibility.Visible,
                             Visibility.Visible, Visibility.Visible, Visibility.Visible,
                             Visibility.Visible, Visibility.Visible, Visibility.Visible,
                             Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                             Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed);
                    }
                    break;
                case 12:
                    {
                        IsMGDCurveVisibilty(Visibility.Visible, Visibility.Visible, Visibility.Visible,
                             Visibility.Visible, Visibility.Visible, Visibility.Visible,
                             Visibility.Visible, Visibility.Visible, Visibility.Visible,
                             Visibility.Visible, Visibility.Visible, Visibility.Visible,
                             Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed);
                    }
                    break;
                case 15:
                    {
                        IsMGDCurveVisibilty(Visibility.Visible, Visibility.Visible, Visibility.Visible,
                               Visibility.Visible, Visibility.Visible, Visibility.Visible,
                               Visibility.Visible, Visibility.Visible, Visibility.Visible,
                               Visibility.Visible, Visibility.Visible, Visibility.Visible,
                               Visibility.Visible, Visibility.Visible, Visibility.Visible);
                    }
                    break;
                default:
                    {
                        // Any channel count not listed above, 0 and negative values included,
                        // falls back to the three-row layout of case 3.
                        IsMGDCurveVisibilty(Visibility.Visible, Visibility.Visible, Visibility.Visible,
                               Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                               Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                               Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed,
                               Visibility.Collapsed, Visibility.Collapsed, Visibility.Collapsed);
                    }
                    break;
            }

            // The selection is applied again after the visibility changes, taken from the shared
            // Int32CurrentSelectWave. The refresh flag is cleared last, so that a later true is
            // seen as a change.
            ControlSelectMGDCurve(App.MGDWaveParaMsg.Int32CurrentSelectWave);
            IsRefreshMainView = false;
        }

        /// <summary>
        /// 是否显示正弦波
        /// </summary>
        private void IsMGDCurveVisibilty(Visibility visibility0, Visibility visibility1, Visibility visibility2, Visibility visibility3,
                                       Visibility visibility4, Visibility visibility5, Visibility visibility6, Visibility visibility7,
                                       Visibility visibility8, Visibility visibility9, Visibility visibility10, Visibility visibility11,
                                       Visibility visibility12, Visibility visibility13, Visibility visibility14)
        {
            // Each visibilityN applies to row N + 1 in both columns, curve and info, so a curve
            // and its info row always share visibility; row 0 only has its redraw flag set.
            // Example: for 6 channels, visibility0 to visibility5 are Visible, so rows 1 to 6 show
            // and rows 7 to 15 collapse.
            MGDCurve0.IsReDraw = true;

            MGDCurve1.Visibility = visibility0;
            MGDCurveMsg1.Visibility = visibility0;

            MGDCurve2.Visibility = visibility1;
            MGDCurveMsg2.Visibility = visibility1;

            MGDCurve3.Visibility = visibility2;
            MGDCurveMsg3.Visibility = visibility2;

            MGDCurve4.Visibility = visibility3;
            MGDCurveMsg4.Visibility = visibility3;

            MGDCurve5.Visibility = visibility4;
            MGDCurveMsg5.Visibility = visibility4;

            MGDCurve6.Visibility = visibility5;
            MGDCurveMsg6.Visibility = visibility5;

            MGDCurve7.Visibility = visibility6;
            MGDCurveMsg7.Visibility = visibility6;

            MGDCurve8.Visibility = visibility7;
            MGDCurveMsg8.Visibility = visibility7;

            MGDCurve9.Visibility = visibility8;
            MGDCurveMsg9.Visibility = visibility8;


            MGDCurve10.Visibility = visibility9;
            MGDCurveMsg10.Visibility = visibility9;

            MGDCurve11.Visibility = visibility10;
            MGDCurveMsg11.Visibility = visibility10;

            MGDCurve12.Visibility = visibility11;
            MGDCurveMsg12.Visibility = visibility11;

            MGDCurve13.Visibility = visibility12;
            MGDCurveMsg13.Visibility = visibility12;

            MGDCurve14.Visibility = visibility13;
            MGDCurveMsg14.Visibility = visibility13;

            MGDCurve15.Visibility = visibility14;
            MGDCurveMsg15.Visibility = visibility14;

            // Once visibility is set, a redraw is requested for each curve that is now Visible;
            // collapsed rows fail this check.
            if (MGDCurve1.Visibility == Visibility.Visible)
            {
                MGDCurve1.IsReDraw = true;
            }

            if (MGDCurve2.Visibility == Visibility.Visible)
            {
                MGDCurve2.IsReDraw = true;
            }

            if (MGDCurve3.Visibility == Visibility.Visible)
            {
                MGDCurve3.IsReDraw = true;
            }
            if (MGDCurve4.Visibility == Visibility.Visible)
            {
                MGDCurve4.IsReDraw = true;
            }
            if (MGDCurve5.Visibility == Visibility.Visible)
            {
                MGDCurve5.IsReDraw = true;
            }
            if (MGDCurve6.Visibility == Visibility.Visible)
            {
                MGDCurve6.IsReDraw = true;
            }
            if (MGDCurve7.Visibility == Visibility.Visible)
            {
                MGDCurve7.IsReDraw = true;
            }
            if (MGDCurve8.Visibility == Visibility.Visible)
            {
                MGDCurve8.IsReDraw = true;
            }
            if (MGDCurve9.Visibility == Visibility.Visible)
            {
                MGDCurve9.IsReDraw = true;
            }
            if (MGDCurve10.Visibility == Visibility.Visible)
            {
                MGDCurve10.IsReDraw = true;
            }
            if (MGDCurve11.Visibility == Visibility.Visible)
            {
                MGDCurve11.IsReDraw = true;
            }
            if (MGDCurve12.Visibility == Visibility.Visible)
            {
                MGDCurve12.IsReDraw = true;
            }
            if (MGDCurve13.Visibility == Visibility.Visible)
            {
                MGDCurve13.IsReDraw = true;
            }
            if (MGDCurve14.Visibility == Visibility.Visible)
            {
                MGDCurve14.IsReDraw = true;
            }
            if (MGDCurve15.Visibility == Visibility.Visible)
            {
                MGDCurve15.IsReDraw = true;
            }

            // Curves 2 to 15 then get IsReDraw set whatever their visibility, so MGDCurve1 is the
            // only curve whose redraw flag depends on the checks above.
            MGDCurve2.IsReDraw = true;
            MGDCurve3.IsReDraw = true;
            MGDCurve4.IsReDraw = true;
            MGDCurve5.IsReDraw = true;
            MGDCurve6.IsReDraw = true;
            MGDCurve7.IsReDraw = true;
            MGDCurve8.IsReDraw = true;
            MGDCurve9.IsReDraw = true;
            MGDCurve10.IsReDraw = true;
            MGDCurve11.IsReDraw = true;
            MGDCurve12.IsReDraw = true;
            MGDCurve13.IsReDraw = true;
            MGDCurve14.IsReDraw = true;
            MGDCurve15.IsReDraw = true;
        }


        /// <summary>
        /// 更新波形信息
        /// </summary>
        public void UpdateWaveMsg(int UpdateChn, int Int32Integral, float FA, float FV, float FD, float FT, float FDL, float FL)
        {
            // Routes one channel's values to its info row: UpdateChn 0 to 15 selects the
            // MGDCurveMsg with that number, and any other value matches no case and is dropped
            // without error. The values are handed over before IsReDraw is set, so a redraw
            // started by that flag can read them.
            switch (UpdateChn)
            {
                case 0:
                    {
                        MGDCurveMsg0.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg0.IsReDraw = true;
                    }
                    break;
                case 1:
                    {
                        MGDCurveMsg1.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg1.IsReDraw = true;
                    }
                    break;
                case 2:
                    {
                        MGDCurveMsg2.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg2.IsReDraw = true;
                    }
                    break;
                case 3:
                    {
                        MGDCurveMsg3.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg3.IsReDraw = true;
                    }
                    break;
                case 4:
                    {
                        MGDCurveMsg4.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg4.IsReDraw = true;
                    }
                    break;
                case 5:
                    {
                        MGDCurveMsg5.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg5.IsReDraw = true;
                    }
                    break;
                case 6:
                    {
                        MGDCurveMsg6.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg6.IsReDraw = true;
                    }
                    break;
                case 7:
                    {
                        MGDCurveMsg7.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg7.IsReDraw = true;
                    }
                    break;
                case 8:
                    {
                        MGDCurveMsg8.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg8.IsReDraw = true;
                    }
                    break;
                case 9:
                    {
                        MGDCurveMsg9.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg9.IsReDraw = true;
                    }
                    break;
                case 10:
                    {
                        MGDCurveMsg10.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg10.IsReDraw = true;
                    }
                    break;
                case 11:
                    {
                        MGDCurveMsg11.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg11.IsReDraw = true;
                    }
                    break;
                case 12:
                    {
                        MGDCurveMsg12.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg12.IsReDraw = true;
                    }
                    break;
                case 13:
                    {
                        MGDCurveMsg13.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg13.IsReDraw = true;
                    }
                    break;

                case 14:
                    {
                        MGDCurveMsg14.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg14.IsReDraw = true;
                    }
                    break;

                case 15:
                    {
                        MGDCurveMsg15.SetWaveMsgValue(Int32Integral, FA, FV, FD, FT, FDL, FL);
                        MGDCurveMsg15.IsReDraw = true;
                    }
                    break;
            }
        }

        private void ScroolViewerLoaded(object sender, RoutedEventArgs e)
        {

        }


        private void MainDisplayViewLoaded(object sender, RoutedEventArgs e)
        {
            // On Loaded, each row copies row 0's rendered height, curves from MGDCurve0 and info
            // rows from MGDCurveMsg0, so all rows match the height row 0 has at that point. When
            // AdjuseMainDisplaySize runs later, it replaces these heights, making rows 1 to 15
            // smaller than row 0 by 6.25 (25 / 4).
            MGDCurve1.Height = MGDCurve0.ActualHeight;
            MGDCurve2.Height = MGDCurve0.ActualHeight;
            MGDCurve3.Height = MGDCurve0.ActualHeight;
            MGDCurve4.Height = MGDCurve0.ActualHeight;
            MGDCurve5.Height = MGDCurve0.ActualHeight;
            MGDCurve6.Height = MGDCurve0.ActualHeight;
            MGDCurve7.Height = MGDCurve0.ActualHeight;
            MGDCurve8.Height = MGDCurve0.ActualHeight;
            MGDCurve9.Height = MGDCurve0.ActualHeight;
            MGDCurve10.Height = MGDCurve0.ActualHeight;

            MGDCurve11.Height = MGDCurve0.ActualHeight;
            MGDCurve12.Height = MGDCurve0.ActualHeight;
            MGDCurve13.Height = MGDCurve0.ActualHeight;
            MGDCurve14.Height = MGDCurve0.ActualHeight;
            MGDCurve15.Height = MGDCurve0.ActualHeight;

            MGDCurveMsg1.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg2.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg3.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg4.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg5.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg6.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg7.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg8.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg9.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg10.Height = MGDCurveMsg0.ActualHeight;

            MGDCurveMsg11.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg12.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg13.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg14.Height = MGDCurveMsg0.ActualHeight;
            MGDCurveMsg15.Height = MGDCurveMsg0.ActualHeight;
        }


        private void scrollViewerMsg_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Keeps the curve column at the same vertical offset as the info column. The two
            // handlers set each other's offset through ScrollChanged, but once both offsets match,
            // ScrollToVerticalOffset changes nothing and no further event follows.
            scrollViewer.ScrollToVerticalOffset(e.VerticalOffset);
        }

        private void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Mirror of scrollViewerMsg_ScrollChanged, so scrolling either column moves the other.
            // The call is also made when only the horizontal offset or the extent changed, and
            // then it passes the vertical offset the viewer already has.
            scrollViewerMsg.ScrollToVerticalOffset(e.VerticalOffset);

            // This scroller describes the exported view only when a wave other than 0 is selected;
            // for wave 0, scrollViewer0_ScrollChanged writes the same three fields instead.
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave != 0)
            {
                // _testHeight holds the horizontal offset, the left edge of the visible part. All
                // three values are truncated to int when stored, so an offset of 1234.7 becomes
                // 1234.
                double _testHeight = scrollViewer.HorizontalOffset;
                double _testWidth = scrollViewer.ActualWidth;    //可见宽度
                // MGDCurve1's rendered width stands for the full scrollable width of rows 1 to 15,
                // and the viewer's own ActualWidth for the visible part of it.
                double _ActualWidth = MGDCurve1.ActualWidth;//全部宽度

                App.MGDWaveParaMsg.I32ExpoortTotalLength = (int)_ActualWidth;
                App.MGDWaveParaMsg.I32EportViewLength = (int)_testWidth;
                App.MGDWaveParaMsg.I32ExportOffset = (int)_testHeight;
            }

        }


        private void MainDisplayView_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        private void scrollViewer0_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Mirror of the export block in scrollViewer_ScrollChanged for wave 0. It uses
            // scrollViewer0's offset and width and MGDCurve0's width, and it truncates them to int
            // in the same way.
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == 0)
            {
                double _testHeight = scrollViewer0.HorizontalOffset;
                double _testWidth = scrollViewer0.ActualWidth;       //可见宽度
                double _ActualWidth = MGDCurve0.ActualWidth;//全部宽度

                App.MGDWaveParaMsg.I32ExpoortTotalLength = (int)_ActualWidth;
                App.MGDWaveParaMsg.I32EportViewLength = (int)_testWidth;
                App.MGDWaveParaMsg.I32ExportOffset = (int)_testHeight;
            }

        }
    }
}
