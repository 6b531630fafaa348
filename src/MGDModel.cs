/*
 * Draws a schematic image into a WriteableBitmap and shows it as a FrameworkElement. The image has
 * a frame, a diagonally hatched area from the FXGanfree position to the right margin, a dark gray
 * band from FXGanfree to FXGantail, a black band from FXGanhead to FXGantail and, optionally,
 * defect rectangles. Sample indices are turned into pixel x positions by CalAllPosition, using the
 * left and right margins and _WaveDataNumber. Size changes, IsReDraw becoming true, or changes to
 * properties registered with SampleOption metadata queue RefreshStaff on the dispatcher.
 * RefreshStaff takes a snapshot of the size, draws with GDI+ straight into the bitmap's back
 * buffer, and invalidates so OnRender can blit the result. DrawExportModelImage runs the same
 * drawing into a bitmap the caller supplies, but it overwrites the shared size, margin and defect
 * fields.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;
using System.Drawing.Drawing2D;
using Pen = System.Drawing.Pen;
namespace OBROVIA
{
    public class MGDModel : FrameworkElement
    {
        #region 全局变量
        /// <summary>
        /// 干头
        /// </summary>
        private int _FXGanhead = 50;
        /// <summary>
        /// 干尾
        /// </summary>
        private int _FXGantail = 150;
        /// <summary>
        /// 空气波
        /// </summary>
        private int _FXGanfree = 100;
        /// <summary>
        /// 划斜杠的线段数
        /// </summary>
        private int _Int32SlashNumber = 120;
        /// <summary>
        /// 右边留白间距
        /// </summary>
        private int _Int32RightMargin = 30;

        /// <summary>
        /// 绘图坐标偏置
        /// </summary>
        private int _Int32LeftMargin = 115;
        /// <summary>
        /// Set when a refresh is queued and cleared by RefreshStaff. Only the generic property
        /// branch checks it, so a burst of such changes queues a single refresh.
        /// </summary>
        private bool _bsampleStatusDirty;
        /// <summary>
        /// 当前绘制干头在绘图区所在位置
        /// </summary>
        private float _FXGanheadPosition;
        /// <summary>
        /// 当前绘制干尾在绘图区所在位置
        /// </summary>
        private float _FXGantailPosition;
        /// <summary>
        /// 当前绘制空气波在绘图区所在位置
        /// </summary>
        private float _FXGanfreePosition;
        /// <summary>
        /// 当前绘图区绘图宽度
        /// </summary>
        private double _DActualWidth;
        /// <summary>
        /// 当前绘图区绘图高度
        /// </summary>
        private double _DActualHeight;
        /// <summary>
        /// 绘图视图源
        /// </summary>
        private WriteableBitmap _waveBitmap;
        /// <summary>
        /// 缺陷结构体
        /// </summary>
        private DefectDefine STDefectDefine;
        /// <summary>
        /// 多缺陷点间距
        /// </summary>
        private int _defectInterval = 8;
        /// <summary>
        /// 脉象数据点数
        /// </summary>
        private int _WaveDataNumber = 2048;
        /// <summary>
        /// 保存的通道号
        /// </summary>
        private int _Int32CurrentSelectWave;
        /// <summary>
        /// 导出时是否绘制缺陷点
        /// </summary>
        private bool _IsExportDrawDefect = true;
        #endregion
        /// <summary>
        /// 重绘属性已修改值获取和设置
        /// </summary>
        public static readonly DependencyProperty IsReDrawProperty = DependencyProperty.Register("IsReDraw", typeof(bool),
            typeof(MGDModel), new SampleMetadata(false, SampleMetadataOptions.SampleOption));
        /// <summary>
        /// 是否绘制缺陷点属性获取和设置
        /// </summary>
        public bool IsExportDrawDefect
        {
            // Only the export path checks this flag.
            get { return _IsExportDrawDefect; }
            set { _IsExportDrawDefect = value; }
        }
        /// <summary>
        /// 干头索引获取和设置
        /// </summary>
        public int FXGanhead
        {
            // Sample index, not a pixel position; CalAllPosition converts it.
            get { return _FXGanhead; }
            set { _FXGanhead = value; }
        }
        /// <summary>
        /// 干尾索引获取和设置
        /// </summary>
        public int FXGantail
        {
            get { return _FXGantail; }
            set { _FXGantail = value; }
        }
        /// <summary>
        /// 空气波索引获取和设置
        /// </summary>
        public int FXGanfree
        {
            // Sample index of the left edge of both the hatched area and the gray band.
            get { return _FXGanfree; }
            set { _FXGanfree = value; }
        }
        /// <summary>
        /// 重绘属性已修改值获取和设置
        /// </summary>
        public bool IsReDraw
        {
            // RefreshStaff sets this back to false, so every later assignment of true counts as a
            // change and triggers another redraw.
            get { return (bool)GetValue(IsReDrawProperty); }
            set { base.SetValue(IsReDrawProperty, value); }
        }
        /// <summary>
        /// 静态初始化
        /// </summary>
        static MGDModel()
        {
            // Makes implicit style lookup use the MGDModel type as the key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MGDModel), new FrameworkPropertyMetadata(typeof(MGDModel)));
        }
        /// <summary>
        /// 属性发生变化后即时监控触发函数
        /// </summary>
        /// <param name="args"></param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            base.OnPropertyChanged(args);
            if (args.NewValue == args.OldValue)
            {
                return;
            }

            string propertyName = args.Property.Name;
            // A size change always queues a redraw, with no dirty check. BeginInvoke runs
            // RefreshStaff later on the dispatcher, and it reads ActualWidth and ActualHeight at
            // that time.
            if (string.Compare(propertyName, "ActualHeight") == 0 ||
                string.Compare(propertyName, "ActualWidth") == 0)
            {
                _bsampleStatusDirty = true;
                Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
            }
            else if (string.Compare(propertyName, "IsReDraw") == 0 && IsReDraw)
            {
                Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
            }
            else
            {
                // Other properties queue a redraw only if their metadata for this type is
                // SampleMetadata flagged SampleOption and no refresh is already pending.
                SampleMetadata data = args.Property.GetMetadata(typeof(MGDModel)) as SampleMetadata;
                if (data != null && data.Options.HasFlag(SampleMetadataOptions.SampleOption) && !_bsampleStatusDirty)
                {
                    _bsampleStatusDirty = true;
                    Dispatcher.BeginInvoke(new SampleOptionChangedDelegate(RefreshStaff));
                }
            }
 
        }
        /// <summary>
        /// 重写父类的函数
        /// 绘制脉象图
        /// </summary>
        /// <param name="drawingContext"></param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Before the first successful DrawModel nothing is drawn. The cached bitmap is
            // stretched to the size captured when it was built.
            if (_waveBitmap != null)
            {
                // Aliased edges on this element keep the blitted bitmap from being smoothed at its
                // borders.
                SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
                drawingContext.DrawImage(_waveBitmap, new System.Windows.Rect(0, 0, _DActualWidth, _DActualHeight));
            }
        }

        /// <summary>
        /// 绘制脉象图
        /// </summary>
        private void DrawModel()
        {
            // Needs an integer height of at least 2 and width of at least 4. For example, a width
            // of 3.9 truncates to 3, and 3 - 1 = 2 < 3, so the method returns and the previous
            // bitmap stays on screen.
            if (((int)_DActualHeight - 1) < 1 || ((int)_DActualWidth - 1) < 3)
            {
                return;
            }
            _waveBitmap = null;
             // A new bitmap at 96 DPI on every call. If creation returns null, _waveBitmap is left
             // null and OnRender shows nothing.
             _waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_DActualWidth, (int)_DActualHeight,
                 96, 96);
            if (_waveBitmap == null)
            {
                return;
            }
            Window mainWnd = Application.Current.MainWindow;
            int iWidth = (int)_DActualWidth;
            int iHeight = (int)_DActualHeight;
            Pen blackPen = new Pen(System.Drawing.Color.Black, 2);
            SolidBrush blackbrush = new SolidBrush(System.Drawing.Color.Black);

            // Lock before GDI+ touches the back buffer. The Bitmap shares the buffer pointer and
            // stride, so its drawing lands directly in the WriteableBitmap's pixels, and the 24bpp
            // format given here has to match the layout of the bitmap DrawImageTool creates.
            _waveBitmap.Lock();
            using (Bitmap backBufferBitmap = new Bitmap(iWidth, iHeight, _waveBitmap.BackBufferStride,
                      System.Drawing.Imaging.PixelFormat.Format24bppRgb, _waveBitmap.BackBuffer))
            {

                using (Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBufferBitmap))
                {
                    backBufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
                    Pen blackPen1 = new Pen(System.Drawing.Color.Black);
                    blackPen1.Width = 0.5f;
                    // Below 85 pixels of width nothing is drawn into the new bitmap.
                    if (_DActualWidth >= 85)
                    {
                        // Positions have to be computed before the rectangles below use them.
                        CalAllPosition();
                        SolidBrush blackbrush2 = new SolidBrush(System.Drawing.Color.Black);
                        Pen blackPen2 = new Pen(System.Drawing.Color.Black);
                        blackPen2.Width = 2;
                        // The frame is inset 2 pixels from the top, left and bottom. Its right
                        // side sits at width - RightMargin - 2, which is where the hatched area
                        // below also ends.
                        Rectangle rect = new Rectangle(2, 2, (int)(_DActualWidth - 4 - _Int32RightMargin), (int)_DActualHeight - 4);
                        backBufferGraphics.DrawRectangle(blackPen2, rect);
                        RectangleF rect2 = new RectangleF(_FXGanfreePosition, 2, (float)_DActualWidth - _Int32RightMargin - _FXGanfreePosition - 2, (float)_DActualHeight - 4);
                        // Order matters: the hatch goes first, then the gray band covers its left
                        // part, then the black band lies on top, and defects come last.
                        DrawSlashGan(backBufferGraphics, rect2);

                        RectangleF rect3 = new RectangleF(_FXGanfreePosition, 2, _FXGantailPosition - _FXGanfreePosition, (float)_DActualHeight - 4);
                        DrawFreeToTail(backBufferGraphics, rect3);
                        RectangleF rect4 = new RectangleF(_FXGanheadPosition, 2, _FXGantailPosition - _FXGanheadPosition, (float)_DActualHeight - 4);
                        DrawHeadToTail(backBufferGraphics, rect4);
                        // Defects are drawn only for the channel stored by the last MGDWavePara
                        // setter, and only when the defect set reports isHaveDefect.
                        if (STDefectDefine != null && STDefectDefine.isHaveDefect() && _Int32CurrentSelectWave == STDefectDefine.Int32Chn)
                        {
                            DrawDefect(backBufferGraphics);
                        }
                    }
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
            }
            // Marks the whole bitmap dirty before unlocking so WPF shows what GDI+ wrote into the
            // back buffer.
            _waveBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, iWidth, iHeight));
            _waveBitmap.Unlock();
           
        }

        /// <summary>
        /// Maps each defect's start and end sample indices to pixels and draws them in two passes.
        /// Not-dense and empty-pulse defects are drawn first, then seams, so seams lie on top
        /// whatever their order in the arrays. Only the first DefectNumber entries are read.
        /// </summary>
        private void DrawDefect(Graphics backBufferGraphics)
        {
            double width = 0;
            // Same plot rectangle as CalAllPosition, so defect x positions line up with the bands.
            // With a width of 1200 and margins 115 and 30, rect.Width is 1052, about 0.514 pixels
            // per sample of 2048, so sample 1024 lands near x = 641.
            Rectangle rect = new Rectangle(_Int32LeftMargin, 0, (int)(_DActualWidth - 3 - _Int32RightMargin - _Int32LeftMargin),
      (int)_DActualHeight);

            if (_WaveDataNumber != 0)
            {
                width = rect.Width * 1.0 / _WaveDataNumber;
            }
            else
            {
                width = 1;
            }
            for (int index_defect = 0; index_defect < STDefectDefine.DefectNumber; index_defect++)
            {
                float startValue = 0.0f;
                float endValue = 0.0f;
                float defectStartPoint = (float)(rect.X + STDefectDefine.Int32StartPoint[index_defect] * width);
                float defectEndPoint = (float)(rect.X + STDefectDefine.Int32EndPoint[index_defect] * width);
                // Start and end are put in order, so a defect stored backwards still gets a
                // positive width.
                if (defectStartPoint > defectEndPoint)
                {
                    startValue = defectEndPoint;
                    endValue = defectStartPoint;
                }
                else
                {
                    startValue = defectStartPoint;
                    endValue = defectEndPoint;
                }

                // Starts at the full frame height inside the 2-pixel inset; each severity drawer
                // then shrinks it vertically.
                RectangleF defectRect = new RectangleF(startValue, 2, endValue - startValue, (float)_DActualHeight - 4);
                // Seam and any other type are skipped in this pass.
                switch (STDefectDefine.defectType[index_defect])
                {
                    case DefectType.NotDense:
                        {
                            DrawDefectNotDense(backBufferGraphics, defectRect, index_defect);
                            break;
                        }
                    case DefectType.EmpytPule:
                        {
                            DrawEmptyPule(backBufferGraphics, defectRect, index_defect);
                            break;
                        }
                    default:
                        break;
                }
            }//缺陷类型为脉冲或致密性时
            for (int index_defect = 0; index_defect < STDefectDefine.DefectNumber; index_defect++)
            {
                if (STDefectDefine.defectType[index_defect] == DefectType.Seam)
                {
                    float startValue = 0.0f;
                    float endValue = 0.0f;
                    float defectStartPoint = (float)(rect.X + STDefectDefine.Int32StartPoint[index_defect] * width);
                    float defectEndPoint = (float)(rect.X + STDefectDefine.Int32EndPoint[index_defect] * width);
                    if (defectStartPoint > defectEndPoint)
                    {
                        startValue = defectEndPoint;
                        endValue = defectStartPoint;
                    }
                    else
                    {
                        startValue = defectStartPoint;
                        endValue = defectEndPoint;
                    }

                    RectangleF defectRect = new RectangleF(startValue, 2, endValue - startValue, (float)_DActualHeight - 4);
                    DrawDefectSeam(backBufferGraphics, defectRect, index_defect);
                }
            }//缺陷类型为接头时
        }
        /// <summary>
        /// 绘制致密性
        /// </summary>
        /// <param name="backBufferGraphics">绘图区</param>
        /// <param name="rect">绘制矩形</param>
        /// <param name="index">遍历索引</param>
        private void DrawDefectNotDense(Graphics backBufferGraphics, RectangleF rect, int index)
        {
            // Each severity case resizes the rectangle to a band centred at half of H, the frame
            // height passed in, with Y measured from the bitmap top. For example, Slight gives a
            // height of 3H/8 at 5H/16, whose centre is 5H/16 + 3H/16 = H/2. Larger severities give
            // taller bands, and an unknown severity keeps the full height at y = 2.
            DefectSeverity defectseverity = STDefectDefine.defectSeverity[index];
            SolidBrush graybrush, blackbrush, whitebrush;
            Pen blackpen;
            RectangleF rectHeadToTail;
            switch (defectseverity)
            {
                case DefectSeverity.Slight:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight * 3.0f / 8;
                        rect.Y = fHeight * 5.0f / 16;
                        break;
                    }
                case DefectSeverity.MoreSerious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight / 2 - 4;
                        rect.Y = fHeight / 4 + 2;
                        break;
                    }
                case DefectSeverity.Serious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight * 5 / 8;
                        rect.Y = fHeight * 3 / 16;
                        break;
                    }
                case DefectSeverity.VerySeious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight * 7.0f / 8;
                        rect.Y = fHeight * 1.0f / 16;
                        break;
                    }
                default:
                    break;
            }
            graybrush = new SolidBrush(System.Drawing.Color.White);
            blackbrush = new SolidBrush(System.Drawing.Color.Black);
            blackpen = new Pen(System.Drawing.Color.Black);
            blackpen.Brush = blackbrush;
            blackpen.Width = 0.5f;
            backBufferGraphics.DrawRectangle(blackpen, rect.X, rect.Y, rect.Width, rect.Height);
            backBufferGraphics.FillRectangle(graybrush, rect.X, rect.Y, rect.Width, rect.Height);
            // A defect narrower than 8 pixels gets one centred vertical line. Otherwise lines are
            // drawn every 8 pixels from the left edge: a width of 30 gives 3 lines at +8, +16 and
            // +24.
            if (rect.Width < _defectInterval)
            {
                backBufferGraphics.DrawLine(blackpen, new PointF(rect.X + (float)rect.Width / 2, rect.Y),
                new PointF(rect.X + (float)rect.Width / 2, rect.Y + rect.Height));
            }
            else
            {
                int num = (int)(rect.Width / _defectInterval);
                for (int i = 1; i <= num; i++)
                {
                    backBufferGraphics.DrawLine(blackpen, new PointF(rect.X + _defectInterval * i, rect.Y),
                    new PointF(rect.X + _defectInterval * i, rect.Y + rect.Height));
                }
            }
            // Serious adds two horizontal lines and VerySeious adds four, at fixed fractions of
            // the band height.
            if (STDefectDefine.defectSeverity[index] == DefectSeverity.Serious)
            {
                backBufferGraphics.DrawLine(blackpen, new PointF(rect.X, rect.Y + rect.Height * 3 / 20),
                   new PointF(rect.X + rect.Width, rect.Y + rect.Height * 3 / 20));
                backBufferGraphics.DrawLine(blackpen, new PointF(rect.X, rect.Y + rect.Height * 17 / 20),
                   new PointF(rect.X + rect.Width, rect.Y + rect.Height * 17 / 20));
            }
            if (STDefectDefine.defectSeverity[index] == DefectSeverity.VerySeious)
            {
                backBufferGraphics.DrawLine(blackpen, new PointF(rect.X, rect.Y + rect.Height * 5 / 42),
                   new PointF(rect.X + rect.Width, rect.Y + rect.Height * 5 / 42));
                backBufferGraphics.DrawLine(blackpen, new PointF(rect.X, rect.Y + rect.Height * 5 / 21),
                   new PointF(rect.X + rect.Width, rect.Y + rect.Height * 5 / 21));
                backBufferGraphics.DrawLine(blackpen, new PointF(rect.X, rect.Y + rect.Height * 61 / 84),
                  new PointF(rect.X + rect.Width, rect.Y + rect.Height * 61 / 84));
                backBufferGraphics.DrawLine(blackpen, new PointF(rect.X, rect.Y + rect.Height * 71 / 84),
                  new PointF(rect.X + rect.Width, rect.Y + rect.Height * 71 / 84));
            }
            // Redraws the black FXGanhead to FXGantail band so it stays visible on top of the
            // defect.
            rectHeadToTail = new RectangleF(_FXGanheadPosition, 2, _FXGantailPosition - _FXGanheadPosition, (float)_DActualHeight - 4);
            DrawHeadToTail(backBufferGraphics, rectHeadToTail);
        }

        /// <summary>
        /// Draws a seam defect. Unlike the other types, it does not redraw the black band
        /// afterwards, so the seam stays on top of it.
        /// </summary>
        private void DrawDefectSeam(Graphics backBufferGraphics, RectangleF rect, int index)
        {
            DefectSeverity defectseverity = STDefectDefine.defectSeverity[index];
            SolidBrush graybrush, blackbrush, whitebrush;
            Pen blackpen;
            switch (defectseverity)
            {
                // Every severity starts at 3H/8, the top edge of the black band from
                // DrawHeadToTail, and grows downward by H/16, H/8, 3H/16 or H/4. So a VerySeious
                // seam covers exactly the black band, which spans 3H/8 to 5H/8.
                case DefectSeverity.Slight:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight * 1.0f / 16;
                        rect.Y = fHeight * 3.0f / 8;
                        break;
                    }
                case DefectSeverity.MoreSerious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight / 8;
                        rect.Y = fHeight * 3.0f / 8;
                        break;
                    }
                case DefectSeverity.Serious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight * 3.0f / 16;
                        rect.Y = fHeight * 3.0f / 8;
                        break;
                    }
                case DefectSeverity.VerySeious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight / 4;
                        rect.Y = fHeight * 3.0f / 8;
                        break;
                    }
                default:
                    break;
            }
            blackbrush = new SolidBrush(System.Drawing.Color.Black);
            whitebrush = new SolidBrush(System.Drawing.Color.White);
            blackpen = new Pen(System.Drawing.Color.Black);
            blackpen.Brush = blackbrush;
            blackpen.Width = 0.5f;

            backBufferGraphics.DrawRectangle(blackpen, rect.X, rect.Y, rect.Width, rect.Height);
            backBufferGraphics.FillRectangle(whitebrush, rect.X, rect.Y, rect.Width, rect.Height);
            // Same vertical-line rule as DrawDefectNotDense: one centred line below 8 pixels,
            // otherwise one every 8 pixels.
            if (rect.Width < _defectInterval)
            {
                backBufferGraphics.DrawLine(blackpen, new PointF(rect.X + (float)rect.Width / 2, rect.Y),
                new PointF(rect.X + (float)rect.Width / 2, rect.Y + rect.Height));
            }
            else
            {
                int num = (int)(rect.Width / _defectInterval);
                for (int i = 1; i <= num; i++)
                {
                    backBufferGraphics.DrawLine(blackpen, new PointF(rect.X + _defectInterval * i, rect.Y),
                    new PointF(rect.X + _defectInterval * i, rect.Y + rect.Height));
                }
            }
        }

        /// <summary>
        /// Draws an empty-pulse defect as a plain filled, outlined band with no inner lines, then
        /// lays the black band back on top.
        /// </summary>
        private void DrawEmptyPule(Graphics backBufferGraphics, RectangleF rect, int index)
        {
            DefectSeverity defectseverity = STDefectDefine.defectSeverity[index];
            SolidBrush graybrush, greybrush, blackbrush;
            Pen blackpen;
            RectangleF rectHeadToTail;
            switch (defectseverity)
            {
                // Centred bands of height H/3, 3H/8, H/2 or 3H/4. At Serious the band matches the
                // gray band from DrawFreeToTail, which runs from H/4 to 3H/4.
                case DefectSeverity.Slight:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight / 3;
                        rect.Y = fHeight / 3;
                        break;
                    }
                case DefectSeverity.MoreSerious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight * 3 / 8;
                        rect.Y = fHeight * 5.0f / 16;
                        break;
                    }
                case DefectSeverity.Serious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight / 2;
                        rect.Y = fHeight / 4;
                        break;
                    }
                case DefectSeverity.VerySeious:
                    {
                        float fHeight = rect.Height;
                        rect.Height = fHeight * 3.0f / 4;
                        rect.Y = fHeight * 1.0f / 8;
                        break;
                    }
               
                default:
                    break;
            }
            blackbrush = new SolidBrush(System.Drawing.Color.Black);
            graybrush = new SolidBrush(System.Drawing.Color.White);
            blackpen = new Pen(System.Drawing.Color.Black);
            blackpen.Brush = blackbrush;
            blackpen.Width = 0.5f;
            backBufferGraphics.DrawRectangle(blackpen, rect.X, rect.Y, rect.Width, rect.Height);
            backBufferGraphics.FillRectangle(graybrush, rect.X, rect.Y, rect.Width, rect.Height);
            rectHeadToTail = new RectangleF(_FXGanheadPosition, 2, _FXGantailPosition - _FXGanheadPosition, (float)_DActualHeight - 4);
            DrawHeadToTail(backBufferGraphics, rectHeadToTail);
        }
        /// <summary>
        /// 绘制干头到干尾区域
        /// </summary>
        /// <param name="backBufferGraphics">绘图区</param>
        /// <param name="rect">绘制矩形</param>
        private void DrawHeadToTail(Graphics backBufferGraphics, RectangleF rect)
        {
            SolidBrush blackbrush = new SolidBrush(System.Drawing.Color.Black);
            Pen pen = new Pen(blackbrush);
            pen.Width = 0.8f;

            // The Y position uses only rect.Height and ignores rect.Y. The band spans 3/8 to 5/8
            // of the height measured from the bitmap top; for H = 396 it starts at 148.5 and is 99
            // tall.
            RectangleF gRect2 = new RectangleF(rect.X, (float)rect.Height * 3.0f / 8, rect.Width, rect.Height / 4);
            backBufferGraphics.FillRectangle(blackbrush, gRect2.X, gRect2.Y, gRect2.Width, gRect2.Height);
        }
        private void DrawFreeToTail(Graphics backBufferGraphics, RectangleF rect)
        {
            SolidBrush blackbrush = new SolidBrush(System.Drawing.Color.DarkGray);
            Pen pen = new Pen(System.Drawing.Color.DarkGray);
            pen.Brush = blackbrush;
            pen.Width = 0.8f;
            // A dark gray band from 1/4 to 3/4 of the height; for H = 396 it starts at 99 and is
            // 198 tall. It surrounds the black band evenly above and below.
            RectangleF gRect2 = new RectangleF(rect.X, (float)rect.Height / 4, rect.Width, (float)rect.Height / 2);
            backBufferGraphics.FillRectangle(blackbrush, gRect2.X, gRect2.Y, gRect2.Width, gRect2.Height);
        }
        /// <summary>
        /// Fills the rectangle with parallel 45-degree lines running down and to the left. A moving
        /// offset, value, steps 10 pixels at a time along the top edge and then past it, and each
        /// line is clipped to the rectangle's edges. The wide and tall branches choose the clipping
        /// cases by which side is shorter.
        /// </summary>
        private void DrawSlashGan(Graphics backBufferGraphics, RectangleF rect)
        {
            double x = rect.X;
            double y = rect.Y;
            double xx = 0;
            double yy = 0;
            Pen drawPen = new Pen(System.Drawing.Color.Black);
            drawPen.Width = 0.8f;
            double interval = (rect.Width + rect.Height) / _Int32SlashNumber;
            interval = 10;
            // Spacing is fixed at 10 pixels, and the line count becomes (Width + Height) / 10
            // truncated. For a 300 by 100 rectangle that gives 40 lines.
            _Int32SlashNumber = (int)(rect.Width + rect.Height)/10;
            double value = x;

            //wide height
            if (rect.Height <= rect.Width)
            {
                for (int i = 0; i < _Int32SlashNumber; i++)
                {
                    value = value + interval;
                    // While the offset is at most the height, the line ends on the left edge and
                    // its end y moves down by one spacing per line.
                    if (value - rect.X <= rect.Height)
                    {
                        x = value;
                        y = rect.Y;

                        xx = rect.X;
                        yy = yy + interval;
                    }
                    // Between the height and the width, the line runs from the top edge to the
                    // bottom edge. For an offset of 150 in a 300 by 100 rectangle it runs from
                    // X+150 at the top to X+50 at the bottom.
                    if (value - rect.X > rect.Height && value - rect.X < rect.Width)
                    {
                        x = value;
                        y = rect.Y;

                        xx = x - rect.Height;
                        yy = rect.Y + rect.Height;
                    }
                    // Past the width, the line starts on the right edge, lower down, and still
                    // ends on the bottom edge.
                    if (value - rect.X >= rect.Width)
                    {
                        xx = value - rect.Height;
                        yy = rect.Y + rect.Height;

                        x = rect.X + rect.Width;
                        y = value - rect.Width - rect.X + rect.Y;
                    }
                    PointF pt, pt2;
                    pt = new PointF((float)x, (float)y);
                    pt2 = new PointF((float)xx, (float)yy);
                    backBufferGraphics.DrawLine(drawPen, pt, pt2);
                }
            }
            else
            {
                for (int i = 0; i < _Int32SlashNumber; i++)
                {
                    value = value + interval;
                    // Tall case: while the offset fits within the width, the line runs from the
                    // top edge to the left edge.
                    if (value - rect.X <= rect.Width)
                    {
                        x = value;
                        y = rect.Y;

                        xx = rect.X;
                        yy = rect.Y + interval * (i + 1);
                    }
                    // Between the width and the height, the line runs from the right edge to the
                    // left edge.
                    if (value - rect.X > rect.Width && value - rect.X <= rect.Height)
                    {
                        x = rect.X + rect.Width;
                        y = value - rect.Width - rect.X;

                        xx = rect.X;
                        yy = rect.Y + interval * (i+1);
                    }
                    // Past the height, the line runs from the right edge to the bottom edge.
                    if (value - rect.X > rect.Height)
                    {
                        x = rect.X + rect.Width;
                        y = rect.Height - (rect.Width + rect.Height - value + rect.X)+rect.Y;

                        xx = rect.Width - (rect.Height - y) + rect.X;
                        yy = rect.Y + rect.Height;
                    }
                    PointF pt, pt2;
                    pt = new PointF((float)x, (float)y);
                    pt2 = new PointF((float)xx, (float)yy);
                    backBufferGraphics.DrawLine(drawPen, pt, pt2);
                }
            }
            // The outline is drawn last so it sits over the ends of the hatch lines.
            backBufferGraphics.DrawRectangle(drawPen, rect.X, rect.Y, rect.Width, rect.Height);
        }
        /// <summary>
        /// 设置当前图形编辑框中的FXGanhead,FXGantail,FxGanfree
        /// </summary>
        /// <param name="Ganhead">干头</param>
        /// <param name="GanFree">空气波</param>
        /// <param name="Gantail">干尾</param>
        public void SetValue(int Ganhead, int GanFree, int Gantail)
        {
            _FXGanhead = Ganhead;
            _FXGantail = Gantail;
            _FXGanfree = GanFree;
        }
        /// <summary>
        /// 保存从请求缓存中得到的具体脉象处理过的干索引
        /// </summary>
        /// <param name="mGDWavePara">请求缓存得到的脉象处理数据</param>
        public void SetValue(MGDWavePara mGDWavePara)
        {
            _FXGanhead = mGDWavePara.LInt32GanTou[mGDWavePara.Int32CurrentSelectWave];
            _FXGantail = mGDWavePara.LInt32GanTail[mGDWavePara.Int32CurrentSelectWave];
            _FXGanfree = mGDWavePara.LInt32GanFree[mGDWavePara.Int32CurrentSelectWave];
            STDefectDefine = null;
            // A fresh DefectDefine is filled element by element for DefectMax entries, so its
            // arrays must hold at least that many entries.
            STDefectDefine = new DefectDefine(0);
            STDefectDefine.DefectNumber = mGDWavePara.STDefectDefine.DefectNumber;
            STDefectDefine.Int32Chn = mGDWavePara.STDefectDefine.Int32Chn;
            for (int index = 0; index < mGDWavePara.STDefectDefine.DefectMax; index++)
            {
                STDefectDefine.Int32StartPoint[index] = mGDWavePara.STDefectDefine.Int32StartPoint[index];
                STDefectDefine.Int32EndPoint[index] = mGDWavePara.STDefectDefine.Int32EndPoint[index];
                STDefectDefine.defectSeverity[index] = mGDWavePara.STDefectDefine.defectSeverity[index];
                STDefectDefine.defectType[index] = mGDWavePara.STDefectDefine.defectType[index];
            }
            _WaveDataNumber = mGDWavePara.WaveDataNumber;
            _Int32CurrentSelectWave = mGDWavePara.Int32CurrentSelectWave;
            // Has to come last so the queued refresh sees every field set above.
            IsReDraw = true;
        }
        /// <summary>
        /// 设置过导出的图形编辑框参数
        /// </summary>
        /// <param name="mGDWavePara"></param>
        public void SetExportValue(MGDWavePara mGDWavePara)
        {
            _FXGanhead = mGDWavePara.LInt32GanTou[mGDWavePara.Int32CurrentSelectWave];
            _FXGantail = mGDWavePara.LInt32GanTail[mGDWavePara.Int32CurrentSelectWave];
            _FXGanfree = mGDWavePara.LInt32GanFree[mGDWavePara.Int32CurrentSelectWave];
            STDefectDefine = null;
            STDefectDefine = new DefectDefine(0);
            STDefectDefine.DefectNumber = mGDWavePara.STDefectDefine.DefectNumber;
            STDefectDefine.Int32Chn = mGDWavePara.STDefectDefine.Int32Chn;
            for (int index = 0; index < mGDWavePara.STDefectDefine.DefectMax; index++)
            {
                STDefectDefine.Int32StartPoint[index] = mGDWavePara.STDefectDefine.Int32StartPoint[index];
                STDefectDefine.Int32EndPoint[index] = mGDWavePara.STDefectDefine.Int32EndPoint[index];
                STDefectDefine.defectSeverity[index] = mGDWavePara.STDefectDefine.defectSeverity[index];
                STDefectDefine.defectType[index] = mGDWavePara.STDefectDefine.defectType[index];
            }
            _WaveDataNumber = mGDWavePara.WaveDataNumber;
            _Int32CurrentSelectWave = mGDWavePara.Int32CurrentSelectWave;
        }
        /// <summary>
        /// 绘制导出图
        /// </summary>
        /// <param name="waveBitmap">保存bitmap</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="Int32RightMargin">绘图区右边留白</param>
        /// <param name="Int32LeftMargin">绘图区左边留白</param>
        /// <param name="mGDWavePara">当前波的数据参数</param>
        public void DrawExportModelImage(ref WriteableBitmap waveBitmap, double width, double height, int Int32RightMargin, int Int32LeftMargin, MGDWavePara mGDWavePara)
        {
            // Loads the data, size and margins into the shared fields. The margins stay set
            // afterwards, so later on-screen redraws use them too.
            SetExportValue(mGDWavePara);
            _DActualWidth = width;
            // The drawing height is 10 pixels less than requested; a height of 300 gives a
            // 290-pixel bitmap.
            _DActualHeight = height - 10;
            _Int32RightMargin = Int32RightMargin;
            _Int32LeftMargin = Int32LeftMargin;
            // If the size is too small, the method returns before touching the caller's bitmap.
            if (((int)_DActualHeight - 1) < 1 || ((int)_DActualWidth - 1) < 3)
            {
                return;
            }
            waveBitmap = null;
            // Replaces the caller's reference. If creation fails, the caller gets null back.
            waveBitmap = DrawImageTool.CreateWriteableBitmap((int)_DActualWidth, (int)_DActualHeight,
                96, 96);
            if (waveBitmap == null)
            {
                return;
            }
            int iWidth = (int)_DActualWidth;
            int iHeight = (int)_DActualHeight;
            Pen blackPen = new Pen(System.Drawing.Color.Black, 2);
            SolidBrush blackbrush = new SolidBrush(System.Drawing.Color.Black);

            waveBitmap.Lock();
            using (Bitmap backBufferBitmap = new Bitmap(iWidth, iHeight, waveBitmap.BackBufferStride,
                      System.Drawing.Imaging.PixelFormat.Format24bppRgb, waveBitmap.BackBuffer))
            {

                using (Graphics backBufferGraphics = System.Drawing.Graphics.FromImage(backBufferBitmap))
                {
                    backBufferGraphics.SmoothingMode = SmoothingMode.HighQuality;
                    Pen blackPen1 = new Pen(System.Drawing.Color.Black);
                    blackPen1.Width = 0.5f;
                    // Unlike DrawModel, no outer frame is drawn, and defects also need
                    // IsExportDrawDefect.
                    if (_DActualWidth >= 85)
                    {
                        CalAllPosition();
                        SolidBrush blackbrush2 = new SolidBrush(System.Drawing.Color.Black);
                        Pen blackPen2 = new Pen(System.Drawing.Color.Black);
                        blackPen2.Width = 1;
                        RectangleF rect2 = new RectangleF(_FXGanfreePosition, 2, (float)_DActualWidth - _Int32RightMargin - _FXGanfreePosition - 2, (float)_DActualHeight - 4);
                        DrawSlashGan(backBufferGraphics, rect2);

                        RectangleF rect3 = new RectangleF(_FXGanfreePosition, 2, _FXGantailPosition - _FXGanfreePosition, (float)_DActualHeight - 4);
                        DrawFreeToTail(backBufferGraphics, rect3);
                        RectangleF rect4 = new RectangleF(_FXGanheadPosition, 2, _FXGantailPosition - _FXGanheadPosition, (float)_DActualHeight - 4);
                        DrawHeadToTail(backBufferGraphics, rect4);
                        if (STDefectDefine != null && STDefectDefine.isHaveDefect() && _Int32CurrentSelectWave == STDefectDefine.Int32Chn && IsExportDrawDefect)
                        {
                            DrawDefect(backBufferGraphics);
                        }
                    }
                    backBufferGraphics.Flush();
                    backBufferGraphics.Dispose();
                }
                backBufferBitmap.Dispose();
            }
            waveBitmap.AddDirtyRect(new System.Windows.Int32Rect(0, 0, iWidth, iHeight));
            waveBitmap.Unlock();
        }
        /// <summary>
        /// 绘制脉象图线程函数
        /// </summary>
        private void RefreshStaff()
        {
            // Cleared first, so property changes made during drawing can queue another refresh.
            _bsampleStatusDirty = false;
            // The size snapshot is what DrawModel, the layout helpers and OnRender all use.
            _DActualWidth = ActualWidth;
            _DActualHeight = ActualHeight;
            DrawModel();
            // Makes WPF call OnRender to show the new bitmap.
            InvalidateVisual();
            IsReDraw = false;

        }
        /// <summary>
        /// 当前干头，干尾，空气波在绘图区的位置
        /// </summary>
        private void CalAllPosition()
        {
            double width = 0;
            Rectangle rect = new Rectangle(_Int32LeftMargin, 0, (int)(_DActualWidth - 3 - _Int32RightMargin - _Int32LeftMargin),
                                 (int)_DActualHeight);

            if (_WaveDataNumber != 0)
            {
                // With a width of 1200, margins 115 and 30 and 2048 samples, rect.Width is 1052,
                // about 0.514 pixels per sample. The defaults then place FXGanhead at about 140.7,
                // FXGanfree at 166.4 and FXGantail at 192.1. Indices above _WaveDataNumber land to
                // the right of the plot area.
                width = rect.Width * 1.0 / _WaveDataNumber;
            }
            else
            {
                width = 1;
            }
            _FXGanheadPosition = (float)(rect.X + width * _FXGanhead);
            _FXGantailPosition = (float)(rect.X + width * _FXGantail);
            _FXGanfreePosition = (float)(rect.X + width * _FXGanfree);
        }

    }
}
