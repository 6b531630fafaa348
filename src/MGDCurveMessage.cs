/*
 * Draws a small information panel into a WriteableBitmap with GDI+ and shows it in OnRender.
 * Message type 1 lists four wave values, type 2 lists five analysis values, and type 3 draws a
 * colour-scale ruler labelled from 0 up to Int32TimeQuencyMax. The setter methods only store
 * values. A redraw starts when OnPropertyChanged sees a size change, IsReDraw turning true, or a
 * SampleOption-flagged property change, and then queues RefreshStaff on the Dispatcher.
 * RefreshStaff captures the size, rebuilds the bitmap through DrawWaveMsg, invalidates the visual
 * and resets IsReDraw.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Effects;
using Pen = System.Drawing.Pen;
using Color = System.Drawing.Color;

namespace OBROVIA
{
    public class MGDCurveMessage : FrameworkElement
    {
        #region Fields
        /// <summary>
        /// Setting this to true asks for a redraw; RefreshStaff sets it back to false after
        /// drawing, so each later true is a fresh change.
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty;
        /// <summary>
        /// True while a RefreshStaff call is queued; option-flagged property changes check it so
        /// several in a row queue only one refresh.
        /// </summary>
        private bool _bsampleStatusDirty = false;
        /// <summary>
        /// Rebuilt on each successful draw; it stays null until the first one, and until then
        /// OnRender draws nothing.
        /// </summary>
        private WriteableBitmap _waveMsgBitmap;
        /// <summary>
        /// Only its parity is read: even values get a light grey background and odd ones white,
        /// giving alternating rows.
        /// </summary>
        private int _Int32CurrentIndex;
        /// <summary>
        /// Wave values set by SetWaveMsgValue; _mInt32Integral picks which of _FA, _FV or _FD fills
        /// the second text row.
        /// </summary>
        private float _FA;
        private float _FV;
        private float _FD;
        private float _FT;
        private float _FDL;
        private float _FL;
        
        /// <summary>
        /// Analysis values set by SetAnalyseWaveMsgValue and shown only by message type 2.
        /// </summary>
        private float m_fFmax;
        private float m_fF;
        private float m_fFA;
        private float m_fFDFre;
        private float m_fDLen;

        /// <summary>
        /// Size captured at the last refresh; drawing and OnRender both use these rather than the
        /// live ActualWidth and ActualHeight.
        /// </summary>
        private double _FactualHeight = 200;
        private double _FactualWidth = 80;
        private int _mInt32Integral = 1;
        /// <summary>
        /// 1 selects the wave text rows, 2 the analysis rows and 3 the colour ruler; any other
        /// value draws only the frame and background.
        /// </summary>
        private int _Int32MessageType = 1;
        private int fontSize = 14;
        private int m_Int32TimeQuencyMax = 80;
        /// <summary>
        /// Upper limit, in pixels, on the height of the text area, which is split into five equal
        /// rows.
        /// </summary>
        private int _Int32DisplayMsgLength = 190;
        #endregion

        #region DependencyProperties
        /// <summary>
        /// Registers IsReDraw with SampleMetadata flagged SampleOption and a default of false, and
        /// overrides the default style key so styles keyed on this type apply.
        /// </summary>
        static MGDCurveMessage()
        {
            IsReDrawProperty = DependencyProperty.Register("IsReDraw", typeof(bool), typeof(MGDCurveMessage), new SampleMetadata(false,
                SampleMetadataOptions.SampleOption));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MGDCurveMessage), new FrameworkPropertyMetadata(typeof(MGDCurveMessage)));
        }
        #endregion

        #region Property
        /// <summary>
        /// Assigning here changes the ruler labels only at the next refresh; SetTimePrequencyMax
        /// stores the value and also requests the redraw.
        /// </summary>
        public int Int32TimeQuencyMax
        {
            set
            {
                m_Int32TimeQuencyMax = value;
            }
            get { return m_Int32TimeQuencyMax; }
        }
        public int Int32CurrentIndex
        {
            set
            {
                _Int32CurrentIndex = value;
            }
            get { return _Int32CurrentIndex; }
        }
        /// <summary>
        /// Like Int32CurrentIndex, changing this does not trigger a redraw by itself.
        /// </summary>
        public int Int32MessageType
        {
            set
            {
                _Int32MessageType = value;
            }
            get { return _Int32MessageType; }
        }
        public bool IsReDraw
        {
            get { return (bool)GetValue(IsReDrawProperty); }
            set { SetValue(IsReDrawProperty, value); }
        }
        #endregion

        #region Overried Methods
        /// <summary>
        /// Chooses which property changes rebuild the bitmap, deferring the work with
        /// Dispatcher.BeginInvoke so it runs later on the UI thread. Size changes always queue a
        /// refresh and mark it pending. IsReDraw queues one only when it becomes true. Other
        /// properties queue one only if their metadata is SampleMetadata with SampleOption and no
        /// refresh is already pending.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.NewValue == e.OldValue)
            {
                return;
            }

            string sName = e.Property.Name;
            if ((string.Compare(sName, "ActualHeight") == 0)
                || (string.Compare(sName, "ActualWidth") == 0))
            {
                _bsampleStatusDirty = true;
                Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
            }
            else if( string.Compare(sName, "IsReDraw") == 0 && IsReDraw )
            {
                Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
            }
            else
            {
                // Properties registered without SampleMetadata give null here and are ignored.
                SampleMetadata sampleMetadata = e.Property.GetMetadata(typeof(MGDCurveMessage)) as SampleMetadata;
                if (sampleMetadata != null)
                {
                    if (sampleMetadata.Options.HasFlag(SampleMetadataOptions.SampleOption))
                    {
                        if (_bsampleStatusDirty == false)
                        {
                            _bsampleStatusDirty = true;
                            Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stretches the last built bitmap over the size captured at refresh time, after setting
        /// the edge mode on this element to Aliased.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            if (_waveMsgBitmap != null)
            {
                SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);

                drawingContext.DrawImage(_waveMsgBitmap,
                    new Rect(0, 0, _FactualWidth, _FactualHeight));
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the bitmap for the captured size. Sizes under 4 pixels wide or 2 high, after
        /// truncation, return early and keep the previous bitmap. The WPF back buffer is locked,
        /// wrapped by a GDI+ Bitmap and drawn into directly, then marked dirty as a whole and
        /// unlocked so WPF picks up the new pixels.
        /// </summary>
        private void DrawWaveMsg()
        {
            if ((int)(_FactualHeight - 1) < 1 || (int)(_FactualWidth - 1) < 3)
            {
                return;
            }

            _waveMsgBitmap = null;
            _waveMsgBitmap = DrawImageTool.CreateWriteableBitmap((int)_FactualWidth, (int)_FactualHeight,
                96, 96);


            if (_waveMsgBitmap == null)
            {
                return;
            }
            Window mainWnd = Application.Current.MainWindow;
            int nWidth          = (int)_FactualWidth;
            int nHeight         = (int)_FactualHeight;
            Pen pen             = new Pen(Color.Black, 2);
            SolidBrush brush    = new SolidBrush(Color.Black);
            _waveMsgBitmap.Lock();
            // The GDI+ Bitmap reads the back buffer as 24-bit RGB with the WPF stride, so this
            // format must match the one DrawImageTool.CreateWriteableBitmap produces, since both
            // share the same memory.
            using (System.Drawing.Bitmap backBufferBmp = new System.Drawing.Bitmap(nWidth, nHeight,
                _waveMsgBitmap.BackBufferStride,
                 System.Drawing.Imaging.PixelFormat.Format24bppRgb,
                 _waveMsgBitmap.BackBuffer))
            {
                using (Graphics backBufferGraphics = Graphics.FromImage(backBufferBmp))
                {
                    backBufferGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;


                    System.Drawing.Pen pen1 = new System.Drawing.Pen(System.Drawing.Color.Black);
                    pen1.Width = 0.5f;
                    // Inner area inset by one pixel, with width and height 3 less than the bitmap:
                    // for example, 80 wide gives 77.
                    Rectangle All = new Rectangle(
                                 1,
                                 1, 
                                 nWidth - 3, 
                                 nHeight - 3);
                    if (_Int32MessageType != 3)
                    {
                        //logic Staff all
                        //top
                        backBufferGraphics.DrawLine(pen1, new PointF(All.X, All.Y), new PointF(All.X + All.Width, All.Y));
                        //left
                        backBufferGraphics.DrawLine(pen1, new PointF(All.X, All.Y), new PointF(All.X, All.Y + All.Height));
                        //bottom
                        backBufferGraphics.DrawLine(pen1, new PointF(All.X, All.Y + All.Height), new PointF(All.X + All.Width, All.Y + All.Height));
                    }
                    //display things
                    int _rectWidth = 0;
                    // Text area height is the smaller of the control height and
                    // _Int32DisplayMsgLength: 300 high gives 190, and 150 high gives 150.
                    if (nHeight > _Int32DisplayMsgLength)
                    {
                        _rectWidth = _Int32DisplayMsgLength;
                    }
                    else
                    {
                        _rectWidth = nHeight;
                    }
                    Rectangle rectDisplayMsg = new Rectangle(
                                                    1,
                                                    1,
                                                    nWidth - 3,
                                                    _rectWidth);

                    // draw bkground color
                    if (_Int32CurrentIndex % 2 == 0)
                    {
                        SolidBrush bkBrush = new SolidBrush(System.Drawing.Color.FromArgb(222, 222, 222));
                        backBufferGraphics.FillRectangle(bkBrush, All);
                    }
                    else
                    {
                        SolidBrush bkBrush = new SolidBrush(System.Drawing.Color.FromArgb(255, 255, 255));
                        backBufferGraphics.FillRectangle(bkBrush, All);
                    }
                    if (_Int32MessageType == 1)
                    {
                        DrawDisplayMsg(backBufferGraphics, pen1, rectDisplayMsg);
                    }
                    if (_Int32MessageType == 2)
                    {
                        DrawAnalyseDisplayMsg(backBufferGraphics, pen1, rectDisplayMsg);
                    }

                    if (_Int32MessageType == 3)
                    {
                        // Ruler area starts 10 px right of and 20 px below the inner area and is
                        // 48 px shorter: an inner height of 197 gives a 149 px ruler.
                        Rectangle rectTimePrequencyRec = new Rectangle(
                                                         All.X + 10,
                                                         All.Y + 15 + 5,
                                                         All.Width,
                                                         All.Height - 48);

                        DrawTimePrequencyRuler(backBufferGraphics, pen1, rectTimePrequencyRec);
                    }

                    backBufferGraphics.Flush();
                }
            }

            // Covers the whole bitmap so WPF copies every redrawn pixel when Unlock releases the
            // back buffer.
            _waveMsgBitmap.AddDirtyRect(new Int32Rect(0,0,nWidth,nHeight));
            _waveMsgBitmap.Unlock();
        }


        /// <summary>
        /// Stores the ruler maximum and sets IsReDraw, which queues RefreshStaff through
        /// OnPropertyChanged.
        /// </summary>
        public void SetTimePrequencyMax(int max)
        {
            m_Int32TimeQuencyMax = max;
            IsReDraw = true;
        }
        
        /// <summary>
        /// Draws a colour bar in the left third of rectangle and five value labels to its right.
        /// The bar is first built as a 256-row bitmap in which row i uses colour entry 255 - i, so
        /// entry 255 sits at the top and entry 0 at the bottom. It is then stretched to
        /// rectangle.Height.
        /// </summary>
        private void DrawTimePrequencyRuler(Graphics backBufferGraphics, Pen pen, Rectangle rectangle)
        {

            System.Drawing.Bitmap TimePrequencyBitmap = new System.Drawing.Bitmap(rectangle.Width / 3, 256, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            for (int i = 0; i < 256; i++)
            {
                for (int j = 0; j < rectangle.Width / 3; j++)
                {
                    // Components are scaled by 255, so entries are expected in the range 0 to 1; a
                    // product outside 0–255 makes Color.FromArgb throw.
                    int R = (int)(App.MGDWaveParaMsg.color[255 - i].r * 255);
                    int G = (int)(App.MGDWaveParaMsg.color[255 - i].g * 255);
                    int B = (int)(App.MGDWaveParaMsg.color[255 - i].b * 255);
                    TimePrequencyBitmap.SetPixel(j, i, System.Drawing.Color.FromArgb(R, G, B));
                }
            }
            //draw left
            backBufferGraphics.DrawImage(TimePrequencyBitmap, 
                                         rectangle.X, 
                                         rectangle.Y, 
                                         rectangle.Width / 3,
                                         rectangle.Height);

            System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            //draw time quency arrow
            for (int n = 0; n < rectangle.Height; n++)
            {
                solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                pen.Brush = solidBrush;
                pen.Width = 1;
                // A 40 by 20 label box centred vertically on row n, starting 2 px right of the
                // colour bar.
                Rectangle Peerhole = new Rectangle(
                       rectangle.X + rectangle.Width / 3 + 2,
                       rectangle.Y + n - 10,
                       40,
                       20);

                //横向靠左对齐列
                StringFormat sfh = new StringFormat(StringFormatFlags.NoWrap);
                sfh.LineAlignment = StringAlignment.Center;
                sfh.Alignment = StringAlignment.Near;

                float FontSize = 0;
                if (n == rectangle.Height / 4 )
                {
                    // Short 3 px tick at the bar's right edge, marking the labelled row.
                    backBufferGraphics.DrawLine(pen, new PointF(rectangle.X + rectangle.Width / 3 + 3, rectangle.Y + n),
                                       new PointF(rectangle.X + rectangle.Width / 3, rectangle.Y + n));
                    string Drawtext = (Int32TimeQuencyMax * 3 / 4).ToString();
                    
                    // Font size is fitted per label to the label box by
                    // ShareElement.GetSuitableFontSize, so labels of different lengths can get
                    // different sizes.
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Drawtext,
                                                                        new Rectangle(Peerhole.X,Peerhole.Y,Peerhole.Width,Peerhole.Height));

                    backBufferGraphics.DrawString(Drawtext,
                              new Font(new System.Drawing.FontFamily("微软雅黑"), FontSize, System.Drawing.FontStyle.Regular),
                              new SolidBrush(System.Drawing.Color.Black),
                              Peerhole,
                              sfh);
                }

                if (n == rectangle.Height / 2)
                {
                    backBufferGraphics.DrawLine(pen, new PointF(rectangle.X + rectangle.Width / 3 + 3 , rectangle.Y + n),
                                  new PointF(rectangle.X + rectangle.Width / 3, rectangle.Y + n));
                    string Drawtext = (Int32TimeQuencyMax / 2).ToString();
                    
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Drawtext,
                                                                       new Rectangle(Peerhole.X, Peerhole.Y, Peerhole.Width, Peerhole.Height));


                    backBufferGraphics.DrawString(Drawtext,
                               new Font(new System.Drawing.FontFamily("微软雅黑"), FontSize, System.Drawing.FontStyle.Regular),
                               new SolidBrush(System.Drawing.Color.Black),
                               Peerhole,
                               sfh);
                }
                if (n == rectangle.Height * 3 / 4 )
                {
                    backBufferGraphics.DrawLine(pen, new PointF(rectangle.X + rectangle.Width / 3 + 3, rectangle.Y + n),
                                   new PointF(rectangle.X + rectangle.Width / 3, rectangle.Y + n));
                    string Drawtext = (Int32TimeQuencyMax / 4).ToString();
                    
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Drawtext,
                                                                       new Rectangle(Peerhole.X, Peerhole.Y, Peerhole.Width, Peerhole.Height));
                    backBufferGraphics.DrawString(Drawtext,
                               new Font(new System.Drawing.FontFamily("微软雅黑"), FontSize, System.Drawing.FontStyle.Regular),
                               new SolidBrush(System.Drawing.Color.Black),
                               Peerhole,
                               sfh);
                }

                if (n == rectangle.Height - 1)
                {
                    // The bottom label box moves up 4 px, toward the inside of the bar; the top
                    // label box below moves down 4 px.
                    Peerhole.Y = Peerhole.Y - 4;
                    string Drawtext = (0).ToString();
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Drawtext,
                                                                    new Rectangle(Peerhole.X, Peerhole.Y, Peerhole.Width, Peerhole.Height));

                    backBufferGraphics.DrawString(Drawtext,
                               new Font(new System.Drawing.FontFamily("微软雅黑"), FontSize, System.Drawing.FontStyle.Regular),
                               new SolidBrush(System.Drawing.Color.Black),
                               Peerhole,
                               sfh);
                }

                if (n == 0)
                {
                    Peerhole.Y = Peerhole.Y + 4;
                    string Drawtext = Int32TimeQuencyMax.ToString();
                    
                    FontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "微软雅黑", Drawtext,
                                                                  new Rectangle(Peerhole.X, Peerhole.Y, Peerhole.Width, Peerhole.Height));

                    backBufferGraphics.DrawString(Drawtext,
                               new Font(new System.Drawing.FontFamily("微软雅黑"), FontSize, System.Drawing.FontStyle.Regular),
                               new SolidBrush(System.Drawing.Color.Black),
                               Peerhole,
                               sfh);
                }
            }
        }
        #region Wave Message

        /// <summary>
        /// Draws four text rows, each a fifth of rectDisplayMsg high, with a separator under each;
        /// the fifth slice stays empty. With a 190 px area, rows are 38 px and lines fall 38, 76,
        /// 114 and 152 px below its top. One font size is shared by all rows, fitted so a sample of
        /// 13 wide characters fills a row.
        /// </summary>
        private void DrawDisplayMsg(Graphics backBufferGraphics, Pen pen, Rectangle rectDisplayMsg)
        {
            // Single-line, left-aligned text placed at the bottom of its row, just above that
            // row's separator.
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            //横向靠左对齐列
            sf.LineAlignment = StringAlignment.Far;
            sf.Alignment = StringAlignment.Near;

            RectangleF staffMidRect = new RectangleF(
                        rectDisplayMsg.X,
                        rectDisplayMsg.Y + rectDisplayMsg.Height / 5,
                        rectDisplayMsg.Width,
                        rectDisplayMsg.Height / 5);

            string sTestText = "WWWWWWWWWWWWW";
            float fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "新宋体", 
                                sTestText, 
                                new Rectangle((int)staffMidRect.X, 
                                    (int)staffMidRect.Y, 
                                    (int)staffMidRect.Width, 
                                    (int)staffMidRect.Height));

            for (int i = 1; i < 5; i++)
            {
                backBufferGraphics.DrawLine(pen, 
                    rectDisplayMsg.X, 
                    rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * i,
                    rectDisplayMsg.X + rectDisplayMsg.Width,
                    rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * i);

                RectangleF DrawRectangle = new RectangleF(
                     rectDisplayMsg.X,
                     rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * (i - 1),
                     rectDisplayMsg.Width,
                     rectDisplayMsg.Height / 5);
                string DrawText = string.Empty;
                switch (i)
                {
                    case 1:
                        // The T row uses ShareElement.ToString with two decimals and the us
                        // suffix.
                        DrawText = "T:" + ShareElement.ToString(_FT, 2) + "us";
                        break;
                    case 2:
                        // _mInt32Integral picks the value: 0 shows _FA as D, 1 shows _FV as V, and
                        // 2 shows _FD as A; any other value leaves the row empty. Magnitudes above
                        // 1000 switch to exponent form, so 12345.6 prints as 1.23E+004, while 1000
                        // itself prints as 1000.00.
                        if (_mInt32Integral == 0)
                        {
                            if (_FA > 1000 || _FA < -1000)
                            {
                                DrawText = "D:" + _FA.ToString("E2");
                            }
                            else
                            {
                                DrawText = "D:" + _FA.ToString("f2");
                            }
                        }
                        if (_mInt32Integral == 1)
                        {
                            if (_FV > 1000 || _FV < -1000)
                            {
                                DrawText = "V:" + _FV.ToString("E2");
                            }
                            else
                            {
                                DrawText = "V:" + _FV.ToString("f2");
                            }
                        }
                        if (_mInt32Integral == 2)
                        {
                            if (_FD > 1000 || _FD < -1000)
                            {
                                DrawText = "A:" + _FD.ToString("E2");
                            }
                            else
                            {
                                DrawText = "A:" + _FD.ToString("f2");
                            }
                        }
                        break;
                    case 3:
                        // Decimal places for both length rows come from
                        // App.MGDSystemSetData.PileLengthDecimal.
                        DrawText = "dL:" + ShareElement.ToString(_FDL, App.MGDSystemSetData.PileLengthDecimal);
                        break;
                    case 4:
                        DrawText = "L:" + ShareElement.ToString(_FL, App.MGDSystemSetData.PileLengthDecimal);
                        break;
                       
                    default:
                        break;
                }

                backBufferGraphics.DrawString(DrawText,
                       new Font("新宋体", fFontSize),
                       new SolidBrush(System.Drawing.Color.Black),
                       DrawRectangle,
                       sf);
            }
        }

        /// <summary>
        /// Uses the same layout as DrawDisplayMsg but fills all five rows, with a separator under
        /// each one including the last. The font is fitted to a 15-character sample for the longer
        /// labels. Fmax, F and FA show two decimals, DFre three, and dLen uses PileLengthDecimal.
        /// </summary>
        private void DrawAnalyseDisplayMsg(Graphics backBufferGraphics, Pen pen, Rectangle rectDisplayMsg)
        {
            StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
            //横向靠左对齐列
            sf.LineAlignment = StringAlignment.Far;
            sf.Alignment = StringAlignment.Near;

            RectangleF staffMidRect = new RectangleF(
                        rectDisplayMsg.X,
                        rectDisplayMsg.Y + rectDisplayMsg.Height / 5,
                        rectDisplayMsg.Width,
                        rectDisplayMsg.Height / 5);

            string sTestText = "WWWWWWWWWWWWWWW";
            float fFontSize = ShareElement.GetSuitableFontSize(backBufferGraphics, "新宋体", sTestText,
                                    new Rectangle((int)staffMidRect.X,
                                                (int)staffMidRect.Y,
                                                (int)staffMidRect.Width,
                                                (int)staffMidRect.Height));

            for (int i = 1; i <= 5; i++)
            {
                backBufferGraphics.DrawLine(pen,
                    rectDisplayMsg.X,
                    rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * (i),
                    rectDisplayMsg.X + rectDisplayMsg.Width,
                    rectDisplayMsg.Y + (rectDisplayMsg.Height / 5) * (i) );

                RectangleF DrawRectangle = new RectangleF(
                     rectDisplayMsg.X,
                     rectDisplayMsg.Y + rectDisplayMsg.Height / 5 * (i - 1),
                     rectDisplayMsg.Width,
                     rectDisplayMsg.Height / 5);
                string DrawText = string.Empty;
                switch (i)
                {
                    case 1:
                        DrawText = "Fmax: " + m_fFmax.ToString("f2");
                        break;
                    case 2:
                        DrawText = "F: " + m_fF.ToString("f2");
                        break;
                    case 3:
                        DrawText = "FA: " + m_fFA.ToString("f2");
                        break;
                    case 4:
                        DrawText = "DFre: " + m_fFDFre.ToString("f3");
                        break;
                    case 5:
                        DrawText = "dLen: " + ShareElement.ToString(m_fDLen, App.MGDSystemSetData.PileLengthDecimal);
                        break;

                    default:
                        break;
                }

                backBufferGraphics.DrawString(DrawText,
                       new Font("新宋体", fFontSize),
                       new SolidBrush(System.Drawing.Color.Black),
                       DrawRectangle,
                       sf);
            }
        }
        #endregion

        /// <summary>
        /// Clears the pending flag first so property changes during or after drawing can queue a
        /// new refresh. It then captures the size, rebuilds the bitmap and invalidates the visual
        /// so OnRender draws it. Finally it resets IsReDraw so the next true is seen as a change.
        /// </summary>
        private void RefreshStaff()
        {
            _bsampleStatusDirty = false;
            setValue();
            DrawWaveMsg();
            InvalidateVisual();
            IsReDraw = false;
        }

        /// <summary>
        /// Only stores the values and the integral mode for the next refresh; nothing is redrawn
        /// until a refresh is queued, for example by setting IsReDraw to true.
        /// </summary>
        public void SetWaveMsgValue(int Int32Integral,float FA, float FV, float FD, float FT, float FDL, float FL)
        {
            _FA = FA;
            _FV = FV;
            _FD = FD;
            _FT = FT;
            _FDL = FDL;
            _FL = FL;
            _mInt32Integral = Int32Integral;
        }
        /// <summary>
        /// Stores analysis values for message type 2; as with SetWaveMsgValue, no redraw is
        /// requested here.
        /// </summary>
        public void SetAnalyseWaveMsgValue( float fFmax,
                                            float fF, 
                                            float fFA, 
                                            float fFDFre, 
                                            float fDLen)
        {
            m_fFmax = fFmax;
            m_fF = fF;
            m_fFA = fFA;
            m_fFDFre = fFDFre;
            m_fDLen = fDLen;
        }
        /// <summary>
        /// Fixes the size used by DrawWaveMsg and OnRender at refresh time, so both agree even if
        /// the layout changes before the next refresh.
        /// </summary>
        private void setValue()
        {
            this._FactualHeight = ActualHeight;
            this._FactualWidth = ActualWidth;
        }

        /// <summary>
        /// Steps fontSize down as height shrinks: above 300 gives 14, 260 gives 13, 120 gives 10,
        /// and 100 or less gives 8.
        /// </summary>
        private void adjustFontSizeByHeight()
        {
            if (this.ActualHeight > 300)
            {
                fontSize = 14;
            }
            else if (this.ActualHeight > 250)
            {
                fontSize = 13;
            }

            else if (this.ActualHeight > 200)
            {
                fontSize = 12;
            }
            else if (this.ActualHeight > 150)
            {
                fontSize = 11;
            }
            else if (this.ActualHeight > 100)
            {
                fontSize = 10;
            }
            else
            {
                fontSize = 8;
            }
        }
        #endregion
    }
}
