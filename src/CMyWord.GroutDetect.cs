/*
 * Builds the project section of a Word report from one record's data. Selected project fields
 * become name/value pairs laid out two per row in a four-column grid. The waveform, an optional
 * analysis curve and a model image are each rendered to a bitmap. Each bitmap is wrapped in its
 * own Word paragraph. CalProjectTableValue fills the shared lists proParaTableList,
 * ProjectDataParaTableList and ProjectGraphTableList, and returns row counts through its ref
 * parameters. Each DrawProjectGraph call appends exactly one paragraph to ProjectGraphTableList,
 * so that list's count is the number of image rows. When the viewed length is shorter than the
 * record's total length, each image is cut into left-edge, window and right-edge strips, which are
 * joined side by side.
 */
using Aspose.Words;
using Aspose.Words.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;

namespace OBROVIA
{
    public partial class CMyWord
    {
        /// <summary>
        /// RowCountHeader comes back as the number of field-grid rows. TableRowCount comes back as
        /// those rows plus one per image paragraph, plus one more when the result row is shown.
        /// iCellnum selects the horizontal scale factor applied to every rendered width.
        /// </summary>
        private void CalProjectTableValue(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara, double StrShortTextWidth, double StrLongTextWidth, double StrTextHeight, double StrMemoTextHeight, double TableWidth, double TableHeight, ref int TableRowCount, ref int RowCountHeader, int iCellnum)
        {
            // proParaTableList and ProjectGraphTableList are replaced on every call.
            // ProjectDataParaTableList is only appended to below and is not cleared in this
            // method.
            proParaTableList = new List<ProjectParaTable>();
            //去除波形所在图表
            ProjectGraphTableList = new List<Paragraph>();

            // Every field block follows the same rule: it is added only when its print flag is
            // set. Its value comes from App.MGDPrintMessageChange when that field's change flag is
            // set, and otherwise from the record's CProjectMessagePara. Null characters are
            // trimmed from both ends. The order of the blocks fixes each field's position in the
            // grid.
            string DisplayValue = string.Empty;
            if (printSetInfo.BPIsShowProjectName == true)
            {
                //Loding
                if (App.MGDPrintMessageChange.BIsEnginNameChange)
                {
                    DisplayValue = App.MGDPrintMessageChange.EngineName.Trim('\0');
                }
                else
                {
                    DisplayValue = mGDWavePara.CProjectMessagePara.EngineName.Trim('\0');
                }
                proParaTableList.Add(new ProjectParaTable("工程名称", DisplayValue));
            }

            DisplayValue = string.Empty;
            if (printSetInfo.BPIsSHowContractSection == true)
            {
                //Loding
                if (App.MGDPrintMessageChange.BIsContractSectionChange)
                {
                    DisplayValue = App.MGDPrintMessageChange.ContractSection.Trim('\0');
                }
                else
                {
                    DisplayValue = mGDWavePara.CProjectMessagePara.ContractSection.Trim('\0');
                }
                proParaTableList.Add(new ProjectParaTable("合同标段", DisplayValue));
            }

            DisplayValue = string.Empty;
            if (printSetInfo.BPIsShowMaoGanLoacation == true)
            {
                if (App.MGDPrintMessageChange.BIsMaoGanLocationChange)
                {
                    DisplayValue = App.MGDPrintMessageChange.MaoGanLocation.Trim('\0');
                }
                else
                {
                    DisplayValue = mGDWavePara.CProjectMessagePara.MaoGanLocation.Trim('\0');
                }
                proParaTableList.Add(new ProjectParaTable("锚杆位置", DisplayValue));
            }

            DisplayValue = string.Empty;
            // The anchor ID has no override in MGDPrintMessageChange, so it is always taken from
            // the record.
            if (printSetInfo.BPIsShowMaoGanID == true)
            {
                //Loding
                DisplayValue = mGDWavePara.CProjectMessagePara.MaoGanID.Trim('\0');
                proParaTableList.Add(new ProjectParaTable("锚杆编号", DisplayValue));
            }

            DisplayValue = string.Empty;
            if (printSetInfo.BPIsShowConstruction == true)
            {
                if (App.MGDPrintMessageChange.BIsConstructionUnitChange)
                {
                    DisplayValue = App.MGDPrintMessageChange.ConstructionUnit.Trim('\0');
                }
                else
                {
                    DisplayValue = mGDWavePara.CProjectMessagePara.ConstructionUnit.Trim('\0');
                }
                proParaTableList.Add(new ProjectParaTable("施工单位", DisplayValue));
            }

            DisplayValue = string.Empty;
            if (printSetInfo.BPIsShowTestUnit == true)
            {
                //Loding
                if (App.MGDPrintMessageChange.BIsTestUnitChange)
                {
                    DisplayValue = App.MGDPrintMessageChange.TestUnit.Trim('\0');
                }
                else
                {
                    DisplayValue = mGDWavePara.CProjectMessagePara.TestUnit.Trim('\0');
                }
                proParaTableList.Add(new ProjectParaTable("检测单位", DisplayValue));
            }
            DisplayValue = string.Empty;
            // Like the ID field above, the unit ID is read only from the record, with no override
            // check.
            if (printSetInfo.BPIsShowUnitIDChange == true)
            {
                //Loding
                DisplayValue = mGDWavePara.CProjectMessagePara.UnitID.Trim('\0');
                proParaTableList.Add(new ProjectParaTable("单元编号", DisplayValue));
            }

            DisplayValue = string.Empty;
            // The inspection site is also read only from the record.
            if (printSetInfo.BPIsShowInspectionSite == true)
            {
                //Loding
                DisplayValue = mGDWavePara.CProjectMessagePara.InspectionSite.Trim('\0');
                proParaTableList.Add(new ProjectParaTable("检测工地", DisplayValue));
            }

            DisplayValue = string.Empty;
            if (printSetInfo.BPIsShowGroutDate == true)
            {
                if (App.MGDPrintMessageChange.BIsGroutingDataChange)
                {
                    DisplayValue = App.MGDPrintMessageChange.GroutingDate.Trim('\0');
                }
                else
                {
                    DisplayValue = mGDWavePara.CProjectMessagePara.GroutingDate.Trim('\0');
                }
                proParaTableList.Add(new ProjectParaTable("注浆日期", DisplayValue));
            }

            DisplayValue = string.Empty;
            if (printSetInfo.BPIsShowTestDate == true)
            {
                //Loding
                if (App.MGDPrintMessageChange.BIsTestDate)
                {
                    DisplayValue = App.MGDPrintMessageChange.TestDate.Trim('\0');
                }
                else
                {
                    DisplayValue = mGDWavePara.CProjectMessagePara.TestDate.Trim('\0');
                }
                proParaTableList.Add(new ProjectParaTable("检测日期", DisplayValue));
            }

            // Count is the grid row and only advances after the second pair of a row is placed.
            int Count = 0;
            for (int i = 0; i < proParaTableList.Count; i++)
            {
                // Even-indexed fields fill columns 0 and 1, and odd-indexed fields fill columns 2
                // and 3. With five fields, indices 0 and 1 go to row 0, 2 and 3 to row 1, and 4 to
                // row 2 columns 0–1, leaving columns 2–3 of that row empty.
                if (i % 2 == 0)
                {
                    ProjectDataParaTableList.Add(new ParaTable { Display = proParaTableList[i].DisplayName, CurRow = Count, CurCol = 0, RowWidth = StrShortTextWidth });
                    ProjectDataParaTableList.Add(new ParaTable { Display = proParaTableList[i].DisplayValue, CurRow = Count, CurCol = 1, RowWidth = StrLongTextWidth });
                }
                else
                {
                    ProjectDataParaTableList.Add(new ParaTable { Display = proParaTableList[i].DisplayName, CurRow = Count, CurCol = 2, RowWidth = StrShortTextWidth });
                    ProjectDataParaTableList.Add(new ParaTable { Display = proParaTableList[i].DisplayValue, CurRow = Count, CurCol = 3, RowWidth = StrLongTextWidth });
                    Count++;
                }
            }

            // This is the ceiling of the field count divided by two: 4 fields give 2 rows, 5 give
            // 3 and 0 give 0.
            if (proParaTableList.Count % 2 == 0)
            {
                RowCountHeader = proParaTableList.Count / 2;
            }
            else
            {
                RowCountHeader = (proParaTableList.Count + 1) / 2;
            }


            //工程波形显示是否需要占两行，这个行数是对界面Word显示比例调节有影响的，因此得判断
            bool IsNeedTwoRow = false;
            // Any of the three analysis options adds a second image row, which GetWaveHeight
            // receives through IsNeedTwoRow.
            if (printSetInfo.BPIsShowSpectrum == true
                || printSetInfo.BPIsShowPhase == true
                || printSetInfo.BPIsShowAnalgSignal == true)
            {
                IsNeedTwoRow = true;
            }
            //表格行高
            double TableRowHeight = 28.25;
            //比例参数，默认26cm
            double WaveMultipW = 2.6;     
            // The factor mapping is 1 → 2, 2 or 3 → 3, 4 → 3.5 and 6 → 4.12. Any other value, such
            // as 5, keeps the default of 2.6.
            if (iCellnum == 1)
            {
                WaveMultipW = 2;
            }
            else if (iCellnum == 2 || iCellnum == 3)
            {
                WaveMultipW = 3;
            }
            else if (iCellnum == 4)
            {
                WaveMultipW = 3.5;
            }
            else if (iCellnum == 6)
            {
                WaveMultipW = 4.12;
            }

            // The header height is computed first because GetWaveHeight takes it as input, along
            // with the memo height, when sizing the waveform.
            double StrTouTableRowHeight = this.GetStrTouTableRowHeight(RowCountHeader, StrTextHeight, StrLongTextWidth);
            double WaveHeight = GetWaveHeight(TableHeight, StrTouTableRowHeight, IsNeedTwoRow, TableRowHeight, StrMemoTextHeight);
            // Heights and widths are multiplied by the same factor. With WaveHeight 100 and
            // iCellnum 4, the curve is 350 wide and StrTableRowHeight is 28.25 × 3.5 = 98.875.
            double WaveSimpleWidth = WaveHeight * WaveMultipW;
            double StrTableRowHeight = TableRowHeight * WaveMultipW;
            double ModelImageWidth = TableWidth;
            double ModelImageWidthCut = ModelImageWidth * WaveMultipW;
            double WaveDrawWidthCut = ModelImageWidth * WaveMultipW;
            int yOffset = 80, yOffsetBaseLine = 45;
            int showTopWidth = 20;
            int intervalDistance = 10;

            System.Windows.Media.Imaging.WriteableBitmap writeableBitmap = null;
            // The drawable width, minus both offsets, is divided by the fraction of the record
            // being viewed, so the visible window spans that drawable width. For example, with
            // WaveDrawWidthCut 1000, 1000 − 80 − 45 = 875. Viewing 500 of 2000 points gives 875 /
            // 0.25 = 3500. The cast truncates any fraction.
            double WaveViewLength = (int)((WaveDrawWidthCut - yOffset - yOffsetBaseLine) / (mGDWavePara.I32EportViewLength * 1f / mGDWavePara.I32ExpoortTotalLength));

            // No cut is needed when the view covers the whole record. In that case every image is
            // drawn at WaveDrawWidthCut and used whole.
            bool BIsCut = true;
            //是否需要截图最大值的一小段
            if (mGDWavePara.I32EportViewLength >= mGDWavePara.I32ExpoortTotalLength)
            {
                BIsCut = false;
            }

            //工程参数里的频谱图
            if (BIsCut == false)
            {
                // In the uncut case the curve is laid out at the plain scaled table width.
                mGDCurveSimple.SetValue(WaveDrawWidthCut,
                   WaveSimpleWidth,
                    yOffset,
                    yOffsetBaseLine,
                    showTopWidth,
                    intervalDistance,
                    mGDWavePara);
            }
            else
            {
                // In the cut case the curve is laid out at the enlarged WaveViewLength, so
                // DrawProjectGraph can later slice out the viewed window.
                mGDCurveSimple.SetValue(WaveViewLength,
                    WaveSimpleWidth,
                    yOffset,
                    yOffsetBaseLine,
                    showTopWidth,
                    intervalDistance,
                    mGDWavePara);
            }

            // The axis mode follows the ruler setting: length when PRuleLength is Length, and time
            // otherwise.
            if (printSetInfo.PRuleLength == RuleLength.Length)
            {
                mGDCurveSimple.ELookMode = LookMode.Length;
            }
            else
            {
                mGDCurveSimple.ELookMode = LookMode.Time;
            }

            // The bitmap is reset before each draw call so the ref argument starts empty.
            writeableBitmap = null;
            mGDCurveSimple.DrawExportBitmap(ref writeableBitmap);
            // The first image paragraph is sized by height, using WaveHeight.
            DrawProjectGraph(mGDWavePara, BIsCut, writeableBitmap, WaveHeight, WaveViewLength);

            //工程参数里的波形图/频谱分栏/工程信号(数值模拟)
            if (printSetInfo.BPIsShowSpectrum == true
                 || printSetInfo.BPIsShowPhase == true
                 || printSetInfo.BPIsShowAnalgSignal == true)
            {
                int showScaleWidth = 20;

                writeableBitmap = null;
                // Only one analysis image is produced, with spectrum taking priority over phase,
                // and phase over numerical simulation.
                AnalyseWaveType analyseWaveType = AnalyseWaveType.Spectrum;
                if (printSetInfo.BPIsShowSpectrum == true)
                {
                    analyseWaveType = AnalyseWaveType.Spectrum;
                }
                else if (printSetInfo.BPIsShowPhase == true)
                {
                    analyseWaveType = AnalyseWaveType.Phase;
                }
                else if (printSetInfo.BPIsShowAnalgSignal == true)
                {
                    analyseWaveType = AnalyseWaveType.NumericalSimulation;
                }

                // The look mode is set on the analysis curve only for phase and simulation. For
                // spectrum, mGDAnalyCurve keeps its current ELookMode.
                if (analyseWaveType != AnalyseWaveType.Spectrum)
                {
                    if (printSetInfo.PRuleLength == RuleLength.Length)
                    {
                        mGDAnalyCurve.ELookMode = LookMode.Length;
                    }
                    else
                    {
                        mGDAnalyCurve.ELookMode = LookMode.Time;
                    }
                }


                // The same cut and uncut width choice as for the waveform applies, with
                // showScaleWidth passed in place of showTopWidth.
                if (BIsCut == false)
                {
                    mGDAnalyCurve.ExportAnalyseWave(ref writeableBitmap, analyseWaveType,
                                 WaveDrawWidthCut,
                                     WaveSimpleWidth,
                                     yOffset,
                                     yOffsetBaseLine,
                                     showScaleWidth,
                                     intervalDistance,
                                     mGDWavePara);
                }
                else
                {
                    mGDAnalyCurve.ExportAnalyseWave(ref writeableBitmap, analyseWaveType,
                            WaveViewLength,
                                WaveSimpleWidth,
                                yOffset,
                                yOffsetBaseLine,
                                showScaleWidth,
                                intervalDistance,
                                mGDWavePara);

                }
                // The analysis image becomes the second image paragraph, with the same height as
                // the waveform.
                DrawProjectGraph(mGDWavePara, BIsCut, writeableBitmap, WaveHeight, WaveViewLength);
            }

            // The model bitmap starts empty; the model draw below fills it.
            writeableBitmap = null;
            //是否显示锚杆
            if (printSetInfo.BPIsShowDefect == true)
            {
                mGDModel.IsExportDrawDefect = true;
            }
            else
            {
                mGDModel.IsExportDrawDefect = false;
            }
            // In the cut case the model is drawn at the truncated WaveViewLength and gets 6
            // instead of yOffsetBaseLine, matching the slicing done later. Its height is
            // StrTableRowHeight in both cases.
            if (BIsCut == false)
            {
                mGDModel.DrawExportModelImage(ref writeableBitmap, ModelImageWidthCut, StrTableRowHeight, yOffsetBaseLine, yOffset, mGDWavePara);
            }
            else
            {
                mGDModel.DrawExportModelImage(ref writeableBitmap, (int)WaveViewLength, StrTableRowHeight, 6, yOffset, mGDWavePara);
            }
            // isShowModel true makes DrawProjectGraph size this paragraph by width, using
            // TableWidth, instead of by height.
            DrawProjectGraph(mGDWavePara, BIsCut, writeableBitmap, TableWidth, WaveViewLength, true);




            // The image paragraphs count as table rows after the field rows. With 3 field rows and
            // 3 images, the count is 6.
            TableRowCount = RowCountHeader + ProjectGraphTableList.Count;
            //工程参数，检测结果显示
            if (printSetInfo.BPIsShowResultState == true)
            {
                //写表格ProjectPara
                string ResultState = string.Empty;
                ResultState = GetProjectState(printSetInfo, mGDWavePara);
                // The result text occupies column 0 of the row right after the images, which is
                // why the count is incremented afterwards.
                ProjectDataParaTableList.Add(new ParaTable { Display = ResultState, CurRow = TableRowCount, CurCol = 0, RowWidth = StrShortTextWidth });
                TableRowCount += 1;
            }


            // Forces a collection and waits for finalizers so the bitmaps created above are
            // reclaimed before the method returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// 进行截图，截成条状，便于显示完全，不变形，最后再放大横向宽度，占层比例约为1/ 屏幕内像素点数 * 总点数，再换算成长度，假设频谱图的宽度为 9.26cm
        /// </summary>
        /// <param name="writeableBitmap">传入波形图</param>
        /// <param name="BIsCut">是否截取图片（即是否协商的图片总长度小于快照中的图片总长度）</param>
        /// <param name="WaveDrawWidthCut">真实转换成比例尺的横向宽度,而WaveHeightOrWidth为纵向高度，为可视化部分</param>
        /// <param name="isShowModel">是否是锚杆截图</param>
        /// <param name="WaveHeightOrWidth">快照实际显示的横向宽度</param>
        private void DrawProjectGraph(MGDWavePara mGDWavePara, bool BIsCut, System.Windows.Media.Imaging.WriteableBitmap writeableBitmap, double WaveHeightOrWidth, double WaveDrawWidthCut, bool isShowModel = false)
        {
            //图片段落
            Paragraph GraphPara = new Paragraph(doc);
            // The paragraph takes its formatting from the shared SetParaFormat helper before the
            // image is added.
            this.SetParaFormat(GraphPara, ParagraphAlignment.Justify, StyleIdentifier.Normal, "Normal", LineSpacingRule.Multiple, 12, true,
                true, true, false);

            //图片
            Aspose.Words.Drawing.Shape shape = new Aspose.Words.Drawing.Shape(doc, ShapeType.Image);
            // Uncut images are encoded as PNG, which keeps transparency, and placed whole.
            if (BIsCut == false)
            {
                //设置波形图的值
                PngBitmapEncoder pngbitmapencoder = new PngBitmapEncoder();
                pngbitmapencoder.Frames.Add(BitmapFrame.Create(writeableBitmap));
                //内存流，PNG保存，可以透明
                MemoryStream stream = new MemoryStream();
                pngbitmapencoder.Save(stream);

                shape.ImageData.SetImage(stream);

                // Only one dimension is set. Waveform and analysis images get a height, and the
                // model image gets a width.
                if (isShowModel == false)
                {
                    shape.Height = WaveHeightOrWidth;
                }
                else
                {
                    shape.Width = WaveHeightOrWidth;
                }
                shape.HorizontalAlignment = HorizontalAlignment.Center;
                shape.VerticalAlignment = VerticalAlignment.Center;
                // Uncut images are laid out inside the table cell and wrap on both sides, unlike
                // the cut branch.
                shape.IsLayoutInCell = true;
                shape.WrapSide = WrapSide.Both;
                shape.WrapType = WrapType.Inline;
                //设置图片和段落的关系
                GraphPara.Runs.Add(shape);

                //将图片段落加入到Word中;
                ProjectGraphTableList.Add(GraphPara);
            }
            else
            {
                // The cut branch goes through a BMP stream to obtain a System.Drawing bitmap that
                // can be sliced with GDI+.
                BmpBitmapEncoder pngbitmapencoder = new BmpBitmapEncoder();
                pngbitmapencoder.Frames.Add(BitmapFrame.Create(writeableBitmap));
                MemoryStream stream = new MemoryStream();
                pngbitmapencoder.Save(stream);
                System.Drawing.Bitmap imgBitMap = new Bitmap(stream);

                // The caller passes WaveViewLength as WaveDrawWidthCut, so this width scales back
                // to the drawable span. For example, 3500 × 0.25 = 875 pixels.
                int showHeadWidth = (int)(WaveDrawWidthCut * 1 * (mGDWavePara.I32EportViewLength * 1f / mGDWavePara.I32ExpoortTotalLength));
                // The window's left pixel is the view offset's share of the full width. An offset
                // of 400 of 2000 over 3500 pixels gives 700.
                int offLeft = (int)(mGDWavePara.I32ExportOffset * 1f / mGDWavePara.I32ExpoortTotalLength * WaveDrawWidthCut);
                // The offset is clamped to at least 90, so the window never starts inside the
                // 90-pixel left strip copied separately below.
                if (offLeft < 90)
                {
                    offLeft = 90;
                }

                // MakeThumbnailImage is called three times, each at full height. The first call
                // uses x 0 and width 90, the second x offLeft and width showHeadWidth, and the
                // third x Width − 55 and width 55. Together these give the left edge, the viewed
                // window and the right edge.
                System.Drawing.Bitmap scaleBitmap = DrawImageTool.MakeThumbnailImage(imgBitMap, 90, imgBitMap.Height, 90, imgBitMap.Height, 0, 0);
                System.Drawing.Bitmap winVeiwBitmap = DrawImageTool.MakeThumbnailImage(imgBitMap, showHeadWidth, imgBitMap.Height, showHeadWidth, imgBitMap.Height, offLeft, 0);
                System.Drawing.Bitmap curBitmap = DrawImageTool.MakeThumbnailImage(imgBitMap, 55, imgBitMap.Height, 55, imgBitMap.Height, imgBitMap.Width - 55, 0);

                // The joined width is the sum of the three slices, for example 90 + 875 + 55 =
                // 1020. The height is taken from the left slice.
                System.Drawing.Bitmap appendBitmap = new System.Drawing.Bitmap(scaleBitmap.Width + winVeiwBitmap.Width + curBitmap.Width, scaleBitmap.Height);

                System.Drawing.Graphics graphics = Graphics.FromImage(appendBitmap);
                // Clearing to transparent means any area not covered by a slice stays see-through.
                graphics.Clear(System.Drawing.Color.Transparent);
                graphics.DrawImage(scaleBitmap, new System.Drawing.Rectangle(0, 0, scaleBitmap.Width, scaleBitmap.Height),
                    0, 0, scaleBitmap.Width, scaleBitmap.Height, System.Drawing.GraphicsUnit.Pixel);

                // Each slice is drawn at the running sum of the previous widths: x = 0, then 90,
                // then 965 in the example.
                graphics.DrawImage(winVeiwBitmap, new System.Drawing.Rectangle(scaleBitmap.Width, 0, winVeiwBitmap.Width, winVeiwBitmap.Height),
                    0, 0, winVeiwBitmap.Width, winVeiwBitmap.Height, System.Drawing.GraphicsUnit.Pixel);

                graphics.DrawImage(curBitmap, new System.Drawing.Rectangle(scaleBitmap.Width + winVeiwBitmap.Width, 0, curBitmap.Width, curBitmap.Height),
                    0, 0, curBitmap.Width, curBitmap.Height, System.Drawing.GraphicsUnit.Pixel);

                // The joined bitmap is passed to SetImage, and the shape is sized with the same
                // height-or-width rule as the uncut branch.
                shape.ImageData.SetImage(appendBitmap);
                if (isShowModel == false)
                {
                    shape.Height = WaveHeightOrWidth;
                }
                else
                {
                    shape.Width = WaveHeightOrWidth;
                }
                shape.HorizontalAlignment = HorizontalAlignment.Center;
                shape.VerticalAlignment = VerticalAlignment.Center;
                // Cut images are not laid out in the cell and use WrapSide.Largest, while the
                // uncut branch uses true and Both.
                shape.IsLayoutInCell = false;
                shape.WrapSide = WrapSide.Largest;
                shape.WrapType = WrapType.Inline;
                //设置图片和段落的关系
                GraphPara.Runs.Add(shape);

                //将图片段落加入到Word中;
                ProjectGraphTableList.Add(GraphPara);

                // The three slices, the source bitmap and the stream are disposed only after the
                // joined image has been given to the shape.
                scaleBitmap.Dispose();
                winVeiwBitmap.Dispose();
                curBitmap.Dispose();
                imgBitMap.Dispose();
                stream.Dispose();
            }
        }
    }
}
