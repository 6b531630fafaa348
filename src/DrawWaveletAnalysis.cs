/*
 * Renders a sampled waveform into a WPF WriteableBitmap by drawing on the bitmap's back buffer
 * with GDI+, then paints that bitmap in OnRender. A caller passes samples, marker positions, the
 * sample interval and a unit mode to SetValue, which stores copies and sets IsReDraw.
 * OnPropertyChanged reacts to that change and to size changes by queuing RefreshStaff on the
 * dispatcher, which rebuilds the bitmap and invalidates the visual. Each rebuild runs
 * CalculateRadio first to set the vertical range and pixel ratios, then DrawCoordinateAxis for the
 * axes, ticks and labels, then the curve overload of DrawWave. The X axis is labelled either as a
 * length, using wave speeds from App's wave settings, or as a time in µs or ms, depending on the
 * look-mode field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace OBROVIA
{
    public class DrawWaveletAnalysis : FrameworkElement
    {
        /// <summary>
        /// Margins in pixels between the bitmap edge and the plotting rectangle. The left margin
        /// exactly fits an 81-pixel Y label plus a 4-pixel tick: 85 - 4 - 81 = 0.
        /// </summary>
        private const int _Int32LeftMargin = 85;
        private const int _Int32RightMargin = 30;
        private const int _Int32BottomMargin = 30;
        private const int _Int32UpMargin = 5;

        /// <summary>
        /// Length of a major tick in pixels; minor ticks are 2 pixels shorter.
        /// </summary>
        private const int _Int32AxisScaleLength = 4;

        private const int _Int32DisplayMsgLength = 190;

        /// <summary>
        /// Set when a refresh is queued and cleared by RefreshStaff, so several option changes that
        /// arrive before the dispatcher runs produce a single queued redraw.
        /// </summary>
        private bool _bsampleStatusDirty = false;

        /// <summary>
        /// Size captured at refresh time. OnRender stretches the bitmap to these values, not to the
        /// current ActualWidth and ActualHeight.
        /// </summary>
        private double _FactualHeight = 0;
        private double _FactualWidth = 0;
        private int _Int32curveIndex;       // 曲线类型索引
        private int _Int32AxisArowLength;
        private int _Int32WaveNumber = 3;
        /// <summary>
        /// Rebuilt by DrawWave on every refresh. While it is null, OnRender draws nothing.
        /// </summary>
        private System.Windows.Media.Imaging.WriteableBitmap _waveBitmap = null;

        //以上的属性定义了曲线显示和绘制过程中的一些属性和变量, 注释大部分都是根据名称确定的
        private int _Int32SampleNumber = 2048;
        /// <summary>
        /// Must be at least 1e-7 for CheckParaOK to accept the data. CalculateRadio and ComputeUnit
        /// multiply it by the sample count to get the trace duration.
        /// </summary>
        private float _FSampleInterval = 1.0f; //采样间隔,单位为微秒
        /// <summary>
        /// Selects the vertical unit label in DrawCoordinateAxis: 0 gives m, 1 gives m/s and 2
        /// gives m/s². Any other value keeps m.
        /// </summary>
        private int _mInt32Integral = 1;

        /// <summary>
        /// The object's own copy of the caller's samples, _Int32SampleNumber long. It is null after
        /// ClearValue, which makes CheckParaOK fail until new data arrives.
        /// </summary>
        private float[] FAYData = null;

        //下方的属性定义了FAYData的值域范围
        private float _FmaxY = 20.0f;
        /// <summary>
        /// CalculateRadio sets this to the duration in µs. DrawCoordinateAxis then replaces it with
        /// a length or rescales it to the chosen time unit, so its meaning after a draw depends on
        /// the look mode.
        /// </summary>
        private float _FmaxX = 40.0f;
        private float _FDHeight;

        //  以下定义了一些绘图中间变量, 注释大部分都是根据名称确定的
        private Rectangle m_Rectangle;        //曲线绘图区域

        /// <summary>
        /// Pixels per sample along X and pixels per value unit along Y, both set by CalculateRadio.
        /// A Y ratio of 0 means there is nothing to plot, and the curve overload of DrawWave then
        /// skips drawing.
        /// </summary>
        private double _LFpixelRadioX = 1;
        private double _LFpixelRadioY = 1;

        /// <summary>
        /// These are sample indices, not pixels. The front position becomes the X-axis zero after
        /// multiplying by _LFpixelRadioX, and the free-end position splits the length calculation
        /// between two wave speeds.
        /// </summary>
        private int _Int32FWavePosition = 0;          //前端界面
        private int _Int32ExposedPosition = 0;        //自由端
        private int _Int32GanBottom = 0;       //杆的结束位置

        /// <summary>
        /// Index into App.MGDWaveParaMsg.LCWaveMessage, read in length mode for the wave speeds, so
        /// it must be a valid index there whenever that mode draws.
        /// </summary>
        public int INT32CurveIndex
        {
            set { _Int32curveIndex = value; }
            get { return _Int32curveIndex; }
        }

        public int INT32WaveNumber
        {
            set { _Int32WaveNumber = value; }
            get { return _Int32WaveNumber; }
        }

        /// <summary>
        /// Time-axis unit text and the divisor that converts µs into that unit. ComputeUnit resets
        /// both before each time-mode draw.
        /// </summary>
        private string Unit = "us";
        private int m_ndividedby = 1;
        /// <summary>
        /// Chooses the X-axis labelling in DrawCoordinateAxis. A value other than Length or Time
        /// leaves the X axis without ticks or labels.
        /// </summary>
        private LookMode _eLookMode;  //属于二次显示，按照长度显示还是按照时间显示的标志

        #region 依赖属性
        public bool IsReDraw
        {
            get
            {
                return (bool)GetValue(IsReDrawProperty);
            }
            set
            {
                SetValue(IsReDrawProperty, value);
            }
        }

        /// <summary>
        /// Registered with SampleMetadata carrying the SampleOption flag, which is what lets
        /// OnPropertyChanged treat changes to it as redraw requests.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty = DependencyProperty.Register("IsReDraw", typeof(bool), typeof(DrawWaveletAnalysis), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        #endregion

        /// <summary>
        /// Points the default style lookup at this type, so a theme style keyed on it applies.
        /// </summary>
        static DrawWaveletAnalysis()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DrawWaveletAnalysis),
                new FrameworkPropertyMetadata(typeof(DrawWaveletAnalysis)));
        }

        /// <summary>
        /// Turns property changes into at most a queued redraw. BeginInvoke defers RefreshStaff, so
        /// several changes made in one dispatcher pass are handled together.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.NewValue == e.OldValue)
            {
                return;
            }

            string strProp = e.Property.Name;
            // Size changes queue a refresh even when one is already pending, so that the new size
            // is picked up.
            if (string.Compare(strProp, "ActualHeight") == 0 || string.Compare(strProp, "ActualWidth") == 0)
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(this.RefreshStaff));
                return;
            }
            // RefreshStaff sets IsReDraw back to false. Ignoring that transition keeps a finished
            // redraw from queuing another one.
            if (string.Compare(strProp, "IsReDraw") == 0 && !IsReDraw)
            {
                return;
            }
            // Only properties registered with SampleMetadata and the SampleOption flag trigger a
            // redraw. The dirty flag collapses repeated requests into one queued RefreshStaff.
            SampleMetadata meta = e.Property.GetMetadata(typeof(DrawWaveletAnalysis)) as SampleMetadata;
            if (meta != null && meta.Options.HasFlag(SampleMetadataOptions.SampleOption))
            {
                if (!_bsampleStatusDirty)
                {
                    _bsampleStatusDirty = true;
                    this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(this.RefreshStaff));
                }
            }
        }

        /// <summary>
        /// Paints only the cached bitmap. All drawing happens earlier in RefreshStaff, so a plain
        /// re-render reuses the last image.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (_waveBitmap != null)
            {
                SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                drawingContext.DrawImage(_waveBitmap, new System.Windows.Rect(0, 0, _FactualWidth, _FactualHeight));
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        /// <summary>
        /// Runs on the dispatcher after OnPropertyChanged queues it. The flag is cleared first so
        /// that changes made during the draw can queue a new refresh. The size is captured before
        /// drawing so the bitmap and OnRender use the same dimensions.
        /// </summary>
        private void RefreshStaff()
        {
            _bsampleStatusDirty = false;
            _FactualHeight = this.ActualHeight; ;
            _FactualWidth = this.ActualWidth;
            DrawWave();
            this.InvalidateVisual();
            // Resetting to false means the next SetValue sets true as a real change and triggers
            // another redraw. OnPropertyChanged ignores this false transition.
            IsReDraw = false;

        }

        /// <summary>
        /// 清除上一次的数据值
        /// </summary>
        private void ClearValue()
        {
            // Only the data and the vertical range are reset here; SetValue overwrites the
            // positions, interval and count right afterwards.
            FAYData = null;
            _FmaxY = 20.0f;

        }

        /// <summary>
        /// 设置FAYData等绘图中一些重要的变量; 这是类对外部的一个主要接口        
        /// </summary>
        /// <param name="_transData">一维浮点类型数组, 用于存储波形数据, 注意数组顺序, 最新的数据放最后</param>
        /// <param name="_dataNum">数据的个数; 相当于X轴方向一共多少个刻度</param>
        /// <param name="m_fInterval">采样间隔, 单位为微秒</param>
        public void SetValue(float[] _transData,int m_nStickHead,int m_nStickEnd,int m_nFree,float m_fInterval,int _dataNum,int Integral)
        {
            // Copies the first _dataNum samples, so _transData must hold at least that many. A
            // count of 0 leaves an empty array that CheckParaOK rejects, and the plot then shows
            // only the axes, labelled ±20.
            ClearValue();
            _Int32FWavePosition = m_nStickHead;
            _Int32ExposedPosition = m_nFree;
            _Int32GanBottom = m_nStickEnd;
            _mInt32Integral = Integral;
            _FSampleInterval = m_fInterval;
            _Int32SampleNumber = _dataNum;
            FAYData = new float[_Int32SampleNumber];
            for (int i = 0; i < _dataNum; i++)
            {
                FAYData[i] = _transData[i];
            }
            // Setting true registers as a change only when the previous redraw reset it to false.
            // OnPropertyChanged then queues RefreshStaff.
            IsReDraw = true;
        }

        /// <summary>
        /// 最值处理
        /// </summary>
        /// <param name="RectAxis"></param>
        private void CalculateRadio(Rectangle RectAxis)
        {            
            // The vertical range is the largest absolute sample, so the plot is symmetric about
            // the middle line. Example: a RectAxis height of 200 and a peak of 5 give 200 / 10 =
            // 20 pixels per unit, so 5 maps to the top, 0 to the middle and -5 to the bottom.
            if (CheckParaOK())
            {
                _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                // A result of float.MaxValue is treated as having no valid maximum and falls into
                // the empty-range case below.
                if (_FmaxY == float.MaxValue)
                {
                    _FmaxY = 0.0f;
                }
            }
            else
            {                 
                _FmaxY = 0.000000001f;
            }
            // With no usable range, the labels fall back to ±20 and a Y ratio of 0 stops the curve
            // from being drawn.
            if (_FmaxY <= 0.000000001)
            {
                _FmaxY = 20.0f;
                _LFpixelRadioY = 0;
            }
            else
            {
                _LFpixelRadioY =  (double)RectAxis.Height / ((double)_FmaxY * 2.0);                 
                _FDHeight = RectAxis.Height /2- RectAxis.Height / 2;
            }
            // The duration is in µs; for example, 2048 samples at 1 µs give 2048. Without a sample
            // count or a positive interval, the fixed span 40 is used.
            if ((_Int32SampleNumber != 0) && _FSampleInterval > 0.000000001)
            {
                _FmaxX = _Int32SampleNumber * _FSampleInterval;
            }
            else
            {
                _FmaxX = 40.0f;
            }
            if (_Int32SampleNumber != 0)
            {
                // Example: a 1000-pixel-wide axis with 2048 samples gives about 0.49 pixels per
                // sample.
                _LFpixelRadioX = (double)RectAxis.Width / (double)_Int32SampleNumber;
            }
            else
            {
                _LFpixelRadioX = 1.0f;
            }         
        }

        private bool CheckParaOK()
        {
            // Data is plottable only when there is an array, at least one sample and an interval
            // of at least 1e-7 µs.
            if ((FAYData == null) || (_Int32SampleNumber < 1) || (_FSampleInterval < 0.0000001))
            {
                return false;
            }
            return true;
        }

        private void DrawWave()
        {
            // Skips drawing when the control is under 2 pixels high or under 4 pixels wide,
            // keeping whatever bitmap was there before.
            if (((int)(_FactualHeight - 1) < 1) || ((int)(_FactualWidth - 1) < 3))
            {
                return;
            }
            //绘制之前,先将上次绘制的图销毁
            _waveBitmap = null;
            System.GC.Collect();
            System.GC.Collect();

            // DrawImageTool creates the bitmap at 96 dpi. A null result leaves _waveBitmap null,
            // so OnRender draws nothing.
            _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_FactualWidth, (int)_FactualHeight, 96, 96);
            if (_waveBitmap == null)
            {
                return;
            }

            int WindowsWidth = (int)_FactualWidth;
            int WindowsHeight = (int)_FactualHeight;

            // The back buffer may be written only between Lock and Unlock, and the dirty rectangle
            // must be added before Unlock for WPF to show the changes.
            _waveBitmap.Lock();

            // Wraps the WriteableBitmap's back buffer as a GDI+ bitmap over the same memory, so
            // GDI+ drawing lands directly in the WPF image. This assumes the buffer holds 24-bit
            // RGB pixels with the given stride.
            using (var backBuffer = new Bitmap(WindowsWidth, WindowsHeight, _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            {
                using (var backBufferGraphics = Graphics.FromImage(backBuffer))
                {                        
                    backBufferGraphics.SmoothingMode = SmoothingMode.HighQuality;

                    System.Drawing.Pen pen2 = new System.Drawing.Pen(System.Drawing.Color.Black);
                    pen2.Width = 0.5f;

                    // Frame one pixel inside the bitmap; only its top, left and bottom edges are
                    // drawn.
                    Rectangle Paint = new Rectangle(1, 1, 
                        WindowsWidth - 3, 
                        WindowsHeight - 3);

                    PointF ptStart = new PointF(Paint.X, Paint.Y);
                    PointF ptEnd = new PointF(Paint.X + Paint.Width, Paint.Y);
                    backBufferGraphics.DrawLine(pen2, ptStart, ptEnd);
                    PointF ptStep2 = new PointF(Paint.X, Paint.Y);
                    PointF ptEnd2 = new PointF(Paint.X, Paint.Y + Paint.Height);
                    backBufferGraphics.DrawLine(pen2, ptStep2, ptEnd2);
                    PointF ptStep3 = new PointF(Paint.X, Paint.Y + Paint.Height);
                    PointF ptEnd3 = new PointF(Paint.X + Paint.Width, Paint.Y + Paint.Height);
                    backBufferGraphics.DrawLine(pen2, ptStep3, ptEnd3);

                    // Plotting area inside the margins. Example: an 800 × 400 control gives a
                    // rectangle at (85, 5) sized 682 × 362.
                    Rectangle RectAxis = new Rectangle(_Int32LeftMargin, _Int32UpMargin,
                        WindowsWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                        WindowsHeight - 3 - _Int32UpMargin - _Int32BottomMargin);

                    m_Rectangle = RectAxis;                        
                    // CalculateRadio must run first because the axis labels and the curve both
                    // read the range and ratios it sets. DrawCoordinateAxis then rewrites _FmaxX,
                    // which CalculateRadio recomputes on the next draw.
                    CalculateRadio(RectAxis);
                    DrawCoordinateAxis(backBufferGraphics, pen2, RectAxis);
                    DrawWave(backBufferGraphics, pen2, RectAxis);
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }
            _waveBitmap.AddDirtyRect(new Int32Rect(0, 0, WindowsWidth, WindowsHeight));
            _waveBitmap.Unlock();
        }

        /// <summary>
        /// 绘制坐标轴
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        private void DrawCoordinateAxis(Graphics backBufferGraphics, System.Drawing.Pen pen, Rectangle RectAxis)
        {
            #region 绘制X Y坐标轴
            // Draws the Y axis up the left edge and the X axis along the bottom of RectAxis. The
            // middle line at half height is where the value 0 sits.
            backBufferGraphics.DrawLine(pen,
                new PointF(RectAxis.X, RectAxis.Y),
                  new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height));

            backBufferGraphics.DrawLine(pen,
                new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height),
                new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));
            // Middle-line colour and style come from App.MGDSystemSetData: type 0 gives a solid
            // line, any other type a dashed one.
            System.Drawing.Pen pen2 = new System.Drawing.Pen(App.MGDSystemSetData.MidLineColor);

            if (App.MGDSystemSetData.MidLineType == 0)
            {
                pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            }
            else
            {
                pen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen2.DashOffset = 8;
            }
            backBufferGraphics.DrawLine(pen2,
                new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height / 2),
                new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height / 2));
            #endregion

            #region 画坐标尖头            
            // Two short strokes each form arrow heads at the top of the Y axis and at the right
            // end of the X axis.
            backBufferGraphics.DrawLine(pen,
                new PointF(RectAxis.X, RectAxis.Y),
                new PointF(RectAxis.X - 2, RectAxis.Y + 3));

            backBufferGraphics.DrawLine(pen,
                new PointF(RectAxis.X, RectAxis.Y),
                new PointF(RectAxis.X + 2, RectAxis.Y + 3));

            backBufferGraphics.DrawLine(pen,
                new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height),
                new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height - 2));

            backBufferGraphics.DrawLine(pen,
                new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height),
                new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height + 2));

            #endregion

             
            //绘制Y方向刻度及Y方向标签
            float InternalY = (float)((RectAxis.Height - _Int32AxisArowLength) / 6.0);
             System.Drawing.StringFormat labelFormat = new StringFormat(StringFormatFlags.NoWrap);
            labelFormat.LineAlignment = StringAlignment.Center;
            labelFormat.Alignment = StringAlignment.Far;
            // Seven Y levels, from the top (i = 0) to the bottom (i = 6), are a sixth of the
            // height apart. They carry the labels max, 2/3, 1/3, 0, -1/3, -2/3 and -max, and ticks
            // are drawn only at the five inner levels. Example: a peak of 6 gives 6.00, 4.00,
            // 2.00, 0, -2.00, -4.00 and -6.00.
            float YlabelY = _FmaxY;
            string YstrNumb = string.Empty;
            for (int i = 0; i < 7; i++)
            {
                switch (i)
                {
                    case 0:
                        break;
                    case 6:
                        break;
                    default:
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, InternalY * i + RectAxis.Y +_Int32AxisArowLength),
                          new PointF(RectAxis.X - _Int32AxisScaleLength, InternalY * i + RectAxis.Y+_Int32AxisArowLength));
                        break;
                }
                // The format is chosen from the peak, not from each label, so all labels share it.
                // A peak of 1500 or 0.05 switches to exponent notation (E2); anything in between
                // uses two fixed decimals.
                if (Math.Abs(YlabelY) > 1000 || Math.Abs(YlabelY) < 0.1)
                {
                    YstrNumb = "E2";
                }
                else
                {
                    YstrNumb = "F2";
                }
                if (YlabelY > 0.000000001)
                {
                    string strLabel = YlabelY.ToString(YstrNumb);
                    // Each label box is 81 pixels wide, ends at the tick and is centred on its
                    // level. The top label is pinned to the axis top instead.
                    System.Drawing.RectangleF rect = new RectangleF(RectAxis.X - _Int32AxisScaleLength - 81, InternalY * i+ RectAxis.Y + _Int32AxisArowLength-10, 81, 20);
                    switch (i)
                    {
                        case 0:
                            rect = new RectangleF(RectAxis.X - _Int32AxisScaleLength - 81, RectAxis.Y , 81, 20);
                            strLabel = YlabelY.ToString(YstrNumb);
                            break;
                        case 1:
                            strLabel = (YlabelY * 2.0F / 3.0F).ToString(YstrNumb);
                            break;
                        case 2:
                            strLabel = (YlabelY / 3.0F).ToString(YstrNumb);
                            break;
                        case 3:
                            strLabel = 0.ToString();
                            break;
                        case 4:
                            strLabel = (YlabelY / -3.0F).ToString(YstrNumb);
                            break;
                        case 5:
                            strLabel = (YlabelY * 2.0F / -3.0F).ToString(YstrNumb);
                            break;
                        case 6:
                            strLabel = (YlabelY / -1.0F).ToString(YstrNumb);
                            break;
                    }
                    string strlabelData=string.Empty;
                    // The font size is fitted to the text with a leading plus for the top three
                    // labels, but the drawn text has no plus. Those labels therefore get a size
                    // chosen for one more character.
                    if (i >= 0 && i <= 2)
                    {
                        strlabelData = "+" + strLabel;
                    }
                    else
                    {
                        strlabelData = strLabel;
                    }
                    var SingixFondSzie = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strlabelData, new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height));
                    backBufferGraphics.DrawString(strLabel, new System.Drawing.Font("微软雅黑", SingixFondSzie ),
                           new SolidBrush(System.Drawing.Color.Black), rect, labelFormat);
                }
            }
             string strLabelVscale = "m";
             if (_mInt32Integral == 0)
             {
                 strLabelVscale = "m";
             }
             else if (_mInt32Integral == 1)
             {
                 strLabelVscale = "m/s";
             }
             else if (_mInt32Integral == 2)
             {
                 strLabelVscale = "m/s²";
             }
             // The unit label sits in the left margin, from x 40 to 85, 22 pixels tall, centred on
             // half the axis height.
             System.Drawing.RectangleF rectVscale = new RectangleF(40, (RectAxis.Height / 2)-10, _Int32LeftMargin-40, 22);
             System.Drawing.StringFormat aVscale = new StringFormat(StringFormatFlags.NoWrap);
             aVscale.LineAlignment = StringAlignment.Center;
             aVscale.Alignment = StringAlignment.Near;
             float SingixVscale = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", strLabelVscale, new Rectangle((int)rectVscale.X, (int)rectVscale.Y, (int)rectVscale.Width, (int)rectVscale.Height));
             backBufferGraphics.DrawString(strLabelVscale, new System.Drawing.Font("微软雅黑", SingixVscale ),
                    new SolidBrush(System.Drawing.Color.Black), rectVscale, aVscale);


             // The X labels below are skipped when the axis is 5 pixels wide or less, where the
             // tick spacing (Width - 5) / 10 would be zero or negative.
             System.Drawing.StringFormat aq = new StringFormat(StringFormatFlags.NoWrap);
             aq.LineAlignment = StringAlignment.Center;
             aq.Alignment = StringAlignment.Near;
             //绘制X方向标签
             if (RectAxis.Width <= 5)
             {
                 return;
             }

             #region 按照长度显示，
             // Length mode labels the X axis in metres. Ticks start at the front position,
             // labelled 0, and step a tenth of the usable width in each direction. Labels to the
             // left count down as negative multiples of the step and labels to the right count up,
             // and each major step is split into five minor ticks.
             if (_eLookMode == LookMode.Length)
             {
                 string Xtext = "m";
                 RectangleF rXtext = new RectangleF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height - 5, 30, 20);
                 float fSingix = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Xtext, new Rectangle((int)rXtext.X, (int)rXtext.Y, (int)rXtext.Width, (int)rXtext.Height));
                 backBufferGraphics.DrawString(Xtext, new System.Drawing.Font("微软雅黑", fSingix ),
                        new SolidBrush(System.Drawing.Color.Black), rXtext, aq);             

                 // Length is time × speed / 2, with the interval in µs. It is computed separately
                 // for samples before the free end (first speed field) and after it (second speed
                 // field). Example: a free end at 100, an interval of 1 µs and a speed of 4000
                 // give k = 100 × 1 × 4000 / 2 000 000 = 0.2.
                 float k = _Int32ExposedPosition * _FSampleInterval * App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_I32GanTiWaveSpeed / (2.0f * 1000.0f * 1000.0f);
                 float l = (_Int32SampleNumber - _Int32ExposedPosition) * _FSampleInterval * App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_I32GanXiWaveSpeed / (2.0f * 1000.0f * 1000.0f);
                 _FmaxX = k + l;

                 // One major tick step is a tenth of the whole length. A total of 7.9 m gives a
                 // step of 0.79.
                 float ExposedWidth = _FmaxX / 10f;
                 // Pixel offset of the zero mark from the axis origin. The step scalex is fixed by
                 // the width, so the zero position decides how many steps fit on each side.
                 float XPosition = (float)(_Int32FWavePosition * _LFpixelRadioX);
                 float scalex = (float)((RectAxis.Width - 5) / 10.0);
                 //中间线(显示的中心线)
                 backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + XPosition, RectAxis.Y + RectAxis.Height),
                     new PointF(RectAxis.X + XPosition, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                 System.Drawing.RectangleF rXrecord = new RectangleF(RectAxis.X + XPosition - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                fSingix = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0", new Rectangle((int)rXrecord.X, (int)rXrecord.Y, (int)rXrecord.Width, (int)rXrecord.Height));
                 backBufferGraphics.DrawString("0", new System.Drawing.Font("微软雅黑", fSingix),
                        new SolidBrush(System.Drawing.Color.Black), rXrecord, labelFormat);
                 // Worked layout: a width of 505 gives scalex 50. With zero at 120 px, the left
                 // majors fall at 70 and 20 and a minor-only tick at 10. The right majors fall at
                 // 170 through 470, followed by minors at 480, 490 and 500.
                 float kk = XPosition - scalex;
                 int si = 1;
                 while (kk > 0)
                 {
                     backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kk, RectAxis.Y + RectAxis.Height),
                         new PointF(RectAxis.X + kk, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                     System.Drawing.RectangleF rXrecordTime = new RectangleF(RectAxis.X + kk - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                     string msgText = (-ExposedWidth * si).ToString("F");
                    fSingix = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", msgText, new Rectangle((int)rXrecordTime.X, (int)rXrecordTime.Y, (int)rXrecordTime.Width, (int)rXrecordTime.Height));
                     backBufferGraphics.DrawString(msgText, new System.Drawing.Font("微软雅黑", fSingix ),
                            new SolidBrush(System.Drawing.Color.Black), rXrecordTime, labelFormat);
                     for (int i = 0; i < 5; i++)
                     {
                         backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kk + (scalex / 5) * i, RectAxis.Y + RectAxis.Height),
                            new PointF(RectAxis.X + kk + (scalex / 5) * i, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                     }
                     si++;
                     kk -= scalex;
                 }
                 // Steps back to the last major drawn. The remaining space to its left gets minor
                 // ticks only, which stop before the axis origin.
                 kk += scalex;
                 if (kk > scalex / 5.0f)
                 {
                     float kq = kk - scalex / 5.0F;
                     while (kq > 0)
                     {
                         backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kq, RectAxis.Y + RectAxis.Height),
                                  new PointF(RectAxis.X + kq, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                         kq -= scalex / 5F;
                     }
                 }
                 kk = XPosition + scalex;
                 si = 1;
                 // Majors continue rightward while they stay within the axis width. A small
                 // tolerance keeps a major that lands exactly on the end, and each major's minors
                 // are drawn back toward the previous one.
                 while (kk < RectAxis.Width || Math.Abs(kk - RectAxis.Width) < 0.000001)
                 {
                     backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kk, RectAxis.Y + RectAxis.Height),
                         new PointF(RectAxis.X + kk, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                     System.Drawing.RectangleF rXrecordTime = new RectangleF(RectAxis.X + kk - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                     string msgText = (ExposedWidth * si).ToString("F");
                     fSingix = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", msgText, new Rectangle((int)rXrecordTime.X, (int)rXrecordTime.Y, (int)rXrecordTime.Width, (int)rXrecordTime.Height));
                     backBufferGraphics.DrawString(msgText, new System.Drawing.Font("微软雅黑", fSingix ),
                            new SolidBrush(System.Drawing.Color.Black), rXrecordTime, labelFormat);
                     for (int i = 0; i < 5; i++)
                     {
                         backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kk - (scalex / 5) * i, RectAxis.Y + RectAxis.Height),
                             new PointF(RectAxis.X + kk - (scalex / 5) * i, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                     }
                     si++;
                     kk += scalex;
                 }
                 // If the last major does not sit on the axis end, minor ticks fill the gap up to
                 // the width.
                 kk -= scalex;
                 if ((Math.Abs(kk - RectAxis.Width) < 0.000001) == false)
                 {
                     float kqk = kk + scalex / 5.0F;
                     while (kqk < RectAxis.Width || Math.Abs(kqk - RectAxis.Width) < 0.000001)
                     {
                         backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kqk, RectAxis.Y + RectAxis.Height),
                                  new PointF(RectAxis.X + kqk, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                         kqk += scalex / 5F;
                     }
                 }
             } 

             #endregion
             #region 按照时间显示
             // Time mode uses the same tick layout as length mode, but with two-decimal labels and
             // with the unit from ComputeUnit written at the right end of the axis.
             if (_eLookMode == LookMode.Time)
             {
                 float LInternal = 9;
                 // Must run before the rescale below because it sets the divisor and the unit
                 // text.
                 ComputeUnit();
                 // _FmaxX holds the trace duration in µs, taken from CalculateRadio. It is scaled
                 // into the unit that ComputeUnit picked, so the step labels come out in that
                 // unit. Example: 2048 × 1 µs = 2048 µs becomes 2.048 ms, and the step is
                 // 2.048 / 10 = 0.2048.
                 _FmaxX = _FmaxX / m_ndividedby;
                 float ExposedWidth = _FmaxX / 10f;
                 float XPosition = (float)(_Int32FWavePosition * _LFpixelRadioX);
                 float scalex = (float)((RectAxis.Width - 5) / 10.0);
                 //中间线(显示的中心线)
                 backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + XPosition, RectAxis.Y + RectAxis.Height),
                     new PointF(RectAxis.X + XPosition, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                 System.Drawing.RectangleF rXrecord = new RectangleF(RectAxis.X + XPosition - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                 LInternal = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0", new Rectangle((int)rXrecord.X, (int)rXrecord.Y, (int)rXrecord.Width, (int)rXrecord.Height));
                 backBufferGraphics.DrawString("0", new System.Drawing.Font("微软雅黑", LInternal ),
                        new SolidBrush(System.Drawing.Color.Black), rXrecord, labelFormat);                 
                 float kk = XPosition - scalex;
                 int si = 1;
                 while (kk > 0)
                 {
                     backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kk, RectAxis.Y + RectAxis.Height),
                         new PointF(RectAxis.X + kk, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));

                     System.Drawing.RectangleF rXrecordTime = new RectangleF(RectAxis.X + kk - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                     string msgText = (-ExposedWidth * si).ToString("f2");
                     LInternal = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", msgText, new Rectangle((int)rXrecordTime.X, (int)rXrecordTime.Y, (int)rXrecordTime.Width, (int)rXrecordTime.Height));
                     backBufferGraphics.DrawString(msgText, new System.Drawing.Font("微软雅黑", LInternal ),
                            new SolidBrush(System.Drawing.Color.Black), rXrecordTime, labelFormat);
                     for (int i = 0; i < 5; i++)
                     {
                         backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kk + (scalex / 5) * i, RectAxis.Y + RectAxis.Height),
                            new PointF(RectAxis.X + kk + (scalex / 5) * i, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                     }
                     si++;
                     kk -= scalex;                     
                 }
                 kk += scalex;
                 if (kk > scalex / 5.0f)
                 {
                     float kq = kk - scalex / 5.0F;
                     while (kq > 0)
                     {
                         backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kq, RectAxis.Y + RectAxis.Height),
                                new PointF(RectAxis.X + kq, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                         kq -= scalex / 5;
                     }
                 }
                 
                 kk = XPosition + scalex;                
                 si = 1;
                 while (kk < RectAxis.Width || Math.Abs(kk - RectAxis.Width) < 0.000001)
                 {
                     backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kk, RectAxis.Y + RectAxis.Height),
                         new PointF(RectAxis.X + kk, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                     System.Drawing.RectangleF rXrecordTime = new RectangleF(RectAxis.X + kk - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                     // When the next major would pass the axis end, this label box moves 10 pixels
                     // to the left.
                     if (kk + scalex > RectAxis.Width)
                     {
                         rXrecordTime.X = (rXrecordTime.X - 10);
                     }
                     string msgText = (ExposedWidth * si).ToString("f2");
                     LInternal = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", msgText, new Rectangle((int)rXrecordTime.X, (int)rXrecordTime.Y, (int)rXrecordTime.Width, (int)rXrecordTime.Height));
                     backBufferGraphics.DrawString(msgText, new System.Drawing.Font("微软雅黑", LInternal ),
                            new SolidBrush(System.Drawing.Color.Black), rXrecordTime, labelFormat);
                     for (int i = 0; i < 5; i++)
                     {
                         backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kk - (scalex / 5) * i, RectAxis.Y + RectAxis.Height),
                             new PointF(RectAxis.X + kk - (scalex / 5) * i, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                     }
                     si++;
                     kk += scalex;
                 }
                 kk -= scalex;
                 if ((Math.Abs(kk - RectAxis.Width) < 0.000001) == false)
                 {
                     float kqk = kk + scalex / 5.0F;
                     while (kqk < RectAxis.Width || Math.Abs(kqk - RectAxis.Width) < 0.000001)
                     {
                         backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + kqk, RectAxis.Y + RectAxis.Height),
                                  new PointF(RectAxis.X + kqk, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                         kqk += scalex / 5F;
                     }
                 }
                 // The unit text box starts at the right end of the X axis, inside the right
                 // margin.
                 System.Drawing.RectangleF rh = new RectangleF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height - 5, 30, 20);
                 LInternal = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Unit, new Rectangle((int)rh.X, (int)rh.Y, (int)rh.Width, (int)rh.Height));
                 backBufferGraphics.DrawString(Unit, new System.Drawing.Font("微软雅黑", LInternal),
                        new SolidBrush(System.Drawing.Color.Black), rh, aq);   
                 }
             #endregion
        }
        /// <summary>
        /// 按照时间显示的时候用到
        /// </summary>
        private void ComputeUnit()
        {
            // Picks the display unit from the total duration in µs. Example: 2048 samples at 1 µs
            // give 2048, which is at least 1000, so the unit becomes ms and the divisor 1000;
            // 2.048 then ends the loop. A duration under 1000 keeps us and a divisor of 1.
            float length = _Int32SampleNumber * _FSampleInterval;
            Unit = "us";
            m_ndividedby = 1;
            while (length >= 1000)
            {
                length = length / 1000;
                if (Unit == "us")
                {
                    Unit = "ms";
                    m_ndividedby = m_ndividedby * 1000;
                }
                else if (Unit == "ms")
                {
                    m_ndividedby = m_ndividedby * 1000;
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// 调用接口绘制小波分析
        /// </summary>
        /// <param name="backBufferGraphics"></param>
        /// <param name="pen"></param>
        /// <param name="RectAxis"></param>
        private void DrawWave(Graphics backBufferGraphics, System.Drawing.Pen pen, Rectangle RectAxis)
        {
            // Plots only when the data passed CheckParaOK and CalculateRadio found a non-zero
            // range. Each segment joins one plotted sample to the next.
            if (CheckParaOK() && _LFpixelRadioY > 0.000000001)
            {
                int iPerPointSample = 1;
                // Above 2048 samples, only every n-th sample is plotted, with n the integer
                // quotient. Example: 5000 samples give n = 2, so samples 0, 2, 4 and so on are
                // joined, for about 2500 segments.
                if (_Int32SampleNumber > 2048)
                {
                    iPerPointSample = _Int32SampleNumber / 2048;
                }

                //下面的循环就是用GDI的画线方法绘制波形.
                for (int i1 = iPerPointSample; i1 < _Int32SampleNumber; i1 += iPerPointSample)
                {
                    int index1 = i1 - iPerPointSample;
                    int index2 = i1;
                    // X is the sample index times pixels per sample. Y measures down from the top,
                    // so the peak value lands on RectAxis.Y and -peak on the bottom edge.
                    System.Drawing.PointF lastPoint = new PointF((RectAxis.X + (float)(_LFpixelRadioX * (i1 - iPerPointSample))),
                        (float)(RectAxis.Y + (_FmaxY - FAYData[index1]) * _LFpixelRadioY));
                    System.Drawing.PointF Point = new PointF((RectAxis.X + (float)(_LFpixelRadioX * i1)),
                        (float)(RectAxis.Y + (_FmaxY - FAYData[index2]) * _LFpixelRadioY));
                    System.Drawing.Pen pen2 = new System.Drawing.Pen(System.Drawing.Color.Red);
                    backBufferGraphics.DrawLine(pen2, lastPoint, Point);
                }                    
            }
        }
    }
}
