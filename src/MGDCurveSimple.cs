/*
 * Draws one waveform channel as a WPF element. System.Drawing paints into the back buffer of a
 * WriteableBitmap, and OnRender then places that bitmap on screen. A change to ActualWidth,
 * ActualHeight or IsReDraw queues RefreshStaff on the dispatcher. RefreshStaff reloads the
 * channel's samples, markers, wave speeds and defect ranges from application-wide data, rebuilds
 * the bitmap through DrawWave and invalidates the visual. In every build CalculateRadio must run
 * before the axis, trace and marker drawing, because they read the scales it sets. Mouse moves
 * inside the plot record the cursor X, compute the read-out values at that sample and set
 * IsReDraw. DrawExportBitmap repeats the same pipeline into a caller's bitmap, normally after the
 * public SetValue has loaded a given parameter object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace OBROVIA
{
    /// <summary>
    /// The fields below are shared state. The SetValue loaders fill them, CalculateRadio derives
    /// the scales from them, and the drawing and read-out methods read them. DrawCoordinateAxis
    /// also rewrites _FmaxX, so CalculateRadio has to run before each axis drawing.
    /// </summary>
    public class MGDCurveSimple : FrameworkElement
    {

        #region 当前点之前定义

        /// <summary>
        /// Set when a RefreshStaff is queued and cleared inside RefreshStaff. While it is true,
        /// further option changes queue no second refresh. Size changes queue a refresh whatever
        /// its value.
        /// </summary>
        private bool _bsampleStatusDirty = false;//重绘标识，防止重复调用
        /// <summary>
        /// Copied from ActualHeight in RefreshStaff, or passed to the public SetValue. Both bitmap
        /// builders return early when the height is below 2 pixels.
        /// </summary>
        private double _FactualHeight = 0;//当前窗口坐标的归一高度
        /// <summary>
        /// Copied from ActualWidth or passed to the public SetValue. Both bitmap builders return
        /// early when the width is below 4 pixels.
        /// </summary>
        private double _FactualWidth = 0;//当前窗口坐标的归一的宽度
        /// <summary>
        /// Pixels per sample: the plot width divided by the sample count. For example, a 1024 pixel
        /// plot with 2048 samples gives 0.5. GetCurIndex divides by it to turn a mouse X back into
        /// a sample index.
        /// </summary>
        private double _LFpixelRadioX = 1;//图形X轴的比例
        /// <summary>
        /// Pixels per amplitude unit: half the plot height over _FmaxY, so that +_FmaxY maps to the
        /// top edge and -_FmaxY to the bottom. A value of 0 marks missing or flat data, and the
        /// trace drawing checks for it and skips.
        /// </summary>
        private double _LFpixelRadioY = 1;//图形Y轴的比例
        /// <summary>
        /// Set by CalculateRadio from the loaded samples. ClearValue and the flat-data fallback
        /// reset it to 20 so the axis labels still have a range.
        /// </summary>
        private float _FmaxY = 20;//当前波形Y轴的最大显示值
        /// <summary>
        /// The X range in sample-interval units, from sample count times interval. Time mode
        /// divides it by the unit divisor, and length mode overwrites it with the summed segment
        /// lengths.
        /// </summary>
        private float _FmaxX = 40;//当前波形X轴的最大显示值
        /// <summary>
        /// Index into the per-channel lists of the loaded parameters. DrawBiaoShi labels index 0 as
        /// AVG.
        /// </summary>
        private int _Int32curveIndex = 0;//当前波形索引
        private int _Int32WaveNumber = 3;//当前波形通道数量
        /// <summary>
        /// Together with the three margins below, this insets the plot rectangle. Width and height
        /// lose 3 more pixels, so with an 800 pixel width and margins 115 and 30 the plot is 652
        /// wide.
        /// </summary>
        private int _Int32LeftMargin = 115;//左屏蔽区域
        private int _Int32RightMargin = 30;//右屏蔽区域
        private int _Int32BottomMargin = 30;//下屏蔽区域
        private int _Int32UpMargin = 5;//上屏蔽区域
        /// <summary>
        /// Length in pixels of major ticks. Minor ticks are drawn 2 pixels shorter.
        /// </summary>
        private int _Int32AxisScaleLength = 4;//显示坐标的长度
        /// <summary>
        /// Offset added to every Y tick position and subtracted from the tick spacing. At 0 the
        /// five Y labels spread over the full plot height.
        /// </summary>
        private int _Int32AxisArowLength = 0;//显示坐标的长度
        private int _Int32DisplayMsgLength = 190;//显示数值框的区域
        /// <summary>
        /// Samples in the loaded channel. It bounds the index clamp in GetCurIndex, the trace loop
        /// and the pixel scale.
        /// </summary>
        private int _Int32SampleNumber = 2048;//每波形显示的点数
        /// <summary>
        /// Time per sample. Multiplied by sample counts it gives the times and lengths below.
        /// ComputeUnit labels the product in "us" and "ms".
        /// </summary>
        private float _FSampleInterval = 1;//每波形的采样间隔
        /// <summary>
        /// The bitmap OnRender draws. DrawWave replaces it with a new one on every rebuild.
        /// </summary>
        private WriteableBitmap _waveBitmap;//要显示的图像
        private int _Int32nEnd = 2048;//显示结束位置，未启用分段显示时该设为2048；
        /// <summary>
        /// Refers to the channel's sample array in the loaded parameter object. It is null after
        /// ClearValue until a load succeeds, and CheckParaOK guards every read of it.
        /// </summary>
        private float[] FAYData;//当前波形的Y轴值
        private int _Int32Start = 0;//显示开始位置
        /// <summary>
        /// Copied from App.MGDWaveParaMsg on every load. It decides whether the trace is shaded
        /// above the midline, below it, both or neither.
        /// </summary>
        private FillMode _EfillMode = FillMode.Nofill;//填充模式
        /// <summary>
        /// Chooses the Y unit label (0 "m", 1 "m/s", 2 "m/s²") and which of _FA, _FV or _FD a mouse
        /// move updates.
        /// </summary>
        private int _mInt32Integral = 1;//当前积分模式
        /// <summary>
        /// Cursor X in element coordinates. A mouse move updates it only inside the plot rectangle,
        /// and DrawWave draws the cursor line only when it lies within the plot.
        /// </summary>
        double _DFMouseMoveX = 0;//当前鼠标所在位置
        private float _FDHeight = 0;//高度偏移
        /// <summary>
        /// The three marker positions below are sample indices. They are turned into pixels with
        /// _LFpixelRadioX and into times and lengths with the sample interval and wave speeds.
        /// </summary>
        private int _Int32FWavePosition = 0;//初波位置
        private int _Int32ExposedPosition = 0;//杆首位置
        private int _Int32GanBottom = 0;//杆尾位置

        /// <summary>
        /// Records the plot rectangle of the latest bitmap build.
        /// </summary>
        private Rectangle m_Rectangle;//取点数据区

        /// <summary>
        /// CalLocation fills these read-out values. Each mouse move changes only the one of _FA,
        /// _FV and _FD that matches _mInt32Integral. DrawWave passes all seven together to the
        /// export panel.
        /// </summary>
        private float _FA = 0;//鼠标当前Y值
        private float _FV = 0;//鼠标当前速度
        private float _FD = 0;//鼠标当前位移
        private float _FT = 0;//鼠标当前时间
        private float _FDL = 0;//鼠标当前桩长
        private float _FL = 0;//桩长

        /// <summary>
        /// Chooses the X-axis labelling in DrawCoordinateAxis (metres from the first wave, or time)
        /// and which value sits beside the bottom marker.
        /// </summary>
        private LookMode _eLookMode = LookMode.Time;//时长
        /// <summary>
        /// When true, RefreshStaff skips the rebuild, and the export drawing uses a thinner pen and
        /// wider Y label boxes.
        /// </summary>
        private bool _IsJustForExprotImage = false;//只用于导出图片时为true
        //波形为波形分析，为true，波形为桩身波形时为false
        private int m_Int32ExportIndex = 0;//导出波形的波形索引

        /// <summary>
        /// A private copy of the defect ranges (sample index pairs) whose trace segments DrawWave
        /// draws in the defect colour.
        /// </summary>
        private DefectDefine _DefectDefine;   //红色区域

        /// <summary>
        /// When true, RefreshStaff loads from App.MGDWaveParaMsg, mouse moves are ignored, and
        /// DrawWave leaves out the channel badge, the export panel update, the markers and the
        /// cursor line.
        /// </summary>
        private bool _IsJustForWaveLetAnalyse = false;    //只用于波形分析

        /// <summary>
        /// When true, DrawFirstwExpoGAnBPositon writes the bottom length or time beside the red
        /// bottom marker.
        /// </summary>
        private bool _IsShowBottomReflectValue = false;//是否显示杆底反射值

        /// <summary>
        /// Only the public SetValue sets this, from the project's preset length. It is shown in
        /// metres in length mode.
        /// </summary>
        private float _fBottonLength = 0;//杆底时距

        /// <summary>
        /// Only the public SetValue sets this. It is shown with "ms" in time mode.
        /// </summary>
        private float _fBottonTime = 0;//杆底时距

        /// <summary>
        /// Wave speed used for the segment between the first-wave and exposed markers when drawing
        /// the length axis.
        /// </summary>
        private int m_I32GanTiWaveSpeed = 0;//杆体波速

        /// <summary>
        /// Wave speed used for the segments before the first-wave marker and after the exposed
        /// marker on the length axis. A negative value stops the length ticks.
        /// </summary>
        private int m_I32GanXiWaveSpeed = 0;//杆体波速
        public bool IsShowBottomReflectValue
        {
            get { return _IsShowBottomReflectValue; }
            set { _IsShowBottomReflectValue = value; }
        }
        public LookMode ELookMode
        {
            get { return _eLookMode; }
            set { _eLookMode = value; }
        }

        public bool IsJustForWaveLetAnalyse
        {
            get { return _IsJustForWaveLetAnalyse; }
            set { _IsJustForWaveLetAnalyse = value; }
        }
        public bool IsJustForExprotImage
        {
            get { return _IsJustForExprotImage; }
            set { _IsJustForExprotImage = value; }
        }

        public int Int32ExportIndex
        {
            get { return m_Int32ExportIndex; }
            set { m_Int32ExportIndex = value; }
        }
        /// <summary>
        /// Can be set from outside as well as by mouse moves. The next rebuild draws the cursor
        /// line only if this X falls inside the plot.
        /// </summary>
        public double DFMouseMoveX
        {
            get { return _DFMouseMoveX; }
            set { _DFMouseMoveX = value; }
        }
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
        /// Setting this alone triggers no reload. SetValue(1) reads from the index as it stands,
        /// while SetValue() overwrites it with the selected wave.
        /// </summary>
        public int INT32CurveIndex
        {
            get
            { return _Int32curveIndex; }
            set { _Int32curveIndex = value; }
        }
        public int INT32WaveNumber
        {
            get { return _Int32WaveNumber; }
            set { _Int32WaveNumber = value; }
        }
        #endregion
        #region 依赖属性定义

        /// <summary>
        /// Setting true passes through OnPropertyChanged and queues RefreshStaff. RefreshStaff sets
        /// it back to false when done, so the next true is a real change again.
        /// </summary>
        public bool IsReDraw
        {
            get { return (bool)GetValue(IsReDrawProperty); }
            set { SetValue(IsReDrawProperty, value); }
        }

        #endregion

        #region 依赖属性说明

        /// <summary>
        /// 获取或设置一个指示控件是否重绘。true-重绘，在重绘之后该属性一定会被设置为false
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty =
            DependencyProperty.Register("IsReDraw", typeof(bool), typeof(MGDCurveSimple), new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        #endregion
        /// <summary>
        /// Points the default style key at this type, so a theme style keyed on MGDCurveSimple is
        /// applied.
        /// </summary>
        static MGDCurveSimple()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MGDCurveSimple), new FrameworkPropertyMetadata(typeof(MGDCurveSimple)));
        }
        /// <summary>
        /// 依赖属性值改变时会被调用
        /// </summary>
        /// <param name="e"></param>
        /// 
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // The base call comes first so WPF's own handling of the change still runs before any
            // early return.
            base.OnPropertyChanged(e);
            if (e.NewValue == e.OldValue)
            {
                return;
            }
            string sName = e.Property.Name;
            // Size changes always mark the control dirty and queue a refresh, even while one is
            // pending, because the bitmap has to match the new size.
            if ((string.Compare(sName, "ActualHeight") == 0)
                || (string.Compare(sName, "ActualWidth") == 0))
            {
                _bsampleStatusDirty = true;
                Dispatcher.BeginInvoke(
                    new SampleOptionChangedDelegate(RefreshStaff));
                return;
            }

            // RefreshStaff's own reset of IsReDraw to false ends here, which stops a refresh from
            // queuing another one.
            if (string.Compare(sName, "IsReDraw") == 0)
            {
                if (IsReDraw == false)
                    return;
            }
            // Only properties registered with SampleMetadata carrying SampleOption, IsReDraw among
            // them, lead to a refresh. Others pass through untouched.
            SampleMetadata sampleMetadata
                 = e.Property.GetMetadata(typeof(MGDCurveSimple))
                     as SampleMetadata;
            if ((sampleMetadata != null)
                && (sampleMetadata.Options.HasFlag(
                SampleMetadataOptions.SampleOption)))
            {
                // The dirty flag joins bursts of changes into one queued RefreshStaff. The
                // dispatcher runs it later on the UI thread.
                if (_bsampleStatusDirty == false)
                {
                    _bsampleStatusDirty = true;
                    Dispatcher.BeginInvoke(
                        new SampleOptionChangedDelegate(RefreshStaff));
                }
            }
        }

        #region 获取当前点的数据
        /// <summary>
        /// Subtracts the plot's left edge, divides by pixels per sample and truncates, then clamps
        /// to 0 through sample count minus 1. For example, X 415, left 115 and ratio 0.5 give index
        /// 600. The parameter shadows the field of the same name.
        /// </summary>
        private int GetCurIndex(double _DFMouseMoveX, Rect RectAxis)
        {
            int nCurIndex = (int)((_DFMouseMoveX - RectAxis.X) / _LFpixelRadioX);
            if (nCurIndex < 0)
            {
                nCurIndex = 0;
            }
            if (nCurIndex >= _Int32SampleNumber)
            {
                nCurIndex = _Int32SampleNumber - 1;
            }
            return nCurIndex;
        }
        /// <summary>
        /// Always computes the time at the cursor sample. It then stores the raw sample in the one
        /// read-out field picked by the mode; a mode outside 0 to 2 updates none of them. Lengths
        /// are computed only when the export index is in range. Returns the sample index.
        /// </summary>
        public int CalLocation(Rect RectAxis)
        {
            int nCurIndex = GetCurIndex(_DFMouseMoveX, RectAxis);

            CalFT(nCurIndex);
            if (_mInt32Integral == 0)
            {
                CalFA(nCurIndex);
            }
            if (_mInt32Integral == 1)
            {
                CalFV(nCurIndex);
            }
            if (_mInt32Integral == 2)
            {
                CalFD(nCurIndex);
            }
            // CalFDL and CalFL index LMGDWavePara with m_Int32ExportIndex, so both are skipped
            // when it lies outside the list.
            if (m_Int32ExportIndex >= 0 && m_Int32ExportIndex < App.MGDExportDataMng.LMGDWavePara.Count)
            {
                CalFDL(nCurIndex);
                CalFL();
            }
            return nCurIndex;
        }
        #endregion

        #region 响应鼠标事件

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            // In wave analysis mode the control does not track the mouse at all.
            if (!IsJustForWaveLetAnalyse)
            {
                bool bIsReDraw = true;
                // Builds the same plot rectangle the bitmap builders use, from the stored size and
                // margins, so mouse coordinates and drawn pixels agree.
                Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_FactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_FactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
                System.Windows.Point PT = e.GetPosition(this);
                var mainWindow = App.Current.MainWindow;
                // The cursor moves only inside the plot. Outside it, the last X inside the plot is
                // kept.
                if (RectAxis.Contains(PT))
                {
                    _DFMouseMoveX = PT.X;
                    CalLocation(RectAxis);
                }
                // Requested on every move, even outside the plot. While a refresh is still pending
                // IsReDraw is already true, so this assignment raises no change.
                IsReDraw = bIsReDraw;//触发重绘事件
            }

        }


        #region 实现渲染
        //实际渲染绘图函数

        /// <summary>
        /// 重载函数,每当绘图对象有更新时会更新图像
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Nothing is drawn until DrawWave has built a bitmap. The image is stretched to the
            // stored size, with aliased edges so it is not blurred.
            if (_waveBitmap != null)
            {
                RenderOptions.SetEdgeMode(this, EdgeMode.Aliased);//解决模糊问题
                drawingContext.DrawImage((ImageSource)_waveBitmap, new Rect(0, 0, _FactualWidth, _FactualHeight));
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        #endregion
        #endregion


        #region 响应重绘事件
        /**<summary>
        响应高宽度改变事件
         </summary>
        */
        private void RefreshStaff()
        {
            // Export-only instances are drawn through DrawExportBitmap, so here they only clear
            // IsReDraw.
            if (!IsJustForExprotImage)
            {
                _bsampleStatusDirty = false;
                // Analysis mode loads from App.MGDWaveParaMsg and keeps the current curve index.
                // Otherwise the export manager's current selection is loaded.
                if (_IsJustForWaveLetAnalyse == true)
                {
                    SetValue(1);
                }
                else
                {
                    SetValue();
                }
                // The size is stored after loading and before DrawWave, which checks and uses it.
                // InvalidateVisual then makes OnRender place the new bitmap.
                _FactualHeight = ActualHeight;
                _FactualWidth = ActualWidth;
                DrawWave();
                this.InvalidateVisual();
            }
            // Runs in both branches, so an export-only instance also gets IsReDraw back to false.
            IsReDraw = false;
        }
        #endregion
        #region 绘制波形区域
        /**<summary>
        清除上一次的数据，防止切换长度或时间模式时出现数据空值；
        </summary>
        */
        private void ClearValue()
        {
            // Dropping the sample reference first means a load that returns early leaves
            // CheckParaOK false, so no old trace is drawn with new settings.
            FAYData = null;
            _FmaxY = 20;
        }
        /// <summary>
        /// Loads everything from the given parameter object, including size and margins, so
        /// DrawExportBitmap can draw without layout. The fill mode still comes from
        /// App.MGDWaveParaMsg. Unlike the private loader it also sets the bottom length and time
        /// and the look mode.
        /// </summary>
        public void SetValue(double width, double height, int LeftMargin, int RightMargin, int BottomMargin, int UpMargin, MGDWavePara mGDWavePara)
        {
            ClearValue();
            _Int32LeftMargin = LeftMargin;
            _Int32RightMargin = RightMargin;
            _Int32BottomMargin = BottomMargin;
            _Int32UpMargin = UpMargin;
            _FactualHeight = height;
            _FactualWidth = width;
            _EfillMode = App.MGDWaveParaMsg.EFillMode;
            _Int32curveIndex = mGDWavePara.Int32CurrentSelectWave;
            _Int32SampleNumber = mGDWavePara.WaveDataNumber;
            INT32WaveNumber = mGDWavePara.WaveChnNumber;
            _FSampleInterval = mGDWavePara.CProjectMessagePara.FSampleInterval;
            _fBottonLength = mGDWavePara.CProjectMessagePara.FPresetLength;
            // With no channels, or a curve index above the channel count, it returns here.
            // Samples, markers, speeds and defects then stay unset and FAYData stays null.
            if (INT32WaveNumber <= 0 || _Int32curveIndex > INT32WaveNumber)
            {
                return;
            }
            FAYData = mGDWavePara.LFMGDDrawData[_Int32curveIndex];
            _Int32FWavePosition = mGDWavePara.LInt32GanTou[_Int32curveIndex];
            _Int32ExposedPosition = mGDWavePara.LInt32GanFree[_Int32curveIndex];
            _Int32GanBottom = mGDWavePara.LInt32GanTail[_Int32curveIndex];//杆尾
            _mInt32Integral = mGDWavePara.LInt32IntegralIndex[_Int32curveIndex];
            _eLookMode = mGDWavePara.ELookMode[_Int32curveIndex];


            // Time from the first wave to the bottom marker, scaled down by 1000 from sample
            // units. Example: bottom 600, first wave 100, interval 2 gives 500 × 2 / 1000 = 1.0.
            // The bottom label appends "ms" to this value.
            _fBottonTime = (_Int32GanBottom - _Int32FWavePosition) * _FSampleInterval / 1000;
            m_I32GanXiWaveSpeed = mGDWavePara.CProjectMessagePara.I32GanXiWaveSpeed;
            m_I32GanTiWaveSpeed = mGDWavePara.CProjectMessagePara.I32GanTiWaveSpeed;
            // Copies the defect count, channel and DefectMax entries of each range array into a
            // new DefectDefine, instead of keeping a reference to the source object.
            _DefectDefine = null;
            _DefectDefine = new DefectDefine(0);
            _DefectDefine.DefectNumber = mGDWavePara.STDefectDefine.DefectNumber;
            _DefectDefine.Int32Chn = mGDWavePara.STDefectDefine.Int32Chn;
            for (int i = 0; i < mGDWavePara.STDefectDefine.DefectMax; i++)
            {
                _DefectDefine.Int32StartPoint[i] = mGDWavePara.STDefectDefine.Int32StartPoint[i];
                _DefectDefine.Int32EndPoint[i] = mGDWavePara.STDefectDefine.Int32EndPoint[i];
                _DefectDefine.defectSeverity[i] = mGDWavePara.STDefectDefine.defectSeverity[i];
            }
        }
        /// <summary>
        /// Type 0 loads the export manager's selected record and its selected wave, updating
        /// m_Int32ExportIndex and the curve index as well. Any other type loads App.MGDWaveParaMsg
        /// with the current curve index and a left margin of 85. That branch leaves the look mode
        /// and defect copy as they were.
        /// </summary>
        private void SetValue(int type = 0)
        {
            var mainWindow = App.Current.MainWindow;
            ClearValue();

            _EfillMode = App.MGDWaveParaMsg.EFillMode;
            if (type == 0)
            {
                m_Int32ExportIndex = App.MGDExportDataMng.CurrentSelectIndex;
                // An index past the end of the list returns with FAYData null from ClearValue, so
                // the rebuild draws axes but no trace.
                if (m_Int32ExportIndex >= App.MGDExportDataMng.LMGDWavePara.Count)
                {
                    return;
                }
                _Int32curveIndex = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].Int32CurrentSelectWave;
                _Int32SampleNumber = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].WaveDataNumber;
                INT32WaveNumber = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].WaveChnNumber;
                _FSampleInterval = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.FSampleInterval;

                if (INT32WaveNumber <= 0 || _Int32curveIndex > INT32WaveNumber)
                {
                    return;
                }

                FAYData = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].LFMGDDrawData[_Int32curveIndex];
                _Int32FWavePosition = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].LInt32GanTou[_Int32curveIndex];
                _Int32ExposedPosition = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].LInt32GanFree[_Int32curveIndex];
                _Int32GanBottom = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].LInt32GanTail[_Int32curveIndex];//杆尾
                _mInt32Integral = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].LInt32IntegralIndex[_Int32curveIndex];
                _eLookMode = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].ELookMode[_Int32curveIndex];
                m_I32GanXiWaveSpeed = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.I32GanXiWaveSpeed;
                m_I32GanTiWaveSpeed = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.I32GanTiWaveSpeed;

                _DefectDefine = null;
                _DefectDefine = new DefectDefine(0);
                _DefectDefine.DefectNumber = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].STDefectDefine.DefectNumber;
                _DefectDefine.Int32Chn = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].STDefectDefine.Int32Chn;
                for (int i = 0; i < App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].STDefectDefine.DefectMax; i++)
                {
                    _DefectDefine.Int32StartPoint[i] = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].STDefectDefine.Int32StartPoint[i];
                    _DefectDefine.Int32EndPoint[i] = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].STDefectDefine.Int32EndPoint[i];
                    _DefectDefine.defectSeverity[i] = App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].STDefectDefine.defectSeverity[i];
                }
            }
            else
            {
                // Analysis mode uses a narrower left margin than the 115 default, giving the plot
                // more width.
                _Int32LeftMargin = 85;
                _Int32SampleNumber = App.MGDWaveParaMsg.WaveDataNumber;
                INT32WaveNumber = App.MGDWaveParaMsg.WaveChnNumber;
                _FSampleInterval = App.MGDWaveParaMsg.CProjectMessagePara.FSampleInterval;

                if (INT32WaveNumber <= 0 || _Int32curveIndex > INT32WaveNumber)
                {
                    return;
                }

                FAYData = App.MGDWaveParaMsg.LFMGDDrawData[_Int32curveIndex];
                _Int32FWavePosition = App.MGDWaveParaMsg.LInt32GanTou[_Int32curveIndex];
                _Int32ExposedPosition = App.MGDWaveParaMsg.LInt32GanFree[_Int32curveIndex];
                _Int32GanBottom = App.MGDWaveParaMsg.LInt32GanTail[_Int32curveIndex];//杆尾
                _mInt32Integral = App.MGDWaveParaMsg.LInt32IntegralIndex[_Int32curveIndex];
                m_I32GanXiWaveSpeed = App.MGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed;
                m_I32GanTiWaveSpeed = App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed;
            }
            return;
        }


        /// <summary>
        /// Derives the four scales from the loaded data and the plot rectangle. It must run before
        /// the axis, trace and marker drawing. For example, a plot 400 high with a maximum of 50
        /// gives 4 pixels per unit.
        /// </summary>
        private void CalculateRadio(System.Drawing.Rectangle RectAxis)
        {
            if (CheckParaOK())
            {
                // The result of myAlgorithm.GetAbsMaxValue over FAYData and the sample count
                // becomes the scale maximum. A float.MaxValue result is turned into 0 so it takes
                // the fallback below.
                _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                if (_FmaxY == float.MaxValue)
                {
                    _FmaxY = 0;
                }
            }
            else
            {
                _FmaxY = 0.000000001f;
            }
            // With no usable maximum, labels use the range 20 and the Y ratio is set to 0. The
            // trace drawing tests that 0 and skips the trace.
            if (_FmaxY <= 0.000000001)
            {
                _FmaxY = 20;
                _LFpixelRadioY = 0;
            }
            else
            {
                _LFpixelRadioY = (double)RectAxis.Height / (double)_FmaxY / 2;
                _FDHeight = RectAxis.Height / 2 - (RectAxis.Height) / 2;
            }
            // X range in sample-interval units; for example, 2048 samples at interval 2 give 4096.
            // Without samples or with a non-positive interval it falls back to 40.
            if ((_Int32SampleNumber != 0) && (_FSampleInterval > 0.000000001))
            {
                _FmaxX = _Int32SampleNumber * _FSampleInterval;
            }
            else
            {
                _FmaxX = 40;
            }
            // Zero samples would divide by zero, so the ratio falls back to 1 pixel per sample.
            if (_Int32SampleNumber != 0)
            {
                _LFpixelRadioX = (double)RectAxis.Width / _Int32SampleNumber;
            }
            else
            {
                _LFpixelRadioX = 1;
            }
        }
        /// <summary>
        /// Guard before any read of FAYData or any marker drawing. It needs loaded samples, at
        /// least one sample, and an interval of at least 1e-7.
        /// </summary>
        private bool CheckParaOK()
        {
            if (FAYData == null || _Int32SampleNumber < 1 || _FSampleInterval < 0.0000001)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a fresh bitmap into the caller's reference, with axes, trace and markers only.
        /// The frame, channel badge, export panel update and cursor line are left out. Returns
        /// false when the stored size is below 4 by 2 pixels or bitmap creation fails.
        /// </summary>
        public bool DrawExportBitmap(ref WriteableBitmap _ExportBitmap)
        {
            if ((int)(_FactualHeight - 1) < 1 || (int)(_FactualWidth - 1) < 3)
            {
                return false;
            }
            // Created at 96 dpi, so one bitmap pixel is one device-independent unit. A null result
            // returns false before anything is locked.
            _ExportBitmap = DrawImageTool.CreateWriteableBitmap(
            (int)_FactualWidth, (int)_FactualHeight, 96, 96);
            if (_ExportBitmap == null)
            {
                return false;
            }

            var mainWindow = App.Current.MainWindow;
            int nWidth = (int)_FactualWidth;
            int nHeight = (int)_FactualHeight;


            System.Drawing.Pen blackPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
            System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            // Locking gives a fixed back buffer, and the GDI+ bitmap wraps that memory with its
            // stride. Drawing therefore lands directly in the WPF bitmap, and the format given
            // must match its pixel layout.
            _ExportBitmap.Lock();
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(nWidth, nHeight,
            _ExportBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb,
            _ExportBitmap.BackBuffer))
            {
                using (System.Drawing.Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(bmp))
                {
                    backBufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
                    System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    // The export pen is thinner than the on-screen 0.5 width.
                    if (IsJustForExprotImage == true)
                    {
                        pen.Width = 0.1f;
                    }
                    else
                    {
                        pen.Width = 0.5f;
                    }
                    System.Drawing.Rectangle RectAxis = new Rectangle(_Int32LeftMargin, _Int32UpMargin, nWidth - 3 - _Int32LeftMargin - _Int32RightMargin, nHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
                    m_Rectangle = RectAxis;
                    System.Drawing.Rectangle rectMsgArea = new Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y, _Int32RightMargin, _Int32DisplayMsgLength);


                    // Same order as DrawWave: the scales first, then axes, trace and markers, all
                    // of which read the scales.
                    CalculateRadio(RectAxis);
                    DrawCoordinateAxis(backBufferGraphics, pen, RectAxis);
                    DrawWave(backBufferGraphics, pen, RectAxis);
                    DrawFirstwExpoGAnBPositon(backBufferGraphics, pen, RectAxis);
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
                bmp.Dispose();
            }
            // The dirty area must be added before Unlock so WPF picks up the whole changed
            // surface.
            _ExportBitmap.AddDirtyRect(new Int32Rect(0, 0, nWidth, nHeight));
            _ExportBitmap.Unlock();
            return true;
        }
        /// <summary>
        /// 在背景位图里重绘底层的画面
        /// </summary>
        private void DrawWave()
        {
            // Tiny sizes during layout return early and keep the previous bitmap for OnRender.
            if ((int)(_FactualHeight - 1) < 1 || (int)(_FactualWidth - 1) < 3)
            {
                return;
            }
            // A new bitmap is made on every rebuild so its size follows the current ActualWidth
            // and ActualHeight.
            _waveBitmap = null;//
            _waveBitmap = DrawImageTool.CreateWriteableBitmap(
            (int)_FactualWidth, (int)_FactualHeight, 96, 96);
            if (_waveBitmap == null)
            {
                return;
            }

            var mainWindow = App.Current.MainWindow;
            int nWidth = (int)_FactualWidth;
            int nHeight = (int)_FactualHeight;


            var blackPen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
            var blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

            _waveBitmap.Lock();
            using (var bmp = new System.Drawing.Bitmap(nWidth, nHeight,
            _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb,
            _waveBitmap.BackBuffer))
            {
                using (var backBufferGraphics = System.Drawing.Graphics.FromImage(bmp))
                {
                    backBufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
                    var pen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    pen.Width = 0.5f;

                    // A frame 1 pixel in from the edges, with top, left and bottom lines. Its
                    // right side is not drawn.
                    var rect = new System.Drawing.Rectangle(1, 1, nWidth - 3, nHeight - 3);
                    backBufferGraphics.DrawLine(pen,
                        new System.Drawing.PointF((float)rect.X, (float)rect.Y),
                        new System.Drawing.PointF(rect.X + rect.Width, rect.Y));
                    backBufferGraphics.DrawLine(pen,
                        new System.Drawing.PointF((float)rect.X, (float)rect.Y),
                        new System.Drawing.PointF(rect.X, rect.Y + rect.Height));
                    backBufferGraphics.DrawLine(pen,
                        new System.Drawing.PointF((float)rect.X, rect.Y + rect.Height),
                        new System.Drawing.PointF(rect.X + rect.Width, rect.Y + rect.Height));


                    System.Drawing.Rectangle RectAxis = new Rectangle(_Int32LeftMargin, _Int32UpMargin, nWidth - 3 - _Int32RightMargin - _Int32LeftMargin, nHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
                    m_Rectangle = RectAxis;
                    System.Drawing.Rectangle rectMsgArea = new Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y, _Int32RightMargin, _Int32DisplayMsgLength);

                    // The channel badge is drawn before the scales, since it only needs the curve
                    // index and channel count.
                    if (!IsJustForWaveLetAnalyse)
                    {
                        DrawBiaoShi(backBufferGraphics, pen);
                    }
                    CalculateRadio(RectAxis);
                    DrawCoordinateAxis(backBufferGraphics, pen, RectAxis);
                    DrawWave(backBufferGraphics, pen, RectAxis);
                    if (!IsJustForWaveLetAnalyse)
                    {
                        // Sends the read-out values from the last CalLocation to the main window's
                        // export panel. This is skipped when the main window is not a MainWindow.
                        MainWindow mwin = App.Current.MainWindow as MainWindow;
                        if (mwin != null)
                        {
                            mwin.myMainView.ExportRight.UpdateExportWaveMsg(_mInt32Integral, _FA, _FV, _FD, _FT, _FDL, _FL);
                        }

                        DrawFirstwExpoGAnBPositon(backBufferGraphics, pen, RectAxis);

                        // The cursor line needs valid data, and the cursor X must lie inside the
                        // plot. It is tested one pixel below the top edge.
                        if (CheckParaOK())
                        {
                            if (RectAxis.Contains((int)_DFMouseMoveX, RectAxis.Y + 1))
                            {
                                backBufferGraphics.DrawLine(pen,
                                    new System.Drawing.PointF(((float)(_DFMouseMoveX)), (float)(RectAxis.Y)),
                                    new System.Drawing.PointF((float)(_DFMouseMoveX), (float)(RectAxis.Y + RectAxis.Height)));
                            }
                        }

                    }
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
                bmp.Dispose();
            }
            _waveBitmap.AddDirtyRect(
                new Int32Rect(0, 0, nWidth, nHeight));
            _waveBitmap.Unlock();
        }
        /// <summary>
        /// 绘制坐标轴
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawCoordinateAxis(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            //添加X，Y坐标
            backBufferGraphics.DrawLine(pen,
                new System.Drawing.PointF((float)RectAxis.X, (float)RectAxis.Y),
                new System.Drawing.PointF((float)RectAxis.X, (float)(RectAxis.Y + RectAxis.Height)));
            // The line above is the Y axis. This one is the X axis along the plot bottom. The
            // midline, arrowheads, Y labels, unit text and X ticks for the current look mode
            // follow.
            backBufferGraphics.DrawLine(pen,
            new System.Drawing.PointF((float)RectAxis.X, (float)(RectAxis.Y + RectAxis.Height)),
            new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)));

            // Colour and style come from system settings: MidLineType 0 draws a solid line, and
            // any other value a dashed one.
            System.Drawing.Pen pen1 = new System.Drawing.Pen(App.MGDSystemSetData.MidLineColor);
            if (App.MGDSystemSetData.MidLineType == 0)
            {
                pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }
            else
            {
                pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen1.DashOffset = 8;
            }
            // The midline at half height is amplitude zero, because the trace maps +_FmaxY to the
            // top and -_FmaxY to the bottom.
            backBufferGraphics.DrawLine(pen1,
               new System.Drawing.PointF((float)RectAxis.X, (float)(RectAxis.Y + RectAxis.Height / 2)),
               new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height / 2)));
            //添加箭头
            backBufferGraphics.DrawLine(pen,//
                new System.Drawing.PointF((float)RectAxis.X, (float)RectAxis.Y),
                new System.Drawing.PointF((float)RectAxis.X - 2, (float)RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen,//
                new System.Drawing.PointF((float)RectAxis.X, (float)RectAxis.Y),
                new System.Drawing.PointF((float)RectAxis.X + 2, (float)RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen,
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width - 3), (float)(RectAxis.Y + RectAxis.Height - 2)));
            backBufferGraphics.DrawLine(pen,
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width), (float)(RectAxis.Y + RectAxis.Height)),
                new System.Drawing.PointF((float)(RectAxis.X + RectAxis.Width - 3), (float)(RectAxis.Y + RectAxis.Height + 2)));

            // The spacing is integer division, cast to float afterwards. For example, a 402 pixel
            // plot gives a spacing of 100, so the five labels sit at 0, 100, 200, 300 and 400.
            int nScaleCount = 4;//Y坐标刻度数
            float fPerLength = (RectAxis.Height - _Int32AxisArowLength) / nScaleCount;//Y周事件长度
            System.Drawing.StringFormat myFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            myFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            myFormat.Alignment = System.Drawing.StringAlignment.Far;

            float fNum = _FmaxY;
            string smallFormat = string.Empty;
            #region 画Y轴坐标
            // No tick at the top level (i = 0), where the Y arrowhead is. Each other level gets a
            // short tick left of the axis.
            for (int i = 0; i <= nScaleCount; i++)
            {
                switch (i)
                {
                    case 0:
                        break;
                    case 6:
                        break;
                    default: backBufferGraphics.DrawLine(pen,
              new System.Drawing.PointF((float)RectAxis.X, (fPerLength) * i + RectAxis.Y + _Int32AxisArowLength),
              new System.Drawing.PointF((float)(RectAxis.X - _Int32AxisScaleLength), (fPerLength) * i + RectAxis.Y + _Int32AxisArowLength));
                        break;
                }

                // The format is chosen from the maximum and also used for the half values. For
                // example, 50 gives "50.00", while 2500 or 0.05 use exponent form such as
                // "2.50E+003".
                if (Math.Abs(fNum) > 1000 || Math.Abs(fNum) < 0.1)
                {
                    smallFormat = "E2";
                }
                else
                {
                    smallFormat = "F2";
                }

                // Labels are written only for a positive maximum. After CalculateRadio that is the
                // data maximum or the fallback 20.
                if (fNum > 0.000000001)
                {
                    string strTemp = fNum.ToString(smallFormat);
                    System.Drawing.RectangleF rcAxisOutput;
                    // For export the label box spans the whole left margin. On screen it is a
                    // fixed 81 pixels ending at the tick.
                    if (IsJustForExprotImage == true)
                    {
                        rcAxisOutput = new System.Drawing.RectangleF((float)RectAxis.X - _Int32LeftMargin, (fPerLength) * i + RectAxis.Y + _Int32AxisArowLength - 10, _Int32LeftMargin - _Int32AxisScaleLength, 20);
                    }
                    else
                    {
                        rcAxisOutput = new System.Drawing.RectangleF((float)RectAxis.X - _Int32AxisScaleLength - 81, (fPerLength) * i + RectAxis.Y + _Int32AxisArowLength - 10, 81, 20);

                    }
                    // Top to bottom the labels are the maximum, half, 0, minus half and minus the
                    // maximum. For a maximum of 50 that gives 50.00, 25.00, 0, -25.00 and -50.00.
                    // The top label's box is pinned to the plot's top edge.
                    switch (i)
                    {
                        case 0:
                            if (IsJustForExprotImage == true)
                            {
                                rcAxisOutput = new System.Drawing.RectangleF((float)RectAxis.X - _Int32LeftMargin, RectAxis.Y, _Int32LeftMargin - _Int32AxisScaleLength, 20);
                            }
                            else
                            {
                                rcAxisOutput = new System.Drawing.RectangleF((float)RectAxis.X - _Int32AxisScaleLength - 81, RectAxis.Y, 81, 20);
                            }
                            strTemp = fNum.ToString(smallFormat);
                            break;
                        case 1: strTemp = (fNum / 2).ToString(smallFormat);
                            break;
                        case 2: strTemp = 0.ToString();
                            break;
                        case 3: strTemp = (fNum / -2).ToString(smallFormat);
                            break;
                        case 4: strTemp = (fNum / -1).ToString(smallFormat);
                            break;
                    }
                    // Each label's font size is fitted to its box by
                    // ShareElement.GetSuitableFontSize, so long exponent labels shrink instead of
                    // overflowing.
                    float fSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strTemp,
                        new System.Drawing.Rectangle((int)rcAxisOutput.X, (int)rcAxisOutput.Y, (int)rcAxisOutput.Width, (int)rcAxisOutput.Height));
                    backBufferGraphics.DrawString(strTemp,
                        new System.Drawing.Font("微软雅黑", fSize),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rcAxisOutput, myFormat);
                }

            }
            #endregion

            #region 画X轴坐标

            // The Y unit follows the mode: 0 "m", 1 "m/s", 2 "m/s²". Any other value keeps "m".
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
            System.Drawing.RectangleF rcSecondAxis;
            // The export position is measured from the plot's vertical centre. The screen position
            // uses half the plot height without adding the top margin.
            if (IsJustForExprotImage == true)
            {
                rcSecondAxis = new System.Drawing.RectangleF(10, (RectAxis.Y + RectAxis.Height / 2) - 10, _Int32LeftMargin - 10, 22);
            }
            else
            {
                rcSecondAxis = new System.Drawing.RectangleF(40, (RectAxis.Height / 2 - 10), _Int32LeftMargin - 40, 22);

            }

            System.Drawing.StringFormat myFormat1 = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            myFormat1.LineAlignment = System.Drawing.StringAlignment.Center;
            myFormat1.Alignment = System.Drawing.StringAlignment.Near;
            float fSize1 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strUnit,
                        new System.Drawing.Rectangle((int)rcSecondAxis.X, (int)rcSecondAxis.Y, (int)rcSecondAxis.Width, (int)rcSecondAxis.Height));
            backBufferGraphics.DrawString(strUnit,
                new System.Drawing.Font("微软雅黑", fSize1),
                new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                rcSecondAxis, myFormat1);
            //在X轴方向划线
            System.Drawing.StringFormat myFormat2 = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
            myFormat2.LineAlignment = System.Drawing.StringAlignment.Center;
            myFormat2.Alignment = System.Drawing.StringAlignment.Near;
            // X ticks are skipped on a plot 5 pixels wide or less.
            if (RectAxis.Width <= 5)
            {
                return;
            }
            // Length mode labels the X axis in metres with 0 at the first-wave marker. Each
            // sample's two-way travel time is turned to length with the speed of its segment,
            // divided by 2000000. For example, 500 samples at interval 2 and speed 5000 give 2.5
            // m.
            if (_eLookMode == LookMode.Length)
            {

                string strLengthUnit = "m";
                System.Drawing.RectangleF rectSecondWithUnit = new System.Drawing.RectangleF((RectAxis.X + RectAxis.Width), (RectAxis.Y + RectAxis.Height - 5), 30, 20);

                float fSize21 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strLengthUnit,
                        new System.Drawing.Rectangle((int)rectSecondWithUnit.X, (int)rectSecondWithUnit.Y, (int)rectSecondWithUnit.Width, (int)rectSecondWithUnit.Height));
                backBufferGraphics.DrawString(strLengthUnit,
                    new System.Drawing.Font("微软雅黑", fSize21),
                    new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                    rectSecondWithUnit, myFormat2);


                // A negative speed before or after the markers leaves the axis with only its unit
                // text.
                if (m_I32GanXiWaveSpeed < 0)
                {
                    return;
                }
                float fPileHead = (_Int32FWavePosition) * _FSampleInterval * m_I32GanXiWaveSpeed / 2000000;//名义长度
                float fPileFree = (_Int32ExposedPosition - _Int32FWavePosition) * _FSampleInterval * m_I32GanTiWaveSpeed / 2000000;//名义长度
                float fPileBottom = (_Int32SampleNumber - _Int32ExposedPosition) * _FSampleInterval * m_I32GanXiWaveSpeed / 2000000;//名义长度

                // Samples between the first-wave and exposed markers use one scale. All remaining
                // samples, before the first wave and after the exposed marker, share the other.
                int nHeadNumber = _Int32ExposedPosition - _Int32FWavePosition;//正方向点数
                int nBottenNumber = _Int32SampleNumber - nHeadNumber;//负方向点数
                _FmaxX = fPileHead + fPileFree + fPileBottom;
                // The step is chosen from the longer of the two sides around the first-wave
                // marker.
                float fLengthMax = fPileHead > (fPileFree + fPileBottom) ? fPileHead : (fPileFree + fPileBottom);//桩长字段

                // The step starts at 0.5 m and is doubled or halved until the longer side spans 5
                // to 10 steps. For example, 12 m goes 0.5 (24 steps), 1 (12), 2 (6), so the step
                // is 2 m. If there is no positive length it stays 5 m.
                float fLength = 5;//初始对应5m
                int length = 1;
                if (!double.IsNaN(fLengthMax) && fLengthMax > 0)
                {
                    fLength = 0.5f;
                    length = (int)((float)fLengthMax / fLength);
                    while (length > 10 || length < 5)
                    {
                        if (length > 10)
                        {
                            fLength *= 2;
                            length = (int)((float)fLengthMax / fLength);
                        }
                        if (length < 5)
                        {
                            fLength /= 2;
                            length = (int)((float)fLengthMax / fLength);
                        }
                    }

                }
                // Pixels per step in each scale: the step over that scale's length, times the
                // pixel width its samples take. For example, plot 1000, 2000 samples, 400 between
                // markers, 4 m free length and step 1 give 50 pixels per step.
                float fValueFree = (float)(fLength / fPileFree * RectAxis.Width * nHeadNumber / _Int32SampleNumber);//杆身段每格像素值
                float fValueBottom = (float)(fLength / (fPileHead + fPileBottom) * RectAxis.Width * nBottenNumber / _Int32SampleNumber);//杆尾段每格像素值

                // Marker pixel offsets from the plot's left edge. They anchor the zero label and
                // the switch between the two scales.
                float fXFirstWavePixel = (float)(_Int32FWavePosition * _LFpixelRadioX);
                float fXExposedPixel = (float)(_Int32ExposedPosition * _LFpixelRadioX);
                backBufferGraphics.DrawLine(pen,//
                    new System.Drawing.PointF((float)(RectAxis.X + fXFirstWavePixel), (RectAxis.Y + RectAxis.Height)),
                    new System.Drawing.PointF((float)(RectAxis.X + fXFirstWavePixel), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                // The zero label's box sits left of its tick (X minus 32), so the right-aligned
                // text ends just before the marker.
                System.Drawing.RectangleF rcAxisOutput22 = new System.Drawing.RectangleF((float)(RectAxis.X + fXFirstWavePixel) - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                float fSize22 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0",
                        new System.Drawing.Rectangle((int)rcAxisOutput22.X, (int)rcAxisOutput22.Y, (int)rcAxisOutput22.Width, (int)rcAxisOutput22.Height));
                backBufferGraphics.DrawString("0",
                    new System.Drawing.Font("微软雅黑", fSize22),
                    new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                    rcAxisOutput22, myFormat);
                // Walks left from the first-wave marker one step at a time, labelling -step, -2
                // step and so on. Each major tick gets four minor ticks to its right, and the walk
                // stops at the plot's left edge.
                float fupdateFirstWavePixel = fXFirstWavePixel - fValueBottom;
                int index = 1;//记录收集向左跳动时倍数
                while (fupdateFirstWavePixel > 0)
                {
                    backBufferGraphics.DrawLine(pen,//
                    new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel), (RectAxis.Y + RectAxis.Height)),
                    new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    System.Drawing.RectangleF rcAxisOutput24 = new System.Drawing.RectangleF((float)(RectAxis.X + fupdateFirstWavePixel) - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                    string strContent24 = (-fLength * index).ToString("F");
                    fSize22 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strContent24,
                            new System.Drawing.Rectangle((int)rcAxisOutput24.X, (int)rcAxisOutput24.Y, (int)rcAxisOutput24.Width, (int)rcAxisOutput24.Height));
                    backBufferGraphics.DrawString(strContent24,
                        new System.Drawing.Font("微软雅黑", fSize22),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rcAxisOutput24, myFormat);

                    for (int i = 0; i < 5; i++)
                    {
                        backBufferGraphics.DrawLine(pen,//
                        new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel + fValueBottom / 5 * i), (RectAxis.Y + RectAxis.Height)),
                        new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel + fValueBottom / 5 * i), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));

                    }
                    index++;
                    fupdateFirstWavePixel -= fValueBottom;
                }
                // Steps back to the last major tick drawn. Minor ticks continue leftwards from it
                // until the left edge.
                fupdateFirstWavePixel += fValueBottom;
                if (fupdateFirstWavePixel > fValueBottom / 5)
                {
                    float fBetFirstWavePixe = fupdateFirstWavePixel - fValueBottom / 5;
                    while (fBetFirstWavePixe > 0)
                    {
                        backBufferGraphics.DrawLine(pen,//
                   new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixe), (RectAxis.Y + RectAxis.Height)),
                   new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixe), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fBetFirstWavePixe -= fValueBottom / 5;
                    }
                }
                // Walks right from the first-wave marker with the spacing between the markers, up
                // to and including the exposed marker, labelling step times index. Minor ticks go
                // to the left of each major tick, and the major position itself is drawn only when
                // it lies before the exposed marker.
                fupdateFirstWavePixel = fXFirstWavePixel + fValueFree;
                index = 1;//记录当前循环次数
                while (fupdateFirstWavePixel < fXExposedPixel || (Math.Abs(fupdateFirstWavePixel - fXExposedPixel) < 0.000001))
                {
                    backBufferGraphics.DrawLine(pen,//
                    new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel), (RectAxis.Y + RectAxis.Height)),
                    new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));

                    System.Drawing.RectangleF rcAxisOutput23 = new System.Drawing.RectangleF((float)(RectAxis.X + fupdateFirstWavePixel) - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);

                    string strContent23 = (fLength * index).ToString("F");//generate content
                    fSize22 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strContent23,
                            new System.Drawing.Rectangle((int)rcAxisOutput23.X, (int)rcAxisOutput23.Y, (int)rcAxisOutput23.Width, (int)rcAxisOutput23.Height));
                    backBufferGraphics.DrawString(strContent23,
                        new System.Drawing.Font("微软雅黑", fSize22),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rcAxisOutput23, myFormat);//draw content
                    for (int i = 0; i < 5; i++)
                    {
                        if (fupdateFirstWavePixel - fValueFree / 5 * i < fXExposedPixel)
                        {
                            backBufferGraphics.DrawLine(pen,//
                            new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel - fValueFree / 5 * i), (RectAxis.Y + RectAxis.Height)),
                            new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel - fValueFree / 5 * i), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));

                        }
                    }
                    index++;
                    fupdateFirstWavePixel += fValueFree;
                }

                // After backing up to the last major tick, minor ticks fill the gap to the exposed
                // marker unless that major tick sits on the marker.
                fupdateFirstWavePixel -= fValueFree;
                if (!(Math.Abs(fupdateFirstWavePixel - fXExposedPixel) < 0.000001))
                {
                    float fBetFirstWavePixel = fupdateFirstWavePixel + fValueFree / 5;
                    while (fBetFirstWavePixel < fXExposedPixel || (Math.Abs(fBetFirstWavePixel - fXExposedPixel) < 0.000001))
                    {
                        backBufferGraphics.DrawLine(pen,//
                        new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixel), (RectAxis.Y + RectAxis.Height)),
                        new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixel), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fBetFirstWavePixel += fValueFree / 5;
                    }
                }
                // The next label value lies beyond the exposed marker by step times index minus
                // the free length. This is turned into pixels with the outer scale. For example,
                // step 1 and free length 3.4 m give index 4 and 0.6 m, which is 24 pixels at 40
                // pixels per step.
                float fLengthMa = (fLength * index - fPileFree);
                float fNewLength = (RectAxis.Width * nBottenNumber / _Int32SampleNumber * fLengthMa) / (fPileHead + fPileBottom);

                // Minor ticks start one fifth of a step after the point one step before that next
                // major tick. They continue while they lie between the exposed marker and the
                // plot's right edge.
                fupdateFirstWavePixel = fXExposedPixel + fNewLength;
                fupdateFirstWavePixel = fupdateFirstWavePixel - fValueBottom;
                float fBetFirstWavePixel1 = fupdateFirstWavePixel + fValueBottom / 5;
                while ((fXExposedPixel <= fBetFirstWavePixel1) && (fBetFirstWavePixel1 < RectAxis.Width || (Math.Abs(fBetFirstWavePixel1 - RectAxis.Width) < 0.000001)))
                {
                    backBufferGraphics.DrawLine(pen,//
                    new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixel1), (RectAxis.Y + RectAxis.Height)),
                    new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixel1), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                    fBetFirstWavePixel1 += fValueBottom / 5;
                }
                // Major ticks after the exposed marker carry on the label count from the free
                // segment. Their minor ticks are drawn leftwards only where they stay right of the
                // exposed marker.
                fupdateFirstWavePixel = fXExposedPixel + fNewLength;
                while ((fupdateFirstWavePixel < RectAxis.Width) || (Math.Abs(fupdateFirstWavePixel - RectAxis.Width) < 0.000001))
                {
                    backBufferGraphics.DrawLine(pen,//
                    new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel), (RectAxis.Y + RectAxis.Height)),
                    new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));

                    System.Drawing.RectangleF rcAxisOutput25 = new System.Drawing.RectangleF((float)(RectAxis.X + fupdateFirstWavePixel) - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);

                    string strContent25 = (fLength * index).ToString("F");//generate content
                    fSize22 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strContent25,
                            new System.Drawing.Rectangle((int)rcAxisOutput25.X, (int)rcAxisOutput25.Y, (int)rcAxisOutput25.Width, (int)rcAxisOutput25.Height));
                    backBufferGraphics.DrawString(strContent25,
                        new System.Drawing.Font("微软雅黑", fSize22),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rcAxisOutput25, myFormat);//draw content
                    for (int i = 0; i < 5; i++)
                    {
                        if (fupdateFirstWavePixel - fValueBottom / 5 * i > fXExposedPixel)
                        {
                            backBufferGraphics.DrawLine(pen,//
                            new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel - fValueBottom / 5 * i), (RectAxis.Y + RectAxis.Height)),
                            new System.Drawing.PointF((float)(RectAxis.X + fupdateFirstWavePixel - fValueBottom / 5 * i), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));

                        }
                    }
                    index++;
                    fupdateFirstWavePixel += fValueBottom;
                }
                // After backing up to the last major tick, minor ticks run on to the right edge
                // unless that tick sits on it.
                fupdateFirstWavePixel -= fValueBottom;
                if (!(Math.Abs(fupdateFirstWavePixel - RectAxis.Width) < 0.000001))
                {
                    float fBetFirstWavePiel = fupdateFirstWavePixel + fValueBottom / 5;
                    while ((fXExposedPixel <= fBetFirstWavePiel) && (fBetFirstWavePiel < RectAxis.Width || (Math.Abs(fBetFirstWavePiel - RectAxis.Width) < 0.000001)))
                    {
                        backBufferGraphics.DrawLine(pen,//
                        new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePiel), (RectAxis.Y + RectAxis.Height)),
                        new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePiel), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fBetFirstWavePiel += fValueBottom / 5;
                    }
                }
            }
            //
            if (_eLookMode == LookMode.Time)
            {
                // Start size for the time labels. Each label's size is then fitted to its box.
                float fSizeSecondsize = 9;
                // ComputeUnit picks the unit and divisor, and _FmaxX is divided in place.
                // CalculateRadio therefore has to reset it before every axis drawing, or the
                // division would repeat.
                ComputeUnit();
                _FmaxX /= m_ndividedby;
                // Time 0 sits at the first-wave marker. Major ticks are spaced a tenth of the plot
                // width minus 5, so a 652 pixel plot gives 64.7 pixels.
                float fxFirstWavePixel = (float)(_Int32FWavePosition * _LFpixelRadioX);
                float fupdateFirstWavePixel = (float)((RectAxis.Width - 5) / 10.0);
                // The label step is the range divided by 10. Example: 2048 samples × 2 µs =
                // 4096 µs becomes 4.096 ms, so the step is 0.4096 ms per division.
                float fupdateFwSecond = _FmaxX / 10f;
                backBufferGraphics.DrawLine(pen,//
                    new System.Drawing.PointF((float)(RectAxis.X + fxFirstWavePixel), (RectAxis.Y + RectAxis.Height)),
                    new System.Drawing.PointF((float)(RectAxis.X + fxFirstWavePixel), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                System.Drawing.RectangleF rectSecond = new System.Drawing.RectangleF((float)(RectAxis.X + fxFirstWavePixel) - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                fSizeSecondsize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0",
                        new System.Drawing.Rectangle((int)rectSecond.X, (int)rectSecond.Y, (int)rectSecond.Width, (int)rectSecond.Height));
                backBufferGraphics.DrawString("0",
                    new System.Drawing.Font("微软雅黑", fSizeSecondsize),
                    new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                    rectSecond, myFormat);
                // Walks left from the first-wave marker, labelling negative multiples of the step
                // with two decimals. Each major tick gets four minor ticks to its right.
                float fbetFirstWavePixe = fxFirstWavePixel - fupdateFirstWavePixel;
                int nIndexBeforeWave = 1;//记录收集向左跳动时倍数

                while (fbetFirstWavePixe > 0)
                {
                    backBufferGraphics.DrawLine(pen,//
                    new System.Drawing.PointF((float)(RectAxis.X + fbetFirstWavePixe), (RectAxis.Y + RectAxis.Height)),
                    new System.Drawing.PointF((float)(RectAxis.X + fbetFirstWavePixe), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));
                    System.Drawing.RectangleF rectSecond1 = new System.Drawing.RectangleF((float)(RectAxis.X + fbetFirstWavePixe) - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);

                    string strSecond1 = (-fupdateFwSecond * nIndexBeforeWave).ToString("f2");
                    fSizeSecondsize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strSecond1,
                            new System.Drawing.Rectangle((int)rectSecond1.X, (int)rectSecond1.Y, (int)rectSecond1.Width, (int)rectSecond1.Height));
                    backBufferGraphics.DrawString(strSecond1,
                        new System.Drawing.Font("微软雅黑", fSizeSecondsize),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rectSecond1, myFormat);
                    for (int i = 0; i < 5; i++)
                    {
                        backBufferGraphics.DrawLine(pen,//
                        new System.Drawing.PointF((float)(RectAxis.X + fbetFirstWavePixe + fupdateFirstWavePixel / 5 * i), (RectAxis.Y + RectAxis.Height)),
                        new System.Drawing.PointF((float)(RectAxis.X + fbetFirstWavePixe + fupdateFirstWavePixel / 5 * i), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));

                    }
                    nIndexBeforeWave++;
                    fbetFirstWavePixe -= fupdateFirstWavePixel;
                }
                // Steps back to the last major tick drawn. Minor ticks continue leftwards from it
                // to the plot's left edge.
                fbetFirstWavePixe += fupdateFirstWavePixel;
                if (fbetFirstWavePixe > fupdateFirstWavePixel / 5)
                {
                    float fBetFirstWavePixe = fbetFirstWavePixe - fupdateFirstWavePixel / 5;
                    while (fBetFirstWavePixe > 0)
                    {
                        backBufferGraphics.DrawLine(pen,//
                       new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixe), (RectAxis.Y + RectAxis.Height)),
                       new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixe), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fBetFirstWavePixe -= fupdateFirstWavePixel / 5;
                    }
                }
                // Walks right from the first-wave marker up to the right edge, labelling positive
                // multiples of the step. Minor ticks are drawn leftwards from each major tick.
                fbetFirstWavePixe = fxFirstWavePixel + fupdateFirstWavePixel;
                nIndexBeforeWave = 1;
                while (fbetFirstWavePixe < RectAxis.Width || (Math.Abs(fbetFirstWavePixe - RectAxis.Width) < 0.000001))
                {
                    backBufferGraphics.DrawLine(pen,//
                    new System.Drawing.PointF((float)(RectAxis.X + fbetFirstWavePixe), (RectAxis.Y + RectAxis.Height)),
                    new System.Drawing.PointF((float)(RectAxis.X + fbetFirstWavePixe), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength)));

                    System.Drawing.RectangleF rectSecond2 = new System.Drawing.RectangleF((float)(RectAxis.X + fbetFirstWavePixe) - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                    // When the next major tick would fall past the right edge, this label is moved
                    // 10 pixels left to keep it clear of the unit text.
                    if (fbetFirstWavePixe + fupdateFirstWavePixel > RectAxis.Width)
                    {
                        rectSecond2.X = rectSecond2.X - 10;
                    }
                    string strSecond2 = (fupdateFwSecond * nIndexBeforeWave).ToString("f2");//generate content
                    fSizeSecondsize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strSecond2,
                            new System.Drawing.Rectangle((int)rectSecond2.X, (int)rectSecond2.Y, (int)rectSecond2.Width, (int)rectSecond2.Height));
                    backBufferGraphics.DrawString(strSecond2,
                        new System.Drawing.Font("微软雅黑", fSizeSecondsize),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        rectSecond2, myFormat);//draw content
                    for (int i = 0; i < 5; i++)
                    {
                        backBufferGraphics.DrawLine(pen,//
                        new System.Drawing.PointF((float)(RectAxis.X + fbetFirstWavePixe - fupdateFirstWavePixel / 5 * i), (RectAxis.Y + RectAxis.Height)),
                        new System.Drawing.PointF((float)(RectAxis.X + fbetFirstWavePixe - fupdateFirstWavePixel / 5 * i), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));

                    }
                    nIndexBeforeWave++;
                    fbetFirstWavePixe += fupdateFirstWavePixel;
                }
                // Steps back to the last major tick. Minor ticks run to the right edge unless that
                // tick sits on it.
                fbetFirstWavePixe -= fupdateFirstWavePixel;
                if (!(Math.Abs(fbetFirstWavePixe - RectAxis.Width) < 0.000001))
                {
                    float fBetFirstWavePixe = fbetFirstWavePixe + fupdateFirstWavePixel / 5;
                    while (fBetFirstWavePixe < RectAxis.Width || (Math.Abs(fBetFirstWavePixe - RectAxis.Width) < 0.000001))
                    {
                        backBufferGraphics.DrawLine(pen,//
                        new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixe), (RectAxis.Y + RectAxis.Height)),
                        new System.Drawing.PointF((float)(RectAxis.X + fBetFirstWavePixe), (RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2)));
                        fBetFirstWavePixe += fupdateFirstWavePixel / 5;
                    }
                }
                // The unit text chosen by ComputeUnit goes just past the X axis end.
                System.Drawing.RectangleF rectSecondWithUnit = new System.Drawing.RectangleF((RectAxis.X + RectAxis.Width), (RectAxis.Y + RectAxis.Height - 5), 30, 20);
                fSizeSecondsize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Unit, new System.Drawing.Rectangle((int)rectSecondWithUnit.X, (int)rectSecondWithUnit.Y, (int)rectSecondWithUnit.Width, (int)rectSecondWithUnit.Height));
                backBufferGraphics.DrawString(Unit,
                    new System.Drawing.Font("微软雅黑", fSizeSecondsize),
                    new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                    rectSecondWithUnit, myFormat2);
            }

            #endregion
        }
        /// <summary>
        /// ComputeUnit sets Unit and m_ndividedby, and the time axis reads them right after the
        /// call.
        /// </summary>
        private string Unit = "us";
        private int m_ndividedby = 1;
        /// <summary>
        /// Treats sample count times interval as microseconds and divides by 1000 while the value
        /// is at least 1000. The first pass switches the unit to "ms" and the divisor to 1000. For
        /// example, 2048 samples at interval 2 give 4096, which shows as 4.096 ms.
        /// </summary>
        private void ComputeUnit()
        {
            float fMaxX = _Int32SampleNumber * _FSampleInterval;
            Unit = "us";
            m_ndividedby = 1;
            while (fMaxX >= 1000)
            {
                fMaxX /= 1000;
                if (Unit == "us")
                {
                    Unit = "ms";
                    m_ndividedby *= 1000;
                }
                else if (Unit == "ms")
                {
                    m_ndividedby *= 1000;
                }
                else
                {
                    break;
                }
            }
        }
        /// <summary>
        /// Draws a 30 by 20 box in the top-left corner holding "index/count" ("/3" when the count
        /// is 0), or "AVG" for curve index 0, centred with a font fitted to the box.
        /// </summary>
        private void DrawBiaoShi(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen)
        {
            System.Drawing.Rectangle rcNum = new System.Drawing.Rectangle(3, 3, 30, 20);
            backBufferGraphics.DrawRectangle(pen, rcNum);
            string strCurveIndex = string.Empty;
            if (INT32WaveNumber == 0)
            {
                strCurveIndex = INT32CurveIndex.ToString() + "/" + 3.ToString();
            }
            else
            {
                strCurveIndex = INT32CurveIndex.ToString() + "/" + INT32WaveNumber.ToString();
            }
            if (INT32CurveIndex == 0)
            {
                strCurveIndex = "AVG";
            }
            System.Drawing.StringFormat RightMyFormat = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.DirectionRightToLeft);
            RightMyFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            RightMyFormat.Alignment = System.Drawing.StringAlignment.Center;
            float fSize01 = ShareElement.GetSuitableFontSize(backBufferGraphics, "黑体", strCurveIndex, rcNum);
            backBufferGraphics.DrawString(strCurveIndex,
                new System.Drawing.Font("黑体", fSize01), new System.Drawing.SolidBrush(System.Drawing.Color.Black), rcNum, RightMyFormat);
        }
        /// <summary>
        /// Draws the trace as one line segment per adjacent sample pair, in the wave or defect
        /// colour, and then shades it if a fill mode is set. Nothing is drawn without valid data
        /// and a positive Y ratio, so flat data leaves only the axes.
        /// </summary>
        private void DrawWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            if (CheckParaOK() && (_LFpixelRadioY > 0.000000001))
            {
                MainWindow mainWindow = App.Current.MainWindow as MainWindow;
                int nOverSample = 1;
                if (_Int32SampleNumber > 2048)
                {
                    nOverSample = _Int32SampleNumber / 2048;
                }
                nOverSample = 1;
                var Points = new List<System.Drawing.PointF>();
                List<int> nDrawInterval = new List<int>();
                List<int> nFillInterval = new List<int>();

                Points.Clear();
                nDrawInterval.Clear();
                nFillInterval.Clear();
                // Each pass draws the segment from sample i - 1 to sample i. The X pixel is the
                // index times pixels per sample.
                for (int i = nOverSample + 1; i < _Int32SampleNumber; i += nOverSample)
                {
                    int fox = i - nOverSample;
                    int foy = i;
                    // Y pixel = top + (maximum - value) × ratio. For example, with top 5, maximum
                    // 50 and ratio 4, the value 50 maps to 5, 0 to 205, and -50 to 405.
                    System.Drawing.PointF ptx = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * (i - nOverSample)), (float)(RectAxis.Y + (_FmaxY - FAYData[fox]) * _LFpixelRadioY));
                    System.Drawing.PointF pty = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * i), (float)(RectAxis.Y + (_FmaxY - FAYData[foy]) * _LFpixelRadioY));
                    System.Drawing.PointF ptx1 = ptx;
                    System.Drawing.PointF pty1 = pty;
                    ptx1.Y = ptx1.Y;
                    pty1.Y = pty1.Y;
                    // Points collects the start of each segment, plus the end of the final one, as
                    // the polyline the fill passes work on.
                    Points.Add(ptx1);
                    if ((i + nOverSample) >= _Int32SampleNumber)
                    {
                        Points.Add(pty1);
                    }
                    // A new pen is made for every segment so its colour can switch between the
                    // wave and defect colours.
                    System.Drawing.Pen blackPen = new System.Drawing.Pen(App.MGDSystemSetData.WaveColor);

                    // Defect colouring applies in report mode. Otherwise it needs a view other
                    // than Analyse, a defect copy for this channel, and isHaveDefect being true.
                    if (App.IsReportMode || (mainWindow.myMainView.curveStaff.EDisplayView != DisplayView.Analyse && _DefectDefine != null && INT32CurveIndex == _DefectDefine.Int32Chn && _DefectDefine.isHaveDefect()))
                    {
                        for (int defectIndex = 0; defectIndex < _DefectDefine.DefectNumber; defectIndex++)
                        {
                            int temStart = 0;
                            int temEnd = 0;
                            // A reversed range is swapped first. A segment takes the defect colour
                            // when its end sample i lies in [start, end). The first matching range
                            // ends the search.
                            if (_DefectDefine.Int32StartPoint[defectIndex] > _DefectDefine.Int32EndPoint[defectIndex])
                            {
                                temStart = _DefectDefine.Int32EndPoint[defectIndex];
                                temEnd = _DefectDefine.Int32StartPoint[defectIndex];
                            }
                            else
                            {
                                temStart = _DefectDefine.Int32StartPoint[defectIndex];
                                temEnd = _DefectDefine.Int32EndPoint[defectIndex];
                            }
                            if ((i >= temStart) && (i < temEnd))
                            {
                                blackPen.Color = App.MGDSystemSetData.DefectColor;
                                break;
                            }
                            else
                            {
                                blackPen.Color = App.MGDSystemSetData.WaveColor;
                            }
                        }
                    }
                    backBufferGraphics.DrawLine(blackPen, ptx, pty);
                }
                // Shaded areas are DeepSkyBlue polygons between the trace and the midline.
                if (_EfillMode != FillMode.Nofill)
                {
                    int intBegin = -1, intEnd = -1;
                    System.Drawing.SolidBrush interBrush = new SolidBrush(System.Drawing.Color.DeepSkyBlue);
                    #region 画正
                    // Finds runs of points above the midline, which have smaller Y. A run ends at
                    // the first point that is not above it. Its end index is that point when it
                    // lies on the midline, and the point before it otherwise.
                    if (_EfillMode == FillMode.Forwardfill || _EfillMode == FillMode.TwoWayfill)
                    {
                        for (int i = 0; i < Points.Count(); i++)
                        {
                            if (Points[i].Y < RectAxis.Y + RectAxis.Height / 2f)
                            {
                                if (intBegin == -1)
                                    intBegin = i;
                            }
                            else
                            {
                                if (intBegin != -1)
                                {
                                    if ((Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001)
                                    {
                                        intEnd = i;
                                    }
                                    else
                                    {
                                        intEnd = i - 1;
                                    }
                                    nDrawInterval.Add(intBegin);
                                    nDrawInterval.Add(intEnd);
                                    intBegin = -1; intEnd = -1;
                                }
                            }
                        }
                        List<System.Drawing.PointF> arrayNeedDraw = new List<System.Drawing.PointF>();
                        for (int j = 0; j < nDrawInterval.Count() / 2; j++)
                        {
                            for (int i = nDrawInterval[j * 2]; i <= nDrawInterval[j * 2 + 1]; i++)
                            {
                                System.Drawing.PointF ptc = new System.Drawing.PointF(); ;
                                // When a run does not start on the midline, a midline point is
                                // added first, at an X worked out from the slope of the segment
                                // arriving from the previous point. A run at index 0 uses that
                                // point's own X.
                                if (i == nDrawInterval[j * 2])
                                {
                                    if (Math.Abs(Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                    {
                                        if (i != 0)
                                        {
                                            float fk = (Points[i].Y - Points[i - 1].Y) / (Points[i].X - Points[i - 1].X);
                                            float fxLeft = (Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fk + Points[i].X;
                                            arrayNeedDraw.Add(new System.Drawing.PointF(fxLeft, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else
                                        {
                                            arrayNeedDraw.Add(new System.Drawing.PointF(Points[i].X, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }
                                }
                                // Points above the plot are clamped to its top edge so the polygon
                                // stays inside.
                                if (Points[i].Y < RectAxis.Y)
                                {
                                    ptc.X = Points[i].X;
                                    ptc.Y = RectAxis.Y;
                                }
                                else
                                {
                                    ptc.X = Points[i].X;
                                    ptc.Y = Points[i].Y;
                                }
                                arrayNeedDraw.Add(ptc);
                                // At a run's end the polygon is closed on the midline. At the
                                // list's last point this is directly below it; otherwise it uses
                                // an X from the slope to the next point.
                                if (i == nDrawInterval[j * 2 + 1])
                                {
                                    if (i == Points.Count() - 1)
                                    {
                                        arrayNeedDraw.Add(new System.Drawing.PointF(Points[i].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        if (Math.Abs(Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                        {
                                            float fk = (Points[i].Y - Points[i + 1].Y) / (Points[i].X - Points[i + 1].X);
                                            float fxLeft = (Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fk + Points[i].X;
                                            arrayNeedDraw.Add(new System.Drawing.PointF(fxLeft, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }

                                }
                            }
                            // Each run is filled as its own polygon, and the buffer is cleared for
                            // the next run.
                            backBufferGraphics.FillPolygon(interBrush, arrayNeedDraw.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                            arrayNeedDraw.Clear();
                        }
                    }
                    #endregion
                    #region 画负
                    // The mirror pass for runs below the midline. Unlike the upper pass, a run
                    // still open at the last point is closed and recorded there.
                    if (_EfillMode == FillMode.Backfill || _EfillMode == FillMode.TwoWayfill)
                    {
                        intBegin = -1; intEnd = -1;
                        for (int i = 0; i < Points.Count(); i++)
                        {
                            if (Points[i].Y > RectAxis.Y + RectAxis.Height / 2)
                            {
                                if (intBegin == -1)
                                    intBegin = i;
                                if (intBegin != -1)
                                {
                                    if (i == Points.Count() - 1)
                                    {
                                        intEnd = i;
                                        nFillInterval.Add(intBegin);
                                        nFillInterval.Add(intEnd);
                                    }
                                }

                            }
                            else
                            {
                                if (intBegin != -1)
                                {
                                    if ((Points[i].Y - (RectAxis.Y + RectAxis.Height / 2)) < 0.000001)
                                    {
                                        intEnd = i;
                                    }
                                    else
                                    {
                                        intEnd = i - 1;
                                    }
                                    nFillInterval.Add(intBegin);
                                    nFillInterval.Add(intEnd);
                                    intBegin = -1; intEnd = -1;
                                }

                            }
                        }

                        int nIndexWave = INT32CurveIndex;

                        List<System.Drawing.PointF> arrayNeedFill = new List<System.Drawing.PointF>();


                        for (int j = 0; j < nFillInterval.Count() / 2; j++)
                        {
                            for (int i = nFillInterval[j * 2]; i <= nFillInterval[j * 2 + 1]; i++)
                            {
                                System.Drawing.PointF ptc = new System.Drawing.PointF();
                                if (i == nFillInterval[j * 2])
                                {
                                    if (Math.Abs(Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                    {
                                        if (i != 0)
                                        {
                                            float fk = (Points[i].Y - Points[i - 1].Y) / (Points[i].X - Points[i - 1].X);
                                            float fxLeft = (Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fk + Points[i].X;
                                            arrayNeedFill.Add(new System.Drawing.PointF(fxLeft, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else
                                        {
                                            arrayNeedFill.Add(new System.Drawing.PointF(Points[i].X, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }
                                }
                                // Points below the plot are clamped to its bottom edge.
                                if (Points[i].Y > RectAxis.Y + RectAxis.Height)
                                {
                                    ptc.X = Points[i].X;
                                    ptc.Y = RectAxis.Y + RectAxis.Height;
                                }
                                else
                                {
                                    ptc.X = Points[i].X;
                                    ptc.Y = Points[i].Y;
                                }
                                arrayNeedFill.Add(ptc);
                                if (i == nFillInterval[j * 2 + 1])
                                {
                                    if (i == Points.Count() - 1)
                                    {
                                        if (Math.Abs(Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                        {
                                            arrayNeedFill.Add(new System.Drawing.PointF(Points[i].X, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }

                                    else
                                    {
                                        if (Math.Abs(Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                        {
                                            float fk = (Points[i].Y - Points[i + 1].Y) / (Points[i].X - Points[i + 1].X);
                                            // A flat segment to the next point would divide by a
                                            // zero slope. The slope of the following segment is
                                            // used instead, or the midline point below when the
                                            // next point is the last.
                                            if (Math.Abs(fk - 0) < 0.000001)
                                            {
                                                if (i + 1 == Points.Count() - 1)
                                                {
                                                    arrayNeedFill.Add(new System.Drawing.PointF(Points[i].X, RectAxis.Y + RectAxis.Height / 2f));

                                                }
                                                else
                                                {
                                                    fk = (Points[i + 1].Y - Points[i + 2].Y) / (Points[i + 1].X - Points[i + 2].X);
                                                    float fxLeft = (Points[i + 1].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fk + Points[i + 1].X;
                                                    arrayNeedFill.Add(new System.Drawing.PointF(fxLeft, RectAxis.Y + RectAxis.Height / 2f));
                                                }
                                            }
                                            else
                                            {
                                                float fxLeft = (Points[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) / fk + Points[i].X;
                                                arrayNeedFill.Add(new System.Drawing.PointF(fxLeft, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }
                                    }
                                }
                            }
                            backBufferGraphics.FillPolygon(interBrush, arrayNeedFill.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                            arrayNeedFill.Clear();
                        }
                    }
                    #endregion
                }
            }
        }
        /// <summary>
        /// 鼠标移动时出示杆顶和杆底数据
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawFirstwExpoGAnBPositon(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {

            // Draws full-height dash-dot-dot lines for the first-wave (green), exposed (blue) and
            // bottom (red) markers. It needs valid data, since the marker pixels depend on the
            // loaded scale.
            if (CheckParaOK())
            {
                System.Drawing.Pen pen2 = new System.Drawing.Pen(System.Drawing.Color.Green);
                pen2.Width = 1.0f;
                pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                System.Drawing.PointF sPositon = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * _Int32FWavePosition), (float)RectAxis.Y);
                System.Drawing.PointF ePositon = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * _Int32FWavePosition), (float)(RectAxis.Y + RectAxis.Height));
                backBufferGraphics.DrawLine(pen2, sPositon, ePositon);
                pen2.Color = System.Drawing.Color.Blue;
                System.Drawing.PointF sPositon1 = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * _Int32ExposedPosition), (float)RectAxis.Y);
                System.Drawing.PointF ePositon1 = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * _Int32ExposedPosition), (float)(RectAxis.Y + RectAxis.Height));
                backBufferGraphics.DrawLine(pen2, sPositon1, ePositon1);
                pen2.Color = System.Drawing.Color.Red;
                System.Drawing.PointF sPositon2 = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * _Int32GanBottom), (float)RectAxis.Y);
                System.Drawing.PointF ePositon2 = new System.Drawing.PointF((float)(RectAxis.X + _LFpixelRadioX * _Int32GanBottom), (float)(RectAxis.Y + RectAxis.Height));
                backBufferGraphics.DrawLine(pen2, sPositon2, ePositon2);
                if (_IsShowBottomReflectValue)
                {
                    // The decimals follow PileLengthDecimal: 2 gives "0.##", 3 gives "0.###",
                    // anything else "0.#". Trailing zeros are dropped, so 12.3456 with 2 shows
                    // "12.35m" and 12.5 shows "12.5m".
                    string strBottenReflectZu = "#";
                    if (App.MGDSystemSetData.PileLengthDecimal == 2)
                        strBottenReflectZu = "##";
                    if (App.MGDSystemSetData.PileLengthDecimal == 3)
                        strBottenReflectZu = "###";
                    string strBottenReflectLength = _fBottonLength.ToString("0." + strBottenReflectZu) + "m";
                    string strBottenReflectTime = _fBottonTime.ToString("f2") + "ms";
                    string strBottenReflect = "";
                    // Length mode shows the preset length in metres. Any other mode shows the
                    // first-wave-to-bottom time in ms.
                    if (_eLookMode == LookMode.Length)
                    {
                        strBottenReflect = strBottenReflectLength;
                    }
                    else
                    {
                        strBottenReflect = strBottenReflectTime;
                    }
                    System.Drawing.StringFormat myFormat11 = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap);
                    myFormat11.LineAlignment = System.Drawing.StringAlignment.Center;
                    myFormat11.Alignment = System.Drawing.StringAlignment.Near;
                    float fNum = _FmaxY;
                    // The label's 60 by 20 box starts at the bottom marker's X, 3 pixels below the
                    // plot top.
                    System.Drawing.RectangleF BottenReflect = new System.Drawing.RectangleF((float)(RectAxis.X + _LFpixelRadioX * _Int32GanBottom), (float)(RectAxis.Y + 3), 60, 20);
                    float fSize01 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strBottenReflect,
                new System.Drawing.Rectangle((int)BottenReflect.X, (int)BottenReflect.Y, (int)BottenReflect.Width, (int)BottenReflect.Height));
                    backBufferGraphics.DrawString(strBottenReflect,
                        new System.Drawing.Font("微软雅黑", fSize01),
                        new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        BottenReflect, myFormat11);
                }

            }
        }


        #endregion
        #region 计算需要的物理量
        /// <summary>
        /// Stores the raw sample at the cursor. CalFV and CalFD below do the same into their own
        /// fields, and CalLocation calls only the one matching _mInt32Integral.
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
        /// Time since the first wave in sample-interval units, negative before it. For example,
        /// index 600, first wave 100 and interval 2 give 1000. It needs no loaded data.
        /// </summary>
        private void CalFT(int CurIndex)
        {
            _FT = (CurIndex - _Int32FWavePosition) * _FSampleInterval;
        }
        /// <summary>
        /// Distance in metres from the first wave to the cursor, using speeds read from the export
        /// record and not the stored speed fields. For example, first wave 100, exposed 500, cursor
        /// 700, interval 2 and speeds 5000 and 4000 give (2000000 + 800000) / 1000000 = 2.8 m.
        /// </summary>
        private void CalFDL(int CurIndex)
        {
            if (CurIndex > _Int32ExposedPosition)
            {
                float fHead = (_Int32ExposedPosition - _Int32FWavePosition) * App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.I32GanTiWaveSpeed * _FSampleInterval / 2f;
                float fFree = (CurIndex - _Int32ExposedPosition) * App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.I32GanXiWaveSpeed * _FSampleInterval / 2;
                _FDL = fHead + fFree;
                _FDL = _FDL / 1000000;
            }
            else if (CurIndex <= _Int32ExposedPosition && CurIndex >= _Int32FWavePosition)
            {
                _FDL = (CurIndex - _Int32FWavePosition) * _FSampleInterval * App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.I32GanTiWaveSpeed / 2;
                _FDL = _FDL / 1000000;
            }
            else if (CurIndex < _Int32FWavePosition)
            {
                // Before the first wave the index difference is negative, so the length comes out
                // negative, using the speed between the markers.
                _FDL = (CurIndex - _Int32FWavePosition) * _FSampleInterval * App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.I32GanTiWaveSpeed / 2;
                _FDL = _FDL / 1000000;
            }
        }
        /// <summary>
        /// Total length from the first wave to the bottom marker: each segment's sample count times
        /// its speed and the interval, halved for two-way travel, over 1000000. For example, 400
        /// samples at 4000 plus 400 at 5000, interval 2, give 3.6 m.
        /// </summary>
        private void CalFL()
        {
            float fPileHead = (_Int32GanBottom - _Int32ExposedPosition) * App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.I32GanXiWaveSpeed;
            float fPileFree = (_Int32ExposedPosition - _Int32FWavePosition) * App.MGDExportDataMng.LMGDWavePara[m_Int32ExportIndex].CProjectMessagePara.I32GanTiWaveSpeed;
            _FL = (fPileHead + fPileFree) * _FSampleInterval / 2;
            _FL = _FL / 1000000;
        }
        #endregion

    }
}
