/*
 * Draws one channel's sampled waveform as a WPF element and turns mouse gestures into edits of
 * shared analysis settings held in App.MGDWaveParaMsg. SetValue copies that channel's data and
 * positions into fields. RefreshStaff scales and renders axes, curve, fills and markers with GDI+
 * into a WriteableBitmap, and OnRender draws that bitmap. Property changes queue RefreshStaff on
 * the dispatcher, and mouse handlers set IsReDraw to ask for the next redraw. Pixel-to-sample
 * mapping in GetCurIndex uses the scale set by the last CalculateRadio, so indices only match the
 * picture after a redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Pen = System.Drawing.Pen;
using Point = System.Windows.Point;

namespace OBROVIA
{
    /// <summary>
    /// Each instance shows one channel, chosen by INT32CurveIndex. The analysis state it edits
    /// lives in App.MGDWaveParaMsg and is reread on every refresh, so an edit made through one
    /// instance reaches the others at their next refresh.
    /// </summary>
    public class MGDCurve : FrameworkElement
    {
        #region 变量
        /// <summary>
        /// Pixels per sample along X, set in CalculateRadio as axis width over _Int32SampleNumber;
        /// e.g. 1000 px over 2048 samples gives about 0.488. GetCurIndex divides by it to turn a
        /// mouse X back into a sample index.
        /// </summary>
        private double _LFpixelRadioX = 1d; //x坐标显示比例
        /// <summary>
        /// Pixels per data unit along Y. A value of 0 means there is no usable peak, and
        /// DrawWave(Graphics) then skips the curve entirely.
        /// </summary>
        private double _LFpixelRadioY = 1d; //y坐标显示比例
        /// <summary>
        /// Largest absolute sample value. ClearValue resets it to 20, and CalculateRadio falls back
        /// to 20 when the data has no usable peak.
        /// </summary>
        private float _FmaxY = 20f;  //y最大高度
        /// <summary>
        /// Full X span: sample count times interval in CalculateRadio. Time mode divides it by
        /// m_ndividedby, and length mode replaces it with the summed zone lengths.
        /// </summary>
        private float _FmaxX = 40f;  //x最大长度
        /// <summary>
        /// Set when a refresh has been queued and cleared at the start of RefreshStaff, so the
        /// generic branch of OnPropertyChanged queues at most one refresh until that one runs.
        /// </summary>
        private bool _bsampleStatusDirty = false; //控件状态数值是否改变
        /// <summary>
        /// Size captured at the last RefreshStaff. Drawing, hit rectangles and OnRender all use
        /// these cached values rather than the live ActualWidth and ActualHeight.
        /// </summary>
        private double _FactualHeight = 0;//原始实际的高度
        private double _FactualWidth = 0;//原始实际的宽度
        private int _Int32WaveNumber = 3;
        /// <summary>
        /// The four margins frame RectAxis, the plotting area: it starts at (left, top), its width
        /// is width - 3 - right - left and its height is height - 3 - top - bottom. E.g. an 800x200
        /// element gives a 652x162 area at (115,5).
        /// </summary>
        private int _Int32LeftMargin = 115;   //波形控件左边距
        private int _Int32RightMargin = 30;  //波形控件右边距
        private int _Int32BottomMargin = 30; //波形控件底边距
        private int _Int32UpMargin = 5;     //波形控件顶边距
        private int _Int32AxisScaleLength = 4; //坐标轴刻度大小
        /// <summary>
        /// Stays at its default of 0 in this class, so the Y ticks start at the very top of the
        /// axis.
        /// </summary>
        private int _Int32AxisArowLength;
        private int _Int32DisplayMsgLength = 190; //右侧显示数据信息大小
        /// <summary>
        /// Number of samples drawn. It is refreshed from WaveDataNumber in SetValue and is the
        /// upper bound for every index derived from the mouse.
        /// </summary>
        private int _Int32SampleNumber = 2048; //1号通道原始波形的波形数据数量
        private float _FSampleInterval = 1f;   //1号通道的采样间隔
        private int _Int32nEnd = 2048;  //1号通道原始波形的波形数据数量
        /// <summary>
        /// Selects which entry of the per-channel lists in App.MGDWaveParaMsg this element reads
        /// and writes. Index 0 is labelled AVG, and even indices get a grey background.
        /// </summary>
        private int _Int32curveIndex; //这个控件显示的通道的index 1,2,3
        private WriteableBitmap _waveBitmap; //缓冲图形
        /// <summary>
        /// Sample array for this channel, taken from LFMGDDrawData. It is null until SetValue finds
        /// the channel, which makes CheckParaOK fail and suppresses the curve, the readouts and
        /// click edits.
        /// </summary>
        private float[] FAYData;  //Y轴数据
        private int _Int32Start; //波形显示起始位置
        /// <summary>
        /// Zoom index read from ZoomRateList, 1 to 8, and passed on to WaveSelectDeal. _FZoonRate
        /// holds the factor it maps to.
        /// </summary>
        private int _Int32ZoonRate = 100;
        private float _FZoonRate = 1.0f;
        /// <summary>
        /// Last X pixel of the mouse inside the plotting area. It drives the cursor line and the
        /// sample index behind the readouts, and OnPreviewMouseMove also copies it to the analysis
        /// curve.
        /// </summary>
        private double _DFMouseMoveX = 0; //鼠标位置，-1鼠标不再控件内
        /// <summary>
        /// Vertical shift added to every plotted Y so that a value of 0 stays on the midline when
        /// zoom is not 1; see CalculateRadio.
        /// </summary>
        private float _FDHeight;
        /// <summary>
        /// These three sample indices are copied from LInt32GanTou, LInt32GanFree and
        /// LInt32GanTail, drawn as green, blue and red markers, and bound the click edits.
        /// </summary>
        private int _Int32FWavePosition;    //杆头号入射波回原点
        private int _Int32ExposedPosition;  //外露波回原点、杆首波
        private int _Int32GanBottom;        //杆底波回原点
        private bool _bisUpdateFEGPosition = true; // 是否是外露，杆头，杆底功能，显示效果不一样
        private Rectangle m_Rectangle = new Rectangle();  //曲线画面
        /// <summary>
        /// Fill style read from EFillMode. Anything other than Nofill shades the areas between the
        /// curve and the midline above, below or both.
        /// </summary>
        private FillMode _EfillMode = FillMode.Nofill;
        /// <summary>
        /// Selects which of CalFA, CalFV and CalFD updates its readout, and which Y unit label is
        /// drawn.
        /// </summary>
        private int _mInt32Integral = 1; //积分类型，0加速度，1,速度，2,位移
        /// <summary>
        /// Cursor readouts, refreshed by CalLocation on mouse moves and pushed to the panel of the
        /// active view on each DrawWave.
        /// </summary>
        private float _FA;
        private float _FV;
        private float _FD;
        private float _FT;
        private float _FDL; //锚杆缺陷位置
        private float _FL;
        /// <summary>
        /// Drag selection in sample indices, with -1 meaning unset. The first pressed move fixes
        /// the start and later moves set the end, so the start may lie right of the end; consumers
        /// take the smaller one as the left edge.
        /// </summary>
        private int _DefectStartPosition = -1;
        private int _DefectEndPosition = -1;
        /// <summary>
        /// Sample index of the last plain left click in the axis. GanTou_Click and GanFree_Click
        /// read it when a menu item is chosen later.
        /// </summary>
        private int _CurIndex;
        /// <summary>
        /// True while the left button is held during moves in Analyse or SingleWave view. The
        /// button release is then treated as the end of a drag rather than as a click.
        /// </summary>
        private bool _IsDefectStatus = false;
        /// <summary>
        /// Per-channel speeds loaded in SetValue. Only the length-mode X axis uses them, to turn
        /// sample counts into metres.
        /// </summary>
        private int m_I32GanTiWaveSpeed = 0;
        private int m_I32GanXiWaveSpeed = 0;
        /// <summary>
        /// Time unit label and its divisor, chosen together by ComputeUnit. The divisor is 1, 1000
        /// or 1000000.
        /// </summary>
        private string Unit = "us"; //采样间隔单位
        private int m_ndividedby = 1; //采样间隔转换的尺度
        /// <summary>
        /// Chooses the X axis labels: time in Unit or length in metres, both measured from
        /// _Int32FWavePosition.
        /// </summary>
        private LookMode _eLookMode = LookMode.Time;
        private List<int> m_clickTime = new List<int>();
        /// <summary>
        /// Timestamp of the first click on the badge. A second click within 300 ms counts as a
        /// double click.
        /// </summary>
        private int m_ClickTime = 0;
        /// <summary>
        /// Scales the target tick count in length mode. The step search there aims for between 5
        /// and 10 times this many major ticks.
        /// </summary>
        private int m_I32ExpandMultiple = 1;
        #endregion

        #region DependencyProperty
        //控件是否被选中状态
        public static readonly DependencyProperty BisSelectProperty;
        //控件是否要重新刷新
        public static readonly DependencyProperty IsReDrawProperty;
        //当前显示界面
        public static readonly DependencyProperty CurrentDisplayViewProperty;
        #endregion

        #region property

        public double DFMouseMoveX
        {
            get { return _DFMouseMoveX; }
            set { _DFMouseMoveX = value; }
        }

        public bool BisUpdateFEGPosition
        {
            get { return _bisUpdateFEGPosition; }
            set { _bisUpdateFEGPosition = value; }
        }

        /// <summary>
        /// Read-only from outside. Inside the class, SetValue and the GanTou and GanFree handlers
        /// change the underlying index.
        /// </summary>
        public int Int32FWavePosition
        {
            get { return _Int32FWavePosition; }
        }
        
        public int Int32ExposedPosition
        {
            get { return _Int32ExposedPosition; }
        }
        
        public int Int32GanBottom
        {
            get { return _Int32GanBottom; }
        }

        /// <summary>
        /// Setting this does not trigger a redraw. SetValue overwrites it from ZoomRateList on
        /// every refresh.
        /// </summary>
        public float FZoonRate
        {
            get { return _FZoonRate; }
            set { _FZoonRate = value; }
        }

        public int INT32CurveIndex
        {
            get { return _Int32curveIndex; }
            set { _Int32curveIndex = value; }
        }
        /// <summary>
        /// SetValue overwrites this from WaveChnNumber on each refresh. DrawBiaoShi shows it as the
        /// denominator of the channel badge.
        /// </summary>
        public int INT32WaveNumber
        {
            get { return _Int32WaveNumber; }
            set { _Int32WaveNumber = value; }
        }
        public int I32ExpandMultiple
        {
            get { return m_I32ExpandMultiple; }
            set { m_I32ExpandMultiple = value; }
        }

        /// <summary>
        /// Backed by a dependency property. A change marks the element dirty and queues a redraw,
        /// so the red badge fill follows the selection.
        /// </summary>
        public bool BisSelect
        {
            get { return (bool)GetValue(BisSelectProperty); }
            set { SetValue(BisSelectProperty, value); }
        }

        /// <summary>
        /// Mouse handlers set this true to request a redraw. RefreshStaff sets it back to false,
        /// and OnPropertyChanged ignores that reset.
        /// </summary>
        public bool IsReDraw
        {
            get { return (bool)GetValue(IsReDrawProperty); }
            set { SetValue(IsReDrawProperty, value); }
        }

        /// <summary>
        /// Registered with the SampleOption option, so a change reaches the generic branch of
        /// OnPropertyChanged and queues a refresh when none is pending.
        /// </summary>
        public DisplayView CurrentDisplayView
        {
            get { return (DisplayView)GetValue(CurrentDisplayViewProperty); }
            set { SetValue(CurrentDisplayViewProperty, value); }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Registers the three dependency properties, each with SampleMetadata carrying
        /// SampleOption; that option is what the generic branch of OnPropertyChanged tests. The
        /// DefaultStyleKey override lets WPF look up a style keyed by this type.
        /// </summary>
        static MGDCurve()
        {
            BisSelectProperty = DependencyProperty.Register(
                 "BisSelect",
                  typeof(bool),
                  typeof(MGDCurve),
                  new SampleMetadata(
                      false,
                      SampleMetadataOptions.SampleOption
                  )
            );

            IsReDrawProperty = DependencyProperty.Register(
                 "IsReDraw",
                  typeof(bool),
                  typeof(MGDCurve),
                  new SampleMetadata(
                      false,
                      SampleMetadataOptions.SampleOption
                  )
            );

            CurrentDisplayViewProperty = DependencyProperty.Register(
                 "CurrentDisplayView",
                  typeof(DisplayView),
                  typeof(MGDCurve),
                  new SampleMetadata(
                      DisplayView.Main,
                      SampleMetadataOptions.SampleOption
                  )
            );

            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MGDCurve),
                new FrameworkPropertyMetadata(typeof(MGDCurve)));
        }

        #endregion


        #region 数据显示处理

        #region 触发事件
        /// <summary>
        /// Coalesces redraws. Size and BisSelect changes queue RefreshStaff on the dispatcher every
        /// time. A change of IsReDraw to false is dropped. Any other property whose metadata
        /// carries SampleOption queues a refresh only when none is pending. BeginInvoke defers the
        /// redraw until the current input or layout work returns, so several flagged changes made
        /// together produce one redraw.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.NewValue == e.OldValue) return;
            string propName = e.Property.Name;
            // ActualHeight and ActualWidth are read-only framework properties. Reacting to them
            // here rebuilds the bitmap after each layout resize.
            if (string.Compare(propName, "ActualHeight") == 0 || string.Compare(propName, "ActualWidth") == 0)
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), null);
            }
            else if (string.Compare(propName, "BisSelect") == 0)
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), null);
            }
            else if (string.Compare(propName, "IsReDraw") == 0 && !IsReDraw)
            {
                return;
            }
            else
            {
                // The as-cast yields null for properties registered with other metadata types,
                // such as inherited framework properties, and those changes are ignored.
                SampleMetadata data = e.Property.GetMetadata(typeof(MGDCurve)) as SampleMetadata;
                if (data != null)
                {
                    if (data.Options.HasFlag(SampleMetadataOptions.SampleOption))
                    {
                        if (!_bsampleStatusDirty)
                        {
                            _bsampleStatusDirty = true;
                            this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff), null);
                        }
                    }
                }
            }      
        }

        /// <summary>
        /// Builds a fresh context menu for one of four situations. Type 1 offers GanTou and GanFree
        /// after a click right of the current GanTou position. Type 2 offers only Defect. Type 3
        /// adds the two energy-range items to Defect, and type 4 offers only the energy ranges. Any
        /// other value gives an empty menu. The handlers act on _CurIndex or on the drag selection
        /// saved before the menu opened.
        /// </summary>
        private ContextMenu GetItemRightContextMenu(int type)
        {
            ContextMenu cm = new ContextMenu();
            if (type == 1)
            {
                MenuItem miGanTou = new MenuItem();
                miGanTou.Header = "杆头";
                miGanTou.Click += new RoutedEventHandler(GanTou_Click);
                cm.Items.Add(miGanTou);
                MenuItem miGanFree = new MenuItem();
                miGanFree.Header = "自由端";
                miGanFree.Click += new RoutedEventHandler(GanFree_Click);
                cm.Items.Add(miGanFree);
            }
            else if (type == 2)
            {
                MenuItem miDefect = new MenuItem();
                miDefect.Header = "缺陷";
                miDefect.Click += new RoutedEventHandler(Defect_Click);
                cm.Items.Add(miDefect);
            }
            else if (type == 3)
            {
                MenuItem miDefect = new MenuItem();
                miDefect.Header = "缺陷";
                miDefect.Click += new RoutedEventHandler(Defect_Click);
                cm.Items.Add(miDefect);
                MenuItem miDefinedTotalInsertEnergy = new MenuItem();
                miDefinedTotalInsertEnergy.Header = "入射波总能量范围";
                miDefinedTotalInsertEnergy.Click += new RoutedEventHandler(InsertTotalEnergy_Click);
                cm.Items.Add(miDefinedTotalInsertEnergy);
                MenuItem miDefinedWaveTotalenergy = new MenuItem();
                miDefinedWaveTotalenergy.Header = "波动总能量范围";
                miDefinedWaveTotalenergy.Click += new RoutedEventHandler(WaveEnergy_Click);
                cm.Items.Add(miDefinedWaveTotalenergy);
            }
            else if (type == 4)
            {
                MenuItem miDefinedTotalInsertEnergy = new MenuItem();
                miDefinedTotalInsertEnergy.Header = "入射波总能量范围";
                miDefinedTotalInsertEnergy.Click += new RoutedEventHandler(InsertTotalEnergy_Click);
                cm.Items.Add(miDefinedTotalInsertEnergy);
                MenuItem miDefinedWaveTotalenergy = new MenuItem();
                miDefinedWaveTotalenergy.Header = "波动总能量范围";
                miDefinedWaveTotalenergy.Click += new RoutedEventHandler(WaveEnergy_Click);
                cm.Items.Add(miDefinedWaveTotalenergy);
            }
            return cm;
        }

        /// <summary>
        /// Stores the drag selection as this channel's insert-energy range. It refuses when a total
        /// range is defined (neither end -1) and is shorter than the selection; e.g. total
        /// 100..500, which is 400 long, against selection 50..600, which is 550, shows a warning.
        /// On success it recalculates through CalMiShiDu and UpdateQualityJudege and flags the
        /// channel as edited. Either way the selection is cleared and the view refreshed.
        /// </summary>
        private void InsertTotalEnergy_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            // Selection length regardless of drag direction, since the start may lie right of the
            // end.
            int nDetectLength = Math.Abs(_DefectStartPosition - _DefectEndPosition);
            if (Math.Abs(App.MGDWaveParaMsg.Int32TotalWaveEnergyStart[INT32CurveIndex] - App.MGDWaveParaMsg.Int32TotalWaveEnergyEnd[INT32CurveIndex]) < nDetectLength &&
                App.MGDWaveParaMsg.Int32TotalWaveEnergyStart[INT32CurveIndex] != -1 && App.MGDWaveParaMsg.Int32TotalWaveEnergyEnd[INT32CurveIndex] != -1)
            {
                MessageBox.Show(mainWindow, "锚杆总能量小于锚杆入射波总能量，请重新定义锚杆入射波总能量", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                App.MGDWaveParaMsg.Int32InsertWaveEnergyStart[INT32CurveIndex] = _DefectStartPosition;
                App.MGDWaveParaMsg.Int32InsertWaveEnergyEnd[INT32CurveIndex] = _DefectEndPosition;
                App.MGDWaveParaMsg.CalMiShiDu();
                App.MGDWaveParaMsg.UpdateQualityJudege();
                App.MGDWaveParaMsg.LBIsEditWaveEnergy[INT32CurveIndex] = true;
            }
            _DefectStartPosition = -1;
            _DefectEndPosition = -1;
            _IsDefectStatus = false;
            mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
        }

        /// <summary>
        /// Counterpart of InsertTotalEnergy_Click. It stores the selection as the total-energy
        /// range, and refuses when an insert range is defined and is longer than the selection.
        /// Afterwards it clears the selection and refreshes in the same way.
        /// </summary>
        private void WaveEnergy_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            int nInsertWaveLength = Math.Abs(App.MGDWaveParaMsg.Int32InsertWaveEnergyStart[INT32CurveIndex] - App.MGDWaveParaMsg.Int32InsertWaveEnergyEnd[INT32CurveIndex]);
            if (Math.Abs(_DefectStartPosition - _DefectEndPosition) < nInsertWaveLength &&
                    App.MGDWaveParaMsg.Int32InsertWaveEnergyStart[INT32CurveIndex] != -1 && App.MGDWaveParaMsg.Int32InsertWaveEnergyEnd[INT32CurveIndex] != -1)
            {
                MessageBox.Show(mainWindow, "锚杆波动总能量小于锚杆入射波总能量，请重新定义锚杆波动总能量", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                App.MGDWaveParaMsg.Int32TotalWaveEnergyStart[INT32CurveIndex] = _DefectStartPosition;
                App.MGDWaveParaMsg.Int32TotalWaveEnergyEnd[INT32CurveIndex] = _DefectEndPosition;
                App.MGDWaveParaMsg.CalMiShiDu();
                App.MGDWaveParaMsg.UpdateQualityJudege();
                App.MGDWaveParaMsg.LBIsEditWaveEnergy[INT32CurveIndex] = true;
            }
            _DefectStartPosition = -1;
            _DefectEndPosition = -1;
            _IsDefectStatus = false;
            mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
        }

        /// <summary>
        /// Opens DefectDialog modally and, unless it is cancelled, appends the drag selection as a
        /// new defect with the chosen type and severity. The end index is clamped into the span
        /// from _Int32ExposedPosition to _Int32GanBottom, while the start is stored unchanged. A
        /// cancel leaves the selection and the flags as they were.
        /// </summary>
        private void Defect_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            DefectDialog dlg = new DefectDialog();
            dlg.Owner = mainWindow;
            dlg.ShowDialog();
            if (!dlg.BIsCancel)
            {
                // The GanBottom clamp runs first, so when GanBottom lies below ExposedPosition the
                // end finishes at ExposedPosition.
                if (_DefectEndPosition > Int32GanBottom)
                {
                    _DefectEndPosition = Int32GanBottom;
                }
                if (_DefectEndPosition < Int32ExposedPosition)
                {
                    _DefectEndPosition = Int32ExposedPosition;
                }
                // The count is raised before the limit check and lowered again on overflow, so
                // DefectNumber ends unchanged when DefectMax is already reached. A new defect goes
                // into slot DefectNumber - 1; e.g. the third defect goes into index 2.
                App.MGDWaveParaMsg.STDefectDefine.DefectNumber += 1;
                if (App.MGDWaveParaMsg.STDefectDefine.DefectNumber <= App.MGDWaveParaMsg.STDefectDefine.DefectMax)
                {
                    int iCurDefect = App.MGDWaveParaMsg.STDefectDefine.DefectNumber - 1;
                    App.MGDWaveParaMsg.STDefectDefine.Int32Chn = INT32CurveIndex;
                    App.MGDWaveParaMsg.STDefectDefine.Int32StartPoint[iCurDefect] = _DefectStartPosition;
                    App.MGDWaveParaMsg.STDefectDefine.Int32EndPoint[iCurDefect] = _DefectEndPosition;
                    App.MGDWaveParaMsg.STDefectDefine.defectType[iCurDefect] = dlg.EDefectType;
                    App.MGDWaveParaMsg.STDefectDefine.defectSeverity[iCurDefect] = dlg.EDefectSeverity;
                    App.MGDWaveParaMsg.STDefectDefine.Int32Chn = INT32CurveIndex;
                }
                else
                {
                    App.MGDWaveParaMsg.STDefectDefine.DefectNumber -= 1;
                    MessageBox.Show(mainWindow, "缺陷最多为4个", "警告", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                }
                // These run even after an overflow, so dependent values are recalculated from the
                // unchanged defect list.
                App.MGDWaveParaMsg.UpdateCompleteState();
                App.MGDWaveParaMsg.CalMiShiDu();
                App.MGDWaveParaMsg.UpdateQualityJudege();
                _DefectStartPosition = -1;
                _DefectEndPosition = -1;
                _IsDefectStatus = false;
                mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
            }
        }
        /// <summary>
        /// Moves GanTou to the last clicked sample and shifts GanFree by the same amount, keeping
        /// the gap between them. E.g. GanTou 300 and GanFree 250 (gap 50) with a click at 400 give
        /// GanTou 400 and GanFree 350. The move is refused with a warning when the click or the
        /// shifted GanFree lies past GanBottom.
        /// </summary>
        private void GanTou_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            if (_CurIndex > _Int32GanBottom)
            {
                if (mainWindow != null)
                {
                    MessageBox.Show(mainWindow, "杆头必须在杆底之前", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                return;
            }
            else
            {
                int nMidLength = 0;
                int tempGanLengthToFreeEnd = _Int32FWavePosition - _Int32ExposedPosition;
                nMidLength = _CurIndex - tempGanLengthToFreeEnd;
                if (nMidLength > _Int32GanBottom)
                {
                    if (mainWindow != null)
                    {
                        MessageBox.Show(mainWindow, "自由端必须在杆底之前", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    return;
                }
                else
                {
                    // The local fields change before CalGanLengthOrWaveSpeed(7) runs. On a
                    // rejection the shared lists are restored from TempGanTou and TempGanFree, and
                    // SetValue reloads the fields from those lists at the next refresh.
                    _Int32FWavePosition = _CurIndex;
                    _Int32ExposedPosition = nMidLength;

                    int TempGanTou = App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex];
                    int TempGanFree = App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex];

                    App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex] = _CurIndex;
                    App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = nMidLength;
                    // Results 1 and 2 are rejections: each is reported in a message box and undone
                    // by restoring the saved values. Any other result keeps the change, reruns
                    // ReDefineDefect and CalInsertEnergy, and refreshes the view.
                    int i = App.MGDWaveParaMsg.CalGanLengthOrWaveSpeed(7);
                    if (i == 1)
                    {
                        MainWindow mw = Application.Current.MainWindow as MainWindow;
                        string sName = "当前分析的\"杆系波速\"小于0，请重新确认分析状态!";
                        System.Windows.MessageBox.Show(mw, sName, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                        App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex] = TempGanTou;
                        App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = TempGanFree;
                    }
                    else if (i == 2)
                    {
                        MainWindow mw = Application.Current.MainWindow as MainWindow;
                        string sName = "计算后\"实测杆长\"小于\"外露长度\"，请重新确认分析状态!";
                        System.Windows.MessageBox.Show(mw, sName, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                        App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex] = TempGanTou;
                        App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = TempGanFree;
                    }
                    else
                    {
                        App.MGDWaveParaMsg.ReDefineDefect();
                        App.MGDWaveParaMsg.CalInsertEnergy(INT32CurveIndex);
                        mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
                    }
                }
            }
        }

        /// <summary>
        /// Moves GanFree alone to the last clicked sample and recalculates with mode 6, restoring
        /// the old value when the result is 1 or 2. ReDefineDefect and the view refresh run
        /// whatever the result.
        /// </summary>
        private void GanFree_Click(object sender, RoutedEventArgs e)
        {
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            if (_CurIndex > _Int32GanBottom)
            {
                if (mainWindow != null)
                {
                    MessageBox.Show(mainWindow, "自由端必须在杆底之前", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
                return;
            }
            else
            {
                int TempGanFree = App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex];
                _Int32ExposedPosition = _CurIndex;
                App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = _CurIndex;
                int i = App.MGDWaveParaMsg.CalGanLengthOrWaveSpeed(6);
                if (i == 1)
                {
                    MainWindow mw = Application.Current.MainWindow as MainWindow;
                    string sName = "当前分析的\"杆系波速\"小于0，请重新确认分析状态!";
                    System.Windows.MessageBox.Show(mw, sName, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                    App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = TempGanFree;
                }
                else if (i == 2)
                {
                    MainWindow mw = Application.Current.MainWindow as MainWindow;
                    string sName = "计算后\"实测杆长\"小于\"外露长度\"，请重新确认分析状态!";
                    System.Windows.MessageBox.Show(mw, sName, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                    App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = TempGanFree;
                }
                App.MGDWaveParaMsg.ReDefineDefect();
                mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
            }
        }

        /// <summary>
        /// Maps a pixel X to a sample index: subtract the axis origin, divide by pixels per sample,
        /// truncate toward zero, then clamp to 0..count-1. E.g. X 315, origin 115 and 0.5 px per
        /// sample give 200 / 0.5 = 400. Points left of the axis give 0, and points past its end
        /// give the last index.
        /// </summary>
        private int GetCurIndex(double _DFMouseMoveX, Rect RectAxis)
        {
            int nCurrentIndex = (int)(((_DFMouseMoveX - RectAxis.X) / _LFpixelRadioX * 1.0));
            if (nCurrentIndex < 0)
            {
                nCurrentIndex = 0;
            }
            if (nCurrentIndex >= _Int32SampleNumber)
            {
                nCurrentIndex = _Int32SampleNumber - 1;
            }
            return nCurrentIndex;
        }
        /// <summary>
        /// Sets the cursor readouts for the stored mouse X. The time readout is always set, then
        /// the one value readout picked by _mInt32Integral, then dL and L. It returns the sample
        /// index so the caller can reuse it.
        /// </summary>
        public int CalLocation(Rect RectAxis)
        {
            int nCurrentIndex = GetCurIndex(_DFMouseMoveX, RectAxis);
            CalFT(nCurrentIndex);
            if (_mInt32Integral == 0)
            {
                CalFA(nCurrentIndex);
            }
            if (_mInt32Integral == 1)
            {
                CalFV(nCurrentIndex);
            }
            if (_mInt32Integral == 2)
            {
                CalFD(nCurrentIndex);
            }
            CalFDL(nCurrentIndex);
            CalFL(nCurrentIndex);
            return nCurrentIndex;
        }
        /// <summary>
        /// Tracks the cursor and builds the drag selection. Inside the axis it records the mouse X
        /// and refreshes the readouts. In Analyse or SingleWave view a pressed left button fixes
        /// the selection start on the first move and moves the end afterwards. A move without the
        /// button ends the drag but keeps the selection, while Main view or a position outside the
        /// axis clears it. It then requests a redraw.
        /// </summary>
        protected override void OnPreviewMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            bool bisRedraw = true;
            // Same plotting rectangle as DrawWave, rebuilt from the cached size so hit tests match
            // the bitmap that was last drawn.
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_FactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                (int)_FactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point pt = e.GetPosition(this);
            var mainWindow = Application.Current.MainWindow as MainWindow;
            if (RectAxis.Contains(pt))
            {
                _DFMouseMoveX = pt.X;
                int nCurIndex = CalLocation(RectAxis);
                if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Analyse || mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                {
                    if (e.LeftButton == MouseButtonState.Pressed)
                    {
                        _IsDefectStatus = true;
                        if (_DefectStartPosition == -1)
                        {
                            _DefectStartPosition = nCurIndex;
                        }
                        else
                        {
                            _DefectEndPosition = nCurIndex;
                            // Landing back on the start sample leaves no width, so the end is
                            // reset and the selection stays incomplete while the start remains.
                            if (_DefectEndPosition == _DefectStartPosition)
                            {
                                _DefectEndPosition = -1;
                            }
                        }
                    }
                    else
                    {
                        _IsDefectStatus = false;
                    }
                }
                else
                {
                    _IsDefectStatus = false;
                    _DefectEndPosition = -1;
                    _DefectStartPosition = -1;
                }

            }
            else
            {
                _IsDefectStatus = false;
                _DefectEndPosition = -1;
                _DefectStartPosition = -1;
            }
            // Keeps the analysis view's curve on the same cursor X and asks it to redraw. This
            // step is skipped while spectrum analysis is active.
            if (App.MGDWaveParaMsg.EAnalyseWaveType != AnalyseWaveType.Spectrum)
            {
                mainWindow.myMainView.curveStaff.AnalyseDisplayView.MGDCurveCalAnalyse.DFMouseMoveX = _DFMouseMoveX;
                mainWindow.myMainView.curveStaff.AnalyseDisplayView.MGDCurveCalAnalyse.IsReDraw = true;
            }
            IsReDraw = bisRedraw;
        }

        /// <summary>
        /// Any press on an element that is not yet selected asks curveStaff to select this channel,
        /// passing its zoom index.
        /// </summary>
        protected override void OnPreviewMouseDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_FactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                (int)_FactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point pt = e.GetPosition(this);
            var mainWindow = Application.Current.MainWindow as MainWindow;
            if (!BisSelect && mainWindow != null)
            {
                mainWindow.myMainView.curveStaff.WaveSelectDeal(INT32CurveIndex, _Int32ZoonRate);
            }
        }
        /// <summary>
        /// A left press inside the axis clears the previous drag selection, so the next pressed
        /// move starts a new one. When BIsWaveRoPosition is set for this channel, the pressed
        /// sample is also stored in WaveRoaPosition.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_FactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                (int)_FactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point pt = e.GetPosition(this);
            if (RectAxis.Contains(pt))
            {
                _DefectEndPosition = -1;
                _DefectStartPosition = -1;
                if (App.MGDWaveParaMsg.BIsWaveRoPosition[INT32CurveIndex])
                {
                    int nCurIndex = GetCurIndex(pt.X, RectAxis);
                    App.MGDWaveParaMsg.WaveRoaPosition[INT32CurveIndex] = nCurIndex;
                }
            }
        }
        /// <summary>
        /// Handles three cases in order. A double click on the channel badge switches between Main
        /// and the detail view recorded in Int32SwitchMode. A plain click in the axis outside Main
        /// view moves GanTou when it is at or left of the current position, and otherwise opens the
        /// GanTou/GanFree menu. The end of a drag with a complete selection opens the defect or
        /// energy menu. The event is marked handled in every case.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);
            // Hit area of the badge that DrawBiaoShi draws at (3,3,27,20), three pixels wider.
            Rect rectDisMsg = new Rect(3, 3, 30, 20);
            Point pt = e.GetPosition(this);
            var mainWindow = Application.Current.MainWindow as MainWindow;
            if (mainWindow != null && CheckParaOK() && rectDisMsg.Contains(pt))
            {
                // Timestamp is in milliseconds. The first click stores it, and a second click
                // within 300 ms counts as a double click and clears the stored time, so a third
                // click starts over. E.g. clicks at 10000 and 10200 switch the view, while clicks
                // at 10000 and 10400 do not.
                if (e.Timestamp - m_ClickTime < 300)
                {
                    m_ClickTime = 0;
                    if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Main)
                    {
                        // Int32SwitchMode holds the detail view to open. A value of 1 opens
                        // Analyse with the spectrum type and checks SpectrumView; 0 opens
                        // SingleWave and checks SingleWaveView.
                        if (App.MGDWaveParaMsg.Int32SwitchMode == 1)
                        {
                            if (mainWindow.myMainView.curveStaff.EDisplayView != DisplayView.Analyse)
                            {
                                mainWindow.myMainView.curveStaff.EDisplayView = DisplayView.Analyse;
                                App.MGDWaveParaMsg.EAnalyseWaveType = AnalyseWaveType.Spectrum;
                                mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                                mainWindow.MainView.IsChecked = false;
                                mainWindow.SingleWaveView.IsChecked = false;
                                mainWindow.SpectrumView.IsChecked = true;
                            }
                            else
                            {
                                mainWindow.myMainView.curveStaff.EDisplayView = DisplayView.Analyse;
                                App.MGDWaveParaMsg.EAnalyseWaveType = AnalyseWaveType.Spectrum;
                                mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                            }
                        }

                        if (App.MGDWaveParaMsg.Int32SwitchMode == 0)
                        {
                            if (mainWindow.myMainView.curveStaff.EDisplayView != DisplayView.SingleWave)
                            {
                                mainWindow.myMainView.curveStaff.EDisplayView = DisplayView.SingleWave;
                                mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                                mainWindow.MainView.IsChecked = false;
                                mainWindow.SingleWaveView.IsChecked = true;
                                mainWindow.SpectrumView.IsChecked = false;
                            }
                            else
                            {
                                mainWindow.myMainView.curveStaff.EDisplayView = DisplayView.SingleWave;
                                mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                            }
                        }
                    }
                    else if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave || mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Analyse)
                    {
                        // Going back to Main records the current detail view in Int32SwitchMode,
                        // so the next double click returns to it, then checks only the MainView
                        // toggle.
                        if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Analyse)
                        {
                            App.MGDWaveParaMsg.Int32SwitchMode = 1;
                        }
                        if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                        {
                            App.MGDWaveParaMsg.Int32SwitchMode = 0;
                        }
                        mainWindow.MainView.IsChecked = true;
                        mainWindow.SingleWaveView.IsChecked = false;
                        mainWindow.SpectrumView.IsChecked = false;
                        mainWindow.myMainView.curveStaff.EDisplayView = DisplayView.Main;
                        mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                    }
                }
                else
                {
                    m_ClickTime = e.Timestamp;
                }
            }
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_FactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                (int)_FactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            // A release counts as a click only when no drag is in progress. Drag releases, and
            // releases outside the axis, fall through to the else-if below.
            if (RectAxis.Contains(pt) && !_IsDefectStatus)
            {
                // Click edits apply outside Main view and only while the channel is not in
                // wave-position mode.
                if (CheckParaOK() && mainWindow.myMainView.curveStaff.EDisplayView != DisplayView.Main && !App.MGDWaveParaMsg.BIsWaveRoPosition[INT32CurveIndex])  //单击,杆头
                {
                    int nCurIndex = GetCurIndex(pt.X, RectAxis);
                    _CurIndex = nCurIndex;
                    // A click at or left of the current GanTou moves GanTou directly and shifts
                    // GanFree by the same offset, as GanTou_Click does. It uses mode 7 and rolls
                    // back on results 1 or 2. A click to the right opens the menu instead, with
                    // the index saved in _CurIndex for its handlers.
                    if (nCurIndex <= _Int32FWavePosition)
                    {
                        int TempGanTou = App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex];
                        int TempGanFree = App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex];
                        App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex] = nCurIndex;
                        int tempGanLengthToFreeEnd = _Int32FWavePosition - _Int32ExposedPosition;
                        App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = nCurIndex - tempGanLengthToFreeEnd;
                        int i = App.MGDWaveParaMsg.CalGanLengthOrWaveSpeed(7);
                        if (i == 1)
                        {
                            MainWindow mw = Application.Current.MainWindow as MainWindow;
                            string sName = "当前分析的\"杆系波速\"小于0，请重新确认分析状态!";
                            System.Windows.MessageBox.Show(mw, sName, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                            App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex] = TempGanTou;
                            App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = TempGanFree;
                        }
                        else if (i == 2)
                        {
                            MainWindow mw = Application.Current.MainWindow as MainWindow;
                            string sName = "计算后\"实测杆长\"小于\"外露长度\"，请重新确认分析状态!";
                            System.Windows.MessageBox.Show(mw, sName, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                            App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex] = TempGanTou;
                            App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex] = TempGanFree;
                        }
                        else
                        {
                            App.MGDWaveParaMsg.CalInsertEnergy(INT32CurveIndex);
                            mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                        }
                    }
                    else
                    {
                        //弹出菜单
                        ContextMenu = GetItemRightContextMenu(1);
                        ContextMenu.PlacementTarget = this;
                        ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                        ContextMenu.IsOpen = true;
                    }
                }
            }
            else if (_DefectEndPosition != -1 && _DefectStartPosition != -1 && !App.MGDWaveParaMsg.BIsWaveRoPosition[INT32CurveIndex])
            {
                _IsDefectStatus = false;
                if (_DefectStartPosition >= Int32ExposedPosition && _DefectStartPosition <= Int32GanBottom)
                {
                    if (App.MGDWaveParaMsg.Int32DegreeCompactionCal == 2)
                    {
                        //弹出菜单
                        ContextMenu = GetItemRightContextMenu(3);
                        ContextMenu.PlacementTarget = this;
                        ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                        ContextMenu.IsOpen = true;
                    }
                    else
                    {
                        ContextMenu = GetItemRightContextMenu(2);
                        ContextMenu.PlacementTarget = this;
                        ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                        ContextMenu.IsOpen = true;
                    }
                }
                else
                {
                    if (App.MGDWaveParaMsg.Int32DegreeCompactionCal == 2)
                    {
                        ContextMenu = GetItemRightContextMenu(4);
                        ContextMenu.PlacementTarget = this;
                        ContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.MousePoint;
                        ContextMenu.IsOpen = true;
                        IsReDraw = true;
                    }
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// A right-button release inside the axis, outside Main view, sets GanTail to the clicked
        /// sample if it lies at or after GanFree. It uses mode 5 and restores the old value on
        /// results 1 or 2; a sample before GanFree gives a warning instead. ContextMenu is cleared
        /// first, so WPF has no leftover left-click menu to open for this right click.
        /// </summary>
        protected override void OnPreviewMouseRightButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnPreviewMouseRightButtonUp(e);
            var mainWindow = Application.Current.MainWindow as MainWindow;
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_FactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                (int)_FactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point pt = e.GetPosition(this);
            this.ContextMenu = null;
            if (RectAxis.Contains(pt) && CheckParaOK() && mainWindow.myMainView.curveStaff.EDisplayView != DisplayView.Main)
            {
                int nCurIndex = GetCurIndex(pt.X, RectAxis);
                if (nCurIndex >= _Int32ExposedPosition)
                {
                    int TempGanTail = App.MGDWaveParaMsg.LInt32GanTail[INT32CurveIndex];
                    App.MGDWaveParaMsg.LInt32GanTail[INT32CurveIndex] = nCurIndex;
                    int i = App.MGDWaveParaMsg.CalGanLengthOrWaveSpeed(5);
                    if (i == 1)
                    {
                        MainWindow mw = Application.Current.MainWindow as MainWindow;
                        string sName = "当前分析的\"杆系波速\"小于0，请重新确认分析状态!";
                        System.Windows.MessageBox.Show(mw, sName, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                        App.MGDWaveParaMsg.LInt32GanTail[INT32CurveIndex] = TempGanTail;
                    }
                    else if (i == 2)
                    {
                        MainWindow mw = Application.Current.MainWindow as MainWindow;
                        string sName = "计算后\"实测杆长\"小于\"外露长度\"，请重新确认分析状态!";
                        System.Windows.MessageBox.Show(mw, sName, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                        App.MGDWaveParaMsg.LInt32GanTail[INT32CurveIndex] = TempGanTail;
                    }
                    else
                    {
                        App.MGDWaveParaMsg.ReDefineDefect();
                        App.MGDWaveParaMsg.CalInsertEnergy(INT32CurveIndex);
                        mainWindow.myMainView.curveStaff.RefreshCurrentDisplayView();
                    }
                }
                if (nCurIndex < _Int32ExposedPosition && mainWindow != null)
                {
                    MessageBox.Show(mainWindow, "杆底必须在自由端之后", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Draws the bitmap prepared by RefreshStaff at the cached size, with aliased edges. Before
        /// the first refresh there is no bitmap and nothing is drawn.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (_waveBitmap != null)
            {
                this.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                drawingContext.DrawImage(_waveBitmap, new Rect(0, 0, _FactualWidth, _FactualHeight));
            }
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }
        #endregion

        #region 曲线绘制

        /// <summary>
        /// Runs on the dispatcher after a queued change. It reloads data from App.MGDWaveParaMsg,
        /// captures the current size, rebuilds the bitmap and invalidates so OnRender shows it.
        /// Clearing the dirty flag first lets changes made during the redraw queue another refresh,
        /// and setting IsReDraw false last re-arms the flag that mouse handlers raise.
        /// </summary>
        private void RefreshStaff()
        {
            _bsampleStatusDirty = false;
            SetValue();
            _FactualHeight = ActualHeight;
            _FactualWidth = ActualWidth;
            bool bSelect = BisSelect;
            DrawWave();
            this.InvalidateVisual();
            IsReDraw = false;
        }
        /// <summary>
        /// Drops the data reference, so a channel missing from the lists draws empty instead of
        /// reusing the previous array.
        /// </summary>
        private void ClearValue()
        {
            FAYData = null;
            _FmaxY = 20;
        }
        /// <summary>
        /// Copies the shared settings for this channel. Fill mode, zoom, sample count, channel
        /// count and interval are taken on every call. Data, marker positions, integral type, view
        /// mode and speeds are taken only when the channel count is positive and the index is at
        /// most that count.
        /// </summary>
        private void SetValue()
        {
            ClearValue();
            _EfillMode = App.MGDWaveParaMsg.EFillMode;
            // ZoomRateList is used only when it holds exactly 16 entries; otherwise zoom index 4,
            // factor 1.0, is assumed.
            if (App.MGDWaveParaMsg.ZoomRateList.Count == 16)
            {
                _Int32ZoonRate = App.MGDWaveParaMsg.ZoomRateList[_Int32curveIndex];
            }
            else
            {
                _Int32ZoonRate = 4;
            }
            switch (_Int32ZoonRate)
            {
                case 1: _FZoonRate = 0.2f; break;
                case 2: _FZoonRate = 0.5f; break;
                case 3: _FZoonRate = 0.7f; break;
                case 4: _FZoonRate = 1.0f; break;
                case 5: _FZoonRate = 1.5f; break;
                case 6: _FZoonRate = 2.0f; break;
                case 7: _FZoonRate = 3.0f; break;
                // Index 8 takes a percentage from the system settings; e.g. 250 gives 2.5. An
                // index outside 1..8 keeps the previous factor.
                case 8: _FZoonRate = App.MGDSystemSetData.Int32WaveZoomCof / 100f; break;
            }
            _Int32SampleNumber = App.MGDWaveParaMsg.WaveDataNumber;
            INT32WaveNumber = App.MGDWaveParaMsg.WaveChnNumber;
            _FSampleInterval = App.MGDWaveParaMsg.CProjectMessagePara.FSampleInterval;
            if (INT32WaveNumber > 0)
            {
                // Index 0 passes this test, so the AVG entry at list index 0 is loaded like any
                // channel.
                if (_Int32curveIndex <= INT32WaveNumber)
                {
                    FAYData = App.MGDWaveParaMsg.LFMGDDrawData[_Int32curveIndex];
                    _Int32FWavePosition = App.MGDWaveParaMsg.LInt32GanTou[_Int32curveIndex];
                    _Int32ExposedPosition = App.MGDWaveParaMsg.LInt32GanFree[_Int32curveIndex];
                    _Int32GanBottom = App.MGDWaveParaMsg.LInt32GanTail[_Int32curveIndex];
                    _mInt32Integral = App.MGDWaveParaMsg.LInt32IntegralIndex[_Int32curveIndex];
                    _eLookMode = App.MGDWaveParaMsg.ELookMode[_Int32curveIndex];
                    m_I32GanXiWaveSpeed = (int)App.MGDWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_I32GanXiWaveSpeed;
                    // The per-channel speeds are truncated to whole numbers before the length axis
                    // uses them.
                    m_I32GanTiWaveSpeed = (int)App.MGDWaveParaMsg.LCWaveMessage[_Int32curveIndex].m_I32GanTiWaveSpeed;
                }
            }
        }
        /// <summary>
        /// Derives both scales from the data and the axis rectangle. For Y, pixels per unit =
        /// height / peak / 2 * zoom, so the peak reaches the edge at zoom 1, and _FDHeight moves
        /// the curve back to centre; e.g. height 160, peak 10 and zoom 2 give 16 px per unit and a
        /// shift of 80 - 160 = -80. With no data or a flat signal the peak becomes 20 and the Y
        /// scale 0. For X, the scale is width over sample count, or 1 with no samples.
        /// </summary>
        private void CalculateRadio(System.Drawing.Rectangle RectAxis)
        {
            if (CheckParaOK())
            {
                _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                // A float.MaxValue peak is handled like having no peak and falls through to the
                // default of 20.
                if (_FmaxY == float.MaxValue) _FmaxY = 0; //数据有错误
            }
            else
            {
                _FmaxY = 0.000000001f;
            }
            if (_FmaxY <= 0.000000001f)
            {
                _FmaxY = 20;
                _LFpixelRadioY = 0;
            }
            else
            {
                _LFpixelRadioY = (double)RectAxis.Height / _FmaxY / 2 * _FZoonRate;
                // _FDHeight is updated only on this path, so with a zero Y scale it keeps its last
                // value while the curve is skipped.
                _FDHeight = RectAxis.Height / 2 - RectAxis.Height / 2 * _FZoonRate;
            }
            if ((_Int32SampleNumber != 0) && (_FSampleInterval > 0.000000001f))
            {
                // Span in the interval's units; e.g. 2048 samples at interval 1 gives 2048, which
                // time mode later divides by m_ndividedby.
                _FmaxX = (float)(_Int32SampleNumber * _FSampleInterval);
            }
            else
            {
                _FmaxX = 40;
            }
            if (_Int32SampleNumber != 0)
            {
                _LFpixelRadioX = RectAxis.Width * 1.0 / _Int32SampleNumber;
            }
            else
            {
                _LFpixelRadioX = 1;
            }
            if (_eLookMode == LookMode.Time)
            {
                ComputeUnit();
            }
        }

        /// <summary>
        /// Precondition for drawing, readouts and click edits: data present, at least one sample,
        /// and an interval of at least 1e-7.
        /// </summary>
        private bool CheckParaOK()
        {
            if (FAYData == null || _Int32SampleNumber < 1 || _FSampleInterval < 0.0000001f)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Renders the axes, curve and position markers into a new bitmap for export. It leaves out
        /// the badge, background shading, energy lines and cursor line, and draws a full border
        /// rectangle. It returns false without touching the argument when the cached size is under
        /// 4x2 pixels, and returns false when creation yields null. It uses the size and data of
        /// the last RefreshStaff.
        /// </summary>
        public bool DrawExportBitmap(ref WriteableBitmap _ExportBitmap)
        {
            if ((int)(_FactualHeight - 1) < 1 || (int)(_FactualWidth - 1) < 3)
            {
                return false;
            }
            _ExportBitmap = DrawImageTool.CreateWriteableBitmap((int)_FactualWidth, (int)_FactualHeight, 96, 96);
            if (_ExportBitmap == null) return false;
            var mainWindow = Application.Current.MainWindow;
            int ControllerWidth = (int)_FactualWidth;
            int ControllerHeight = (int)_FactualHeight;
            Pen pen = new Pen(System.Drawing.Color.Black, 2);
            SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);
            // Lock exposes the back buffer, and the System.Drawing bitmap below wraps that memory
            // with the same stride, so GDI+ draws straight into the WPF bitmap. AddDirtyRect must
            // come after the drawing and before Unlock for WPF to pick up the change.
            _ExportBitmap.Lock();
            using (System.Drawing.Bitmap backBuffer = new System.Drawing.Bitmap(ControllerWidth, ControllerHeight, _ExportBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _ExportBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBuffer))
                {
                    backBufferGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    Pen _penAxis = new Pen(System.Drawing.Color.Black);
                    _penAxis.Width = 0.5f;
                    Rectangle RectController = new Rectangle(1, 1, ControllerWidth - 3, ControllerHeight - 3);
                    backBufferGraphics.DrawRectangle(_penAxis, RectController);
                    Rectangle RectAxis = new Rectangle(_Int32LeftMargin, _Int32UpMargin, ControllerWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                        ControllerHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
                    m_Rectangle = RectAxis;
                    Rectangle RectDisplayMsg = new Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y, _Int32RightMargin, _Int32DisplayMsgLength);
                    CalculateRadio(RectAxis);
                    DrawCoordinateAxis(backBufferGraphics, _penAxis, RectAxis);
                    DrawWave(backBufferGraphics, _penAxis, RectAxis);
                    DrawFirstwExpoGAnBPositon(backBufferGraphics, _penAxis, RectAxis);
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }
            _ExportBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, ControllerWidth, ControllerHeight));
            _ExportBitmap.Unlock();
            return true;
        }
        /// <summary>
        /// Rebuilds the on-screen bitmap: border on the top, left and bottom, grey fill for even
        /// channels, the badge, axes and curve. It then pushes the cursor readouts to the active
        /// view's panel and finishes with the position markers, energy lines and the vertical
        /// cursor line. CalculateRadio must run before anything that converts samples to pixels,
        /// and the fill must come first so it does not cover the curve.
        /// </summary>
        private void DrawWave()
        {
            // Returns without creating a bitmap when the cached size is under 4x2 pixels;
            // _waveBitmap then keeps its previous image.
            if ((int)(_FactualHeight - 1) < 1 || (int)(_FactualWidth - 1) < 3)
            {
                return;
            }
            _waveBitmap = null;
            _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_FactualWidth, (int)_FactualHeight, 96, 96);
            if (_waveBitmap == null) return;
            var mainWindow = Application.Current.MainWindow;
            int ControllerWidth = (int)_FactualWidth;
            int ControllerHeight = (int)_FactualHeight;
            Pen pen = new Pen(System.Drawing.Color.Black, 2);
            SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);
            _waveBitmap.Lock();
            using (System.Drawing.Bitmap backBuffer = new System.Drawing.Bitmap(ControllerWidth, ControllerHeight, _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBuffer))
                {
                    backBufferGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    Pen _penAxis = new Pen(System.Drawing.Color.Black);
                    _penAxis.Width = 0.5f;
                    Rectangle RectController = new Rectangle(1, 1, ControllerWidth - 3, ControllerHeight - 3);
                    backBufferGraphics.DrawLine(_penAxis, new PointF(RectController.X, RectController.Y), new PointF(RectController.X + RectController.Width, RectController.Y));
                    backBufferGraphics.DrawLine(_penAxis, new PointF(RectController.X, RectController.Y), new PointF(RectController.X, RectController.Y + RectController.Height));
                    backBufferGraphics.DrawLine(_penAxis, new PointF(RectController.X, RectController.Y + RectController.Height), new PointF(RectController.X + RectController.Width, RectController.Y + RectController.Height));
                    Rectangle RectAxis = new Rectangle(_Int32LeftMargin, _Int32UpMargin, ControllerWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                        ControllerHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
                    m_Rectangle = RectAxis;
                    Rectangle RectDisplayMsg = new Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y, _Int32RightMargin, _Int32DisplayMsgLength);
                    // Even channel indices get a light grey background, so neighbouring channels
                    // alternate in a stacked display.
                    if (INT32CurveIndex % 2 == 0)
                    {
                        SolidBrush brush2 = new SolidBrush(System.Drawing.Color.FromArgb(222, 222, 222));
                        backBufferGraphics.FillRectangle(brush2, RectController);
                    }
                    DrawBiaoShi(backBufferGraphics, _penAxis);
                    CalculateRadio(RectAxis);
                    DrawCoordinateAxis(backBufferGraphics, _penAxis, RectAxis);
                    DrawWave(backBufferGraphics, _penAxis, RectAxis);
                    var mainWindow2 = Application.Current.MainWindow as MainWindow;
                    if (mainWindow2 != null)
                    {
                        // The readouts are the values from the last CalLocation, so a refresh
                        // without mouse movement shows the previous cursor's values.
                        if (mainWindow2.myMainView.curveStaff.EDisplayView == DisplayView.Main)
                        {
                            mainWindow2.myMainView.curveStaff.mainDisplayView.UpdateWaveMsg(INT32CurveIndex, _mInt32Integral, _FA, _FV, _FD, _FT, _FDL, _FL);
                        }
                        if (mainWindow2.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                        {
                            mainWindow2.myMainView.curveStaff.singleWaveDisplayView.UpdateSingleWaveMsg(_mInt32Integral, _FA, _FV, _FD, _FT, _FDL, _FL);
                        }
                        if (mainWindow2.myMainView.curveStaff.EDisplayView == DisplayView.Analyse)
                        {
                            mainWindow2.myMainView.curveStaff.AnalyseDisplayView.UpdateAnalyseWaveMsg(_mInt32Integral, _FA, _FV, _FD, _FT, _FDL, _FL);
                        }
                    }
                    DrawFirstwExpoGAnBPositon(backBufferGraphics, _penAxis, RectAxis);
                    DrawEneryLine(backBufferGraphics, _penAxis, RectAxis);
                    // The cursor line is drawn only when the stored mouse X lies horizontally
                    // inside the axis; Y + 1 keeps the test point inside the rectangle.
                    if (CheckParaOK() && RectAxis.Contains((int)_DFMouseMoveX, RectAxis.Y + 1))
                    {
                        backBufferGraphics.DrawLine(_penAxis, new PointF((float)(_DFMouseMoveX), RectAxis.Y), new PointF((float)(_DFMouseMoveX), RectAxis.Y + RectAxis.Height));
                    }
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }
            _waveBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, ControllerWidth, ControllerHeight));
            _waveBitmap.Unlock();
        }
        /// <summary>
        /// Draws the axis lines, the midline in the configured colour and dash style, small
        /// arrowheads, five Y labels and the Y unit, then the X axis in either length or time mode.
        /// The X labels are measured from _Int32FWavePosition, which is labelled 0.
        /// </summary>
        private void DrawCoordinateAxis(System.Drawing.Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            //横纵2条主轴
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));
            //横中轴线
            Pen pen2 = new Pen(App.MGDSystemSetData.MidLineColor);
            if (App.MGDSystemSetData.MidLineType == 0)
            {
                pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }
            else
            {
                pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen2.DashOffset = 8;
            }
            // The midline sits at the vertical centre, where a sample of 0 is drawn. MidLineType 0
            // draws it solid; any other value draws it dashed.
            backBufferGraphics.DrawLine(pen2, new PointF(RectAxis.X, (RectAxis.Y + RectAxis.Height / 2)), new PointF((RectAxis.X + RectAxis.Width), (RectAxis.Y + RectAxis.Height / 2)));
            //横纵2条主轴的箭头
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X - 2, RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X + 2, RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height - 2));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height + 2));

            //纵坐标的刻度显示
            int nDevideEqualNumber = 4;
            // Integer division, so a 162 px axis gives ticks every 40 px. The bottom label then
            // sits 2 px above the axis bottom.
            float flSubYAxis = (float)((RectAxis.Height - _Int32AxisArowLength) / nDevideEqualNumber);
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap)
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Far
            };
            string str = string.Empty;
            // Value at the top edge after zoom; e.g. peak 10 at zoom 2 gives labels 5, 2.5, 0,
            // -2.5 and -5 from top to bottom.
            float fCurmaxY = (float)(_FmaxY / _FZoonRate);
            for (int i = 0; i <= nDevideEqualNumber; i++)
            {
                if (i != 0 && i != nDevideEqualNumber)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, (flSubYAxis * i + RectAxis.Y + _Int32AxisArowLength)),
                        new PointF(RectAxis.X - _Int32AxisScaleLength, (flSubYAxis * i + RectAxis.Y + _Int32AxisArowLength)));
                }
                // Magnitudes above 1000 or below 0.1 switch to scientific notation with two
                // decimals; others use two fixed decimals.
                if (Math.Abs(fCurmaxY) > 1000 || Math.Abs(fCurmaxY) < 0.1)
                {
                    str = "E2";
                }
                else
                {
                    str = "F2";
                }

                if (fCurmaxY > 0.000000001)
                {
                    var strNumber = fCurmaxY.ToString(str);
                    RectangleF temprect = new RectangleF(RectAxis.X - _Int32AxisScaleLength - 81, (flSubYAxis * i + RectAxis.Y + _Int32AxisArowLength - 10), 81, 20);
                    switch (i)
                    {
                        case 0:
                            temprect = new RectangleF(RectAxis.X - _Int32AxisScaleLength - 81, RectAxis.Y, 81, 20);
                            strNumber = fCurmaxY.ToString(str);
                            break;
                        case 1:
                            strNumber = (fCurmaxY * 1f / 2).ToString(str);
                            break;
                        case 2:
                            strNumber = (0).ToString();
                            break;
                        case 3:
                            strNumber = (fCurmaxY / -2f).ToString(str);
                            break;
                        case 4:
                            strNumber = (fCurmaxY / -1f).ToString(str);
                            break;
                    }
                    string strnumber = string.Empty;
                    // The "+"-prefixed text is used only to size the font for the top three
                    // labels; the string drawn is strNumber.
                    if (i >= 0 && i <= 2)
                    {
                        strnumber = "+" + strNumber;
                    }
                    else
                    {
                        strnumber = strNumber;
                    }
                    float fsuitfontsize2 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strnumber, new Rectangle((int)temprect.X, (int)temprect.Y, (int)temprect.Width, (int)temprect.Height));
                    backBufferGraphics.DrawString(strNumber, new Font("微软雅黑", fsuitfontsize2), new SolidBrush(System.Drawing.Color.Black), temprect, format);
                }
            }
            // Y unit label chosen by _mInt32Integral. Values other than 0, 1 and 2 keep the
            // initial "m".
            string strUnit = "m";
            if (_mInt32Integral == 0)
            {
                strUnit = "m";
            }
            else if (_mInt32Integral == 1)
            {
                strUnit = "m/s";
            }
            else if (_mInt32Integral == 2)
            {
                strUnit = "m/s²";
            }
            RectangleF tempRectunit = new RectangleF(40, RectAxis.Height / 2 - 10, _Int32LeftMargin - 40, 22);
            StringFormat formatunit = new StringFormat(StringFormatFlags.NoWrap)
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };
            float fsuitfontsize1 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strUnit, new Rectangle((int)tempRectunit.X, (int)tempRectunit.Y, (int)tempRectunit.Width, (int)tempRectunit.Height));
            backBufferGraphics.DrawString(strUnit, new Font("微软雅黑", fsuitfontsize1), new SolidBrush(System.Drawing.Color.Black), tempRectunit, formatunit);
            StringFormat formatUnitX = new StringFormat(StringFormatFlags.NoWrap)
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Near
            };
            // A plotting area 5 pixels wide or less gets no X axis ticks or labels.
            if (RectAxis.Width <= 5)
            {
                return;
            }
            if (_eLookMode == LookMode.Length)
            {
                string strUnitX = "m";
                RectangleF tempUnitXRect = new RectangleF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height - 5, 30, 20);

                float fsuitfontsize1X = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strUnitX, new Rectangle((int)tempUnitXRect.X, (int)tempUnitXRect.Y, (int)tempUnitXRect.Width, (int)tempUnitXRect.Height));
                backBufferGraphics.DrawString(strUnitX, new Font("微软雅黑", fsuitfontsize1X), new SolidBrush(System.Drawing.Color.Black), tempUnitXRect, formatUnitX);
                // Each zone converts a sample count to metres as count x interval x speed / 2 /
                // 1000000; e.g. 100 samples at interval 1 with speed 5000 give 0.25. The GanXi
                // speed applies before GanTou and after GanFree, and the GanTi speed between them.
                float fWaveGainTouLength = ((float)_Int32FWavePosition) * _FSampleInterval * m_I32GanXiWaveSpeed / 2 / 1000000;
                float fGandExposedLength = ((float)(_Int32ExposedPosition - _Int32FWavePosition)) * _FSampleInterval * m_I32GanTiWaveSpeed / 2 / 1000000;
                float fGandLength = ((float)(_Int32SampleNumber - _Int32ExposedPosition)) * _FSampleInterval * m_I32GanXiWaveSpeed / 2 / 1000000;
                int TempA = (_Int32ExposedPosition - _Int32FWavePosition);
                int TempL = (_Int32SampleNumber - TempA);

                _FmaxX = fWaveGainTouLength + fGandExposedLength + fGandLength;
                // The larger side of the zero point sets the tick step. The loop starts at 0.5 and
                // doubles or halves the step until that side holds between 5 and 10 steps times
                // I32ExpandMultiple; e.g. 3.2 m gives 6 steps at 0.5 and stops, while 12 m goes
                // 24, then 12, then 6 steps at 2.
                float temp1X = ((fWaveGainTouLength > (fGandExposedLength + fGandLength)) ? (fWaveGainTouLength) : (fGandExposedLength + fGandLength));
                float fPixelInterval = 5;
                int nSubingInterNumber = 1;
                if (!double.IsNaN(temp1X) && temp1X > 0)
                {
                    fPixelInterval = 0.5f;
                    nSubingInterNumber = (int)(temp1X / fPixelInterval);
                    while (nSubingInterNumber > 10 * I32ExpandMultiple || nSubingInterNumber < 5 * I32ExpandMultiple)
                    {
                        if (nSubingInterNumber > 10 * I32ExpandMultiple)
                        {
                            fPixelInterval *= 2;
                            nSubingInterNumber = (int)(temp1X / fPixelInterval);
                        }
                        if (nSubingInterNumber < 5 * I32ExpandMultiple)
                        {
                            fPixelInterval = fPixelInterval / 2;
                            nSubingInterNumber = (int)(temp1X / fPixelInterval);
                        }
                    }
                }
                // The same metre step gets different pixel widths in the two speed zones: the
                // GanFree zone spreads its length over TempA samples of axis width, and the outer
                // zones spread theirs over TempL samples.
                float fPixelExposedInterval = (float)(fPixelInterval / fGandExposedLength * RectAxis.Width * TempA / _Int32SampleNumber);
                float fPixelLInterval = (float)(fPixelInterval / (fWaveGainTouLength + fGandLength) * RectAxis.Width * TempL / _Int32SampleNumber);
                float fWaveGainTouPosX = (float)(_Int32FWavePosition * _LFpixelRadioX);
                float fGandPosX = (float)(_Int32ExposedPosition * _LFpixelRadioX);
                // Zero mark at GanTou, with its label just to the left.
                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fWaveGainTouPosX, (RectAxis.Y + RectAxis.Height)),
                    new PointF((RectAxis.X + fWaveGainTouPosX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                RectangleF temprectX = new RectangleF(RectAxis.X + fWaveGainTouPosX - 32, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2), 40, 20);
                float fsuitfontsizeX = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", (0).ToString(), new Rectangle((int)temprectX.X, (int)temprectX.Y, (int)temprectX.Width, (int)temprectX.Height));
                backBufferGraphics.DrawString(0.ToString(), new Font("微软雅黑", fsuitfontsizeX), new SolidBrush(System.Drawing.Color.Black), temprectX, format);

                // Major ticks left of zero, labelled -step, -2 step and so on, each followed by
                // four minor ticks to its right, until the left edge.
                float fPosexposedX = fWaveGainTouPosX - fPixelLInterval;

                int nCountL = 1;
                while (fPosexposedX > 0)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fPosexposedX, (RectAxis.Y + RectAxis.Height)),
                        new PointF((RectAxis.X + fPosexposedX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF temprectLX = new RectangleF(RectAxis.X + fPosexposedX - 20, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2), 40, 20);
                    string strNumberLX = ((float)(-fPixelInterval * nCountL)).ToString("F");
                    fsuitfontsizeX = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strNumberLX, new Rectangle((int)temprectLX.X, (int)temprectLX.Y, (int)temprectLX.Width, (int)temprectLX.Height));
                    backBufferGraphics.DrawString(strNumberLX, new Font("微软雅黑", fsuitfontsizeX), new SolidBrush(System.Drawing.Color.Black), temprectLX, format);
                    for (int j = 0; j < 5; j++)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF((RectAxis.X + fPosexposedX + fPixelLInterval / 5 * j), (RectAxis.Y + RectAxis.Height)),
                        new PointF((RectAxis.X + fPosexposedX + fPixelLInterval / 5 * j), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                    }
                    nCountL++;
                    fPosexposedX -= fPixelLInterval;
                }
                // Steps back to the last major tick drawn and fills the gap to the left edge with
                // minor ticks.
                fPosexposedX += fPixelLInterval;

                if (fPosexposedX > fPixelLInterval / 5)
                {
                    float fInterValpos1X = fPosexposedX - fPixelLInterval / 5;
                    while (fInterValpos1X > 0)
                    {
                        backBufferGraphics.DrawLine(pen, (new PointF(RectAxis.X + fInterValpos1X, (RectAxis.Y + RectAxis.Height))),
                            (new PointF(RectAxis.X + fInterValpos1X, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2))));
                        fInterValpos1X -= fPixelLInterval / 5;
                    }
                }

                //遍历杆刻度
                fPosexposedX = fWaveGainTouPosX + fPixelExposedInterval;
                nCountL = 1;
                while (Math.Abs(fPosexposedX - fGandPosX) < 0.000001 || (fPosexposedX) < fGandPosX)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fPosexposedX, (RectAxis.Y + RectAxis.Height)),
                        new PointF((RectAxis.X + fPosexposedX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF temprectLX = new RectangleF(RectAxis.X + fPosexposedX - 20, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2), 40, 20);
                    string strNumberLX = ((float)(fPixelInterval * nCountL)).ToString("F");
                    fsuitfontsizeX = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strNumberLX, new Rectangle((int)temprectLX.X, (int)temprectLX.Y, (int)temprectLX.Width, (int)temprectLX.Height));
                    backBufferGraphics.DrawString(strNumberLX, new Font("微软雅黑", fsuitfontsizeX), new SolidBrush(System.Drawing.Color.Black), temprectLX, format);
                    for (int j = 0; j < 5; j++)
                    {
                        if ((fPosexposedX - fPixelExposedInterval / 5 * j) < fGandPosX)
                        {
                            backBufferGraphics.DrawLine(pen, (new PointF(RectAxis.X + fPosexposedX - fPixelExposedInterval / 5 * j, (RectAxis.Y + RectAxis.Height))),
                            (new PointF(RectAxis.X + fPosexposedX - fPixelExposedInterval / 5 * j, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2))));
                        }
                    }
                    nCountL++;
                    fPosexposedX += fPixelExposedInterval;
                }
                fPosexposedX -= fPixelExposedInterval;
                if (!(Math.Abs(fPosexposedX - fGandPosX) < 0.000001))
                {
                    float fInterValpos1X = fPosexposedX + fPixelExposedInterval / 5;
                    while (fInterValpos1X < fGandPosX || Math.Abs(fInterValpos1X - fGandPosX) < 0.000001)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fInterValpos1X, (RectAxis.Y + RectAxis.Height)),
                            new PointF((RectAxis.X + fInterValpos1X), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fInterValpos1X += fPixelExposedInterval / 5;
                    }
                }

                //遍历aN
                float temppoints1X = fPixelInterval * nCountL - fGandExposedLength;
                float temppoints2X = RectAxis.Width * TempL / _Int32SampleNumber * temppoints1X / (fWaveGainTouLength + fGandLength);
                fPosexposedX = fGandPosX + temppoints2X;
                fPosexposedX -= fPixelLInterval;
                // Minor ticks between GanFree and the first outer major tick, walking right from
                // one major step before that tick.
                float fFirsX = fPosexposedX + fPixelLInterval / 5;
                while (fGandPosX <= fFirsX && (fFirsX < RectAxis.Width || Math.Abs(fFirsX - RectAxis.Width) < 0.000001))
                {
                    backBufferGraphics.DrawLine(pen, (new PointF((RectAxis.X + fFirsX), (RectAxis.Y + RectAxis.Height))),
                        (new PointF((RectAxis.X + fFirsX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2))));
                    fFirsX += fPixelLInterval / 5;
                }
                fPosexposedX = fGandPosX + temppoints2X;
                // Major ticks up to the right edge, with minor ticks drawn backwards only right of
                // GanFree, then the remaining minor ticks up to the edge.
                while (fPosexposedX < RectAxis.Width || Math.Abs(fPosexposedX - RectAxis.Width) < 0.000001)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fPosexposedX, (RectAxis.Y + RectAxis.Height)),
                        new PointF((RectAxis.X + fPosexposedX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF temprectLX = new RectangleF(RectAxis.X + fPosexposedX - 20, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2), 40, 20);
                    string strNumberLX = ((float)(fPixelInterval * (nCountL))).ToString("F");
                    fsuitfontsizeX = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strNumberLX, new Rectangle((int)temprectLX.X, (int)temprectLX.Y, (int)temprectLX.Width, (int)temprectLX.Height));
                    backBufferGraphics.DrawString(strNumberLX, new Font("微软雅黑", fsuitfontsizeX), new SolidBrush(System.Drawing.Color.Black), temprectLX, format);
                    for (int j = 0; j < 5; j++)
                    {
                        if ((fPosexposedX - fPixelLInterval / 5 * j) > fGandPosX)
                        {
                            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fPosexposedX - fPixelLInterval / 5 * j, (RectAxis.Y + RectAxis.Height)),
                            new PointF((RectAxis.X + fPosexposedX - fPixelLInterval / 5 * j), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        }
                    }
                    nCountL++;
                    fPosexposedX += fPixelLInterval;
                }
                fPosexposedX -= fPixelLInterval;
                if (!(Math.Abs(fPosexposedX - RectAxis.Width) < 0.000001))
                {
                    float fInterValRX = (fPosexposedX + fPixelLInterval / 5);
                    while (fGandPosX <= fInterValRX && (fInterValRX < RectAxis.Width || Math.Abs(fInterValRX - RectAxis.Width) < 0.000001))
                    {
                        backBufferGraphics.DrawLine(pen, (new PointF((RectAxis.X + fInterValRX), (RectAxis.Y + RectAxis.Height))),
                            (new PointF((RectAxis.X + fInterValRX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2))));
                        fInterValRX += fPixelLInterval / 5;
                    }
                }
            }
            if (_eLookMode == LookMode.Time)
            {
                // Time mode converts the span to the unit chosen by ComputeUnit and measures both
                // sides of GanTou; e.g. 2048 samples at interval 1 become 2.048 ms, and with
                // GanTou at 200 the sides are 0.2 and 1.848.
                float smallValueX = 9;
                ComputeUnit();
                _FmaxX = _FmaxX / m_ndividedby;
                float fPosInsertstartX = (float)(_Int32FWavePosition * _LFpixelRadioX);
                float fwaveValueX = (float)_Int32FWavePosition / (float)_Int32SampleNumber * _FmaxX;
                float fGandValueX = (float)(_Int32SampleNumber - _Int32FWavePosition) / (float)_Int32SampleNumber * _FmaxX;
                float temp1X = ((fwaveValueX > fGandValueX) ? (fwaveValueX) : (fGandValueX));
                float fPixelIntervalX = 5;
                int nSubingInterNumberX = 1;
                if (!double.IsNaN(temp1X))
                {
                    fPixelIntervalX = 0.5f;
                    nSubingInterNumberX = (int)(temp1X / fPixelIntervalX);
                    // Same 5-to-10 step search, without the expansion factor. E.g. 1.848 gives 3
                    // steps at 0.5, so the step halves to 0.25 and gives 7.
                    while (nSubingInterNumberX > 10 || nSubingInterNumberX < 5)
                    {
                        if (nSubingInterNumberX > 10)
                        {
                            fPixelIntervalX *= 2;
                            nSubingInterNumberX = (int)(temp1X / fPixelIntervalX);
                        }
                        if (nSubingInterNumberX < 5)
                        {
                            fPixelIntervalX = fPixelIntervalX / 2;
                            nSubingInterNumberX = (int)(temp1X / fPixelIntervalX);
                        }
                    }
                }
                // Converts the step to pixels as step / span x width; e.g. 0.25 / 2.048 x 1000 px
                // is about 122 px.
                float fendValueX = fPixelIntervalX / _FmaxX * RectAxis.Width;
                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fPosInsertstartX, (RectAxis.Y + RectAxis.Height)),
                    new PointF((RectAxis.X + fPosInsertstartX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                RectangleF temprectstartX = new RectangleF(RectAxis.X + fPosInsertstartX - 32, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2), 40, 18);
                smallValueX = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", (0).ToString(), new Rectangle((int)temprectstartX.X, (int)temprectstartX.Y, (int)temprectstartX.Width, (int)temprectstartX.Height));
                backBufferGraphics.DrawString(0.ToString(), new Font("微软雅黑", smallValueX), new SolidBrush(System.Drawing.Color.Black), temprectstartX, format);

                // Negative labels leftward from zero, each major tick with four minor ticks to its
                // right, then the remaining minor ticks up to the left edge, as in length mode.
                float fPosactinglivingstartX = fPosInsertstartX - fendValueX;

                int nCountX = 1;
                while (fPosactinglivingstartX > 0)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fPosactinglivingstartX, (RectAxis.Y + RectAxis.Height)),
                        new PointF((RectAxis.X + fPosactinglivingstartX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF temprectXstrart = new RectangleF(RectAxis.X + fPosactinglivingstartX - 20, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2), 40, 18);
                    string strNumbermaxres = (-(fPixelIntervalX * nCountX)).ToString("f2");
                    smallValueX = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strNumbermaxres, new Rectangle((int)temprectXstrart.X, (int)temprectXstrart.Y, (int)temprectXstrart.Width, (int)temprectXstrart.Height));
                    backBufferGraphics.DrawString(strNumbermaxres, new Font("微软雅黑", smallValueX), new SolidBrush(System.Drawing.Color.Black), temprectXstrart, format);
                    for (int j = 0; j < 5; j++)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF((RectAxis.X + fPosactinglivingstartX + fendValueX / 5 * j), (RectAxis.Y + RectAxis.Height)),
                        new PointF((RectAxis.X + fPosactinglivingstartX + fendValueX / 5 * j), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                    }
                    nCountX++;
                    fPosactinglivingstartX -= fendValueX;
                }
                fPosactinglivingstartX += fendValueX;
                if (fPosactinglivingstartX > fendValueX / 5)
                {
                    float fInterValposrosition = fPosactinglivingstartX - fendValueX / 5;
                    while (fInterValposrosition > 0)
                    {
                        backBufferGraphics.DrawLine(pen, (new PointF(RectAxis.X + fInterValposrosition, (RectAxis.Y + RectAxis.Height))),
                            (new PointF(RectAxis.X + fInterValposrosition, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2))));
                        fInterValposrosition -= fendValueX / 5;
                    }
                }

                fPosactinglivingstartX = fPosInsertstartX + fendValueX;
                nCountX = 1;
                while (fPosactinglivingstartX < RectAxis.Width || Math.Abs(fPosactinglivingstartX - RectAxis.Width) < 0.000001)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fPosactinglivingstartX, (RectAxis.Y + RectAxis.Height)),
                        new PointF((RectAxis.X + fPosactinglivingstartX), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    RectangleF temprectLX = new RectangleF(RectAxis.X + fPosactinglivingstartX - 20, (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2), 40, 18);
                    // The last label before the right edge is shifted 10 px left to keep it inside
                    // the bitmap.
                    if ((fPosactinglivingstartX + fendValueX) > RectAxis.Width)
                    {
                        temprectLX.X = temprectLX.X - 10;
                    }
                    string strNumberLX = ((fPixelIntervalX * (nCountX))).ToString("f2");
                    smallValueX = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strNumberLX, new Rectangle((int)temprectLX.X, (int)temprectLX.Y, (int)temprectLX.Width, (int)temprectLX.Height));
                    backBufferGraphics.DrawString(strNumberLX, new Font("微软雅黑", smallValueX), new SolidBrush(System.Drawing.Color.Black), temprectLX, format);
                    for (int j = 0; j < 5; j++)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fPosactinglivingstartX - fendValueX / 5 * j, (RectAxis.Y + RectAxis.Height)),
                            new PointF((RectAxis.X + fPosactinglivingstartX - fendValueX / 5 * j), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                    }
                    nCountX++;
                    fPosactinglivingstartX += fendValueX;
                }
                fPosactinglivingstartX -= fendValueX;
                if (!(Math.Abs(fPosactinglivingstartX - RectAxis.Width) < 0.000001))
                {
                    float posRight = (fPosactinglivingstartX + fendValueX / 5);
                    while (posRight < RectAxis.Width || Math.Abs(posRight - RectAxis.Width) < 0.000001)
                    {
                        backBufferGraphics.DrawLine(pen, (new PointF((RectAxis.X + posRight), (RectAxis.Y + RectAxis.Height))),
                            (new PointF((RectAxis.X + posRight), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2))));
                        posRight += fendValueX / 5;
                    }
                }

                // Time unit label placed just right of the end of the X axis.
                RectangleF TempRect = new RectangleF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height - 5), 30, 20);
                float fsuitfontsize2 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Unit, new Rectangle((int)TempRect.X, (int)TempRect.Y, (int)TempRect.Width, (int)TempRect.Height));
                backBufferGraphics.DrawString(Unit, new Font("微软雅黑", fsuitfontsize2), new SolidBrush(System.Drawing.Color.Black), TempRect, formatUnitX);
            }
        }

        /// <summary>
        /// Picks the unit among us, ms and s that brings the span below 1000, and records its
        /// divisor. E.g. 2048 samples at interval 1 give 2.048 ms with divisor 1000, and 2,000,000
        /// give 2 s with divisor 1000000. Beyond seconds the loop stops converting.
        /// </summary>
        private void ComputeUnit()
        {
            float value = _Int32SampleNumber * _FSampleInterval;
            Unit = "us";
            m_ndividedby = 1;
            while (value >= 1000)
            {
                value = value / 1000;
                if (Unit == "us")
                {
                    Unit = "ms";
                    m_ndividedby = m_ndividedby * 1000;
                }
                else if (Unit == "ms")
                {
                    m_ndividedby = m_ndividedby * 1000;
                    Unit = "s";
                }
                else break;
            }
        }
        #region 算距离
        private void ComputeDis()
        {
        }
        #endregion
        /// <summary>
        /// Draws the channel badge at (3,3,27,20), filled red when BisSelect is set. The text is
        /// "index/count", with 3 as the count when WaveNumber is 0, or "AVG" for index 0. The same
        /// spot is the double-click target in OnPreviewMouseLeftButtonUp.
        /// </summary>
        private void DrawBiaoShi(System.Drawing.Graphics backBufferGraphics, Pen pen)
        {
            Rectangle rect = new Rectangle(3, 3, 27, 20);
            if (BisSelect)
            {
                backBufferGraphics.FillRectangle(new SolidBrush(System.Drawing.Color.Red), rect);
            }
            backBufferGraphics.DrawRectangle(pen, rect);
            string str;
            if (INT32WaveNumber == 0)
            {
                str = _Int32curveIndex.ToString() + "/" + 3.ToString();
            }
            else
            {
                str = _Int32curveIndex.ToString() + "/" + INT32WaveNumber.ToString();
            }
            if (_Int32curveIndex == 0)
            {
                str = "AVG";
            }
            StringFormat format = new StringFormat(StringFormatFlags.DirectionRightToLeft)
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Center,
            };
            float flsuitFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "黑体", str, rect);
            backBufferGraphics.DrawString(str, new Font("黑体", flsuitFontSize), new SolidBrush(System.Drawing.Color.Black), rect, format);
        }
        /// <summary>
        /// Lays out four readout rows in the upper four fifths of the given rectangle: time, the
        /// value chosen by _mInt32Integral, dL and L, each with two decimals and separated by
        /// lines.
        /// </summary>
        private void DrawDisplayMsg(System.Drawing.Graphics backBufferGraphics, Pen pen, Rectangle rectDisplayMsg)
        {
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap)
            {
                LineAlignment = StringAlignment.Far,
                Alignment = StringAlignment.Near
            };
            for (int i = 1; i < 5; i++)
            {
                backBufferGraphics.DrawLine(pen, rectDisplayMsg.X, rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * i,
                    rectDisplayMsg.X + _Int32RightMargin, rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * i);
                RectangleF temprect = new RectangleF(rectDisplayMsg.X, rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * (i - 1), rectDisplayMsg.Width, rectDisplayMsg.Height / 5);
                string temp = string.Empty;
                switch (i)
                {
                    case 1:
                        temp = "T:" + ShareElement.ToString(_FT, 2) + "us";
                        break;
                    case 2:
                        if (_mInt32Integral == 0)
                        {
                            temp = "A:" + ShareElement.ToString(_FA, 2);
                        }
                        if (_mInt32Integral == 1)
                        {
                            temp = "V:" + ShareElement.ToString(_FV, 2);
                        }
                        if (_mInt32Integral == 2)
                        {
                            temp = "D:" + ShareElement.ToString(_FD, 2);
                        }
                        break;
                    case 3:
                        temp = "dL:" + ShareElement.ToString(_FDL, 2);
                        break;
                    case 4:
                        temp = "L:" + ShareElement.ToString(_FL, 2);
                        break;
                }
                backBufferGraphics.DrawString(temp, new Font("新宋体", 12), new SolidBrush(System.Drawing.Color.Black), temprect, format);
            }
        }
        /// <summary>
        /// Plots the samples as connected segments clipped to the axis, colouring each one by its
        /// relation to saved defects and the current selection, then optionally fills the areas
        /// between curve and midline. Sample n is drawn at (X + n * scaleX, Y + (peak - value) *
        /// scaleY + _FDHeight), so a value of 0 lands on the midline. Nothing is drawn without data
        /// or with a zero Y scale.
        /// </summary>
        private void DrawWave(System.Drawing.Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            if (CheckParaOK() && _LFpixelRadioY > 0.000000001f)
            {
                MainWindow mW = Application.Current.MainWindow as MainWindow;
                int i = 1;
                List<PointF> listPointF = new List<PointF>();
                List<int> listIntermalvalB = new List<int>();
                List<int> listIntermalvalA = new List<int>();
                listPointF.Clear();
                listIntermalvalB.Clear();
                listIntermalvalA.Clear();
                if (mW != null)
                {
                    if (mW.myMainView.curveStaff.EDisplayView == DisplayView.Analyse || mW.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                    {
                        // The live selection is shown as a light blue band behind the curve,
                        // whichever direction it was dragged.
                        if (_DefectStartPosition != -1 && _DefectEndPosition != -1)
                        {
                            float fStartPosX = 0;
                            float fWidth = 0;
                            if (_DefectStartPosition <= _DefectEndPosition)
                            {
                                fStartPosX = (float)(RectAxis.X + _LFpixelRadioX * _DefectStartPosition);
                            }
                            if (_DefectEndPosition <= _DefectStartPosition)
                            {
                                fStartPosX = (float)(RectAxis.X + _LFpixelRadioX * _DefectEndPosition);
                            }
                            fWidth = (float)Math.Abs(_LFpixelRadioX * (_DefectEndPosition - _DefectStartPosition));
                            RectangleF DefectRect = new RectangleF(fStartPosX, RectAxis.Y, fWidth, RectAxis.Height);
                            SolidBrush brush = new SolidBrush(System.Drawing.Color.LightBlue);
                            backBufferGraphics.FillRectangle(brush, DefectRect);
                        }
                    }
                }
                // Each step draws the segment from sample num-1 to sample num. listPointF collects
                // every left end plus the final sample, giving one point per sample for the fill
                // pass.
                int num = i;
                while (num < _Int32SampleNumber)
                {
                    int num2 = num - i;
                    int num3 = num;
                    PointF item = new PointF((float)(RectAxis.X + (_LFpixelRadioX * (num - i))), (float)(RectAxis.Y + ((_FmaxY - FAYData[num2]) * _LFpixelRadioY)));
                    PointF tempt2 = new PointF((float)(RectAxis.X + (_LFpixelRadioX * num)), (float)(RectAxis.Y + ((_FmaxY - FAYData[num3]) * _LFpixelRadioY)));
                    item.Y = item.Y + _FDHeight;
                    tempt2.Y = tempt2.Y + _FDHeight;
                    listPointF.Add(item);
                    if ((num + i) >= _Int32SampleNumber)
                    {
                        listPointF.Add(tempt2);
                    }
                    // A new pen for each segment, so the colour changes below affect only that
                    // segment. LineType 0 gives width 1 and anything else width 2.
                    Pen pen2 = new Pen(App.MGDSystemSetData.WaveColor);
                    if (App.MGDSystemSetData.LineType == 0)
                    {
                        pen2.Width = 1;
                    }
                    else
                    {
                        pen2.Width = 2;
                    }
                    if (mW != null)
                    {
                        if (mW.myMainView != null)
                        {
                            // Outside Analyse view, segments of the channel owning the saved
                            // defects take DefectColor when the segment's right sample lies in a
                            // defect's half-open range from start to end.
                            if (mW.myMainView.curveStaff.EDisplayView != DisplayView.Analyse && INT32CurveIndex == App.MGDWaveParaMsg.STDefectDefine.Int32Chn)
                            {
                                if (App.MGDWaveParaMsg.STDefectDefine.isHaveDefect())
                                {
                                    for (int iDefect = 0; iDefect < App.MGDWaveParaMsg.STDefectDefine.DefectNumber; iDefect++)
                                    {
                                        int nDefectStartPosition = 0;
                                        int nDefectEndPosition = 0;
                                        if (App.MGDWaveParaMsg.STDefectDefine.Int32StartPoint[iDefect] > App.MGDWaveParaMsg.STDefectDefine.Int32EndPoint[iDefect])
                                        {
                                            nDefectStartPosition = App.MGDWaveParaMsg.STDefectDefine.Int32EndPoint[iDefect];
                                            nDefectEndPosition = App.MGDWaveParaMsg.STDefectDefine.Int32StartPoint[iDefect];
                                        }
                                        else
                                        {
                                            nDefectStartPosition = App.MGDWaveParaMsg.STDefectDefine.Int32StartPoint[iDefect];
                                            nDefectEndPosition = App.MGDWaveParaMsg.STDefectDefine.Int32EndPoint[iDefect];
                                        }
                                        if (num >= nDefectStartPosition && num < nDefectEndPosition)
                                        {
                                            pen2.Color = App.MGDSystemSetData.DefectColor;
                                            break;
                                        }
                                        pen2.Color = App.MGDSystemSetData.WaveColor;
                                    }
                                }
                            }
                            // In Analyse or SingleWave view with saved defects on this channel,
                            // each segment is compared with every defect and the live selection.
                            // Selected but not in a defect gives white, in a defect but not
                            // selected gives DefectColor, and strictly inside both gives purple.
                            // They are applied in that order, so purple wins over DefectColor and
                            // DefectColor over white. Without a complete selection, any defect hit
                            // gives DefectColor. Without saved defects, the selected range with
                            // both ends included turns white.
                            if (mW.myMainView.curveStaff.EDisplayView == DisplayView.Analyse || mW.myMainView.curveStaff.EDisplayView == DisplayView.SingleWave)
                            {
                                if (App.MGDWaveParaMsg.STDefectDefine.isHaveDefect() && App.MGDWaveParaMsg.STDefectDefine.Int32Chn == INT32CurveIndex)
                                {
                                    bool bchangeWhite = false;
                                    bool bchangeDefect = false;
                                    bool blackDefect = false;
                                    for (int iSelectDefect = 0; iSelectDefect < App.MGDWaveParaMsg.STDefectDefine.DefectNumber; iSelectDefect++)
                                    {
                                        int nStartSelectDefectPosition = 0;
                                        int nEndSelectDefectPosition = 0;
                                        int nDefectStartPosition = 0;
                                        int nDefectEndPosition = 0;
                                        if (App.MGDWaveParaMsg.STDefectDefine.Int32StartPoint[iSelectDefect] > App.MGDWaveParaMsg.STDefectDefine.Int32EndPoint[iSelectDefect])
                                        {
                                            nDefectEndPosition = App.MGDWaveParaMsg.STDefectDefine.Int32StartPoint[iSelectDefect];
                                            nDefectStartPosition = App.MGDWaveParaMsg.STDefectDefine.Int32EndPoint[iSelectDefect];
                                        }
                                        else
                                        {
                                            nDefectEndPosition = App.MGDWaveParaMsg.STDefectDefine.Int32EndPoint[iSelectDefect];
                                            nDefectStartPosition = App.MGDWaveParaMsg.STDefectDefine.Int32StartPoint[iSelectDefect];
                                        }
                                        if (_DefectStartPosition > _DefectEndPosition)
                                        {
                                            nStartSelectDefectPosition = _DefectEndPosition;
                                            nEndSelectDefectPosition = _DefectStartPosition;
                                        }
                                        else
                                        {
                                            nStartSelectDefectPosition = _DefectStartPosition;
                                            nEndSelectDefectPosition = _DefectEndPosition;
                                        }
                                        if (nStartSelectDefectPosition != -1 && nEndSelectDefectPosition != -1)
                                        {
                                            if ((num >= nDefectStartPosition && num < nDefectEndPosition))
                                            {
                                                if (num < nStartSelectDefectPosition || num >= nEndSelectDefectPosition)
                                                {
                                                    bchangeDefect = true;
                                                }
                                            }
                                            if (num >= nStartSelectDefectPosition && num < nEndSelectDefectPosition)
                                            {
                                                if (num < nDefectStartPosition || num >= nDefectEndPosition)
                                                {
                                                    bchangeWhite = true;
                                                }
                                            }
                                            if (num >= nStartSelectDefectPosition && num < nEndSelectDefectPosition && num > nDefectStartPosition && num < nDefectEndPosition)
                                            {
                                                blackDefect = true;
                                            }
                                        }
                                        else
                                        {
                                            if (num >= nDefectStartPosition && num < nDefectEndPosition)
                                            {
                                                bchangeDefect = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (bchangeWhite)
                                    {
                                        pen2.Color = System.Drawing.Color.White;
                                        bchangeWhite = false;
                                    }
                                    if (bchangeDefect)
                                    {
                                        pen2.Color = App.MGDSystemSetData.DefectColor;
                                        bchangeDefect = false;
                                    }
                                    if (blackDefect)
                                    {
                                        pen2.Color = System.Drawing.Color.Purple;
                                        blackDefect = false;
                                    }
                                }
                                else
                                {
                                    if (_DefectStartPosition != -1 && _DefectEndPosition != -1)
                                    {
                                        if (_DefectStartPosition < _DefectEndPosition)
                                        {
                                            if (num >= _DefectStartPosition && num <= _DefectEndPosition)
                                            {
                                                pen2.Color = System.Drawing.Color.White;
                                            }
                                        }
                                        else
                                        {
                                            if (num <= _DefectStartPosition && num >= _DefectEndPosition)
                                            {
                                                pen2.Color = System.Drawing.Color.White;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Segments with both ends outside the axis vertically are skipped. When one
                    // end is outside, it is moved along the segment to the crossed edge; e.g. from
                    // (0,-20) to (10,20) with the top edge at 0, the slope is 4 and the drawn part
                    // starts at (5,0).
                    if (!((tempt2.Y > (RectAxis.Y + RectAxis.Height) || tempt2.Y < RectAxis.Y) && (item.Y > (RectAxis.Y + RectAxis.Height) || item.Y < RectAxis.Y)))
                    {
                        if (item.Y > (RectAxis.Y + RectAxis.Height) || item.Y < RectAxis.Y)
                        {
                            float tempslope;
                            if (item.Y > RectAxis.Y + RectAxis.Height)
                            {
                                tempslope = (item.Y - tempt2.Y) / (item.X - tempt2.X);
                                float temppos = (RectAxis.Y + RectAxis.Height - tempt2.Y) / tempslope + tempt2.X;
                                backBufferGraphics.DrawLine(pen2, new PointF(temppos, RectAxis.Y + RectAxis.Height), tempt2);
                            }
                            else
                            {
                                tempslope = (item.Y - tempt2.Y) / (item.X - tempt2.X);
                                float temppos = (RectAxis.Y - tempt2.Y) / tempslope + tempt2.X;
                                backBufferGraphics.DrawLine(pen2, new PointF(temppos, RectAxis.Y), tempt2);
                            }
                        }
                        else
                        {
                            if (tempt2.Y > (RectAxis.Y + RectAxis.Height) || tempt2.Y < RectAxis.Y)
                            {
                                float tempslope;
                                if (tempt2.Y > RectAxis.Y + RectAxis.Height)
                                {
                                    tempslope = (item.Y - tempt2.Y) / (item.X - tempt2.X);
                                    float temppos = (RectAxis.Y + RectAxis.Height - tempt2.Y) / tempslope + tempt2.X;
                                    backBufferGraphics.DrawLine(pen2, item, new PointF(temppos, RectAxis.Y + RectAxis.Height));
                                }
                                else
                                {
                                    tempslope = (item.Y - tempt2.Y) / (item.X - tempt2.X);
                                    float temppos = (RectAxis.Y - tempt2.Y) / tempslope + tempt2.X;
                                    backBufferGraphics.DrawLine(pen2, item, new PointF(temppos, RectAxis.Y));
                                }

                            }
                            else
                            {
                                backBufferGraphics.DrawLine(pen2, item, tempt2);
                            }
                        }
                    }
                    num += i;
                }
                #region 颜色填充
                // Fill pass: runs of consecutive points above the midline (smaller Y) are stored
                // as start/end index pairs in listIntermalvalA. A run still open at the last point
                // is closed there.
                if (_EfillMode != FillMode.Nofill)
                {
                    int intermalstartA = -1;
                    int intermalendA = -1;
                    SolidBrush temp1 = new SolidBrush(System.Drawing.Color.DeepSkyBlue);
                    if (_EfillMode == FillMode.Forwardfill || _EfillMode == FillMode.TwoWayfill)
                    {
                        for (int m = 0; m < listPointF.Count; m++)
                        {
                            if (listPointF[m].Y < RectAxis.Y + RectAxis.Height / 2f)
                            {
                                if (intermalstartA == -1)
                                {
                                    intermalstartA = m;
                                }
                                if (intermalstartA != -1 && (m == listPointF.Count - 1))
                                {
                                    intermalendA = m;
                                    listIntermalvalA.Add(intermalstartA);
                                    listIntermalvalA.Add(intermalendA);
                                }
                            }
                            else if (intermalstartA != -1)
                            {
                                if (Math.Abs(listPointF[m].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001) intermalendA = m;
                                else intermalendA = m - 1;
                                listIntermalvalA.Add(intermalstartA);
                                listIntermalvalA.Add(intermalendA);
                                intermalstartA = -1;
                                intermalendA = -1;
                            }
                        }
                        List<PointF> listPoint = new List<PointF>();
                        PointF pt = new PointF();
                        // Each run becomes a polygon. Its first and last points are replaced by
                        // the interpolated midline crossing with the neighbouring point outside
                        // the run, ends of the curve are placed on the midline, and interior
                        // points are clamped to the top edge before the fill in DeepSkyBlue.
                        for (int j = 0; j < listIntermalvalA.Count / 2; j++)
                        {
                            for (int i1 = listIntermalvalA[j * 2]; i1 <= listIntermalvalA[j * 2 + 1]; i1++)
                            {
                                if (i1 == listIntermalvalA[j * 2])
                                {
                                    if (Math.Abs(listPointF[i1].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                    {
                                        if (i1 != 0)
                                        {
                                            // Crossing by linear interpolation; e.g. points
                                            // (10,60) and (20,40) with the midline at 50 give a
                                            // slope of -2 and a crossing at x = 20 - (40 - 50) /
                                            // -2 = 15.
                                            float slope = (listPointF[i1].Y - listPointF[i1 - 1].Y) / (listPointF[i1].X - listPointF[i1 - 1].X);
                                            float temppos = listPointF[i1].X - (listPointF[i1].Y - RectAxis.Y - RectAxis.Height / 2f) / slope;
                                            listPoint.Add(new PointF(temppos, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else listPoint.Add(new PointF(listPointF[i1].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        pt.X = listPointF[i1].X;
                                        pt.Y = listPointF[i1].Y;
                                        listPoint.Add(pt);
                                    }
                                }
                                else if (i1 == (listIntermalvalA[j * 2 + 1]))
                                {
                                    if (i1 == listPointF.Count - 1) listPoint.Add(new PointF(listPointF[i1].X, RectAxis.Y + RectAxis.Height / 2f));
                                    else if (Math.Abs(listPointF[i1].Y - RectAxis.Y - RectAxis.Height / 2f) >= 0.000001)
                                    {
                                        float slope = (listPointF[i1].Y - listPointF[i1 + 1].Y) / (listPointF[i1].X - listPointF[i1 + 1].X);
                                        float temppos = listPointF[i1].X - (listPointF[i1].Y - RectAxis.Y - RectAxis.Height / 2f) / slope;
                                        listPoint.Add(new PointF(temppos, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        pt.X = listPointF[i1].X;
                                        pt.Y = listPointF[i1].Y;
                                        listPoint.Add(pt);
                                    }
                                }
                                else
                                {
                                    if (listPointF[i1].Y < RectAxis.Y) { pt.X = listPointF[i1].X; pt.Y = RectAxis.Y; }
                                    else { pt.X = listPointF[i1].X; pt.Y = listPointF[i1].Y; }
                                    listPoint.Add(pt);
                                }
                            }
                            backBufferGraphics.FillPolygon(temp1, listPoint.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                            listPoint.Clear();
                        }
                    }

                    // Same procedure for runs below the midline, clamping to the bottom edge. When
                    // the closing segment is horizontal, the crossing is taken from the following
                    // segment instead.
                    if (_EfillMode == FillMode.Backfill || _EfillMode == FillMode.TwoWayfill)
                    {
                        intermalstartA = -1;
                        intermalendA = -1;
                        for (int k = 0; k < listPointF.Count; k++)
                        {
                            if (listPointF[k].Y > RectAxis.Y + RectAxis.Height / 2)
                            {
                                if (intermalstartA == -1)
                                {
                                    intermalstartA = k;
                                }
                                if (intermalstartA != -1 && (k == listPointF.Count - 1))
                                {
                                    intermalendA = k;
                                    listIntermalvalB.Add(intermalstartA);
                                    listIntermalvalB.Add(intermalendA);
                                }
                            }
                            else if (intermalstartA != -1)
                            {
                                if (Math.Abs(listPointF[k].Y - (RectAxis.Y + RectAxis.Height / 2)) < 0.000001) intermalendA = k;
                                else intermalendA = k - 1;
                                listIntermalvalB.Add(intermalstartA);
                                listIntermalvalB.Add(intermalendA);
                                intermalstartA = -1;
                                intermalendA = -1;
                            }
                        }
                        List<PointF> listPoint = new List<PointF>();
                        PointF pt = new PointF();
                        for (int j = 0; j < listIntermalvalB.Count / 2; j++)
                        {
                            for (int i1 = listIntermalvalB[j * 2]; i1 <= listIntermalvalB[j * 2 + 1]; i1++)
                            {
                                if (i1 == listIntermalvalB[j * 2])
                                {
                                    if (Math.Abs(listPointF[i1].Y - RectAxis.Y - RectAxis.Height / 2f) >= 0.000001)
                                    {
                                        if (i1 != 0)
                                        {
                                            float slope = (listPointF[i1].Y - listPointF[i1 - 1].Y) / (listPointF[i1].X - listPointF[i1 - 1].X);
                                            float temppos = listPointF[i1].X - (listPointF[i1].Y - RectAxis.Y - RectAxis.Height / 2f) / slope;
                                            listPoint.Add(new PointF(temppos, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else listPoint.Add(new PointF(listPointF[i1].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        pt.X = listPointF[i1].X;
                                        pt.Y = listPointF[i1].Y;
                                        listPoint.Add(pt);
                                    }
                                }
                                else if (i1 == (listIntermalvalB[j * 2 + 1]))
                                {
                                    if (i1 == listPointF.Count - 1) listPoint.Add(new PointF(listPointF[i1].X, RectAxis.Y + RectAxis.Height / 2f));
                                    else if (Math.Abs(listPointF[i1].Y - RectAxis.Y - RectAxis.Height / 2f) >= 0.000001)
                                    {
                                        float slope = (listPointF[i1].Y - listPointF[i1 + 1].Y) / (listPointF[i1].X - listPointF[i1 + 1].X);
                                        if (Math.Abs(slope - 0) < 0.000001)
                                        {
                                            if ((i1 + 1) == listPointF.Count - 1) listPoint.Add(new PointF(listPointF[i1].X, RectAxis.Y + RectAxis.Height / 2f));
                                            else
                                            {
                                                slope = (listPointF[i1 + 1].Y - listPointF[i1 + 2].Y) / (listPointF[i1 + 1].X - listPointF[i1 + 2].X);
                                                float temppos = listPointF[i1 + 1].X - (listPointF[i1 + 1].Y - RectAxis.Y - RectAxis.Height / 2f) / slope;
                                                listPoint.Add(new PointF(temppos, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }
                                        else
                                        {
                                            float temppos = listPointF[i1].X - (listPointF[i1].Y - RectAxis.Y - RectAxis.Height / 2f) / slope;
                                            listPoint.Add(new PointF(temppos, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }
                                    else
                                    {
                                        pt.X = listPointF[i1].X;
                                        pt.Y = listPointF[i1].Y;
                                        listPoint.Add(pt);
                                    }
                                }
                                else
                                {
                                    if (listPointF[i1].Y > (RectAxis.Y + RectAxis.Height)) { pt.X = listPointF[i1].X; pt.Y = RectAxis.Y + RectAxis.Height; }
                                    else { pt.X = listPointF[i1].X; pt.Y = listPointF[i1].Y; }
                                    listPoint.Add(pt);
                                }
                            }
                            backBufferGraphics.FillPolygon(temp1, listPoint.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                            listPoint.Clear();
                        }
                    }
                }
                #endregion
            }
        }
        /// <summary>
        /// Draws vertical dash-dot-dot lines over the full axis height at the three stored
        /// positions: green for _Int32FWavePosition, blue for _Int32ExposedPosition and red for
        /// _Int32GanBottom.
        /// </summary>
        private void DrawFirstwExpoGAnBPositon(System.Drawing.Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            if (CheckParaOK())
            {
                Pen pen1 = new Pen(System.Drawing.Color.Green);
                pen1.Width = 1;
                PointF FWavePositionStartPt = new PointF((float)(RectAxis.X + (_LFpixelRadioX * _Int32FWavePosition)), (float)(RectAxis.Y));
                PointF FWavePositiontEndPt = new PointF((float)(RectAxis.X + (_LFpixelRadioX * _Int32FWavePosition)), (float)(RectAxis.Y + RectAxis.Height));

                PointF ExposedPositionStartPt = new PointF((float)(RectAxis.X + (_LFpixelRadioX * _Int32ExposedPosition)), (float)RectAxis.Y);
                PointF ExposedPositiontEndPt = new PointF((float)(RectAxis.X + (_LFpixelRadioX * _Int32ExposedPosition)), (float)(RectAxis.Y + RectAxis.Height));

                PointF GanTailStartPt = new PointF((float)(RectAxis.X + (_LFpixelRadioX * _Int32GanBottom)), (float)RectAxis.Y);
                PointF GanTailEndPt = new PointF((float)(RectAxis.X + (_LFpixelRadioX * _Int32GanBottom)), (float)(RectAxis.Y + RectAxis.Height));
                pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                backBufferGraphics.DrawLine(pen1, FWavePositionStartPt, FWavePositiontEndPt);
                pen1.Color = System.Drawing.Color.Blue;
                backBufferGraphics.DrawLine(pen1, ExposedPositionStartPt, ExposedPositiontEndPt);
                pen1.Color = System.Drawing.Color.Red;
                backBufferGraphics.DrawLine(pen1, GanTailStartPt, GanTailEndPt);
            }
        }
        /// <summary>
        /// 画能量区域
        /// </summary>
        private void DrawEneryLine(System.Drawing.Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            Pen pen1 = new Pen(System.Drawing.Color.Black);
            pen1.Width = 0.8f;
            float fstartX, fendX;
            fstartX = 0;
            fendX = 0;
            if (App.MGDWaveParaMsg.Int32InsertWaveEnergyStart.Count > 0 && App.MGDWaveParaMsg.Int32InsertWaveEnergyStart.Count > INT32CurveIndex)
            {
                if (App.MGDWaveParaMsg.Int32InsertWaveEnergyStart[INT32CurveIndex] != -1 && App.MGDWaveParaMsg.Int32InsertWaveEnergyEnd[INT32CurveIndex] != -1)
                {
                    fstartX = (float)(RectAxis.X + (_LFpixelRadioX * App.MGDWaveParaMsg.Int32InsertWaveEnergyStart[INT32CurveIndex]));
                    fendX = (float)(RectAxis.X + (_LFpixelRadioX * App.MGDWaveParaMsg.Int32InsertWaveEnergyEnd[INT32CurveIndex]));
                    backBufferGraphics.DrawLine(pen1, new PointF(fstartX, (float)(RectAxis.Y + RectAxis.Height - 30)), new PointF(fendX, (float)(RectAxis.Y + RectAxis.Height - 30)));
                }
                if (App.MGDWaveParaMsg.Int32TotalWaveEnergyStart[INT32CurveIndex] != -1 && App.MGDWaveParaMsg.Int32TotalWaveEnergyEnd[INT32CurveIndex] != -1)
                {
                    fstartX = (float)(RectAxis.X + (_LFpixelRadioX * App.MGDWaveParaMsg.Int32TotalWaveEnergyStart[INT32CurveIndex]));
                    fendX = (float)(RectAxis.X + (_LFpixelRadioX * App.MGDWaveParaMsg.Int32TotalWaveEnergyEnd[INT32CurveIndex]));
                    backBufferGraphics.DrawLine(pen1, new PointF(fstartX, (float)(RectAxis.Y + RectAxis.Height - 20)), new PointF(fendX, (float)(RectAxis.Y + RectAxis.Height - 20)));
                }
            }
        }
        #endregion

        #region 算数计算
        /// <summary>
        /// Readout of the raw sample at the cursor. CalFV and CalFD below do the same for their own
        /// field, and CalLocation calls only the one matching _mInt32Integral.
        /// </summary>
        private void CalFA(int CurIndex)
        {
            if (CheckParaOK())
            {
                _FA = FAYData[CurIndex];
            }
            else
            {
                _FA = 0;
            }
        }
        private void CalFV(int CurIndex)
        {
            if (CheckParaOK())
            {
                _FV = FAYData[CurIndex];
            }
            else
            {
                _FV = 0;
            }
        }
        private void CalFD(int CurIndex)
        {
            if (CheckParaOK())
            {
                _FD = FAYData[CurIndex];
            }
            else
            {
                _FD = 0;
            }
        }
        /// <summary>
        /// Time relative to GanTou: (index - _Int32FWavePosition) x interval; e.g. index 500,
        /// GanTou 200 and interval 2 give 600. The value is negative left of GanTou.
        /// </summary>
        private void CalFT(int CurIndex)
        {
            _FT = (((float)(CurIndex - _Int32FWavePosition)) * _FSampleInterval);
        }

        /// <summary>
        /// Distance from GanTou in metres, as count x speed x interval / 2 / 1000000 per zone,
        /// using the speeds from CProjectMessagePara rather than the per-channel values loaded in
        /// SetValue. The GanTi speed applies up to GanFree and the GanXi speed beyond it. E.g.
        /// GanTou 100, GanFree 150, index 250, interval 1 and speeds 5000 and 4000 give 50x5000/2 +
        /// 100x4000/2 = 325000, so 0.325. The result is negative left of GanTou.
        /// </summary>
        private void CalFDL(int CurIndex)
        {
            if (CurIndex > _Int32ExposedPosition)
            {
                float temp1 = ((_Int32ExposedPosition - _Int32FWavePosition) * App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed
                    * _FSampleInterval / 2);
                float temp2 = ((CurIndex - _Int32ExposedPosition) * App.MGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed * _FSampleInterval / 2);
                _FDL = temp1 + temp2;
                _FDL /= 1000000;
            }
            else if (CurIndex <= _Int32ExposedPosition && CurIndex >= _Int32FWavePosition)
            {
                _FDL = (((CurIndex - _Int32FWavePosition) * _FSampleInterval) * App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed / 2);
                _FDL /= 1000000;
            }
            else if (CurIndex < _Int32FWavePosition)
            {
                _FDL = (((CurIndex - _Int32FWavePosition) * _FSampleInterval) * App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed / 2);
                _FDL /= 1000000;
            }
        }

        /// <summary>
        /// Length from GanTou to GanBottom in metres, with the same zone rule as CalFDL. It does
        /// not depend on the cursor index.
        /// </summary>
        private void CalFL(int CurIndex)
        {
            float temp1 = ((_Int32GanBottom - _Int32ExposedPosition) * App.MGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed);
            float temp2 = ((_Int32ExposedPosition - _Int32FWavePosition) * App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed);
            _FL = ((temp1 + temp2) * _FSampleInterval / 2);
            _FL /= 1000000;
        }
        #endregion
        #endregion
    }
}
