/*
 * Renders up to two simulated waveforms, plus their axes and scales, into a WriteableBitmap using
 * GDI+ calls, and shows that bitmap as this WPF element's content. SetValue pulls the sample
 * arrays from the simulation object and sets IsReDraw. That property change, a size change, or a
 * change to CurrentDisplayView queues RefreshStaff on the dispatcher. RefreshStaff captures the
 * element size and calls DrawWave, which locks the bitmap and wraps its back buffer in a
 * System.Drawing.Bitmap. DrawWave then computes scale factors, draws the axes and scales (reading
 * per-curve settings from App.MGDWaveParaMsg), draws the selected curves and shades them. OnRender
 * then stretches the finished bitmap over the captured size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


using System.Windows.Media.Imaging;


namespace OBROVIA
{
    public class MGDCurveNumSimlation : FrameworkElement
    {
        /// <summary>
        /// Set when a RefreshStaff call has been queued and cleared when it runs, so a burst of
        /// option changes queues only one redraw; the size-change path queues a refresh without
        /// checking it.
        /// </summary>
        bool _bsampleStatusDirty = false;
        /// <summary>
        /// Size captured in RefreshStaff; it fixes both the bitmap's pixel size in DrawWave and the
        /// target Rect in OnRender, so both stay consistent between refreshes.
        /// </summary>
        private double _FactualHeight = 0d;
        private double _FactualWidth = 0d;
        
        /// <summary>
        /// Pixels per sample index on the X axis for the first curve (FAYData), set by
        /// CalculateRadio and also used by DrawHScale to place ticks at sample positions.
        /// </summary>
        private double _LFpixelRadioX = 1d;
        /// <summary>
        /// Pixels per amplitude unit for the first curve; zero when the data is flat or missing,
        /// which collapses every point onto the top edge of the axis area.
        /// </summary>
        private double _LFpixelRadioY = 1d;
        /// <summary>
        /// Largest absolute value of FAYData; the curve maps +_FmaxY to the top of the axis area
        /// and -_FmaxY to the bottom.
        /// </summary>
        private float _FmaxY = 20;
        /// <summary>
        /// Total span of the time axis, sample count times sample interval; DrawHScale divides it
        /// by the unit divisor before labelling.
        /// </summary>
        private float _FmaxX = 40;

        /// <summary>
        /// Counterparts of the four fields above for the second curve (FVYData), computed the same
        /// way in CalculateRadio so both curves fill the same axis area.
        /// </summary>
        private float _FmaxVY = 20;
        private float _FmaxVX = 20;
        private double _LFpixelRadioVX = 1d;
        private double _LFpixelRadioVY = 1d;

        /// <summary>
        /// Index into the per-curve lists of App.MGDWaveParaMsg read by DrawHScale; it must be
        /// within range of those lists before a redraw.
        /// </summary>
        int _Int32curveIndex = 0;
        public int INT32CurveIndex
        {
            get
            {
               return _Int32curveIndex;
            }
            set
            {
                _Int32curveIndex = value;
            }
        }

        int _Int32WaveNumber = 3;
        /// <summary>
        /// Set from the wave parameters in SetValue.
        /// </summary>
        public int INT32WaveNumber
        {
            get
            {
                return _Int32WaveNumber;
            }
            set
            {
                _Int32WaveNumber = value;
            }
        }

        /// <summary>
        /// Pixel margins between the bitmap's 1-pixel border frame and the axis rectangle; the left
        /// margin leaves room for the amplitude labels drawn 80 px to the left of the axis.
        /// </summary>
        int _Int32LeftMargin = 40;
        int _Int32RightMargin = 20;
        int _Int32BottomMargin = 20;
        int _Int32UpMargin = 5;

        /// <summary>
        /// Length in pixels of major tick marks; minor ticks are drawn 2 px shorter.
        /// </summary>
        int _Int32AxisScaleLength = 4;
        int _Int32DisplayMsgLength = 190;
        /// <summary>
        /// Offset added to the left-scale rows; at 0 the five rows span the full axis height.
        /// </summary>
        int _Int32AxisArowLength = 0;
        System.Windows.Media.Imaging.WriteableBitmap _waveBitmap;

        /// <summary>
        /// Number of samples drawn and scanned; SetValue fixes it at 1024, so both data arrays must
        /// hold at least that many values.
        /// </summary>
        int _Int32SampleNumber = 2048;
        /// <summary>
        /// Time per sample; multiplied by the sample count to get the time axis span, and used by
        /// DrawHScale to turn sample counts into depths.
        /// </summary>
        float _FSampleInterval = 1.0f;
        
        
        /// <summary>
        /// How FillWave shades the curves; SetValue copies it from App.MGDWaveParaMsg.
        /// </summary>
        FillMode _EfillMode = FillMode.Nofill;

        /// <summary>
        /// FAYData holds the first curve (the simulation's v array) and FVYData the second (its f
        /// array); both are replaced on each SetValue.
        /// </summary>
        float[] FAYData;
        float[] FVYData;
        float[] FAXData;
        /// <summary>
        /// First sample index drawn by both curve-drawing loops.
        /// </summary>
        int _Int32Start = 0;
        int _Int32nEnd = 2048;
        double _DFMouseMoveX = 0d;
        /// <summary>
        /// Vertical shift added to every curve point; CalculateRadio computes it as Height / 2
        /// minus Height / 2 on integers, which is zero, so points are not shifted.
        /// </summary>
        float _FDHeight;

        /// <summary>
        /// Time-axis unit label and the divisor applied to _FmaxX, both chosen by ComputeUnit.
        /// </summary>
        string Unit = "us";
        int m_ndividedby = 1;

        /// <summary>
        /// Choose which of the two curves DrawWave draws; set by SetValue.
        /// </summary>
        bool m_BisDrawmoni = false;
        bool m_BisDrawjini = false;

        /// <summary>
        /// Setting this to true requests a redraw through OnPropertyChanged; RefreshStaff sets it
        /// back to false so the next true is again a real change.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty =
           DependencyProperty.Register("IsReDraw",
               typeof(bool),
               typeof(MGDCurveNumSimlation),
                 new SampleMetadata(false, SampleMetadataOptions.SampleOption));

        public bool IsReDraw
        {
            get { return (bool)GetValue(IsReDrawProperty); }
            set { SetValue(IsReDrawProperty, value); }
        }

        /// <summary>
        /// Registered with the same sample-option metadata, so any change to it also queues a
        /// redraw.
        /// </summary>
        public static readonly DependencyProperty CurrentDisplayViewProperty =
            DependencyProperty.Register("CurrentDisplayView",
                typeof(DisplayView),
                typeof(MGDCurveNumSimlation),
                new SampleMetadata(DisplayView.Main, SampleMetadataOptions.SampleOption));

        public DisplayView CurrentDisplayView
        {
            get { return (DisplayView)GetValue(CurrentDisplayViewProperty); }
            set { SetValue(CurrentDisplayViewProperty, value); }
        }

        /// <summary>
        /// Points the default style lookup at this type instead of FrameworkElement.
        /// </summary>
        static MGDCurveNumSimlation()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MGDCurveNumSimlation),
                new FrameworkPropertyMetadata(typeof(MGDCurveNumSimlation)));
        }

        /// <summary>
        /// Turns property changes into at most one queued RefreshStaff call; drawing is deferred to
        /// the dispatcher so several changes in one pass lead to one bitmap rebuild.
        /// </summary>
        protected override void OnPropertyChanged(
            DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.NewValue == e.OldValue)
                return;
            string strPropertyName = e.Property.Name;

            // A layout size change always queues a refresh, even if one is already pending,
            // because the bitmap has to match the new size.
            if (String.Compare(strPropertyName, "ActualHeight") == 0
                || String.Compare(strPropertyName, "ActualWidth") == 0)
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                return;
            }

            // The reset of IsReDraw to false inside RefreshStaff also arrives here; returning
            // stops that reset from queueing yet another redraw.
            if (String.Compare(strPropertyName, "IsReDraw") == 0)
            {
                if (!IsReDraw)
                    return;
            }

            // Only properties registered with sample metadata carrying the SampleOption flag
            // (IsReDraw and CurrentDisplayView here) trigger a redraw; others are ignored.
            SampleMetadata propmeta
                = e.Property.GetMetadata(typeof(MGDCurveNumSimlation)) as SampleMetadata;
            if (propmeta != null
                && propmeta.Options.HasFlag(SampleMetadataOptions.SampleOption))
            {
                // Coalesces requests: while a refresh is already queued, further option changes
                // add nothing because the queued call reads the latest state when it runs.
                if (!_bsampleStatusDirty)
                {
                    _bsampleStatusDirty = true;
                    this.Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                }

            }
        }

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Stretches the cached bitmap over the size captured at the last refresh; nothing is drawn
        /// until the first DrawWave has created a bitmap.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (_waveBitmap != null)
            {
                drawingContext.DrawImage(_waveBitmap,
                        new Rect(0d, 0d, _FactualWidth, _FactualHeight));
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }

        /// <summary>
        /// Runs on the dispatcher. The dirty flag is cleared first so changes made during drawing
        /// can queue a fresh refresh. InvalidateVisual makes OnRender show the new bitmap, and
        /// resetting IsReDraw lets the next SetValue raise a change again.
        /// </summary>
        void RefreshStaff()
        {
            _bsampleStatusDirty = false;
            _FactualHeight = ActualHeight;
            _FactualWidth = ActualWidth;
            DrawWave();
            this.InvalidateVisual();

            IsReDraw = false;
        }
        /// <summary>
        /// Drops the first curve's data and restores the default maximum before new data is loaded;
        /// only SetValue calls it.
        /// </summary>
        void ClearValue()
        {
            FAYData = null;
            _FmaxY = 20;
        }

        /// <summary>
        /// Loads new data and requests a redraw. GetWave must run before v and f are read. If
        /// IsReDraw is still true from an earlier call that has not yet been processed, setting it
        /// again raises no change, but the already queued refresh draws this newer data.
        /// </summary>
        public void SetValue(MGDWavePara mGDWavePara, Digitalsimulation digitalsimulation,bool moni,bool jini)
        {
            ClearValue();
            _EfillMode = App.MGDWaveParaMsg.EFillMode;
            _Int32SampleNumber = 1024;
            INT32WaveNumber = mGDWavePara.WaveChnNumber;
            _FSampleInterval = mGDWavePara.CProjectMessagePara.FSampleInterval;
            digitalsimulation.GetWave();
            FAYData = digitalsimulation.v;
            FVYData = digitalsimulation.f;
            m_BisDrawmoni = moni;
            m_BisDrawjini = jini;

            IsReDraw = true;
        }

        /// <summary>
        /// Derives the scale factors from the data and the axis rectangle. Example: Height 272 and
        /// _FmaxY 4 give 272 / 4 / 2 = 34 px per unit, so v = 4 lands at RectAxis.Y, v = 0 at +136
        /// and v = -4 at +272. Width 537 and 1024 samples give about 0.524 px per sample.
        /// </summary>
        void CalculateRadio(System.Drawing.Rectangle RectAxis,int type)
        {
            if (CheckParaOK())
            {
                _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData,_Int32SampleNumber);
                _FmaxVY = myAlgorithm.GetAbsMaxValue(FVYData, _Int32SampleNumber);
                // A float.MaxValue result from GetAbsMaxValue is turned into 0, which the checks
                // below then handle like flat data.
                if (_FmaxY == float.MaxValue) _FmaxY = 0;
                if (_FmaxVY == float.MaxValue) _FmaxVY = 0;
            }
            else
            {
                // Without usable data both maxima drop to the threshold value so that both
                // branches below take the flat-data path.
                _FmaxY = (float)1e-9;
                _FmaxVY = (float)1e-9;
            }

            // Flat or missing data falls back to a nominal maximum of 20 and a zero ratio, which
            // avoids dividing by a near-zero maximum.
            if (_FmaxY <= 1e-9)
            {
                _FmaxY = 20;
                _LFpixelRadioY = 0.0;
            }
            else
            {
                _LFpixelRadioY = (RectAxis.Height / (double)_FmaxY) / 2.0;
                _FDHeight = RectAxis.Height / 2 - (RectAxis.Height / 2);
            }

            if (_FmaxVY <= 1e-9)
            {
                _FmaxVY = 20;
                _LFpixelRadioVY = 0.0;
            }
            else
            {
                _LFpixelRadioVY = (RectAxis.Height / (double)_FmaxVY) / 2.0;
                _FDHeight = RectAxis.Height / 2 - (RectAxis.Height / 2);
            }
            // Time span of the X axis, e.g. 1024 samples at an interval of 0.5 give 512; the
            // default 40 is used when there are no samples or no interval.
            if (_Int32SampleNumber != 0 && _FSampleInterval > 1e-9)
            {
                _FmaxX = (_Int32SampleNumber * _FSampleInterval);
                _FmaxVX = (_Int32SampleNumber * _FSampleInterval);
            }
            else
            {
                _FmaxX = 40;
                _FmaxVX = 40;
            }
            // X ratios are pixels per sample index rather than per time unit, so callers multiply
            // them by sample indices.
            if (_Int32SampleNumber != 0)
            {
                _LFpixelRadioX = (RectAxis.Width * 1d / (_Int32SampleNumber * 1f));
                _LFpixelRadioVX = (RectAxis.Width * 1d / (_Int32SampleNumber * 1f));
            }
            else
            {
                _LFpixelRadioX = 1.0f;
                _LFpixelRadioVX = 1.0f;
            }
        }

        /// <summary>
        /// Data is drawable only when both curve arrays exist and the sample count and interval are
        /// positive; it does not check the array lengths against _Int32SampleNumber.
        /// </summary>
        bool CheckParaOK()
        {
            if (FAYData == null)
                return false;
            if (_Int32SampleNumber < 1)
                return false;
            if (_FSampleInterval < 1.0E-7)
                return false;
            if (FVYData == null)
                return false;
            return true;
        }

        /// <summary>
        /// Rebuilds the whole bitmap at the captured size. It draws the frame, lays out the axis
        /// area, calculates scales, then draws axes and scales before the curves so the curves
        /// appear on top.
        /// </summary>
        void DrawWave()
        {
            // Skips drawing when the element is under 2 px high or 4 px wide, keeping the previous
            // bitmap.
            if ((int)(_FactualHeight - 1d) < 1
                || (int)(_FactualWidth - 1d) < 1 + 2)
            {
                return;
            }
            // A new bitmap is created on every redraw so its size follows the current element
            // size.
            _waveBitmap = null;
            _waveBitmap
                = DrawImageTool.CreateWriteableBitmap(
                    (int)_FactualWidth,
                    (int)_FactualHeight,
                    96,
                    96);
            if (_waveBitmap == null)
                return;
            MainWindow MainWin = Application.Current.MainWindow as MainWindow;

            int bitmapWidth = (int)_FactualWidth;
            int bitmapHeight = (int)_FactualHeight;
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
            System.Drawing.SolidBrush brush = new SolidBrush(System.Drawing.Color.Black);

            // The back buffer may only be written between Lock and Unlock. The GDI+ bitmap reads
            // that memory as 24 bits per pixel using the WPF stride, so the WriteableBitmap from
            // CreateWriteableBitmap has to use the same pixel layout.
            _waveBitmap.Lock();
            using (System.Drawing.Bitmap backBuffer = new System.Drawing.Bitmap(
                   bitmapWidth,
                   bitmapHeight,
                   _waveBitmap.BackBufferStride,
                   System.Drawing.Imaging.PixelFormat.Format24bppRgb,
                   _waveBitmap.BackBuffer))
            {
                // Create the graphics class for this bitmap
                using (Graphics backBufferGraphics
                        = System.Drawing.Graphics.FromImage(backBuffer))
                {
                    // Anti-aliased drawing for all lines and polygons below.
                    backBufferGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                    #region 边框

                    System.Drawing.Pen BorderPen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    BorderPen.Width = 0.5f;
                    // The frame is inset one pixel and shrunk by three so the 0.5 px border stays
                    // inside the bitmap.
                    System.Drawing.Rectangle FrameRect = new System.Drawing.Rectangle(1, 1, bitmapWidth - 3, bitmapHeight - 3);
                    backBufferGraphics.DrawRectangle(BorderPen, FrameRect);
                    #endregion

                    // Plot area inside the margins and frame. Example: a 600 x 300 bitmap gives X
                    // = 40, Y = 5, Width = 600 - 3 - 20 - 40 = 537 and Height = 300 - 3 - 5 - 20 =
                    // 272.
                    System.Drawing.Rectangle RectAxis = new System.Drawing.Rectangle(
                         _Int32LeftMargin,
                          _Int32UpMargin,
                         bitmapWidth - 3 - _Int32RightMargin - _Int32LeftMargin,
                          bitmapHeight - 3 - _Int32UpMargin - _Int32BottomMargin);


                    //显示信息框
                    System.Drawing.Rectangle RectDispMsg
                        = new System.Drawing.Rectangle(
                            RectAxis.X + RectAxis.Width,
                            RectAxis.Y,
                            _Int32RightMargin,
                            _Int32DisplayMsgLength);

                    // Has to run before any axis or curve drawing because those read the ratios
                    // and maxima it sets.
                    CalculateRadio(RectAxis, 0x1 + 0x2);//获得X,Y軸単位長度対应的实际幅値

                    DrawNumericalSimulationCoordinateAxis(backBufferGraphics, BorderPen, RectAxis);//画量纲

                    if(m_BisDrawmoni)
                        DrawNumericalSimulationWave(backBufferGraphics, BorderPen, RectAxis);    //画数值模拟波形

                    if(m_BisDrawjini)
                        DrawNumericalSimulationJiniWave(backBufferGraphics, BorderPen, RectAxis);    //画数值模拟极性波形

                    // Forces pending GDI+ output into the back buffer before the graphics and
                    // bitmap wrappers are released and the WPF bitmap is unlocked.
                    backBufferGraphics.Flush();

                }
            }
            // Marks the whole bitmap as changed so WPF uploads the new pixels when the bitmap is
            // unlocked.
            _waveBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, bitmapWidth, bitmapHeight));
            _waveBitmap.Unlock();
        }

        /// <summary>
        /// Draws the horizontal scale under the axis area, either as depth in metres (Length mode)
        /// or as time (Time mode). It is chosen by the current curve's look mode and placed using
        /// sample indices scaled by _LFpixelRadioX.
        /// </summary>
        private void DrawHScale(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            MainWindow MainWin = Application.Current.MainWindow as MainWindow;
            int ngantail, ngantiny, ngantiwy;
            // These three values are sample indices: each one is multiplied by the
            // pixels-per-sample ratio to place its tick.
            ngantail = App.MGDWaveParaMsg.LInt32GanTail[INT32CurveIndex];
            ngantiny = App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex];
            ngantiwy = App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex];

            float fakesuredlength = App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_FExposedLength;
            float fpresetlength = App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_FPresetLength;

            // The two wave speeds convert sample counts to distance: the first is used for the
            // offset up to the first whole metre, the second for spacing the graduated and
            // tenth-step ticks.
            int ngantiwavespeed = App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_I32GanTiWaveSpeed;
            int ngansufwavespeed = App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_I32GanXiWaveSpeed;
            StringFormat Format = new StringFormat(StringFormatFlags.NoWrap)
            {
                LineAlignment = StringAlignment.Center,
                Alignment = StringAlignment.Far,
            };

            // With an axis this narrow there is no room for a scale.
            if (RectAxis.Width <= 5)
            {
                return;
            }
            if (App.MGDWaveParaMsg.ELookMode[INT32CurveIndex] == LookMode.Length)
            {
                #region 单位：米
                // Start and end position offsets in pixels and depth values shared by the
                // Length-mode branches below; yfGangTouY stays 0 unless the first tick is drawn.
                float posx = 0f;
                float yfGangTouY = 0f;
                float yfYinqinY = 0f;
                //单位
                RectangleF rect = new RectangleF(RectAxis.X + RectAxis.Width - 8, RectAxis.Y + RectAxis.Height + 4, 25f, 20f);
                backBufferGraphics.DrawString("m", new Font("微软雅黑", 9f), new SolidBrush(System.Drawing.Color.Black), rect, Format);
                //时标刻度

                if (ngantiny != 0)
                {
                    // Pixel distance from the ngantiwy sample to the ngantiny sample; a tick is
                    // drawn only when ngantiny is not before ngantiwy.
                    float gantinynossz = (float)((ngantiny - ngantiwy) * _LFpixelRadioX);
                    posx = (float)(ngantiny * _LFpixelRadioX);

                    if (gantinynossz >= 0)
                    {
                        // Depth is halved because the sample count covers the path out and back.
                        // Example: 400 samples, interval 1 and speed 4000 give 400 * 1 * 4000 /
                        // 1e6 / 2 = 0.80.
                        yfGangTouY = ((ngantiny - ngantiwy) * _FSampleInterval * ngantiwavespeed / 1000000f) / 2f;
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + posx, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.Left + posx, RectAxis.Y + RectAxis.Height + 4));
                        //表示刻度值
                        RectangleF rect1 = new RectangleF(RectAxis.X + posx - 15, RectAxis.Y + RectAxis.Height + 4, 30f, 20f);
                        backBufferGraphics.DrawString(yfGangTouY.ToString("f2"), new Font("微软雅黑", 7f), new SolidBrush(System.Drawing.Color.Black), rect1, Format);
                    }

                    // All graduations below are skipped when ngantail equals 1.
                    if (ngantail != 1)
                    {
                        // A gap of more than 10 between preset and exposed length gets a graduated
                        // scale in whole steps; smaller gaps get ten equal divisions after
                        // ngantiny.
                        if ((fpresetlength - fakesuredlength) > 10)
                        {
                            // Picks the smallest step from 1 to 11 that gives at most 5 major
                            // ticks. Example: a gap of 23 rejects steps 1 to 4 (23 / 4 = 5.75) and
                            // accepts 5 (4.6). If no step fits, the loop ends with i at 11, which
                            // would be out of range, so it is set back to 10 (step 11).
                            float[] valscale = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
                            float delt = fpresetlength - fakesuredlength;
                            bool flag = false;
                            int i = 0;
                            for (; i < 11 && !flag; i++)
                            {
                                if (delt / valscale[i] <= 5)
                                {
                                    flag = true;
                                    break;
                                }
                            }

                            if (!flag)
                            {
                                i = 10;
                            }
                            float fscale = valscale[i];
                            // Samples per major step at the second speed, e.g. step 5, speed 5000
                            // and interval 1 give 2 * 5 / 5000 * 1e6 / 1 = 2000; the value counts
                            // samples and is turned into pixels when multiplied by _LFpixelRadioX.
                            int pixscale = (int)(2 * fscale / ngansufwavespeed * 1000000 / _FSampleInterval);


                            // Number of whole steps in the gap, truncated: 23 / 5 gives 4, so
                            // major ticks are drawn for i = 0 to 4.
                            int nscalenum = (int)(delt / fscale);
                            // First whole metre past the exposed length: 12.3 gives 13, and 12.0
                            // also gives 13.
                            int pwfakesure = (int)fakesuredlength + 1;

                            int gantiespwy = 0;
                            // Samples between the exposed length and that first whole metre at the
                            // first speed; this offset shifts every major tick.
                            gantiespwy = (int)((pwfakesure - fakesuredlength) * 2 / ngantiwavespeed * 1000000 / _FSampleInterval);

                            int gansuspwy = 0;
                            gansuspwy = (int)((pwfakesure - fakesuredlength) * 2 / ngansufwavespeed * 1000000 / _FSampleInterval);

                            i = 0;
                            // Each major tick is labelled with its depth (first whole metre plus i
                            // steps) and placed at ngantiny plus i steps plus the offset.
                            for (; i <= nscalenum; i++)
                            {
                                string str2 = (pwfakesure + i * fscale).ToString("f2");
                                posx = (float)((ngantiny + pixscale * i + gantiespwy) * _LFpixelRadioX);



                                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + posx, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.Left + posx, RectAxis.Y + RectAxis.Height + 4));
                                RectangleF rect1 = new RectangleF(RectAxis.X + posx - 15, RectAxis.Y + RectAxis.Height + 4, 30f, 20f);
                                backBufferGraphics.DrawString(str2, new Font("微软雅黑", 7f), new SolidBrush(System.Drawing.Color.Black), rect1, Format);
                                // Between each pair of major ticks, four minor ticks are drawn at
                                // fifths; pixscale / 5 is integer division, so the fifths are
                                // whole samples.
                                if (i != 0)
                                {
                                    float singpos = (float)((ngantiny + pixscale * (i - 1) + gantiespwy) * _LFpixelRadioX);
                                    float ndelt = (float)(pixscale / 5 * _LFpixelRadioX);
                                    for (int nindex = 1; nindex < 5; nindex++)
                                    {
                                        float S = singpos + ndelt * nindex;
                                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + S, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.Left + S, RectAxis.Y + RectAxis.Height + 4));
                                    }
                                }
                            }

                            // Marks the tail sample with the preset length to one decimal,
                            // independent of the step grid.
                            string strrefx = fpresetlength.ToString("f1");
                            posx = (float)(ngantail * _LFpixelRadioX);
                            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + posx, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.Left + posx, RectAxis.Y + RectAxis.Height + 4));
                            RectangleF rectail = new RectangleF(RectAxis.X + posx - 15, RectAxis.Y + RectAxis.Height + 4, 30f, 20f);
                            backBufferGraphics.DrawString(strrefx, new Font("微软雅黑", 7f), new SolidBrush(System.Drawing.Color.Black), rectail, Format);

                            //画小刻度
                            float posxlast = (float)((ngantiny + pixscale * nscalenum + gantiespwy) * _LFpixelRadioX);
                            // After the last major tick, shorter minor ticks continue at the same
                            // fifth-step spacing until they reach the tail tick's position.
                            float spacing = (float)(pixscale / 5 * _LFpixelRadioX);

                            float posi = posxlast + spacing;
                            while (posi < posx)
                            {
                                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + posi, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.Left + posi, RectAxis.Y + RectAxis.Height + 2));
                                posi = posi + spacing;
                            }
                        }
                        else
                        {
                            // Ten ticks split the samples after ngantiny into tenths. Example:
                            // 1024 samples and ngantiny 224 leave 800, so tick 1 sits at sample
                            // 224 + 80 = 304 and tick 10 at 1024.
                            for (int i = 1; i < 11; i++)
                            {
                                float posval = (float)((_Int32SampleNumber - ngantiny) * i * _LFpixelRadioX / 10.0);

                                posx = (float)((ngantiny + (_Int32SampleNumber - ngantiny) * i / 10) * _LFpixelRadioX);
                                // A negative offset means ngantiny lies beyond the sample count,
                                // so there is nothing to the right to mark.
                                if (posval < 0)
                                {
                                    break;
                                }

                                // Each depth keeps its fraction of a metre before
                                // yfGangTouY is added. yfGangTouY is nonzero only when the
                                // ngantiny tick above was drawn.
                                yfYinqinY = (float)((_Int32SampleNumber - ngantiny) * i * _FSampleInterval / 10f * ngansufwavespeed / 1000000f / 2d);

                                // The label adds the depth at ngantiny to the depth of this tenth.
                                string strYinQin = (yfGangTouY + yfYinqinY).ToString("f2");
                                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + posx, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.Left + posx, RectAxis.Y + RectAxis.Height + 5));
                                RectangleF rect1 = new RectangleF(RectAxis.X + posx - 15, RectAxis.Y + RectAxis.Height + 4, 30f, 20f);
                                backBufferGraphics.DrawString(strYinQin, new Font("微软雅黑", 7f), new SolidBrush(System.Drawing.Color.Black), rect1, Format);
                            }
                        }
                    }
                }
                #endregion

            }
            // Time mode draws a scale whose zero sits at the ngantiwy sample, with negative labels
            // to its left and positive labels to its right.
            if (App.MGDWaveParaMsg.ELookMode[INT32CurveIndex] == LookMode.Time)
            {

                #region 单位：us ms

                {
                    // _FmaxX is rescaled in place for the chosen unit; this does not accumulate
                    // across redraws because CalculateRadio recomputes it before every draw.
                    ComputeUnit();

                    _FmaxX = _FmaxX / m_ndividedby;
                    float posval;
                    //按公式计算
                    posval = (float)(ngantiwy * _LFpixelRadioX);
                    // Ten major divisions across the axis width less 5 px, each labelled with a
                    // tenth of the span. Example: width 537 gives 53.2 px per division, and 1024
                    // samples at interval 1 become 1.024 ms, so labels step by 0.10.
                    float fscale = (float)((RectAxis.Width - 5) / 10f);
                    float fhscale = _FmaxX / 10f;

                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + posval, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + posval, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    // The zero label box is shifted further left than the other labels, so with
                    // right alignment the "0" ends about 8 px left of its tick.
                    RectangleF rectY = new RectangleF(RectAxis.X + posval - 23, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength + 1, 30f, 12f);
                    backBufferGraphics.DrawString("0", new Font("微软雅黑", 7f), new SolidBrush(System.Drawing.Color.Black), rectY, Format);

                    // Walks left from zero one division at a time while still inside the axis,
                    // labelling -1, -2 and so on times the step.
                    float finalval = posval - fscale;
                    int n = 1;
                    while (finalval > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + finalval, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + finalval, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                        RectangleF rect1 = new RectangleF(RectAxis.X + finalval - 15, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength + 1, 30f, 12f);
                        backBufferGraphics.DrawString((-fhscale * n).ToString("f2"), new Font("微软雅黑", 7f), new SolidBrush(System.Drawing.Color.Black), rect1, Format);



                        // Minor ticks are drawn rightward from each major tick at fifths of a
                        // division; the j = 0 tick overlaps the major tick.
                        for (int j = 0; j < 5; j++)

                        {
                            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + finalval + (fscale / 5f) * j, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + finalval + (fscale / 5f) * j, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        }
                        n++;

                        finalval = finalval - fscale;
                    }

                    // Steps back to the last major tick drawn (or zero if none) and fills the
                    // space to the left axis edge with minor ticks at the same fifth spacing.
                    finalval = finalval + fscale;
                    if (finalval > fscale / 5f)
                    {
                        float tempval = finalval - fscale / 5f;
                        while (tempval > 0)
                        {
                            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + tempval, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + tempval, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                            tempval = tempval - fscale / 5f;
                        }
                    }
                    // Walks right from zero while inside the axis; the tolerance lets a tick that
                    // lands exactly on the right edge still be drawn.
                    finalval = posval + fscale;
                    n = 1;
                    while (finalval < RectAxis.Width || Math.Abs(finalval - RectAxis.Width) < 0.000001)
                    {

                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + finalval, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + finalval, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                        RectangleF rect1 = new RectangleF(RectAxis.X + finalval - 15, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength + 1, 30f, 12f);
                        backBufferGraphics.DrawString((fhscale * n).ToString("f2"), new Font("微软雅黑", 7f), new SolidBrush(System.Drawing.Color.Black), rect1, Format);

                        // On this side the minor ticks run leftward from each major tick, covering
                        // the division just passed.
                        for (int j = 0; j < 5; j++)
                        {
                            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + finalval - (fscale / 5f) * j, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + finalval - (fscale / 5f) * j, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        }
                        n++;

                        finalval = finalval + fscale;
                    }
                    // Backs up to the last major tick drawn; unless it sits on the right edge,
                    // minor ticks continue up to that edge.
                    finalval = finalval - fscale;

                    if (!(Math.Abs(finalval - RectAxis.Width) < 0.000001))
                    {
                        float temp = finalval + fscale / 5f;
                        while (temp < RectAxis.Width || Math.Abs(temp - RectAxis.Width) < 0.000001)
                        {
                            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + temp, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + temp, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                            temp = temp + fscale / 5f;
                        }
                    }
                    // The unit text from ComputeUnit goes at the right end, just under the axis.
                    RectangleF rectUnit = new RectangleF(RectAxis.X + RectAxis.Width - 8, RectAxis.Y + RectAxis.Height, 25f, 20f);
                    backBufferGraphics.DrawString(Unit, new Font("微软雅黑", 9f), new SolidBrush(System.Drawing.Color.Black), rectUnit, Format);
                }
                #endregion
            }


        }

        /// <summary>
        /// Picks a display unit for the time span, treating the raw span as microseconds. Example:
        /// 1024 samples at interval 1 give 1024, which selects "ms" with divisor 1000. The unit
        /// changes only on the first pass; later passes keep "ms" and multiply the divisor by
        /// another 1000.
        /// </summary>
        void ComputeUnit()
        {
            float FSampleIntervalTemp = _Int32SampleNumber * _FSampleInterval;

            Unit = "us";
            m_ndividedby = 1;
            while (FSampleIntervalTemp >= 1000)
            {

                FSampleIntervalTemp = FSampleIntervalTemp / 1000f;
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
                    break;
                }
            }
        }
        /// <summary>
        /// Draws the left and bottom axis lines, a centre line at Height / 2 that both curves use
        /// as zero, small arrowheads at the top and right ends, and five amplitude labels, then
        /// hands off to DrawHScale.
        /// </summary>
        void DrawNumericalSimulationCoordinateAxis(
            System.Drawing.Graphics backBufferGraphics,
            System.Drawing.Pen pen,
            System.Drawing.Rectangle RectAxis)
        {
            backBufferGraphics.DrawLine(
            pen,
                new System.Drawing.PointF(
                    (float)RectAxis.X,
                    (float)RectAxis.Y),
                new System.Drawing.PointF(
                    (float)RectAxis.X,
                    (float)RectAxis.Y + RectAxis.Height));

            backBufferGraphics.DrawLine(
            pen,
                new System.Drawing.PointF(
                    (float)RectAxis.X,
                    (float)RectAxis.Y + RectAxis.Height),
                new System.Drawing.PointF(
                    (float)RectAxis.X + RectAxis.Width,
                    (float)RectAxis.Y + RectAxis.Height));

            //中線
            backBufferGraphics.DrawLine(
            pen,
                new System.Drawing.PointF(
                    (float)RectAxis.X,
                    (float)RectAxis.Y + (RectAxis.Height / 2)),
                new System.Drawing.PointF(
                    (float)RectAxis.X + RectAxis.Width,
                    (float)RectAxis.Y + (RectAxis.Height / 2)));

            //箭头
            backBufferGraphics.DrawLine(
            pen,
                new System.Drawing.PointF(
                    (float)RectAxis.X,
                    (float)RectAxis.Y),
                new System.Drawing.PointF(
                    (float)RectAxis.X - 2,
                    (float)RectAxis.Y + 3));
            backBufferGraphics.DrawLine(
            pen,
                new System.Drawing.PointF(
                    (float)RectAxis.X,
                    (float)RectAxis.Y),
                new System.Drawing.PointF(
                    (float)RectAxis.X + 2,
                    (float)RectAxis.Y + 3));

            backBufferGraphics.DrawLine(
            pen,
                new System.Drawing.PointF(
                    (float)RectAxis.X + RectAxis.Width,
                    (float)RectAxis.Y + RectAxis.Height),
                new System.Drawing.PointF(
                    (float)RectAxis.X + RectAxis.Width - 3,
                    (float)RectAxis.Y + RectAxis.Height - 2));
            backBufferGraphics.DrawLine(
            pen,
                new System.Drawing.PointF(
                    (float)RectAxis.X + RectAxis.Width,
                    (float)RectAxis.Y + RectAxis.Height),
                new System.Drawing.PointF(
                    (float)RectAxis.X + RectAxis.Width - 3,
                    (float)RectAxis.Y + RectAxis.Height + 2));


            System.Drawing.StringFormat Format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.NoWrap)
            {
                LineAlignment = System.Drawing.StringAlignment.Center,
                Alignment = System.Drawing.StringAlignment.Far,
            };


            {



                #region 绘制左侧标尺

                // Row spacing for the five amplitude labels: top, quarter, middle, three quarters
                // and bottom of the axis area.
                float fdelt = (float)((RectAxis.Height - _Int32AxisArowLength) / 4d);
                float fDisplayWidth = _FmaxY;

                // The labels are fixed at 1, 0.5, 0, -0.5 and -1 instead of using _FmaxY. Each
                // curve maps its own maximum to the top edge, so a label reads as a fraction of
                // that curve's maximum.
                fDisplayWidth = 1;

                for (int i = 0; i < 5; i++)
                {

                    // Ticks are drawn only for the three inner rows; the top and bottom rows
                    // coincide with the ends of the axis lines.
                    switch (i)
                    {
                        case 0:
                            break;
                        case 4:
                            break;
                        default:
                            backBufferGraphics.DrawLine(pen, new System.Drawing.PointF(RectAxis.X, fdelt * i + RectAxis.Y + _Int32AxisArowLength), new System.Drawing.PointF(RectAxis.X - _Int32AxisScaleLength, fdelt * i + RectAxis.Y + _Int32AxisArowLength));
                            break;
                    }
                    //画数字
                    string strval = "";

                    // With the width fixed at 1 this test always passes, so all five labels are
                    // drawn.
                    if (fDisplayWidth > 1E-9)
                    {
                        //设置数字和矩形
                        RectangleF rect1 = new RectangleF(RectAxis.X - 80, fdelt * i + RectAxis.Y + _Int32AxisArowLength - 6, 78f, 12f);

                        // Each label is vertically centred on its row, except the top one, which
                        // is pinned to RectAxis.Y so it does not rise above the plot area.
                        switch (i)
                        {
                            case 0:
                                rect1 = new RectangleF(RectAxis.X - 80, RectAxis.Y, 78f, 12f);
                                strval = fDisplayWidth.ToString("f2");
                                break;
                            case 1:
                                strval = (fDisplayWidth / 2).ToString("f2");
                                break;
                            case 2:
                                strval = (0.ToString());
                                break;
                            case 3:
                                strval = (fDisplayWidth / -2).ToString("f2");
                                break;
                            case 4:
                                strval = (fDisplayWidth / -1).ToString("f2");
                                break;
                        }
                        backBufferGraphics.DrawString(strval, new System.Drawing.Font("微软雅黑", 7f), new System.Drawing.SolidBrush(System.Drawing.Color.Black), rect1, Format);
                    }
                }
                #endregion

                DrawHScale(backBufferGraphics, pen, RectAxis);
            }
        }

        /// <summary>
        /// Draws the first curve as segments between consecutive samples using the first curve's
        /// ratios, then shades it. Each step records its left point and the last step also adds its
        /// right point, so the list holds one point per sample in order for FillWave.
        /// </summary>
        void DrawNumericalSimulationWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            if (CheckParaOK())
            {
                //竖标单位
                int _Int32Density = 1;

                List<System.Drawing.PointF> pointfs = new List<System.Drawing.PointF>();
                for (int i = _Int32Start + _Int32Density; i < _Int32SampleNumber; i = i + _Int32Density)
                {
                    int pxMin = i - _Int32Density;
                    int pxMax = i;
                   
                    // Maps a value to a screen Y with RectAxis.Y + (_FmaxY - v) * ratio; larger
                    // values sit higher because screen Y grows downward.
                    System.Drawing.PointF pointf1 =
                        new System.Drawing.PointF(
                        (float)(RectAxis.X + (_LFpixelRadioX * (i - _Int32Density))),
                        (float)(RectAxis.Y + ((_FmaxY - FAYData[pxMin]) * _LFpixelRadioY)));

                    System.Drawing.PointF pointf2 =
                        new System.Drawing.PointF(
                        (float)(RectAxis.X + (_LFpixelRadioX * i)),
                        (float)(RectAxis.Y + ((_FmaxY - FAYData[pxMax]) * _LFpixelRadioY)));


                    pointf1.Y = pointf1.Y + _FDHeight;
                    pointf2.Y = pointf2.Y + _FDHeight;
                    pointfs.Add(pointf1);
                    // Only the final step adds its right endpoint, so no point appears twice in
                    // the list.
                    if (i + _Int32Density >= _Int32SampleNumber)
                    {
                        pointfs.Add(pointf2);
                    }
                    System.Drawing.Pen LinePen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    backBufferGraphics.DrawLine(LinePen, pointf1, pointf2);
                    
                }
                FillWave(backBufferGraphics, RectAxis, pointfs, _EfillMode);
            }
        }

        /// <summary>
        /// Same drawing as DrawNumericalSimulationWave but for FVYData with the second curve's
        /// ratios; both curves share the axis area and centre line, so they overlay each other.
        /// </summary>
        void DrawNumericalSimulationJiniWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Pen pen, System.Drawing.Rectangle RectAxis)
        {
            if (CheckParaOK())
            {
                //竖标单位
                int _Int32Density = 1;

                List<System.Drawing.PointF> pointfs = new List<System.Drawing.PointF>();
                for (int i = _Int32Start + _Int32Density; i < _Int32SampleNumber; i = i + _Int32Density)
                {
                    int pxMin = i - _Int32Density;
                    int pxMax = i;
                    System.Drawing.PointF pointf1 =
                        new System.Drawing.PointF(
                        (float)(RectAxis.X + (_LFpixelRadioVX * (i - _Int32Density))),
                        (float)(RectAxis.Y + ((_FmaxVY - FVYData[pxMin]) * _LFpixelRadioVY)));

                    System.Drawing.PointF pointf2 =
                        new System.Drawing.PointF(
                        (float)(RectAxis.X + (_LFpixelRadioVX * i)),
                        (float)(RectAxis.Y + ((_FmaxVY - FVYData[pxMax]) * _LFpixelRadioVY)));

                    pointf1.Y = pointf1.Y + _FDHeight;
                    pointf2.Y = pointf2.Y + _FDHeight;
                    pointfs.Add(pointf1);
                    if (i + _Int32Density >= _Int32SampleNumber)
                    {
                        pointfs.Add(pointf2);
                    }
                    System.Drawing.Pen LinePen = new System.Drawing.Pen(System.Drawing.Color.Black);
                    backBufferGraphics.DrawLine(LinePen, pointf1, pointf2);
                }

                FillWave(backBufferGraphics, RectAxis, pointfs, _EfillMode);

            }
        }
        /// <summary>
        /// Shades the runs of the curve above the centre line (Forwardfill), below it (Backfill), or
        /// both (TwoWayfill). Each run becomes its own polygon, closed along the centre line, and
        /// filled with Alternate mode.
        /// </summary>
        void FillWave(System.Drawing.Graphics backBufferGraphics, System.Drawing.Rectangle RectAxis, List<System.Drawing.PointF> pointFs, FillMode _EfillMode)
        {
            // Runs are stored as flat pairs of start and end point indices, so run n occupies
            // entries 2n and 2n + 1.
            List<int> SPieces = new List<int>();
            List<int> BPieces = new List<int>();
            if (_EfillMode != FillMode.Nofill)
            {
                // Start and end of the run being scanned; -1 means no run is open.
                int nstart = -1;
                int nend = -1;
                System.Drawing.SolidBrush S = new System.Drawing.SolidBrush(System.Drawing.Color.DeepSkyBlue);
                if (_EfillMode == FillMode.Forwardfill || _EfillMode == FillMode.TwoWayfill)
                {

                    for (int i = 0; i < pointFs.Count; i++)
                    {
                        // Screen Y smaller than the centre line means the point is above it;
                        // consecutive such points form one run.
                        if (pointFs[i].Y < RectAxis.Y + RectAxis.Height / 2f)
                        {
                            if (nstart == -1)
                            {
                                nstart = i;
                            }
                            // A run still open at the last point is closed there.
                            if (nstart != -1 && i == pointFs.Count - 1)
                            {
                                nend = i;
                                SPieces.Add(nstart);
                                SPieces.Add(nend);
                            }
                        }
                        else
                        {
                            if (nstart != -1)
                            {
                                // A point exactly on the centre line ends the run and is kept as
                                // its end; otherwise the run ends at the previous point, the last
                                // one above the line.
                                if (Math.Abs(pointFs[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001)
                                {
                                    nend = i;
                                }
                                else
                                {
                                    nend = i - 1;
                                }
                                SPieces.Add(nstart);
                                SPieces.Add(nend);
                                nstart = -1;
                                nend = -1;
                            }
                        }

                    }

                    List<System.Drawing.PointF> tempF = new List<System.Drawing.PointF>();


                    // Builds one polygon per run. The first and last samples are replaced by
                    // points where the curve crosses the centre line, so each shaded area closes
                    // along that line.
                    for (int i = 0; i < SPieces.Count / 2; i++)
                    {
                        for (int j = SPieces[i * 2]; j <= SPieces[i * 2 + 1]; j++)
                        {
                            System.Drawing.PointF temppoint = new System.Drawing.PointF();
                            if (j == SPieces[i * 2])
                            {
                                // A run that starts exactly on the centre line uses that point
                                // unchanged.
                                if (Math.Abs(pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001)
                                {
                                    temppoint.X = pointFs[j].X;
                                    temppoint.Y = pointFs[j].Y;
                                    tempF.Add(temppoint);
                                }
                                else
                                {
                                    if (j != 0)
                                    {
                                        // Interpolates where the segment from the previous point
                                        // crosses the centre line. Example: previous (10, 60),
                                        // this (11, 40), centre 50: k = -20 and x = 11 - (40 - 50)
                                        // / -20 = 10.5.
                                        float k = (float)(pointFs[j].Y - pointFs[j - 1].Y) / (pointFs[j].X - pointFs[j - 1].X);
                                        float val = (float)(pointFs[j].X - (pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k);
                                        tempF.Add(new System.Drawing.PointF(val, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        // A run starting at the very first point has no earlier
                                        // point, so its start is dropped straight onto the centre
                                        // line.
                                        tempF.Add(new System.Drawing.PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                }
                            }
                            else if (j == SPieces[i * 2 + 1])
                            {
                                // A run ending at the last point is closed by dropping straight
                                // down to the centre line.
                                if (j == pointFs.Count - 1)
                                {
                                    tempF.Add(new System.Drawing.PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                }
                                else if (Math.Abs(pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001)
                                {
                                    temppoint.X = pointFs[j].X;
                                    temppoint.Y = pointFs[j].Y;
                                    tempF.Add(temppoint);
                                }
                                else
                                {
                                    // The crossing at the end of a run is interpolated on the
                                    // segment to the next point, which lies on the other side of
                                    // the line.
                                    float k = (float)(pointFs[j].Y - pointFs[j + 1].Y) / (pointFs[j].X - pointFs[j + 1].X);
                                    float val = (float)(pointFs[j].X - (pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k);
                                    tempF.Add(new System.Drawing.PointF(val, RectAxis.Y + RectAxis.Height / 2f));//后边2边切线相交点
                                }
                            }
                            else
                            {
                                // Interior points above the plot area are clamped to its top edge
                                // so the shading stays inside the axis.
                                if (pointFs[j].Y < RectAxis.Y)
                                {
                                    temppoint.X = pointFs[j].X;
                                    temppoint.Y = RectAxis.Y;
                                    tempF.Add(temppoint);
                                }
                                else
                                {
                                    temppoint.X = pointFs[j].X;
                                    temppoint.Y = pointFs[j].Y;
                                    tempF.Add(temppoint);
                                }

                            }
                        }
                        // Alternate fill mode shades the polygon by the even-odd rule.
                        backBufferGraphics.FillPolygon(S, tempF.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                        tempF.Clear();
                    }

                }

                // Mirror of the forward pass for runs below the centre line, which have larger
                // screen Y.
                if (_EfillMode == FillMode.Backfill || _EfillMode == FillMode.TwoWayfill)
                {
                    nstart = -1;
                    nend = -1;
                    for (int i = 0; i < pointFs.Count; i++)
                    {
                        // Height / 2 here is integer division, so for an odd height this threshold
                        // is half a pixel above the Height / 2f line used for the crossing points.
                        if (pointFs[i].Y > RectAxis.Y + RectAxis.Height / 2)
                        {
                            if (nstart == -1)
                            {
                                nstart = i;
                            }
                            if (nstart != -1 && i == pointFs.Count - 1)
                            {
                                nend = i;
                                BPieces.Add(nstart);
                                BPieces.Add(nend);
                            }
                        }
                        else
                        {
                            if (nstart != -1)
                            {
                                if (Math.Abs(pointFs[i].Y - (RectAxis.Y + RectAxis.Height / 2)) < 0.000001)
                                {
                                    nend = i;
                                }
                                else
                                {
                                    nend = i - 1;
                                }
                                BPieces.Add(nstart);
                                BPieces.Add(nend);
                                nstart = -1;
                                nend = -1;
                            }
                        }
                    }


                    List<System.Drawing.PointF> tempF = new List<System.Drawing.PointF>();


                    for (int i = 0; i < BPieces.Count / 2; i++)
                    {
                        for (int j = BPieces[i * 2]; j <= BPieces[i * 2 + 1]; j++)
                        {
                            System.Drawing.PointF temppoint = new System.Drawing.PointF();
                            if (j == BPieces[i * 2])
                            {
                                if (Math.Abs(pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001)
                                {
                                    temppoint.X = pointFs[j].X;
                                    temppoint.Y = pointFs[j].Y;
                                    tempF.Add(temppoint);
                                }
                                else
                                {
                                    if (j != 0)
                                    {
                                        float k = (float)(pointFs[j].Y - pointFs[j - 1].Y) / (pointFs[j].X - pointFs[j - 1].X);
                                        float val = (float)(pointFs[j].X - (pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k);
                                        tempF.Add(new System.Drawing.PointF(val, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        // A run starting at the very first point has no earlier
                                        // point, so its start is dropped straight onto the centre
                                        // line.
                                        tempF.Add(new System.Drawing.PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));//起点切线与波形交点
                                    }

                                }
                            }
                            else if (j == BPieces[i * 2 + 1])
                            {
                                if (j == pointFs.Count - 1)
                                {
                                    tempF.Add(new System.Drawing.PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                }
                                else if (Math.Abs(pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001)
                                {
                                    temppoint.X = pointFs[j].X;
                                    temppoint.Y = pointFs[j].Y;
                                    tempF.Add(temppoint);
                                }
                                else
                                {
                                    // Interpolates where the curve crosses the centre line after
                                    // the run's last point, using the segment to the next point.
                                    float k = (float)(pointFs[j].Y - pointFs[j + 1].Y) / (pointFs[j].X - pointFs[j + 1].X);
                                    // A nearly flat segment would make the division blow up. The
                                    // crossing is then taken from the following segment, or
                                    // dropped vertically if the next point is the last one.
                                    // Because j + 1 is not last in that branch, j + 2 is a valid
                                    // index.
                                    if (Math.Abs(k) < 0.000001)
                                    {
                                        if (j + 1 == pointFs.Count - 1)
                                        {
                                            tempF.Add(new System.Drawing.PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                        else
                                        {
                                            k = (float)(pointFs[j + 1].Y - pointFs[j + 2].Y) / (pointFs[j + 1].X - pointFs[j + 2].X);
                                            float val = (float)(pointFs[j + 1].X - (pointFs[j + 1].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k);
                                            tempF.Add(new System.Drawing.PointF(val, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }
                                    else
                                    {
                                        float val = (float)(pointFs[j].X - (pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k);
                                        tempF.Add(new System.Drawing.PointF(val, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    //后边2边切线相交点
                                }
                            }
                            else
                            {
                                // Interior points below the plot area are clamped to its bottom
                                // edge so the shading stays inside the axis.
                                if (pointFs[j].Y > RectAxis.Y + RectAxis.Height)
                                {
                                    temppoint.X = pointFs[j].X;
                                    temppoint.Y = RectAxis.Y + RectAxis.Height;
                                    tempF.Add(temppoint);
                                }
                                else
                                {
                                    temppoint.X = pointFs[j].X;
                                    temppoint.Y = pointFs[j].Y;
                                    tempF.Add(temppoint);
                                }

                            }
                        }
                        // Fills this run's polygon and empties the buffer for the next run.
                        backBufferGraphics.FillPolygon(S, tempF.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                        tempF.Clear();
                    }
                }
            }
        }
    }
}
