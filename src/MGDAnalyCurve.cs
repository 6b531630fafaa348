/*
 * Renders one channel's analysis plot as a WPF element: spectrum, phase, numerical simulation,
 * reflection extraction, time-frequency or cumulative energy. It draws with System.Drawing into
 * the back buffer of a WriteableBitmap, and OnRender then paints that bitmap. A size change, or a
 * change to a dependency property registered with the SampleOption flag, queues RefreshStaff on
 * the dispatcher. RefreshStaff loads the channel's arrays from the shared App.MGDWaveParaMsg
 * through SetValue, records the actual size and calls DrawWave, which picks the plot type, lets
 * CalculateRadio store pixel scales and axis spans in shared fields, and then calls the matching
 * axis and curve routines that read those fields. Mouse moves inside the plot update the cursor
 * column and, for spectra, recompute the readouts; a left click pins a reference bin.
 * ExportAnalyseWave runs a similar pass into a bitmap it hands back, using a caller-supplied
 * MGDWavePara and margins.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Interop;
using Xceed.Wpf.AvalonDock;

using System.Drawing.Printing;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using Rectangle = System.Drawing.Rectangle;
using Pen = System.Drawing.Pen;
using Color = System.Drawing.Color;
using FontStyle = System.Drawing.FontStyle;
using Point = System.Windows.Point;

namespace OBROVIA
{
    public class MGDAnalyCurve : FrameworkElement
    {
        /// <summary>
        /// Pixels per sample on the X axis and pixels per data unit on the Y axis, both recomputed
        /// by CalculateRadio for the current plot type. A Y ratio of zero is how CalculateRadio
        /// signals that there is nothing worth drawing, because each curve routine requires a ratio
        /// above 1e-9.
        /// </summary>
        double _LFpixelRadioX = 1;
        double _LFpixelRadioY = 1;

        /// <summary>
        /// _FmaxY is the value mapped to the top of the plot: the largest absolute sample, or the
        /// top frequency for time-frequency. ClearValue resets it to 20. _FmaxX is the horizontal
        /// span; its unit depends on the plot type, and the scale routines rewrite it.
        /// </summary>
        float _FmaxY = 20F;
        float _FmaxX = 40F;

        /// <summary>
        /// Default channel count; both refresh paths overwrite it from the wave parameters before
        /// the curve index is checked against it.
        /// </summary>
        int _Int32WaveNumber = 3;
        /// <summary>
        /// The four margins carve the plot rectangle out of the control: X = left, Y = up, width =
        /// W - 3 - right - left, height = H - 3 - up - bottom. For an 800 x 400 control the
        /// defaults give a 652 x 332 rectangle at (115, 5).
        /// </summary>
        int _Int32LeftMargin = 115;
        int _Int32RightMargin = 30;
        int _Int32BottomMargin = 30;
        int _Int32UpMargin = 5;
        /// <summary>
        /// Length in pixels of a major tick; minor ticks are drawn two pixels shorter.
        /// </summary>
        int _Int32AxisScaleLength = 5;
        /// <summary>
        /// Height of the readout box that DrawWave lays out to the right of the plot rectangle.
        /// </summary>
        int _Int32DisplayMsgLength = 190;

        /// <summary>
        /// Sample count and sampling interval for the current channel. The code treats the interval
        /// as microseconds: spectrum limits divide 1 000 000 by it to get Hz, and the time axis
        /// starts in "us". An interval below 1e-7 makes CheckParaOK fail.
        /// </summary>
        int _Int32SampleNumber = 2048;
        float _FSampleInterval = 1F;
        int _Int32nEnd = 2048;
        /// <summary>
        /// Coalesces redraw requests from SampleOption properties. It is set when RefreshStaff is
        /// queued and cleared when RefreshStaff starts, so several property changes before the
        /// dispatcher runs produce one redraw. Size changes queue a refresh whether or not the flag
        /// is set.
        /// </summary>
        bool _bsampleStatusDirty;
        /// <summary>
        /// Fill style handed to FillWave and tested by the spectrum and reflection routines; it is
        /// reloaded from App.MGDWaveParaMsg on every refresh.
        /// </summary>
        FillMode _EfillMode = FillMode.Nofill;
        /// <summary>
        /// Spectrum refinement factor; only the first N / (2 × factor) spectrum points are plotted.
        /// With 2048 samples and the default of 8 that is 128 points.
        /// </summary>
        int _Int32Pinhua = 8;
        /// <summary>
        /// Size used for the bitmap and the plot rectangle. RefreshStaff copies it from
        /// ActualHeight/ActualWidth and ExportAnalyseWave from its arguments; the mouse handlers
        /// rebuild their hit rectangle from it.
        /// </summary>
        double _FactualHeight = 0.0;
        double _FactualWidth = 0.0;
        /// <summary>
        /// Selects the channel in every per-channel list read by SetValue and ExportAnalyseWave;
        /// its parity also picks the grey or white background in DrawWave.
        /// </summary>
        int _Int32curveIndex = 0;

        /// <summary>
        /// Number of vertical divisions on the spectrum and reflection-extraction Y axes; 4 gives
        /// five labels from the maximum down to zero.
        /// </summary>
        int iCellNum = 4;
        /// <summary>
        /// Unit label for the spectrum frequency axis, written by GetSpectrumUnit together with the
        /// divisor in fenmu.
        /// </summary>
        string _SpectrumUnit = "Hz";
        /// <summary>
        /// Extra offset below the top of the phase and numerical-simulation axes before the four
        /// label rows are spaced; it is subtracted from the available height.
        /// </summary>
        int _Int32AxisArowLength;
        /// <summary>
        /// Spectrum bin pinned by a left click, or -1 when none is pinned. CalSpectrumData measures
        /// the difference frequency from it, and DrawWave marks it with a red line.
        /// </summary>
        int m_nFixSubScript = -1;
        /// <summary>
        /// True until the first spectrum draw after InitSpectrum; that draw computes readouts for
        /// bin 0 instead of drawing a cursor.
        /// </summary>
        bool m_SpectrumisFirst = true;
        /// <summary>
        /// Shared Y data for the active plot. SetValue or ExportAnalyseWave points it at an array
        /// held by the wave parameters, or fills a new one for reflection extraction. ClearValue
        /// sets it to null, so CheckParaOK rejects drawing until data is loaded again.
        /// </summary>
        private float[] FAYData;  // 垂向坐标数据

        /// <summary>
        /// Filled only for reflection extraction, where each point carries its own X position; the
        /// other plot types space samples evenly.
        /// </summary>
        private float[] FAXData;  // 横向坐标数据

        int _Int32Start = 0;

        /// <summary>
        /// Cursor column in control pixels. It keeps the last mouse position inside the plot, or a
        /// value set from outside through DFMouseMoveX, and drives the cursor line and the spectrum
        /// readout.
        /// </summary>
        double _DFMouseMoveX = 0.0;

        /// <summary>
        /// The image OnRender paints; DrawWave replaces it with a fresh bitmap on each pass, so
        /// earlier drawings are not kept.
        /// </summary>
        WriteableBitmap _waveBitmap;

        /// <summary>
        /// Vertical offset added to every curve point. CalculateRadio sets it to Height / 2 -
        /// Height / 2 in integer math, which is 0, so curves sit exactly where the Y mapping puts
        /// them.
        /// </summary>
        float _FDHeight;

        /// <summary>
        /// Plot type used by ExportAnalyseWave; DrawWave, SetValue and the mouse handlers read
        /// App.MGDWaveParaMsg.EAnalyseWaveType instead.
        /// </summary>
        AnalyseWaveType _EanalyseWaveType = AnalyseWaveType.Spectrum;

        /// <summary>
        /// Time-axis unit label chosen by ComputeUnit ("us" or "ms") and drawn next to the
        /// horizontal axis in time mode.
        /// </summary>
        string Unit = "us";  //综合图的横坐标

        /// <summary>
        /// Divisor from ComputeUnit applied to _FmaxX so that time labels match Unit; 1 for
        /// microseconds, 1000 for milliseconds.
        /// </summary>
        int m_ndividedby = 1;
        /// <summary>
        /// Spectrum readouts filled by CalSpectrumData: frequency of the strongest bin, frequency
        /// and amplitude at the cursor, difference frequency from the pinned bin, and the length
        /// derived from it. DrawWave sends them to the analysis view after each spectrum draw.
        /// </summary>
        float m_fFmax;

        float m_fF;

        float m_fFA;

        float m_fFDFre;

        float m_fDLen;

        /// <summary>
        /// Spectrum axis limits. _SpectrumMaxY is the largest absolute value; _SpectrumMaxX is the
        /// top frequency in Hz until DrawSpectrumCoordinate divides it by fenmu.
        /// </summary>
        float _SpectrumMaxX;

        float _SpectrumMaxY;

        /// <summary>
        /// Set only by GetSpectrumUnit, to 1, 1000 or 1 000 000, to match _SpectrumUnit.
        /// </summary>
        float fenmu;  //频谱单位转换除数

        /// <summary>
        /// Per-channel sample positions and physical values, copied on each refresh. nStickHead is
        /// the sample placed at the "0" mark of the horizontal scale. nStickFree is the sample
        /// count of the free segment in length mode. nVFree and nVInside are the two speeds that
        /// turn sample counts into length. nStickEnd, fLenFree and fLenTotal are loaded alongside
        /// them.
        /// </summary>
        int nStickHead;
        int nStickFree;
        int nStickEnd;
        float fLenFree;
        float fLenTotal;
        int nVFree;
        int nVInside;

        /// <summary>
        /// Taken from App.MGDWaveParaMsg.PhaseRefineIndex. DrawPhaseWave plots only N divided by
        /// this many points, and the phase X ratio is divided by it as well.
        /// </summary>
        int m_nPhaseRefineIndex = 1;  //相干图细化倍数

        /// <summary>
        /// Time-frequency slices from App.MGDWaveParaMsg.TimefrequencyAnalyse; case 4 of
        /// CalculateRadio uses their count for the Y ratio and their peak for
        /// _Maxtimefrequencyanalsye.
        /// </summary>
        List<float[]> _timefrequencyanalyse = null;

        /// <summary>
        /// Ceiling of the largest absolute value across all slices, or 80 when no slices are
        /// loaded.
        /// </summary>
        int _Maxtimefrequencyanalsye = 0;

        int m_ClickTime;

        /// <summary>
        /// Chooses the horizontal scale drawn by DrawHScale: Length draws distances labelled "m"
        /// around nStickHead, and Time draws elapsed time. SetValue reads it per channel.
        /// </summary>
        LookMode _eLookMode;

        public LookMode ELookMode
        {
            get { return _eLookMode; }
            set { _eLookMode = value; }
        }

        public double DFMouseMoveX
        {
            get { return _DFMouseMoveX; }
            set { _DFMouseMoveX = value; }
        }
        public AnalyseWaveType EAnalyseWaveType
        {
            get { return _EanalyseWaveType; }
            set { _EanalyseWaveType = value; }
        }
        public int INT32CurveIndex
        {
            get { return _Int32curveIndex; }
            set { _Int32curveIndex = value; }
        }

        public int INT32WaveNumber
        {
            get { return _Int32WaveNumber; }
            set { _Int32WaveNumber = value; }
        }

        /// <summary>
        /// Registered with SampleMetadata carrying SampleOption, so setting it to true routes
        /// through OnPropertyChanged and queues RefreshStaff. RefreshStaff sets it back to false,
        /// and OnPropertyChanged ignores that change.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty =
            DependencyProperty.Register("IsReDraw",
            typeof(bool),
            typeof(MGDAnalyCurve),
            new SampleMetadata(false, SampleMetadataOptions.SampleOption
            ));

        public bool IsReDraw
        {
            get { return (bool)GetValue(IsReDrawProperty); }
            set { SetValue(IsReDrawProperty, value); }
        }

        /// <summary>
        /// Also flagged SampleOption, so any change of view queues a refresh through
        /// OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty CurrentDisplayViewProperty =
            DependencyProperty.Register("CurrentDisplayView",
            typeof(DisplayView),
            typeof(MGDAnalyCurve),
            new SampleMetadata(DisplayView.Main, SampleMetadataOptions.SampleOption
            ));

        public DisplayView CurrentDisplayView
        {
            get { return (DisplayView)GetValue(CurrentDisplayViewProperty); }
            set { SetValue(CurrentDisplayViewProperty, value); }
        }

        /// <summary>
        /// Points the default style lookup at this type, so a theme style keyed on MGDAnalyCurve
        /// applies to it.
        /// </summary>
        static MGDAnalyCurve()
        { 
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MGDAnalyCurve),
                new FrameworkPropertyMetadata(typeof(MGDAnalyCurve)));
        }

        /// <summary>
        /// 导出分析图像
        /// </summary>
        public void ExportAnalyseWave(ref WriteableBitmap waveBitmap,AnalyseWaveType analyseWaveType,
            double width,double height,int Int32LeftMargin,int Int32RightMargin,int Int32BottomMargin,int Int32UpMargin,MGDWavePara mGDWavePara)
        {
            // Copies the export plot type, size and margins into the instance fields because the
            // shared draw routines read them. The margins stay changed after the call, since
            // RefreshStaff reloads size and data but not margins.
            _EanalyseWaveType = analyseWaveType;
            _FactualWidth = width;
            _FactualHeight = height;
            _Int32LeftMargin = Int32LeftMargin;
            _Int32RightMargin = Int32RightMargin;
            _Int32UpMargin = Int32UpMargin;
            _Int32BottomMargin = Int32BottomMargin;

            // Drops the previous channel's data and resets _FmaxY to 20 before loading from
            // mGDWavePara.
            ClearValue();
            _EfillMode = App.MGDWaveParaMsg.EFillMode;
            // The curve index comes from the parameters' current selection and replaces whatever
            // INT32CurveIndex held before.
            _Int32curveIndex = mGDWavePara.Int32CurrentSelectWave;

            _Int32SampleNumber = mGDWavePara.WaveDataNumber;
            INT32WaveNumber = mGDWavePara.WaveChnNumber;
            _FSampleInterval = mGDWavePara.CProjectMessagePara.FSampleInterval;
            // Per-channel values are read only when the parameters report at least one channel and
            // the selected index passes this check. Otherwise FAYData stays null and the curve
            // routines skip drawing.
            if (INT32WaveNumber > 0 && _Int32curveIndex <= INT32WaveNumber)
            {
                nStickEnd = mGDWavePara.LInt32GanTail[INT32CurveIndex];
                nStickFree = mGDWavePara.LInt32GanFree[INT32CurveIndex];
                nStickHead = mGDWavePara.LInt32GanTou[INT32CurveIndex];
                fLenFree = mGDWavePara.LCWaveMessage[INT32CurveIndex].m_FExposedLength;
                fLenTotal = mGDWavePara.LCWaveMessage[INT32CurveIndex].m_FPresetLength;
                nVFree = mGDWavePara.LCWaveMessage[INT32CurveIndex].m_I32GanTiWaveSpeed;
                nVInside = mGDWavePara.LCWaveMessage[INT32CurveIndex].m_I32GanXiWaveSpeed;

                // Unlike SetValue, this path asks mGDWavePara to run the calculation first for
                // numerical simulation, phase, reflection extraction and spectrum, then takes this
                // channel's result. Those exports therefore do not depend on an earlier on-screen
                // refresh.
                switch (_EanalyseWaveType)
                {
                    case AnalyseWaveType.EnergyMap:
                        break;
                    case AnalyseWaveType.TimeFrequencyAnalysis:
                        break;
                    case AnalyseWaveType.NumericalSimulation:
                        mGDWavePara.CalNumericalSimulation();
                        FAYData = mGDWavePara.LFNumericalSimulation[_Int32curveIndex].AliData;
                        break;
                    case AnalyseWaveType.Phase:
                        mGDWavePara.CalPhaseData();
                        FAYData = mGDWavePara.LFPhaseData[_Int32curveIndex];
                        m_nPhaseRefineIndex = App.MGDWaveParaMsg.PhaseRefineIndex;
                        break;
                    case AnalyseWaveType.ReflectionExtraction:
                        mGDWavePara.CalReflectionExtraction();
                        // Copies the extracted points into new float arrays sized to the sample
                        // count, which requires PtX and PtY to hold at least that many values.
                        FAYData = new float[_Int32SampleNumber];
                        FAXData = new float[_Int32SampleNumber];
                        for (int i = 0; i < _Int32SampleNumber; i++)
                        {
                            FAYData[i] = (float)mGDWavePara.LCReflectExtraction[_Int32curveIndex].PtY[i];
                            FAXData[i] = (float)mGDWavePara.LCReflectExtraction[_Int32curveIndex].PtX[i];
                        }
                        break;
                    case AnalyseWaveType.Spectrum:
                        mGDWavePara.CalSpectrumData();
                        FAYData = mGDWavePara.LFSpectrumData[_Int32curveIndex];
                        // Sets how many spectrum bins are plotted and the top frequency
                        // CalculateRadio derives.
                        _Int32Pinhua = App.MGDSystemSetData.Int32RefinementIndex;
                        break;
                    default:
                        break;
                }
            
            }
            // Draws only when the size gives at least 2 pixels of height and 4 of width; otherwise
            // the caller's bitmap is left untouched.
            if (((int)_FactualHeight - 1 >= 1) && ((int)_FactualWidth - 1 >= 3))//根据图像控件的宽度和高度char画图纸
            {
                // The new bitmap goes back to the caller through the ref parameter; if
                // CreateWriteableBitmap returns null, the caller receives null.
                waveBitmap = null;
                waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_FactualWidth, (int)_FactualHeight, 96, 96);
                if (waveBitmap == null)
                {
                    return;
                }
                int Width = (int)_FactualWidth;
                int Height = (int)_FactualHeight;
                Pen SolidBlackPen = new Pen(System.Drawing.Color.Black, 2);
                SolidBrush solidBlackBrush = new SolidBrush(System.Drawing.Color.Black);
                waveBitmap.Lock();
                // The GDI+ bitmap is built over the WriteableBitmap's back buffer, so every draw
                // call writes directly into its pixels while it is locked. The 24-bit format and
                // stride must match the layout CreateWriteableBitmap produced.
                using (System.Drawing.Bitmap TmpCloneBitmap = new System.Drawing.Bitmap(Width, Height, waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, waveBitmap.BackBuffer))
                {
                    using (Graphics backBufferGraphics = Graphics.FromImage(TmpCloneBitmap))
                    {
                        backBufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
                        Pen myPen = new Pen(System.Drawing.Color.Black);
                        myPen.Width = 0.5f;
                        // Built from the margin arguments with the same formula as the on-screen
                        // rectangle, so an export and a redraw with the same margins place the
                        // plot identically.
                        Rectangle RectAxis = new Rectangle(Int32LeftMargin, Int32UpMargin, Width - 3 - Int32RightMargin - Int32LeftMargin, Height - 3 - Int32UpMargin - Int32BottomMargin);

                        // Unlike DrawWave, the export draws no frame, background, cursor line or
                        // spectrum readout. Time-frequency plots also get no axes and no
                        // CalculateRadio pass.
                        switch (_EanalyseWaveType)
                        {
                            case AnalyseWaveType.EnergyMap:
                                DrawEnergyMap();
                                break;
                            case AnalyseWaveType.TimeFrequencyAnalysis:
                                DrawTimeFrequencyAnalysis(backBufferGraphics,myPen,RectAxis);
                                break;
                            case AnalyseWaveType.NumericalSimulation:
                                CalculateRadio(RectAxis, 3);
                                DrawNumericalSimulationCoordinateAxis(backBufferGraphics, myPen, RectAxis);
                                DrawNumericalSimulationWave(backBufferGraphics, myPen, RectAxis);
                                break;
                            case AnalyseWaveType.Phase:
                                CalculateRadio(RectAxis, 2);
                                DrawPhaseCoordinateAxis(backBufferGraphics, myPen, RectAxis);
                                DrawPhaseWave(backBufferGraphics, myPen, RectAxis);
                                break;
                            case AnalyseWaveType.ReflectionExtraction:
                                CalculateRadio(RectAxis, 1);
                                DrawReflectionExtractionCoordinateAxis(backBufferGraphics, myPen, RectAxis);
                                DrawReflectionExtractionWave(backBufferGraphics, myPen, RectAxis);
                                break;
                            case AnalyseWaveType.Spectrum:
                                CalculateRadio(RectAxis, 0);
                                DrawSpectrumCoordinate(backBufferGraphics, myPen, RectAxis);
                                DrawSpectrumWave(backBufferGraphics, myPen, RectAxis);
                                break;
                            default:
                                break;
                        }

                        backBufferGraphics.Flush();
                        backBufferGraphics.Dispose();
                    }
                }
                // Marks the whole image as changed before Unlock, so WPF picks up the pixels
                // written through GDI+.
                waveBitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
                waveBitmap.Unlock();
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // Only the spectrum plot keeps state between draws (the pinned bin and the first-draw
            // flag), so it is the only case with anything to reset.
            switch (App.MGDWaveParaMsg.EAnalyseWaveType)
            {
                case AnalyseWaveType.EnergyMap:
                    break;
                case AnalyseWaveType.TimeFrequencyAnalysis:
                    break;
                case AnalyseWaveType.NumericalSimulation:
                    break;
                case AnalyseWaveType.Phase:
                    break;
                case AnalyseWaveType.ReflectionExtraction:
                    break;
                case AnalyseWaveType.Spectrum:
                    InitSpectrum();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 初始化频谱图
        /// </summary>
        private void InitSpectrum()
        {
            // The next spectrum draw computes readouts at bin 0 and shows no pinned marker until
            // the user clicks again.
            m_nFixSubScript = -1;
            m_SpectrumisFirst = true;
            
        }

        /// <summary>
        /// Turns property changes into one deferred redraw. Size changes, and changes to properties
        /// whose metadata carries SampleOption, post RefreshStaff to the dispatcher instead of
        /// drawing inline.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.NewValue == e.OldValue)
                return;
            string Prop = e.Property.Name;
            // A size change marks the state dirty and queues RefreshStaff unconditionally, so a
            // resize is redrawn even while another refresh is pending.
            if (string.Compare(Prop, "ActualHeight") == 0
                || string.Compare(Prop, "ActualWidth") == 0)
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(
                    new SampleOptionChangedDelegate(RefreshStaff));
                return;
            }

            // Clearing IsReDraw, as RefreshStaff does at its end, must not trigger another
            // refresh; only setting it to true does.
            if (string.Compare(Prop, "IsReDraw") == 0 && !(this.IsReDraw))
                return;

            // Only properties registered with SampleMetadata and the SampleOption flag schedule
            // work, and only when no refresh is already pending.
            SampleMetadata Metadata = e.Property.GetMetadata(
                typeof(MGDAnalyCurve)) as SampleMetadata;

            if (Metadata != null
                && Metadata.Options.HasFlag(SampleMetadataOptions.SampleOption)
                && !_bsampleStatusDirty)
            {
                _bsampleStatusDirty = true;
                this.Dispatcher.BeginInvoke(
                    new SampleOptionChangedDelegate(RefreshStaff));
            }
        }


        /// <summary>
        /// Hit-tests the pointer against the plot rectangle built from the stored size and margins.
        /// For a spectrum the column becomes a bin, (x - left) / X ratio: x = 215 with left 115 and
        /// a ratio of 652 / 128 ≈ 5.09 gives bin 19. Other plot types pass the column to the
        /// analysis view's MGDCurveAnalyse and ask it to redraw.
        /// </summary>
        protected override void OnPreviewMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_FactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_FactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point p = e.GetPosition(this);
            var mainwindow = Application.Current.MainWindow as MainWindow;
            if (RectAxis.Contains(p))
            {
                _DFMouseMoveX = p.X;
                if (App.MGDWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Spectrum)
                {
                    int index = (int)((_DFMouseMoveX - RectAxis.X) / _LFpixelRadioX);
                    CalSpectrumData(index);
                }
                else
                {
                    // The column is forwarded in this control's pixel space; the other view
                    // computes its own location from the same rectangle through CalLocation.
                    mainwindow.myMainView.curveStaff.AnalyseDisplayView.MGDCurveAnalyse.DFMouseMoveX = _DFMouseMoveX;
                    mainwindow.myMainView.curveStaff.AnalyseDisplayView.MGDCurveAnalyse.CalLocation(RectAxis);
                    mainwindow.myMainView.curveStaff.AnalyseDisplayView.MGDCurveAnalyse.IsReDraw = true;
                }
            }
            // Requested on every move, inside or outside the plot, so the cursor line follows the
            // pointer; _bsampleStatusDirty coalesces the resulting refreshes.
            IsReDraw = true;
        }
        /// <summary>
        /// Pins a spectrum bin: the clicked column becomes m_nFixSubScript, and later readouts
        /// measure the difference frequency from it. Clicks outside the plot, and clicks on other
        /// plot types, are ignored.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            Rect RectAxis = new Rect(_Int32LeftMargin, _Int32UpMargin, (int)_FactualWidth - 3 - _Int32RightMargin - _Int32LeftMargin, (int)_FactualHeight - 3 - _Int32UpMargin - _Int32BottomMargin);
            Point p = e.GetPosition(this);
            if (RectAxis.Contains(p) && App.MGDWaveParaMsg.EAnalyseWaveType == AnalyseWaveType.Spectrum)
            {
                _DFMouseMoveX = p.X;   
                int index = (int)((_DFMouseMoveX - RectAxis.X) / _LFpixelRadioX);
                m_nFixSubScript = index;
                CalSpectrumData(index);
            }
        }
        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
          
        }
        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);
        }
        /// <summary>
        /// Paints the last bitmap stretched to the recorded size; before the first refresh nothing
        /// is drawn.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (_waveBitmap != null)
                drawingContext.DrawImage(_waveBitmap,
                    new Rect(0, 0, _FactualWidth, _FactualHeight));
        }
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

        }
        //刷新波形
        private void RefreshStaff()
        {
            // Clearing the flag first lets property changes made during the redraw queue another
            // refresh.
            _bsampleStatusDirty = false;
            // Data must be loaded before DrawWave runs, because CalculateRadio and the curve
            // routines work from FAYData and the fields SetValue fills.
            SetValue();
            _FactualHeight = this.ActualHeight;
            _FactualWidth = this.ActualWidth;
            // DrawWave only fills the bitmap; InvalidateVisual is needed so OnRender paints the
            // new image.
            DrawWave();
            this.InvalidateVisual();
            // Resetting IsReDraw lets the next assignment of true register as a change.
            IsReDraw = false;
        }

        /// <summary>
        /// Leaves FAXData and the scale fields as they are; only the Y data and its maximum are
        /// reset.
        /// </summary>
        private void ClearValue()
        {
            FAYData = null;
            _FmaxY = 20;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        private void SetValue()
        {
            // Reads from the shared App.MGDWaveParaMsg and, unlike ExportAnalyseWave, runs no
            // calculation, so the chosen analysis must already have been computed there.
            ClearValue();
            _EfillMode = App.MGDWaveParaMsg.EFillMode;
            _Int32SampleNumber = App.MGDWaveParaMsg.WaveDataNumber;
            INT32WaveNumber = App.MGDWaveParaMsg.WaveChnNumber;
            _FSampleInterval = App.MGDWaveParaMsg.CProjectMessagePara.FSampleInterval;
            if (INT32WaveNumber > 0 && _Int32curveIndex <= INT32WaveNumber)
            {
                nStickEnd = App.MGDWaveParaMsg.LInt32GanTail[INT32CurveIndex];
                nStickFree = App.MGDWaveParaMsg.LInt32GanFree[INT32CurveIndex];
                nStickHead = App.MGDWaveParaMsg.LInt32GanTou[INT32CurveIndex];
                fLenFree = App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_FExposedLength;
                fLenTotal = App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_FPresetLength;
                nVFree = App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_I32GanTiWaveSpeed;
                nVInside = App.MGDWaveParaMsg.LCWaveMessage[INT32CurveIndex].m_I32GanXiWaveSpeed;
                switch (App.MGDWaveParaMsg.EAnalyseWaveType)
                {
                    case AnalyseWaveType.EnergyMap:
                        // Energy map and time-frequency plots take the channel's raw drawn samples
                        // rather than an analysis result.
                        FAYData = App.MGDWaveParaMsg.LFMGDDrawData[_Int32curveIndex];
                        break;
                    case AnalyseWaveType.TimeFrequencyAnalysis:
                        FAYData = App.MGDWaveParaMsg.LFMGDDrawData[_Int32curveIndex];
                        // The slice list is shared across channels, not indexed by the curve
                        // index.
                        _timefrequencyanalyse = App.MGDWaveParaMsg.TimefrequencyAnalyse;
                        break;
                    case AnalyseWaveType.NumericalSimulation:
                        FAYData = App.MGDWaveParaMsg.LFNumericalSimulation[_Int32curveIndex].AliData;
                        break;
                    case AnalyseWaveType.Phase:
                        FAYData = App.MGDWaveParaMsg.LFPhaseData[_Int32curveIndex];
                        m_nPhaseRefineIndex = App.MGDWaveParaMsg.PhaseRefineIndex;
                        break;
                    case AnalyseWaveType.ReflectionExtraction:
                        FAYData = new float[_Int32SampleNumber];
                        FAXData = new float[_Int32SampleNumber];
                        for (int i = 0; i < _Int32SampleNumber; i++)
                        {
                            FAYData[i] = (float)App.MGDWaveParaMsg.LCReflectExtraction[_Int32curveIndex].PtY[i];
                            FAXData[i] = (float)App.MGDWaveParaMsg.LCReflectExtraction[_Int32curveIndex].PtX[i];
                        }
                        break;
                    case AnalyseWaveType.Spectrum:
                        FAYData = App.MGDWaveParaMsg.LFSpectrumData[_Int32curveIndex];
                        // Sets how many spectrum bins are plotted and the top frequency
                        // CalculateRadio derives.
                        _Int32Pinhua = App.MGDSystemSetData.Int32RefinementIndex;
                        break;
                    default:
                        break;
                }
            }

            // Read even when the guard above failed, so the curve index must also be valid for
            // ELookMode.
            _eLookMode = App.MGDWaveParaMsg.ELookMode[_Int32curveIndex];
        }


        /// <summary>
        /// 计算缩放倍数
        /// </summary>
        private void CalculateRadio(Rectangle RectAxis,int type)
        {
            // Derives scales for one plot type: 0 spectrum, 1 reflection extraction, 2 phase, 3
            // numerical simulation, 4 time-frequency. Cases 0 to 3 share a pattern: _FmaxY is the
            // largest absolute value, the Y ratio maps it to the top, and the X ratio spreads the
            // plotted points across the rectangle.
            switch (type)
            {
                case 0:
                    // With unusable data the maximum is forced below the threshold, so the branch
                    // below disables drawing; a float.MaxValue result from GetAbsMaxValue is
                    // treated the same way.
                    if (CheckParaOK())
                    {
                        _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                        if (_FmaxY == float.MaxValue)
                        {
                            _FmaxY = 0;
                        }
                    }
                    else
                    {
                        _FmaxY = 0.000000001F;
                    }
                    // A zero or tiny maximum keeps 20 as a placeholder axis value and sets the Y
                    // ratio to 0, which every curve routine treats as "do not draw".
                    if (_FmaxY <= 0.000000001)
                    {
                        _FmaxY = 20;
                        _LFpixelRadioY = 0;
                    }
                    else
                    {
                        // Full height per maximum: y = top + (max - v) × ratio, so v = max lands
                        // on the top edge and v = 0 on the bottom.
                        _LFpixelRadioY = RectAxis.Height * 1.0 / _FmaxY;
                        _FDHeight = RectAxis.Height / 2 - RectAxis.Height / 2;
                    }

                    if (_Int32SampleNumber != 0 && _FSampleInterval > 0.000000001)
                    {
                        // Span in milliseconds: 2048 samples at 1 µs give 2.048.
                        _FmaxX = _Int32SampleNumber * _FSampleInterval / 1000F;//单位ms
                    }
                    else
                    {
                        _FmaxX = 40;
                    }
                    if (_Int32SampleNumber != 0)
                    {
                        // Pixels per plotted bin: width / (N / (2 × factor)). For width 652, 2048
                        // samples and factor 8 that is 652 / 128 ≈ 5.09, the ratio the mouse
                        // handlers divide by.
                        _LFpixelRadioX = (RectAxis.Width * 1.0) / (_Int32SampleNumber * 1.0F / (2 * _Int32Pinhua));
                    }
                    else if (_Int32SampleNumber == 0)
                    {
                        _LFpixelRadioX = 1;
                    }

                    //频谱公式
                    _SpectrumMaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                    // Top frequency of the plotted range in Hz: 1 000 000 / 1 µs / 16 = 62 500 for
                    // the defaults. GetSpectrumUnit then picks kHz with a divisor of 1000.
                    _SpectrumMaxX = 1000 * 1000 / _FSampleInterval / (2 * _Int32Pinhua);//Hz
                    _SpectrumUnit = GetSpectrumUnit();
                    break;
                // Reflection extraction uses full-height Y scaling from zero to the maximum, a
                // span in microseconds and one X pixel ratio per sample.
                case 1:
                    ////反射提取
                    if (CheckParaOK())
                    {
                        _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                        if (_FmaxY == float.MaxValue)
                        {
                            _FmaxY = 0;
                        }
                    }
                    else
                    {
                        _FmaxY = 0.000000001F;
                    }
                    if (_FmaxY <= 0.000000001)
                    {
                        _FmaxY = 20;
                        _LFpixelRadioY = 0;
                    }
                    else
                    {
                        _LFpixelRadioY = RectAxis.Height * 1.0 / _FmaxY;
                        _FDHeight = RectAxis.Height / 2 - RectAxis.Height / 2;
                    }


                    if (_Int32SampleNumber != 0 && _FSampleInterval > 0.000000001)
                    {
                        _FmaxX = _Int32SampleNumber * 1F  * (_FSampleInterval);//微秒
                    }
                    else
                    {
                        _FmaxX = 40;
                    }

                    if (_Int32SampleNumber != 0)
                    {
                       // Pixels per sample; the curve routine multiplies it by FAXData rather than
                       // by the sample index.
                       _LFpixelRadioX = (RectAxis.Width * 1.0) / (_Int32SampleNumber * 1.0F);

                    }
                    else if (_Int32SampleNumber == 0)
                    {
                        _LFpixelRadioX = 1;
                    }
                    break;
                // Phase uses half the height per maximum so that both signs fit: y = top + (max -
                // v) × height / (2 × max). That puts v = 0 on the middle line and ±max on the
                // edges.
                case 2:
                    //相位
                    if (CheckParaOK())
                    {
                        _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                        if (_FmaxY == float.MaxValue)
                        {
                            _FmaxY = 0;
                        }
                    }
                    else
                    {
                        _FmaxY = 0.000000001F;
                    }
                    if (_FmaxY <= 0.000000001)
                    {
                        _FmaxY = 20;
                        _LFpixelRadioY = 0;
                    }
                    else
                    {
                        _LFpixelRadioY = RectAxis.Height * 1.0 / _FmaxY/2;
                        _FDHeight = RectAxis.Height / 2 - RectAxis.Height / 2;
                    }

                    if (_Int32SampleNumber != 0 && _FSampleInterval > 0.000000001)
                    {
                        _FmaxX = _Int32SampleNumber * 1F  * (_FSampleInterval);//微秒
                    }
                    else
                    {
                        _FmaxX = 40;
                    }
                    if (_Int32SampleNumber != 0)
                    {
                        // The per-sample ratio is further divided by the refinement index; with
                        // 2048 samples, width 652 and index 1 it is about 0.318.
                        _LFpixelRadioX = (RectAxis.Width * 1.0) / (_Int32SampleNumber * 1F) / (m_nPhaseRefineIndex);

                    }
                    else if (_Int32SampleNumber == 0)
                    {
                        _LFpixelRadioX = 1;
                    }
                    break;
                // Numerical simulation uses the same centred half-height scale as phase and one X
                // step per sample.
                case 3:
                    //综合
                    if (CheckParaOK())
                    {
                        _FmaxY = myAlgorithm.GetAbsMaxValue(FAYData, _Int32SampleNumber);
                        if (_FmaxY == float.MaxValue)
                        {
                            _FmaxY = 0;
                        }
                    }
                    else
                    {
                        _FmaxY = 0.000000001F;
                    }

                    if (_FmaxY <= 0.000000001)
                    {
                        _FmaxY = 20;
                        _LFpixelRadioY = 0;
                    }
                    else
                    {
                        _LFpixelRadioY = RectAxis.Height * 1.0 / _FmaxY / 2;
                        _FDHeight = RectAxis.Height / 2 - RectAxis.Height / 2;
                    }

                    if (_Int32SampleNumber != 0 && _FSampleInterval > 0.000000001)
                    {
                        _FmaxX = _Int32SampleNumber * 1F * (_FSampleInterval);//微秒
                    }
                    else
                    {
                        _FmaxX = 40;
                    }

                    if (_Int32SampleNumber != 0)
                    {
                       _LFpixelRadioX = (RectAxis.Width * 1.0) / (_Int32SampleNumber * 1.0F);
                    }
                    else if (_Int32SampleNumber == 0)
                    {
                        _LFpixelRadioX = 1;
                    }

                    break;
                case 4:
                    // Time-frequency finds the ceiling of the largest absolute value across all
                    // slices, so peaks of 3.2 and 7.01 give 8; without slices it falls back to 80.
                    if (_timefrequencyanalyse != null)
                    {
                        _Maxtimefrequencyanalsye = 0;
                        for (int i = 0; i < _timefrequencyanalyse.Count; i++)
                        {
                            float tem = myAlgorithm.GetAbsMaxValue(_timefrequencyanalyse[i], _timefrequencyanalyse[i].Length);
                            if ((int)Math.Ceiling(tem) > _Maxtimefrequencyanalsye)
                            {
                                _Maxtimefrequencyanalsye = (int)Math.Ceiling(tem);
                            }
                        }
                    }
                    else
                    {
                        _Maxtimefrequencyanalsye = 80;
                    }

                    // One pixel row for each time-frequency slice, set only when the slices are
                    // available.
                    if (_timefrequencyanalyse != null)
                        _LFpixelRadioY = (RectAxis.Height * 1.0) / _timefrequencyanalyse.Count;
                    // One column step per sample across the width.
                    _LFpixelRadioX = (RectAxis.Width * 1.0) / _Int32SampleNumber;
                    // Top of the frequency axis in Hz, computed directly from the system
                    // refinement index and capped at 25 000. With 1 µs and an index of 8, the 62
                    // 500 result is cut to 25 000.
                    _FmaxY = 1000 * 1000 / _FSampleInterval / (2 * App.MGDSystemSetData.Int32RefinementIndex);
                    if (_FmaxY > 25 * 1000)  //根据测试效果，面增加放大倍数，抽点数由4变大到2，所以纵坐标最大值缩放
                    {
                        _FmaxY = 25 * 1000;  //大约最高频率
                    }
                    // Span in microseconds; DrawTimeFrequencyAnalysisCoordinate_X divides it by
                    // the ComputeUnit divisor.
                    _FmaxX = _FSampleInterval * _Int32SampleNumber;
                    break;
                default:
                    break;
            }


        }
        /// <summary>
        /// 检查参数
        /// </summary>
        private bool CheckParaOK()
        {

            // Cases 0 to 3 of CalculateRadio and the sampled-curve routines gate on this: they
            // need loaded Y data, at least one sample and a positive interval.
            if (FAYData == null || _Int32SampleNumber < 1 || _FSampleInterval < 0.0000001F)
                return false;

            return true;
        }
        /// <summary>
        /// 画波形
        /// </summary>
        private void DrawWave()
        {
            // Rebuilds the on-screen image from scratch: a new bitmap, the frame, the background,
            // then the plot chosen by App.MGDWaveParaMsg.EAnalyseWaveType. It uses the same size
            // threshold as the export.
            if (((int)_FactualHeight - 1) >= 1 && ((int)_FactualWidth - 1) >= 3)//根据图像控件的宽度和高度char画图纸
            {
                _waveBitmap = null;
                _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_FactualWidth, (int)_FactualHeight, 96, 96);
                var mainwindow = System.Windows.Application.Current.MainWindow;
                if (_waveBitmap == null)
                {
                    return;
                }
                int Width = (int)_FactualWidth;
                int Height = (int)_FactualHeight;
                Pen SolidBlackPen = new Pen(System.Drawing.Color.Black, 2);
                SolidBrush solidBlackBrush = new SolidBrush(System.Drawing.Color.Black);
                // Same back-buffer drawing as the export; the bitmap stays locked until the dirty
                // rectangle is added below.
                _waveBitmap.Lock();
                using (System.Drawing.Bitmap TmpCloneBitmap = new System.Drawing.Bitmap(Width, Height, _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
                {
                    using (Graphics backBufferGraphics = Graphics.FromImage(TmpCloneBitmap))
                    {
                        backBufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
                        Pen myPen = new Pen(System.Drawing.Color.Black);
                        myPen.Width = 0.5f;
                        // One pixel in from the edge and three pixels smaller than the control,
                        // matching the 3 pixels subtracted from the plot rectangle.
                        Rectangle ClientRectangle = new Rectangle(1, 1, Width - 3, Height - 3);
                        // Time-frequency plots get no outer frame.
                        if (App.MGDWaveParaMsg.EAnalyseWaveType!=AnalyseWaveType.TimeFrequencyAnalysis)
                        backBufferGraphics.DrawRectangle(myPen, ClientRectangle);//draw out frame
                        Rectangle RectAxis = new Rectangle(_Int32LeftMargin, _Int32UpMargin, Width - 3 - _Int32RightMargin - _Int32LeftMargin, Height - 3 - _Int32UpMargin - _Int32BottomMargin);
                        Rectangle RectDisplayMsg = new System.Drawing.Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y, _Int32RightMargin, _Int32DisplayMsgLength);
                        // Even channel indices get a light grey background and odd ones white; the
                        // fill is drawn after the frame, over the same rectangle.
                        if (_Int32curveIndex%2==0)
                        {
                            SolidBrush solidBlackBrush2 = new SolidBrush(Color.FromArgb(222, 222, 222));
                            backBufferGraphics.FillRectangle(solidBlackBrush2, ClientRectangle);
                        }
                        else
                        {
                            SolidBrush solidBlackBrush1 = new SolidBrush(Color.FromArgb(255, 255, 255));
                            backBufferGraphics.FillRectangle(solidBlackBrush1, ClientRectangle);
                        }
                        switch (App.MGDWaveParaMsg.EAnalyseWaveType)
                        {
                            case AnalyseWaveType.EnergyMap:
                                DrawEnergyMap();
                                break;
                            case AnalyseWaveType.TimeFrequencyAnalysis:
                                // Moves the plot down 15 pixels and shortens it by 10 to leave
                                // room for the multiplier label drawn above the Y axis.
                                RectAxis.Y = RectAxis.Y + 15;
                                RectAxis.Height = RectAxis.Height - 10;
                                // CalculateRadio runs after the rectangle shrinks, so the
                                // time-frequency scales match the reduced area.
                                CalculateRadio(RectAxis, 4);
                                DrawTimeFrequencyAnalysisCoordinateAxis(backBufferGraphics, myPen, RectAxis);
                                DrawTimeFrequencyAnalysis(backBufferGraphics, myPen, RectAxis);
                                break;
                            case AnalyseWaveType.NumericalSimulation:
                                CalculateRadio(RectAxis, 3);
                                DrawNumericalSimulationCoordinateAxis(backBufferGraphics, myPen, RectAxis);
                                DrawNumericalSimulationWave(backBufferGraphics, myPen, RectAxis);
                                // The test point sits one pixel below the top, so only the cursor
                                // column decides whether the vertical cursor line is drawn.
                                if (RectAxis.Contains((int)_DFMouseMoveX, RectAxis.Y + 1))
                                {
                                    backBufferGraphics.DrawLine(myPen, new PointF((float)_DFMouseMoveX, RectAxis.Y), new PointF((float)_DFMouseMoveX, RectAxis.Y + RectAxis.Height));
                                }
                                break;
                            case AnalyseWaveType.Phase:
                                CalculateRadio(RectAxis, 2);
                                DrawPhaseCoordinateAxis(backBufferGraphics, myPen, RectAxis);
                                DrawPhaseWave(backBufferGraphics, myPen, RectAxis);
                                if (RectAxis.Contains((int)_DFMouseMoveX, RectAxis.Y + 1))
                                {
                                    backBufferGraphics.DrawLine(myPen, new PointF((float)_DFMouseMoveX, RectAxis.Y), new PointF((float)_DFMouseMoveX, RectAxis.Y + RectAxis.Height));
                                }
                                break;
                            case AnalyseWaveType.ReflectionExtraction:
                                CalculateRadio(RectAxis, 1);
                                DrawReflectionExtractionCoordinateAxis(backBufferGraphics, myPen, RectAxis);
                                DrawReflectionExtractionWave(backBufferGraphics, myPen, RectAxis);
                                if (RectAxis.Contains((int)_DFMouseMoveX, RectAxis.Y + 1))
                                {
                                    backBufferGraphics.DrawLine(myPen, new PointF((float)_DFMouseMoveX, RectAxis.Y), new PointF((float)_DFMouseMoveX, RectAxis.Y + RectAxis.Height));
                                }
                                break;
                            case AnalyseWaveType.Spectrum:
                                CalculateRadio(RectAxis, 0);
                                DrawSpectrumCoordinate(backBufferGraphics, myPen, RectAxis);
                                DrawSpectrumWave(backBufferGraphics, myPen, RectAxis);
                                // The first spectrum draw after InitSpectrum only computes
                                // readouts for bin 0; later draws add the cursor line, the
                                // frequency label and the pinned marker.
                                if (m_SpectrumisFirst)
                                {
                                    m_SpectrumisFirst = false;
                                    CalSpectrumData(0);
                                }
                                else
                                {
                                    backBufferGraphics.DrawLine(myPen, new PointF((float)_DFMouseMoveX, RectAxis.Y), new PointF((float)_DFMouseMoveX, RectAxis.Y + RectAxis.Height));
                                    // Same column-to-bin conversion as the mouse handlers; the
                                    // label is drawn only for bins inside the sample range.
                                    int index = (int)((_DFMouseMoveX - RectAxis.X) / _LFpixelRadioX);
                                    if (index >= 0 && index < _Int32SampleNumber)
                                    {
                                        // The label's vertical centre is the curve height at this
                                        // bin, using the same Y mapping as DrawSpectrumWave.
                                        int Y = (int)(RectAxis.Y + (_FmaxY - FAYData[index]) * _LFpixelRadioY);
                                        int displayWidth = 100;
                                        // A 100 × 24 box that starts at the cursor and is centred
                                        // on the curve; the next two lines keep it inside the plot
                                        // vertically.
                                        RectangleF RF = new RectangleF((float)_DFMouseMoveX, Y - 12, displayWidth, 24);
                                        if (RF.Y < RectAxis.Y) RF.Y = RectAxis.Y;
                                        if (RF.Y + RF.Height > RectAxis.Bottom) RF.Y = RectAxis.Bottom - RF.Height;
                                        // The label shows m_fF, the cursor frequency from the
                                        // latest CalSpectrumData, truncated to whole Hz.
                                        String DisplayWord = ((int)m_fF).ToString();
                                        DisplayWord += "Hz";
                                        StringFormat TmpStringFormat = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Near, Alignment = StringAlignment.Near };
                                        // Within 80 pixels of the right edge, the box moves to the
                                        // left of the cursor and the text is right-aligned so it
                                        // stays inside the plot.
                                        if ((RectAxis.X + RectAxis.Width - _DFMouseMoveX) < 80)
                                        {
                                            RF = new RectangleF((float)_DFMouseMoveX - displayWidth, Y - 12, displayWidth, 24);
                                            TmpStringFormat.LineAlignment = StringAlignment.Far;
                                            TmpStringFormat.Alignment = StringAlignment.Far;

                                        }
                                        float FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", DisplayWord, new Rectangle((int)RF.X, (int)RF.Y, (int)RF.Width, (int)RF.Height));
                                        backBufferGraphics.DrawString(DisplayWord, new Font("微软雅黑", FontSize, FontStyle.Bold | FontStyle.Underline), new System.Drawing.SolidBrush(System.Drawing.Color.Red), RF, TmpStringFormat);
                                    }
                                    // The pinned bin is drawn in red at bin × X ratio from the
                                    // plot's left edge, so it moves with resizes.
                                    if (m_nFixSubScript != -1)
                                    {
                                        Pen RedPen = new Pen(Color.Red);
                                        float nFixPointX = (float)(m_nFixSubScript * _LFpixelRadioX + RectAxis.X);
                                        backBufferGraphics.DrawLine(RedPen,new PointF(nFixPointX,RectAxis.Y), new PointF(nFixPointX,RectAxis.Y+RectAxis.Height));
                                    }
                                }
                                //显示频谱计算数据
                                MainWindow TmpMainWindow = System.Windows.Application.Current.MainWindow as MainWindow;
                                // Sends the five readouts to the analysis view after every
                                // spectrum draw, including the first draw, where they were just
                                // computed for bin 0.
                                if (TmpMainWindow != null && TmpMainWindow.myMainView != null)
                                {
                                    TmpMainWindow.myMainView.curveStaff.AnalyseDisplayView.UpDataAnalyseWaveCalMsg((float)m_fFmax, (float)m_fF, (float)m_fFA, (float)m_fFDFre, (float)(m_fDLen));
                                }
                                break;
                            default:
                                break;
                        }

                        backBufferGraphics.Flush();
                        backBufferGraphics.Dispose();
                    }
                }
                _waveBitmap.AddDirtyRect(new Int32Rect(0, 0, Width, Height));
                _waveBitmap.Unlock();
            }
        }
        /// <summary>
        /// 绘制横坐标
        /// </summary>
        private void DrawHScale(Graphics backBufferGraphics, Pen pen,Rectangle RectAxis)
        {
            // Draws the horizontal scale for phase, reflection extraction and numerical
            // simulation. The "0" mark sits at nStickHead × X ratio. Major ticks step left and
            // right from it every (width - 5) / 10 pixels, each labelled with a multiple of one
            // tenth of the span, with five minor ticks per step and partial minor ticks filling
            // the ends.
            var mainwindow = System.Windows.Application.Current.MainWindow;
            StringFormat sfa = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Far };
            StringFormat sfb = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Near };
            // A rectangle this narrow leaves no room for the ten steps.
            if (RectAxis.Width <= 5)
            {
                return;
            }
            // Length mode converts sample counts into length with two speeds and replaces the
            // _FmaxX that CalculateRadio stored.
            if (_eLookMode == LookMode.Length)
            {
                int stickfree = nStickFree;   //管体开始点位
                int vfree = nVFree;
                int vinside = nVInside;
                string Unit = "m";

                //画单位
                RectangleF RFSU = new RectangleF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height - 5, 30, 20);
                float FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Unit, new Rectangle((int)RFSU.X, (int)RFSU.Y, (int)RFSU.Width, (int)RFSU.Height));
                backBufferGraphics.DrawString(Unit, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFSU, sfb);


                //在这里换算出横坐标显示的最大值 
                //自由段
                float fLenF = stickfree * _FSampleInterval * vfree / 2000000;   //自由段长度
                //管中段
                float fLenIn = (_Int32SampleNumber - stickfree) * _FSampleInterval * vinside / 2000000; //管中段长度
                // The free segment covers nStickFree samples at nVFree, and the rest of the trace
                // uses nVInside; each part is samples × interval × speed / 2 000 000. With 500
                // free samples, 1 µs and 5000 the free part is 1.25, and a further 1548 samples at
                // 4000 add 3.096. The span is then 4.346, labelled in steps of 0.4346.
                _FmaxX = fLenF + fLenIn;

                // The span is split into 10 steps, so a span of 7.9 gives a step of 0.79.
                float fUnitLen = _FmaxX / 10.0f;
                //    fUnitLen 是10段总的长度 分别标注该长度 设定为fUnitLen间隙  间隔10个等份
                //用来计算出现像素为fUnitWidth 值为fUnitLen

                float fUnitWidth = (RectAxis.Width - 5) / 10.0f;  //单位长度宽度对应的像素值
                //显示"0"点的横坐标值
                float ff = (float)(nStickHead * _LFpixelRadioX);
                // Major tick and "0" label at the nStickHead column. The 40-pixel label box starts
                // 32 pixels left of the tick and is right-aligned, so its text ends close to the
                // tick.
                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX), RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX), RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                RectangleF RFS = new RectangleF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX) - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0", new Rectangle((int)RFS.X, (int)RFS.Y, (int)RFS.Width, (int)RFS.Height));
                backBufferGraphics.DrawString("0", new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFS, sfa);


                //左边开始显示
                float fIndex = (float)(ff - fUnitWidth);
                // Steps left from the zero mark while still inside the rectangle, labelling each
                // tick with a negative multiple of the step.
                int n = 1;
                while (fIndex > 0)
                {

                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height),
                        new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    RectangleF RFZX = new RectangleF(RectAxis.X + fIndex - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                    string showString = (-fUnitLen * n).ToString("F");
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, new Rectangle((int)RFZX.X, (int)RFZX.Y, (int)RFZX.Width, (int)RFZX.Height));
                    backBufferGraphics.DrawString(showString, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfa);
                    // Minor ticks run rightward from each major tick towards the zero mark, one
                    // fifth of a step apart; j = 0 redraws the major position with the shorter
                    // length.
                    for (int j = 0; j < 5; j++)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex + (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height),
                          new PointF(RectAxis.X + fIndex + (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    }
                    n++;
                    fIndex -= fUnitWidth;
                }
                // Undoing the last step brings fIndex back to the leftmost major tick; if more
                // than one minor gap remains before the left edge, minor ticks fill it.
                fIndex += fUnitWidth;
                if (fIndex > (float)(fUnitWidth * 1.0F / 5))   //如果左边不是满载刻度 则补画字刻度
                {
                    float tt = (float)(fIndex - (fUnitWidth * 1.0F / 5));
                    while (tt > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height),
                         new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        tt -= (fUnitWidth * 1.0F / 5);
                    }
                }


                fIndex = (float)(ff + fUnitWidth);
                n = 1;
                // The right-hand loop also accepts a tick within 1e-6 of the right edge, so a zero
                // mark at the left produces exactly ten labelled steps.
                while (fIndex < RectAxis.Width || Math.Abs(fIndex - RectAxis.Width) < 0.000001)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height),
                        new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    RectangleF RFZX = new RectangleF(RectAxis.X + fIndex - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 20);
                    string showString = (fUnitLen * n).ToString("F");
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, new Rectangle((int)RFZX.X, (int)RFZX.Y, (int)RFZX.Width, (int)RFZX.Height));
                    backBufferGraphics.DrawString(showString, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfa);
                    for (int j = 0; j < 5; j++)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex - (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height),
                          new PointF(RectAxis.X + fIndex - (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    }
                    n++;
                    fIndex += fUnitWidth;
                }
                fIndex -= fUnitWidth;
                // When the last major tick stops short of the right edge, minor ticks continue out
                // to it.
                if (Math.Abs(fIndex - RectAxis.Width) > 0.000001)  //如果右边不是满载刻度 则补画字刻度
                {
                    float tt = (float)(fIndex + (fUnitWidth * 1.0F / 5));
                    while (tt < RectAxis.Width || Math.Abs(tt - RectAxis.Width) < 0.000001)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        tt += (fUnitWidth * 1.0F / 5);
                    }
                }
            }

            // Time mode labels elapsed time. _FmaxX must hold the microsecond span CalculateRadio
            // just stored, because it is divided in place here.
            if (_eLookMode == LookMode.Time)
            {
                // Picks the unit and the divisor from the total trace duration; the division
                // happens just below.
                ComputeUnit();

                float FontSize = 0;
                //在这里换算出横坐标显示的最大值 
                _FmaxX = _FmaxX / m_ndividedby;

                //fUnitLen 是10段总的长度 分别标注该长度 设定为fUnitLen间隙  间隔10个等份
                //用来计算出现像素为fUnitWidth 值为fUnitLen
                float fUnitLen = _FmaxX / 10.0f;

                // Same step layout as length mode: ten steps over the width minus 5 pixels.
                float fUnitWidth = (RectAxis.Width - 5) / 10.0f;  //单位长度宽度对应的像素值
                //显示"0"点的横坐标值
                float ff = (float)(nStickHead * _LFpixelRadioX);
                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX), RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX), RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                RectangleF RFS = new RectangleF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX) - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0", new Rectangle((int)RFS.X, (int)RFS.Y, (int)RFS.Width, (int)RFS.Height));
                backBufferGraphics.DrawString("0", new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFS, sfa);


                //左边开始显示
                float fIndex = ff - fUnitWidth;
                int num = 1;
                while (fIndex > 0)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height),
                        new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    RectangleF RFZX = new RectangleF(RectAxis.X + fIndex - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                    string showString = ((0 - fUnitLen) * num).ToString("f2");
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, new Rectangle((int)RFZX.X, (int)RFZX.Y, (int)RFZX.Width, (int)RFZX.Height));
                    backBufferGraphics.DrawString(showString, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfa);
                    for (int j = 0; j < 5; j++)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex + (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height),
                          new PointF(RectAxis.X + fIndex + (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    }
                    num++;
                    fIndex -= fUnitWidth;
                }
                fIndex += fUnitWidth;
                if (fIndex > (float)(fUnitWidth * 1.0F / 5))   //如果左边不是满载刻度 则补画字刻度
                {
                    float tt = (float)(fIndex - (fUnitWidth * 1.0F / 5));
                    while (tt > 0)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height),
                         new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        tt -= (fUnitWidth * 1.0F / 5);
                    }
                }


                fIndex = (float)(ff + fUnitWidth);
                num = 1;
                while (fIndex < RectAxis.Width || Math.Abs(fIndex - RectAxis.Width) < 0.000001)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height),
                        new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                    RectangleF RFZX = new RectangleF(RectAxis.X + fIndex - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                    // The last label before the right edge moves 10 pixels further left so its
                    // text is not cut off by the rectangle edge.
                    if (fIndex + fUnitWidth > RectAxis.Width)
                    {
                        RFZX.X = RFZX.X - 10;
                    }
                    string showString = (fUnitLen * num).ToString("f2");
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, new Rectangle((int)RFZX.X, (int)RFZX.Y, (int)RFZX.Width, (int)RFZX.Height));
                    backBufferGraphics.DrawString(showString, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfa);
                    for (int j = 0; j < 5; j++)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex - (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height),
                          new PointF(RectAxis.X + fIndex - (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    }
                    num++;
                    fIndex += fUnitWidth;
                }
                fIndex -= fUnitWidth;
                if (Math.Abs(fIndex - RectAxis.Width) > 0.000001)  //如果右边不是满载刻度 则补画字刻度
                {
                    float tt = (float)(fIndex + (fUnitWidth * 1.0F / 5));
                    while (tt < RectAxis.Width || Math.Abs(tt - RectAxis.Width) < 0.000001)
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height),
                            new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                        tt += (fUnitWidth * 1.0F / 5);
                    }
                }

                //画单位
                RectangleF RFSU = new RectangleF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height - 5, 30, 20);
                FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Unit, new Rectangle((int)RFSU.X, (int)RFSU.Y, (int)RFSU.Width, (int)RFSU.Height));
                backBufferGraphics.DrawString(Unit, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFSU, sfb);

            }
        }
        /// <summary>
        /// 计算单位
        /// </summary>
        private void ComputeUnit()
        {
            // Total duration in microseconds. Each factor of 1000 raises the divisor by 1000, and
            // the first one switches the label from "us" to "ms". 2048 samples at 1 µs give 2.048
            // with "ms" and a divisor of 1000; 500 samples stay in "us".
            float temp = _Int32SampleNumber * _FSampleInterval;
            Unit = "us";
            m_ndividedby = 1;
            while (temp >= 1000)
            {
                temp = temp / 1000;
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
        /// 绘制能量图
        /// </summary>
        private void DrawEnergyMap()
        { 
            // 累计能量占全波能量的百分比；红色虚线为入射波能量与波动总能量的范围
            MGDWavePara para = App.MGDWaveParaMsg;
            // Needs the on-screen bitmap, because it wraps _waveBitmap's back buffer itself
            // instead of using the caller's Graphics. It also needs a curve index within the
            // drawn-data list.
            if (_waveBitmap == null || _Int32curveIndex >= para.LFMGDDrawData.Count)
            {
                return;
            }
            float[] data = para.LFMGDDrawData[_Int32curveIndex];
            // Uses no more samples than the array holds, even if the sample count is larger.
            int n = Math.Min(_Int32SampleNumber, data.Length);
            // Total energy over indices 0 to n - 1 as computed by MGDWavePara.Energy; the curve
            // reaches the top only when this equals the final running sum of squares.
            double total = MGDWavePara.Energy(data, 0, n - 1);
            int Width = (int)_FactualWidth;
            int Height = (int)_FactualHeight;
            // A second GDI+ view over the same back buffer, drawing with its own plot rectangle
            // built from the stored margins.
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(Width, Height, _waveBitmap.BackBufferStride, System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Rectangle RectAxis = new Rectangle(_Int32LeftMargin, _Int32UpMargin, Width - 3 - _Int32RightMargin - _Int32LeftMargin, Height - 3 - _Int32UpMargin - _Int32BottomMargin);
                // Pixels per sample with the first and last samples on the rectangle's edges,
                // stored in the shared X ratio.
                _LFpixelRadioX = RectAxis.Width / (double)(n - 1);
                Pen pen = new Pen(Color.Black, 0.5f);
                g.DrawLine(pen, RectAxis.X, RectAxis.Y, RectAxis.X, RectAxis.Bottom);
                g.DrawLine(pen, RectAxis.X, RectAxis.Bottom, RectAxis.Right, RectAxis.Bottom);
                Font font = new Font("微软雅黑", 9);
                SolidBrush brush = new SolidBrush(Color.Black);
                // Axes and the 0 and 100% labels are drawn before the data check, so an empty or
                // silent channel still shows a labelled frame.
                g.DrawString("100%", font, brush, RectAxis.X - 40, RectAxis.Y);
                g.DrawString("0", font, brush, RectAxis.X - 15, RectAxis.Bottom - 15);
                // With fewer than two samples or no energy there is no curve to draw.
                if (n < 2 || total <= 0)
                {
                    return;
                }
                PointF[] pts = new PointF[n];
                double sum = 0;
                for (int i = 0; i < n; i++)
                {
                    // Samples 1, 2, 2 give running sums 1, 5, 9; with a total of 9 the points rise
                    // to 1/9, 5/9 and the full height.
                    sum += (double)data[i] * data[i];
                    pts[i] = new PointF(RectAxis.X + RectAxis.Width * i / (float)(n - 1), (float)(RectAxis.Bottom - RectAxis.Height * sum / total));
                }
                g.DrawLines(new Pen(App.MGDSystemSetData.WaveColor), pts);
                Pen dash = new Pen(Color.Red) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash };
                // Four sample indices from the parameters; each is drawn only if it falls inside
                // the plotted samples, so a negative mark is skipped.
                int[] marks = { para.Int32InsertWaveEnergyStart[_Int32curveIndex], para.Int32InsertWaveEnergyEnd[_Int32curveIndex],
                    para.Int32TotalWaveEnergyStart[_Int32curveIndex], para.Int32TotalWaveEnergyEnd[_Int32curveIndex] };
                foreach (int m in marks)
                {
                    if (m >= 0 && m < n)
                    {
                        g.DrawLine(dash, pts[m].X, RectAxis.Y, pts[m].X, RectAxis.Bottom);
                    }
                }
            }
        }
        /// <summary>
        /// 绘制时频谱
        /// </summary>
        private void DrawTimeFrequencyAnalysis(Graphics backBufferGraphics, Pen pen,Rectangle RectAxis)
        {       
            #region 绘制
            // Stretches the precomputed time-frequency image over the plot rectangle; when no
            // image exists the rectangle stays blank while the axes are still drawn.
            if (App.MGDWaveParaMsg.TimefrequencyBitmap!=null)
            {
                backBufferGraphics.DrawImage(App.MGDWaveParaMsg.TimefrequencyBitmap, RectAxis.X, RectAxis.Y, RectAxis.Width, RectAxis.Height);
            }
            #endregion
           
        }
        /// <summary>
        /// 绘制时频坐标
        /// </summary>
        private void DrawTimeFrequencyAnalysisCoordinateAxis(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制坐标轴
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));

            // The "x10" text plus a smaller "4" above the axis act as a multiplier, matching the
            // division of each Y label by 10 000 below.
            StringFormat sfb1 = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Far };
            string showString = "x10";
            Rectangle RF = new Rectangle(RectAxis.X, RectAxis.Y - 20, 36, 20);
            float FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, new Rectangle((int)RF.X, (int)RF.Y, (int)RF.Width, (int)RF.Height));
            backBufferGraphics.DrawString(showString, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RF, sfb1);

            showString = "4";
            RF = new Rectangle(RectAxis.X + 34, RectAxis.Y - 20, 10, 14);
            FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, new Rectangle((int)RF.X, (int)RF.Y, (int)RF.Width, (int)RF.Height));
            backBufferGraphics.DrawString(showString, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RF, sfb1);

            // Five equal rows; minor Y ticks go only at the four inner lines, while labels go on
            // all six.
            float fUnitHeight = (float)(RectAxis.Height * 1D / 5);
            // _FmaxY holds the top frequency from CalculateRadio case 4. Labels run from it down
            // to 0 in fifths, each divided by 10 000, so for 25 000 they read 2.50, 2.00, 1.50,
            // 1.00, 0.50 and 0.
            float fUnit = _FmaxY;
            for (int i = 0; i <= 5; i++)
            {
                switch (i)
                {
                    case 0:
                        break;
                    case 5:
                        break;
                    default:
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, (fUnitHeight) * i + RectAxis.Y), new PointF(RectAxis.X - _Int32AxisScaleLength, (fUnitHeight) * i + RectAxis.Y));
                        break;
                }
                // A zero top frequency leaves the Y axis without labels.
                if (fUnit <= 0.000000001)
                {
                    continue;
                }
                string showString1 = (fUnit / 10000).ToString("");
                RectangleF RFZX = new RectangleF(RectAxis.X - 80 - 2, (fUnitHeight) * i + RectAxis.Y - 10, 81, 20);
                switch (i)
                {
                    case 0:
                        // The top label's box starts at the top edge rather than being centred on
                        // it.
                        RFZX = new RectangleF(RectAxis.X - 81, RectAxis.Y, 81, 20);
                        showString1 = (fUnit / 10000).ToString("f2");
                        break;
                    case 1:
                        showString1 = ((fUnit * 4f / 50000)).ToString("f2");
                        break;
                    case 2:
                        showString1 = ((fUnit * 3f / 50000)).ToString("f2");
                        break;
                    case 3:
                        showString1 = ((fUnit * 2f / 50000)).ToString("f2");
                        break;
                    case 4:
                        showString1 = ((fUnit * 1f / 50000)).ToString("f2");
                        break;
                    case 5:
                        showString1 = (0).ToString("");
                        break;
                    default:
                        break;
                }

                FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString1, new Rectangle((int)RFZX.X, (int)RFZX.Y, (int)RFZX.Width, (int)RFZX.Height));
                backBufferGraphics.DrawString(showString1, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfb1);
            }

            DrawTimeFrequencyAnalysisCoordinate_X(backBufferGraphics, pen, RectAxis);
            #endregion
        }
        /// <summary>
        /// 绘制时频坐标X轴
        /// </summary>
        private void DrawTimeFrequencyAnalysisCoordinate_X(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制X轴坐标
            // Time-only version of DrawHScale's time branch: unit from ComputeUnit, "0" at the
            // nStickHead column, ten steps over the width minus 5 pixels, and the unit label
            // placed just right of the axis end.
            if (RectAxis.Width <= 5)
            {
                return;
            }

            StringFormat sfa = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Far };


            float FontSize = 9;
            //在这里换算出横坐标显示的最大值 
            //fUnitLen 是10段总的长度 分别标注该长度 设定为fUnitLen间隙  间隔10个等份
            //用来计算出现像素为fUnitWidth 值为fUnitLen

            ComputeUnit();
            // _FmaxX is the microsecond span from CalculateRadio case 4; dividing by the
            // ComputeUnit divisor gives label values in the chosen unit.
            _FmaxX = _FmaxX / m_ndividedby;

            float fUnitLen = _FmaxX / 10.0f;

            float fUnitWidth = (RectAxis.Width - 5) / 10.0f;  //单位长度宽度对应的像素值
            //显示"0"点的横坐标值
            float ff = nStickHead * (float)_LFpixelRadioX;
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX), RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX), RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
            RectangleF RFS = new RectangleF(RectAxis.X + (float)(nStickHead * _LFpixelRadioX) - 32, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
            FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", "0", new Rectangle((int)RFS.X, (int)RFS.Y, (int)RFS.Width, (int)RFS.Height));
            backBufferGraphics.DrawString("0", new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFS, sfa);


            //左边开始显示
            float fIndex = ff - fUnitWidth;
            int num = 1;
            while (fIndex > 0)
            {
                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height),
                    new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                RectangleF RFZX = new RectangleF(RectAxis.X + fIndex - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                string showString = ((0 - fUnitLen) * num).ToString("f2");
                FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, new Rectangle((int)RFZX.X, (int)RFZX.Y, (int)RFZX.Width, (int)RFZX.Height));
                backBufferGraphics.DrawString(showString, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfa);
                for (int j = 0; j < 5; j++)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex + (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height),
                      new PointF(RectAxis.X + fIndex + (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                }
                num++;
                fIndex -= fUnitWidth;
            }
            fIndex += fUnitWidth;
            if (fIndex > (float)(fUnitWidth * 1.0F / 5))   //如果左边不是满载刻度 则补画字刻度
            {
                float tt = (float)(fIndex - (fUnitWidth * 1.0F / 5));
                while (tt > 0)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height),
                     new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    tt -= (fUnitWidth * 1.0F / 5);
                }
            }


            fIndex = (float)(ff + fUnitWidth);
            num = 1;
            while (fIndex < RectAxis.Width || Math.Abs(fIndex - RectAxis.Width) < 0.000001)
            {
                backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height),
                    new PointF(RectAxis.X + fIndex, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength));
                RectangleF RFZX = new RectangleF(RectAxis.X + fIndex - 20, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2, 40, 18);
                string showString = (fUnitLen * num).ToString("f2");
                FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, new Rectangle((int)RFZX.X, (int)RFZX.Y, (int)RFZX.Width, (int)RFZX.Height));
                backBufferGraphics.DrawString(showString, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfa);
                for (int j = 0; j < 5; j++)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + fIndex - (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height),
                      new PointF(RectAxis.X + fIndex - (float)(fUnitWidth * 1.0F / 5) * j, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                }
                num++;
                fIndex += fUnitWidth;
            }
            fIndex -= fUnitWidth;
            if (Math.Abs(fIndex - RectAxis.Width) > 0.000001)  //如果右边不是满载刻度 则补画字刻度
            {
                float tt = (float)(fIndex + (fUnitWidth * 1.0F / 5));
                while (tt < RectAxis.Width || Math.Abs(tt - RectAxis.Width) < 0.000001)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height),
                        new PointF(RectAxis.X + tt, RectAxis.Y + RectAxis.Height + _Int32AxisScaleLength - 2));
                    tt += (fUnitWidth * 1.0F / 5);
                }
            }
            #endregion


            //画单位
            RectangleF RFSU = new RectangleF(RectAxis.X + RectAxis.Width + 3, RectAxis.Y + RectAxis.Height, 30, 20);
            FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Unit, new Rectangle((int)RFSU.X, (int)RFSU.Y, (int)RFSU.Width, (int)RFSU.Height));
            backBufferGraphics.DrawString(Unit, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFSU, sfa);
        }

        /// <summary>
        /// 绘制数值模拟坐标
        /// </summary>
        private void DrawNumericalSimulationCoordinateAxis(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制坐标轴
            // Draws both axes, a middle line in the configured colour and style, arrowheads at the
            // top and right ends, five Y labels, and then the shared horizontal scale.
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));

            // MidLineType 0 draws the middle line solid; any other value dashes it with an offset
            // of 8.
            Pen TmpPen = new Pen(App.MGDSystemSetData.MidLineColor);
            if (App.MGDSystemSetData.MidLineType == 0)
                TmpPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            else
            {
                TmpPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                TmpPen.DashOffset = 8;
            }
            backBufferGraphics.DrawLine(TmpPen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height / 2), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height / 2));

            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X - 2, RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X + 2, RectAxis.Y + 3));

            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height - 2));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height + 2));

            StringFormat sfb1 = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Far };
            // Four rows between the arrow offset and the bottom.
            float fUnitHeight = (float)((RectAxis.Height - _Int32AxisArowLength) / 4.0F);
            // The data maximum is replaced by 1 below, so the labels are fixed at 1.00, 0.50, 0,
            // -0.50 and -1.00. The curve is scaled so that ±_FmaxY reaches the edges, which makes
            // the labels fractions of the peak.
            float fUnit = _FmaxY;

            //标注出上下限值为1 
            fUnit = 1;

            for (int i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        break;
                    case 4:
                        break;
                    default:
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, fUnitHeight * i + RectAxis.Y + _Int32AxisArowLength), new PointF(RectAxis.X - _Int32AxisScaleLength, fUnitHeight * i + RectAxis.Y + _Int32AxisArowLength));
                        break;
                }
                // With the fixed value of 1 this test always passes, so every label is drawn.
                if (fUnit > 0.000000001)
                {
                    string showString1 = fUnit.ToString("f2");
                    Rectangle RFZX = new Rectangle((int)(RectAxis.X - 80), (int)(fUnitHeight * i + RectAxis.Y + _Int32AxisArowLength - 10), 78, 20);
                    switch (i)
                    {
                        case 0:
                            RFZX = new Rectangle(RectAxis.X - 80, RectAxis.Y, 78, 20);
                            showString1 = fUnit.ToString("f2");
                            break;
                        case 1:
                            showString1 = ((fUnit) / 2f).ToString("f2");
                            break;
                        case 2:
                            showString1 = (0).ToString();
                            break;
                        case 3:
                            showString1 = ((fUnit) / -2f).ToString("f2");
                            break;
                        case 4:
                            showString1 = ((fUnit) / -1f).ToString("f2");
                            break;
                        default:
                            break;
                    }

                    float FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString1, RFZX);
                    backBufferGraphics.DrawString(showString1, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfb1);
                }
            }

            DrawHScale(backBufferGraphics, pen, RectAxis);
            #endregion
        }
        /// <summary>
        /// 绘制数值模拟波形数据
        /// </summary>
        private void DrawNumericalSimulationWave(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            // Draws the simulated trace as one segment per sample pair in the configured wave
            // colour, then fills according to the fill mode. Nothing is drawn when CalculateRadio
            // has disabled the Y scale.
            if (CheckParaOK() && _LFpixelRadioY> 0.000000001)
            {
                int Int32nSample = 1;
                List<PointF> PList = new List<PointF>();
                for (int i = Int32nSample; i < _Int32SampleNumber; i += Int32nSample)
                {

                    int start = i - Int32nSample;
                    int end = i;  //实际的启始与结束点
                    // y = top + (max - v) × height / (2 × max): v = max is the top edge, v = 0 the
                    // middle line, and v = -max the bottom.
                    PointF pStart = new PointF((float)(RectAxis.X + _LFpixelRadioX * (i - Int32nSample)), (float)(RectAxis.Y + (_FmaxY - FAYData[start]) * _LFpixelRadioY));
                    PointF pEnd = new PointF((float)(RectAxis.X + _LFpixelRadioX * i), (float)(RectAxis.Y + (_FmaxY - FAYData[end]) * _LFpixelRadioY));
                    pStart.Y += _FDHeight;
                    pEnd.Y += _FDHeight;
                    // PList collects every segment start plus the final end point, so it holds one
                    // point per sample. For three samples, i = 1 adds p0, and i = 2 adds p1 and
                    // p2.
                    PList.Add(pStart);
                    if ((i + Int32nSample) >= _Int32SampleNumber)
                    {
                        PList.Add(pEnd);
                    }
                    // A new pen is created for each segment.
                    Pen GreenPen = new Pen(App.MGDSystemSetData.WaveColor);

                    backBufferGraphics.DrawLine(GreenPen, pStart, pEnd);

                }
                // FillWave shades the areas between the curve and the middle line.
                FillWave(backBufferGraphics, RectAxis, PList, _EfillMode);
            }
        }
        /// <summary>
        /// 绘制相位坐标
        /// </summary>
        private void DrawPhaseCoordinateAxis(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制
            // Same layout as the simulation axis, with the Y labels fixed at ±90.
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));

            Pen TmpPen = new Pen(App.MGDSystemSetData.MidLineColor);
            if (App.MGDSystemSetData.MidLineType == 0)
                TmpPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            else
            {
                TmpPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                TmpPen.DashOffset = 8;
            }
            backBufferGraphics.DrawLine(TmpPen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height / 2), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height / 2));

            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X - 2, RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X + 2, RectAxis.Y + 3));

            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height - 2));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height + 2));

            StringFormat sfb1 = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Far };
            float fUnitHeight = (float)((RectAxis.Height - _Int32AxisArowLength) / 4.0F);
            // The data maximum is replaced by 90 below, so the labels read 90.00, 45.00, 0, -45.00
            // and -90.00 whatever the data range; the curve itself still scales ±_FmaxY to the
            // edges.
            float fUnit = _FmaxY;

            //// 设置纵坐标为-90到90
            fUnit = 90;

            for (int i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        break;
                    case 4:
                        break;
                    default:
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, fUnitHeight * i + RectAxis.Y + _Int32AxisArowLength), new PointF(RectAxis.X - _Int32AxisScaleLength, fUnitHeight * i + RectAxis.Y + _Int32AxisArowLength));
                        break;
                }
                if (fUnit > 0.000000001)
                {
                    string showString1 = fUnit.ToString("f2");
                    Rectangle RFZX = new Rectangle((int)(RectAxis.X - 80), (int)(fUnitHeight * i + RectAxis.Y + _Int32AxisArowLength - 10), 78, 20);
                    switch (i)
                    {
                        case 0:
                            RFZX = new Rectangle(RectAxis.X - 80, RectAxis.Y, 78, 20);
                            showString1 = fUnit.ToString("f2");
                            break;
                        case 1:
                            showString1 = ((fUnit) / 2f).ToString("f2");
                            break;
                        case 2:
                            showString1 = (0).ToString();
                            break;
                        case 3:
                            showString1 = ((fUnit) / -2f).ToString("f2");
                            break;
                        case 4:
                            showString1 = ((fUnit) / -1f).ToString("f2");
                            break;
                        default:
                            break;
                    }

                    float FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString1, RFZX);
                    backBufferGraphics.DrawString(showString1, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RFZX, sfb1);
                }
            }
            DrawHScale(backBufferGraphics, pen, RectAxis);
            #endregion
        }
        /// <summary>
        /// 绘制相位波形数据
        /// </summary>
        private void DrawPhaseWave(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制
            // Like the simulation curve, but only N divided by the refinement index points are
            // drawn; with 2048 samples and an index of 2 that is indices 0 to 1023.
            if (CheckParaOK() && _LFpixelRadioY > 0.000000001)
            {
                int Int32nSample = 1;
                List<PointF> PList = new List<PointF>();
                // m_nPhaseRefineIndex must not be 0, because the loop bound divides by it.
                for (int i = Int32nSample; i < _Int32SampleNumber / m_nPhaseRefineIndex; i += Int32nSample)
                {

                    int start = i - Int32nSample;
                    int end = i;  //实际的启始与结束点
                    PointF pStart = new PointF((float)(RectAxis.X + _LFpixelRadioX * (i - Int32nSample)), (float)(RectAxis.Y + (_FmaxY - FAYData[start]) * _LFpixelRadioY));
                    PointF pEnd = new PointF((float)(RectAxis.X + _LFpixelRadioX * i), (float)(RectAxis.Y + (_FmaxY - FAYData[end]) * _LFpixelRadioY));
                    pStart.Y += _FDHeight;
                    pEnd.Y += _FDHeight;
                    PList.Add(pStart);
                    if ((i + Int32nSample) >= _Int32SampleNumber / m_nPhaseRefineIndex)
                    {
                        PList.Add(pEnd);
                    }
                    Pen GreenPen = new Pen(App.MGDSystemSetData.WaveColor);

                    backBufferGraphics.DrawLine(GreenPen, pStart, pEnd);

                }
                FillWave(backBufferGraphics, RectAxis, PList, _EfillMode);
            }
            #endregion
        }
        /// <summary>
        /// 绘制模型拟合坐标轴
        /// </summary>
        private void DrawReflectionExtractionCoordinateAxis(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制
            //绘制坐标轴
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height));
            // Draws the axes and arrowheads, iCellNum + 1 Y labels from _FmaxY down to 0, and then
            // the shared horizontal scale.
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height));

            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X - 2, RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X + 2, RectAxis.Y + 3));

            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height - 2));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height + 2));

            StringFormat sfb1 = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Far };

            float fUnitHeight = (float)(RectAxis.Height / (iCellNum * 1D));
            // Each division covers a quarter of the maximum, so for a maximum of 8 the labels read
            // 8.0, 6.0, 4.0, 2.0 and 0.0.
            float fUnit = _FmaxY / iCellNum;
            for (int i = 0; i <= iCellNum; i++)
            {
                if (i != 0 && i != iCellNum)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X - 5, (fUnitHeight) * (i) + RectAxis.Y), new PointF(RectAxis.X, (fUnitHeight) * (i) + RectAxis.Y));
                }
                string showString1 = string.Empty;
                string formatString = string.Empty;
                //设置格式字符串
                if (Math.Abs(_FmaxY) > 1000 || Math.Abs(_FmaxY) < 0.1)
                {
                    // Maxima above 1000 or below 0.1 switch the labels to one-digit exponent form;
                    // below 1 two decimals are kept, otherwise one.
                    formatString = "E1";
                }
                else
                {
                    if (Math.Abs(_FmaxY) < 1)
                        formatString = "F2";
                    else
                        formatString = "F1";
                }
                showString1 = (_FmaxY - fUnit * i).ToString(formatString);
                RectangleF RFZX = new RectangleF(RectAxis.X - 80, (fUnitHeight) * (i) + RectAxis.Y - 6, 76, 12);
                // The top label's box starts at the top edge so it does not stick out above the
                // plot.
                if (i == 0)
                {
                    RFZX = new RectangleF(RectAxis.X - 80, (fUnitHeight * i + RectAxis.Y), 76, 12);
                }
                backBufferGraphics.DrawString(showString1, new System.Drawing.Font("微软雅黑", 9), new System.Drawing.SolidBrush(System.Drawing.Color.Black), RFZX, sfb1);
            }
            DrawHScale(backBufferGraphics, pen, RectAxis);
            #endregion
        }
        /// <summary>
        /// 绘制模型拟合波形数据
        /// </summary>
        private void DrawReflectionExtractionWave(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制
            // Draws the extracted points in order. X positions come from FAXData times the
            // per-sample ratio, and Y uses the full-height scale, so zero lies on the bottom axis.
            if (CheckParaOK() && _LFpixelRadioY > 0.000000001)
            {
                int Int32nSample = 1;
                List<PointF> PList = new List<PointF>();
                PList.Clear();

                // Runs to N inclusive; point i uses index i - 1, so the segments cover samples 0
                // to N - 1.
                for (int i = Int32nSample; i < _Int32SampleNumber + 1; i += Int32nSample)
                {
                    int start = i - Int32nSample;
                    int end = i;  //实际的启始与结束点
                    float fx1 = 0;
                    float fy1 = 0;
                    float fx2 = 0;
                    float fy2 = 0;
                    // The first segment starts at the bottom-left corner of the plot rather than
                    // at a sample.
                    if (start == 0)
                    {
                        fx1 = RectAxis.X;
                        fy1 = RectAxis.Y + RectAxis.Height;
                        fx2 = RectAxis.X + (float)(_LFpixelRadioX * FAXData[end - 1]);
                        fy2 = RectAxis.Y + (_FmaxY - FAYData[end - 1]) * (float)_LFpixelRadioY;
                    }
                    else
                    {
                        fx1 = RectAxis.X + (float)(_LFpixelRadioX * FAXData[start - 1]);
                        fy1 = RectAxis.Y + (_FmaxY - FAYData[start - 1]) * (float)_LFpixelRadioY;
                        fx2 = RectAxis.X + (float)(_LFpixelRadioX * FAXData[end - 1]);
                        fy2 = RectAxis.Y + (_FmaxY - FAYData[end - 1]) * (float)_LFpixelRadioY;
                    }
                    PointF pStart = new System.Drawing.PointF(fx1, fy1);
                    PointF pEnd = new System.Drawing.PointF(fx2, fy2);
                    pStart.Y += _FDHeight;
                    pEnd.Y += _FDHeight;
                    PList.Add(pStart);
                    if ((i + Int32nSample) >= _Int32SampleNumber)
                    {
                        PList.Add(pEnd);
                    }
                    Pen GreenPen = new Pen(App.MGDSystemSetData.WaveColor);

                    backBufferGraphics.DrawLine(GreenPen, pStart, pEnd);
                }
                // Any fill mode other than Nofill shades the whole area under the curve down to
                // the bottom axis; FillWave's above/below split is not used here.
                if (_EfillMode != FillMode.Nofill)
                {
                    List<PointF> P = new List<PointF>(); ;
                    // The polygon is closed by dropping vertically from the first and last points
                    // to the bottom axis.
                    P.Add(new PointF(PList[0].X, RectAxis.Y + RectAxis.Height));
                    for (int j = 0; j < PList.Count; j++)
                    {
                        P.Add(PList[j]);
                    }
                    P.Add(new PointF(PList[PList.Count - 1].X, RectAxis.Y + RectAxis.Height));
                    SolidBrush s = new System.Drawing.SolidBrush(System.Drawing.Color.DeepSkyBlue);
                    backBufferGraphics.FillPolygon(s, P.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                }
            }
            #endregion
        }
        /// <summary>
        /// 绘制频谱波形数据
        /// </summary>
        private void DrawSpectrumWave(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制
            // Draws the first N / (2 × refinement) bins with the full-height scale, one X ratio
            // step apart; that is 128 bins for 2048 samples at factor 8.
            if (CheckParaOK() && _LFpixelRadioY > 0.000000001)
            {
                int Int32nSample = 1;
                List<PointF> PList = new List<PointF>();
                PList.Clear();

                for (int i = Int32nSample; i < _Int32SampleNumber / (2 * _Int32Pinhua); i += Int32nSample)
                {

                    int start = i - Int32nSample;
                    int end = i;  //实际的启始与结束点
                    PointF pStart = new PointF((float)(RectAxis.X + _LFpixelRadioX * (i - Int32nSample)), (float)(RectAxis.Y + (_FmaxY - FAYData[start]) * _LFpixelRadioY));
                    PointF pEnd = new PointF((float)(RectAxis.X + _LFpixelRadioX * i), (float)(RectAxis.Y + (_FmaxY - FAYData[end]) * _LFpixelRadioY));
                    pStart.Y += _FDHeight;
                    pEnd.Y += _FDHeight;
                    PList.Add(pStart);
                    if ((i + Int32nSample) >= _Int32SampleNumber / (2 * _Int32Pinhua))
                    {
                        PList.Add(pEnd);

                    }
                    Pen GreenPen = new Pen(App.MGDSystemSetData.WaveColor);
                    backBufferGraphics.DrawLine(GreenPen, pStart, pEnd);
                }
                // Same shading as reflection extraction: the whole area under the curve down to
                // the bottom axis.
                if (_EfillMode != FillMode.Nofill)
                {
                    List<PointF> P = new List<PointF>(); ;
                    P.Add(new PointF(PList[0].X, RectAxis.Y + RectAxis.Height));
                    for (int j = 0; j < PList.Count; j++)
                    {
                        P.Add(PList[j]);
                    }
                    P.Add(new PointF(PList[PList.Count - 1].X, RectAxis.Y + RectAxis.Height));
                    SolidBrush s = new System.Drawing.SolidBrush(System.Drawing.Color.DeepSkyBlue);
                    backBufferGraphics.FillPolygon(s, P.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                }

            }
            #endregion
        }
        /// <summary>
        /// 获取计量单位
        /// </summary>
        private string GetSpectrumUnit()
        {
            // Chooses a display unit from the top frequency in Hz and stores the matching divisor
            // in fenmu. 62 500 gives "kHz" and 1000, 800 gives "Hz" and 1, and 1 000 000 or more
            // gives "Mz" and 1 000 000.
            string result = string.Empty;
            if (_SpectrumMaxX >= 1000 * 1000)
            {
                result = "Mz";
                fenmu = 1000*1000;
            }
            else if (_SpectrumMaxX >= 1000)
            {
                result = "kHz";
                fenmu = 1000;
            }
            else
            {
                result = "Hz";
                fenmu = 1;
            }
            return result;
        }
        /// <summary>
        /// 绘制频谱坐标
        /// </summary>
        private void DrawSpectrumCoordinate(Graphics backBufferGraphics, Pen pen, Rectangle RectAxis)
        {
            #region 绘制
            // Draws the axes and arrowheads, the unit label below the right end, frequency ticks
            // at a rounded step, and the amplitude labels.
            backBufferGraphics.DrawLine(pen,new PointF(RectAxis.X,RectAxis.Y),new PointF(RectAxis.X,RectAxis.Y+RectAxis.Height));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X+RectAxis.Width, RectAxis.Y + RectAxis.Height));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X-2, RectAxis.Y+3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X, RectAxis.Y), new PointF(RectAxis.X + 2, RectAxis.Y + 3));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X+RectAxis.Width, RectAxis.Y+RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y+ RectAxis.Height - 2));
            backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + RectAxis.Width - 3, RectAxis.Y + RectAxis.Height + 2));
            StringFormat sf_y = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Far };
            Rectangle RF_Uint = new Rectangle(RectAxis.X + RectAxis.Width, RectAxis.Y + RectAxis.Height + 4, 30, 20);
            float FontSize=ShareElement.GetSuitableFontSize(backBufferGraphics,"微软雅黑",_SpectrumUnit,RF_Uint);
            backBufferGraphics.DrawString(_SpectrumUnit, new Font("微软雅黑", FontSize), new SolidBrush(System.Drawing.Color.Black), RF_Uint, sf_y);

            float InitStep = 5;
            // Converts the stored top frequency into the display unit in place, so this must
            // follow CalculateRadio in the same pass; a second call without recalculation would
            // divide it again.
            _SpectrumMaxX /= fenmu;
            // Picks a step that yields 5 to 10 intervals by doubling or halving from 5. For 62.5
            // kHz, 62.5 / 5 = 12 is too many, so the step doubles to 10, giving 6 intervals
            // labelled 0.00 to 60.00.
            int IndexNumber = (int)(_SpectrumMaxX / InitStep);
            // A zero, negative, NaN or infinite top frequency sets -1, which skips the step search
            // and all frequency ticks.
            if (!(_SpectrumMaxX > 0) || float.IsInfinity(_SpectrumMaxX)) IndexNumber = -1;
            while (IndexNumber >= 0 && (IndexNumber > 10 || IndexNumber < 5))
            { 
                if(IndexNumber>10)
                {
                    InitStep *= 2;
                    IndexNumber = (int)(_SpectrumMaxX / InitStep);
                }
                if(IndexNumber<5)
                {
                    InitStep /= 2;
                    IndexNumber = (int)(_SpectrumMaxX / InitStep);
                }
            }

            // Pixels per step: a 10 kHz step over 62.5 kHz and 652 pixels gives about 104.3. Minor
            // ticks sit at fifths of it.
            float StepWidth = (float)(InitStep / _SpectrumMaxX * RectAxis.Width);
            float HalfStep = StepWidth / 5;
            float tempStep = InitStep;
            for (int i = 0; i <= IndexNumber; i++)
            { 
                // Ticks beyond the right edge are skipped, but the label for each step index is
                // still drawn.
                if(RectAxis.X+StepWidth*i<(RectAxis.X+RectAxis.Width))
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + StepWidth * i, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + StepWidth * i, RectAxis.Y + RectAxis.Height + 4));
                }
                for(int j=1;j<5;j++)
                {
                    if (RectAxis.X + StepWidth * i+ HalfStep*j < (RectAxis.X + RectAxis.Width))
                    {
                        backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X + StepWidth * i + HalfStep * j, RectAxis.Y + RectAxis.Height), new PointF(RectAxis.X + StepWidth * i + HalfStep * j, RectAxis.Y + RectAxis.Height + 2));
                    }
                }
                string showString = string.Empty;
                
                    showString = (tempStep * i).ToString("f2");
                    Rectangle RF = new Rectangle((int)(RectAxis.X + StepWidth * i - 20), RectAxis.Bottom + 5, 40, 20);
                    float FontSize1 = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString, RF);
                    backBufferGraphics.DrawString(showString, new Font("微软雅黑",FontSize1), new SolidBrush(System.Drawing.Color.Black), RF, sf_y);
            
            }
            float fUnitHeight = (float)(RectAxis.Height / (iCellNum * 1D));
            // Amplitude labels divide _SpectrumMaxY into iCellNum parts and follow the same format
            // rules as the reflection axis.
            float fUnit = _SpectrumMaxY / iCellNum;
            for (int i = 0; i <= iCellNum; i++)
            {
                if (i != 0 && i != iCellNum)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(RectAxis.X - 5, (fUnitHeight) * (i)+RectAxis.Y), new PointF(RectAxis.X, (fUnitHeight)*(i)+RectAxis.Y));
                }
                string showString1 =string.Empty;
                string formatString = string.Empty;
                //设置格式字符串
                if (Math.Abs(_SpectrumMaxY) > 1000 || Math.Abs(_SpectrumMaxY) < 0.1)
                {
                    formatString = "E1";
                }
                else
                {
                    if (Math.Abs(_SpectrumMaxY) < 1)
                        formatString = "F2";
                    else
                        formatString = "F1";
                }
                showString1 = (_SpectrumMaxY - fUnit * i).ToString(formatString);
                Rectangle RFZX = new Rectangle(RectAxis.X - 80, (int)((fUnitHeight) * (i) + RectAxis.Y - 10), 76, 20);
                if(i==0)
                {
                   RFZX = new Rectangle(RectAxis.X - 80, (int)((fUnitHeight * i + RectAxis.Y)), 76, 20);

                }
                FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", showString1, RFZX);
                backBufferGraphics.DrawString(showString1, new System.Drawing.Font("微软雅黑", FontSize), new System.Drawing.SolidBrush(System.Drawing.Color.Black), RFZX, sf_y);
            }
          
            #endregion
        }
        /// <summary>
        /// 绘制显示数据
        /// </summary>
        private void DrawDisplayMsg(Graphics backBufferGraphics, Pen pen,Rectangle rectDisplayMsg)
        {
            // Lays out five readout rows in the given box, each with a rule under it: peak
            // frequency, cursor frequency, amplitude, difference frequency and length, all with
            // two decimals.
            StringFormat sf_y = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Far, Alignment = StringAlignment.Near };
            for (int i = 1; i <= 5; i++)
            {
                // Row height is Height / 5 in whole pixels; each rule spans the right-margin width
                // from the box's left edge.
                backBufferGraphics.DrawLine(pen, rectDisplayMsg.X, rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * i, rectDisplayMsg.X + _Int32RightMargin, rectDisplayMsg.Y + rectDisplayMsg.Height / 5*i);
                RectangleF rect_Y = new RectangleF(rectDisplayMsg.X, rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * (i-1), rectDisplayMsg.Width, rectDisplayMsg.Height / 5);
                string ShowString = string.Empty;
                switch (i)
                {
                    case 1:
                        ShowString = "Fmax: " + m_fFmax.ToString("f2");
                        break;
                    case 2:
                        ShowString = "F: " + m_fF.ToString("f2");
                        break;
                    case 3:
                        ShowString = "FA: "+m_fFA.ToString("f2");
                        break;
                    case 4:
                        ShowString = "DFre: " + m_fFDFre.ToString("f2");
                        break;
                    case 5:
                        ShowString = "dLen: " + m_fDLen.ToString("f2");
                        break;
                    default:
                        break;
                }
                backBufferGraphics.DrawString(ShowString, new System.Drawing.Font("新宋体", 12), new System.Drawing.SolidBrush(System.Drawing.Color.Black), rect_Y, sf_y);
            }
        }

        /// <summary>
        /// 计算频谱数据
        /// </summary>
        private void CalSpectrumData(int index)
        {
            // Computes the five spectrum readouts for a bin; without data nothing changes. The bin
            // is clamped to 0 .. N - 1.
            if (FAYData == null) return;
            if (index < 0) { index = 0; }
            else if (index >= _Int32SampleNumber) { index = _Int32SampleNumber - 1; }
            // The strongest bin in the first half of the spectrum; a result of 0 is raised to 1.
            int maxIndex = GetMaxSpectrumPoint();
            if (maxIndex == 0)
            { maxIndex = 1; }
            // Each bin is 1 000 000 / (interval × (N - 1)) Hz. 2048 samples at 1 µs give about
            // 488.5 Hz per bin, so bin 10 reads about 4885 Hz.
            m_fFmax = (float)((maxIndex * 1000000.0) / (_FSampleInterval * (_Int32SampleNumber - 1)));
            m_fF = (float)((index * 1000000.0) / (_FSampleInterval * (_Int32SampleNumber - 1)));
            // Amplitude at the clamped bin.
            m_fFA = FAYData[index];
            // Distance in bins between the cursor and the pinned bin, treated as 0 when nothing is
            // pinned.
            int fdcunumber = Math.Abs(m_nFixSubScript - index);
            if (m_nFixSubScript == -1)
            {
                fdcunumber = 0;
            }
            m_fFDFre =( fdcunumber * 1000000)/(_FSampleInterval*(_Int32SampleNumber-1));  
            float dLen = Math.Abs(m_fFDFre);
            // The difference frequency is floored at 1 so the division below never divides by zero
            // when the cursor sits on the pinned bin.
            if (dLen < 1) dLen = 1;
            // Length = 0.5 × speed / difference frequency, rounded to two decimals. With a speed
            // of 3800 and 1900 Hz, 0.5 × 3800 × 100 / 1900 + 0.5 = 100.5, truncated to 100, giving
            // 1.00. The speed comes from the project parameters rather than the channel.
            m_fDLen = (((int)((0.5 * App.MGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed * 100 / dLen) + 0.5)) / 100f);
        }

        /// <summary>
        /// 取频谱的最大值点
        /// </summary>
        /// <returns>最大值点的数组下标</returns>
        private int GetMaxSpectrumPoint()
        {
            // Scans the first N / 2 values and returns the index of the first occurrence of the
            // largest positive value; if no value is above 0 it returns -1.
            float max = 0;
            int maxIndex = -1;
            for (int j = 0; j < _Int32SampleNumber / 2; j++)
            {
                if (FAYData[j] > max)
                {
                    maxIndex = j;
                    max = FAYData[j];
                }
            }
            return maxIndex;
        }
        /// <summary>
        /// 填充波形
        /// </summary>
        private void FillWave(Graphics backBufferGraphics, Rectangle RectAxis, List<PointF> pointFs, FillMode _EfillMode)
        {
            // Shades the regions between a curve and the plot's middle line. Forward fill covers
            // stretches above the line (smaller Y), back fill those below, and two-way both. Each
            // pass first finds runs of consecutive points on its side as start/end index pairs,
            // then builds one polygon per run that starts and ends on the middle line. The
            // parameter shadows the field of the same name.
            List<int> DistancePoint = new List<int>();
            List<int> DistancePoint1 = new List<int>();
            if (_EfillMode != FillMode.Nofill)
            {
                int start = -1;
                int end = -1;
                SolidBrush s = new System.Drawing.SolidBrush(System.Drawing.Color.DeepSkyBlue);
                if (_EfillMode == FillMode.Forwardfill || _EfillMode == FillMode.TwoWayfill)

                {
                    for (int i = 0; i < pointFs.Count; i++)
                    {
                        // A point above the middle line opens a run if none is open; a run still
                        // open at the last point is closed there.
                        if (pointFs[i].Y < RectAxis.Y + RectAxis.Height / 2f)
                        {
                            if (start == -1)
                            {
                                start = i;
                            }
                            if (start != -1 && i == pointFs.Count - 1)
                            {
                                end = i;
                                DistancePoint.Add(start);
                                DistancePoint.Add(end);
                            }
                        }
                        else
                        {
                            if (start != -1)
                            {
                                // A run that ends on a point lying on the middle line includes
                                // that point; otherwise it ends at the previous point.
                                if (Math.Abs(pointFs[i].Y - (RectAxis.Y + RectAxis.Height / 2f)) < 0.000001)
                                {
                                    end = i;
                                }
                                else
                                {
                                    end = i - 1;
                                }
                                DistancePoint.Add(start);
                                DistancePoint.Add(end);
                                start = -1;
                                end = -1;
                            }
                        }

                    }
                    List<PointF> P = new List<PointF>();
                    for (int i = 0; i < DistancePoint.Count / 2; i++)
                    {
                        for (int j = DistancePoint[i * 2]; j <= DistancePoint[i * 2 + 1]; j++)
                        {
                            PointF pp = new PointF();
                            // The first vertex of a run is where the curve crosses the middle
                            // line, found by extending the segment from the previous point; a run
                            // that begins at point 0 starts on the line directly below that point.
                            if (j == DistancePoint[i * 2])//起始点
                            {
                                if (Math.Abs(pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                {
                                    if (j != 0)
                                    {
                                        float k = (pointFs[j].Y - pointFs[j - 1].Y) / (pointFs[j].X - pointFs[j - 1].X);
                                        float x = pointFs[j].X - (pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k;
                                        P.Add(new PointF(x, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        P.Add(new PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                }
                                else
                                {
                                    pp.X = pointFs[j].X;
                                    pp.Y = pointFs[j].Y;
                                    P.Add(pp);
                                }

                            }
                            else if (j == DistancePoint[i * 2 + 1])//找到终点
                            {
                                // At the last point of the curve the run closes on the middle line
                                // under it; elsewhere the closing vertex is the crossing towards
                                // the next point.
                                if (j == pointFs.Count - 1)
                                {
                                    P.Add(new PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                }
                                else
                                {
                                    if (Math.Abs(pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                    {
                                        float k = (pointFs[j].Y - pointFs[j + 1].Y) / (pointFs[j].X - pointFs[j + 1].X);
                                        float x = pointFs[j].X - (pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k;
                                        P.Add(new PointF(x, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        pp.X = pointFs[j].X;
                                        pp.Y = pointFs[j].Y;
                                        P.Add(pp);
                                    }
                                }
                            }
                            else
                            {
                                // Inner points above the plot's top edge are clamped to it so the
                                // fill stays inside the rectangle.
                                if (pointFs[j].Y < RectAxis.Y)
                                {
                                    pp.X = pointFs[j].X;
                                    pp.Y = RectAxis.Y;
                                }
                                else
                                {
                                    pp.X = pointFs[j].X;
                                    pp.Y = pointFs[j].Y;
                                }
                                P.Add(pp);
                            }
                        }
                        // Each run is filled separately in DeepSkyBlue, and the vertex list is
                        // cleared for the next run.
                        backBufferGraphics.FillPolygon(s, P.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                        P.Clear();

                    }
                }
                // The back-fill pass repeats the search for points below the middle line.
                if (_EfillMode == FillMode.Backfill || _EfillMode == FillMode.TwoWayfill)
                {
                    start = -1;
                    end = -1;
                    for (int i = 0; i < pointFs.Count; i++)
                    {
                        if (pointFs[i].Y > RectAxis.Y + RectAxis.Height / 2)
                        {
                            if (start == -1)
                            {
                                start = i;
                            }
                            if (start != -1 && i == pointFs.Count - 1)
                            {
                                end = i;
                                DistancePoint1.Add(start);
                                DistancePoint1.Add(end);
                            }
                        }
                        else
                        {
                            if (start != -1)
                            {
                                if (Math.Abs(pointFs[i].Y - (RectAxis.Y + RectAxis.Height / 2)) < 0.000001)
                                {
                                    end = i;
                                }
                                else
                                {
                                    end = i - 1;
                                }
                                DistancePoint1.Add(start);
                                DistancePoint1.Add(end);
                                start = -1;
                                end = -1;
                            }
                        }

                    }
                    List<PointF> P = new List<PointF>();
                    for (int i = 0; i < DistancePoint1.Count / 2; i++)
                    {
                        for (int j = DistancePoint1[i * 2]; j <= DistancePoint1[i * 2 + 1]; j++)
                        {
                            PointF pp = new PointF();
                            if (j == DistancePoint1[i * 2])
                            {
                                if (Math.Abs(pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                {
                                    if (j != 0)
                                    {
                                        float k = (pointFs[j].Y - pointFs[j - 1].Y) / (pointFs[j].X - pointFs[j - 1].X);
                                        float x = pointFs[j].X - (pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k;
                                        P.Add(new PointF(x, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                    else
                                    {
                                        P.Add(new PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                    }
                                }
                                else
                                {
                                    pp.X = pointFs[j].X;
                                    pp.Y = pointFs[j].Y;
                                    P.Add(pp);
                                }

                            }
                            else if (j == DistancePoint1[i * 2 + 1])
                            {
                                if (j == pointFs.Count - 1)
                                {
                                    P.Add(new PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                }
                                else
                                {
                                    if (Math.Abs(pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) >= 0.000001)
                                    {
                                        float k = (pointFs[j].Y - pointFs[j + 1].Y) / (pointFs[j].X - pointFs[j + 1].X);
                                        // A zero slope towards the next point has no crossing. The
                                        // crossing is then taken from the following segment, or
                                        // placed under the current point when the next point is
                                        // the last one.
                                        if (Math.Abs(k - 0) < 0.000001)
                                        {
                                            if ((j + 1) == pointFs.Count - 1)
                                            {
                                                P.Add(new PointF(pointFs[j].X, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                            else
                                            {
                                                k = (pointFs[j + 1].Y - pointFs[j + 2].Y) / (pointFs[j + 1].X - pointFs[j + 2].X);
                                                float x = pointFs[j + 1].X - (pointFs[j + 1].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k;
                                                P.Add(new PointF(x, RectAxis.Y + RectAxis.Height / 2f));
                                            }
                                        }
                                        else
                                        {
                                            float x = pointFs[j].X - (pointFs[j].Y - (RectAxis.Y + RectAxis.Height / 2f)) / k;
                                            P.Add(new PointF(x, RectAxis.Y + RectAxis.Height / 2f));
                                        }
                                    }
                                    else
                                    {
                                        pp.X = pointFs[j].X;
                                        pp.Y = pointFs[j].Y;
                                        P.Add(pp);
                                    }
                                }
                            }
                            else
                            {
                                // Inner points below the plot's bottom edge are clamped to it.
                                if (pointFs[j].Y > RectAxis.Y + RectAxis.Height)
                                {
                                    pp.X = pointFs[j].X;
                                    pp.Y = RectAxis.Y + RectAxis.Height;
                                }
                                else
                                {
                                    pp.X = pointFs[j].X;
                                    pp.Y = pointFs[j].Y;
                                }
                                P.Add(pp);
                            }
                        }
                        backBufferGraphics.FillPolygon(s, P.ToArray(), System.Drawing.Drawing2D.FillMode.Alternate);
                        P.Clear();

                    }

                }
            }
        }
    }
}
