/*
 * Builds the single-bolt section of a Word report. It has two parts: a composite picture of the
 * bolt's waveform and model drawing, placed into a given paragraph, and a list of positioned cells
 * in singleDataParaTableList for the heading, the parameter table and the result row.
 * SetSingleMGDReportDataInfo first works out, through its ref arguments, how many parameter
 * columns and rows the print settings call for and how wide each column is. It then renders and
 * inserts the picture and walks the parameters in a fixed order. For each parameter that is shown
 * it calls SetSingleMGDReportParaTableValue, which places the title, design value and measured
 * value at fixed row numbers and advances a shared column index. Nearly every step branches three
 * ways on the report standard: DL_T5424_2009, DL_T5820_2021, and every other value.
 */
using Aspose.Words;
using Aspose.Words.Drawing;
using Aspose.Words.Tables;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OBROVIA
{
    public partial class CMyWord
    {
        /// <summary>
        /// Fills the cell list and inserts the picture for one bolt. ColumnCount and PrintRowCount
        /// are added to, never reset, so the caller's starting values carry into the totals. The
        /// values 3, 4 and 5 that SetSingleMGDReportParaTableValue compares against match the
        /// counts built here only when PrintRowCount enters as zero. ColumnWidth is overwritten,
        /// and ImagePara receives the picture shape as a new run.
        /// </summary>
        private void SetSingleMGDReportDataInfo(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara, CAppFile cAppFile, ref int PrintRowCount, ref double ColumnWidth, ref int ColumnCount, ref Paragraph ImagePara)
        {
            // Forces a full collection and waits for pending finalizers before the large bitmaps
            // below are allocated, so memory held by earlier pictures can be reclaimed first.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // A fresh list on each call, so cells from a previous bolt never mix into this one;
            // the helper method appends to this same field.
            singleDataParaTableList = new List<ParaTable>();

            string strTitle;

            // Parameter columns exist only when the design row, the measured row or both are
            // printed. Each of the seven show flags below adds one column, matching cases 2 to 8
            // of the loop further down.
            if (printSetInfo.BSIsPrintDesignParam == true || printSetInfo.BSIsPrintTestParam == true)
            {
                if (printSetInfo.BSIsShowMaoGanType == true)
                {
                    ColumnCount++;
                }
                if (printSetInfo.BSIsShowDiameter == true)
                {
                    ColumnCount++;
                }
                if (printSetInfo.BSIsShowTotalLength == true)
                {
                    ColumnCount++;
                }
                if (printSetInfo.BSIsShowExposeLength == true)
                {
                    ColumnCount++;
                }
                if (printSetInfo.BSIsShowInsertRockLength == true)
                {
                    ColumnCount++;
                }
                if (printSetInfo.BSIsSHowMiShiDu == true)
                {
                    ColumnCount++;
                }

                if (printSetInfo.BSIsShowOther == true)
                {
                    ColumnCount++;
                }
            }

            // When no parameter column is enabled, no parameter rows are counted either, and the
            // picture keeps the whole width.
            if (ColumnCount != 0)//一行可能打印多列  ColumnWidth:列宽
            {
                // 24 units are reserved for the name column, which case 1 gives a width of 24.0,
                // and the rest is split evenly. For example, a usable width of 624 with 6 columns
                // gives 600 / 6 = 100 per column, so 24 + 6 × 100 fills the page.
                ColumnWidth = (App.MGDPrintSetInfo.UsedPageWidth - 24) / ColumnCount;
                // Under the two DL standards there is one shared title row, then one row for
                // design values and one for measured values. With both enabled that is 3 rows,
                // which becomes 4 once the heading row is counted below.
                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009 || printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                {
                    // The shared title row is counted whenever the table has columns, even if only
                    // one of the value rows follows.
                    PrintRowCount++;
                    if (printSetInfo.BSIsPrintDesignParam == true)
                    {
                        PrintRowCount++;
                    }
                    if (printSetInfo.BSIsPrintTestParam == true)
                    {
                        PrintRowCount++;
                    }
                }
                else
                {
                    // Other standards give the design block and the measured block each a title
                    // row plus a value row, so two rows per block. With both enabled that is 4
                    // rows, then 5 with the heading.
                    if (printSetInfo.BSIsPrintDesignParam == true)
                    {
                        PrintRowCount += 2;
                    }
                    if (printSetInfo.BSIsPrintTestParam == true)
                    {
                        PrintRowCount += 2;
                    }
                }
            }
            else
            {
                // Without a parameter table, ColumnWidth is the usable width less the 24 reserved
                // units, the same total the columns would share.
                ColumnWidth = App.MGDPrintSetInfo.UsedPageWidth - 24;
            }

            strTitle = string.Empty;
            // DL_T5424_2009 uses one wording for the picture heading; every other standard,
            // DL_T5820_2021 included, uses the other.
            if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
            {
                strTitle = "检测波形及检测示意图";
            }
            else
            {
                strTitle = "检测波形及解释示意图";
            }
            // The heading sits in row 0, column 0, with the reserved width 24. The parameter cells
            // later use absolute rows from 1 upward, directly below it.
            singleDataParaTableList.Add(new ParaTable()
            {
                Display = strTitle,
                CurRow = 0,
                CurCol = 0,
                RowWidth = 24
            }
            );
            // Counts the heading row, so the 3, 4 or 5 checked in SetSingleMGDReportParaTableValue
            // include it.
            PrintRowCount++;


            //注：需要数据适应界面显示，但其并不能与界面的尺寸一样，故用矩形对其界面比重进行估算
            int LongLeftBorderWidth;//左空白部分
            int LongRightBorderWidth;//对应波形右空白部分
            int ShortLeftBorderWidth;//左侧判断能量条分
            int ShortRightBorderWidth;//侧距显示框位置
            int BorderHeight;//统一的高

            int drawBitmapWidth;//路径计算长度

            double innerHeight;
            int imageHeight;

            // Each margin is a fixed fraction of the usable width: 15 %, 5 %, 10 % and 5 %. With
            // 600 units these are 90, 30, 60 and 30.
            LongLeftBorderWidth = (int)((App.MGDPrintSetInfo.UsedPageWidth - 24) * 0.15);
            LongRightBorderWidth = (int)((App.MGDPrintSetInfo.UsedPageWidth - 24) * 0.05);
            ShortLeftBorderWidth = (int)((App.MGDPrintSetInfo.UsedPageWidth - 24) * 0.1);
            ShortRightBorderWidth = (int)((App.MGDPrintSetInfo.UsedPageWidth - 24) * 0.05);
            // The picture is drawn at twice the page scale. The visible span is twice the width
            // less both left margins, and it is divided by the view/total ratio so that only the
            // viewed part of the record fills it. For example, 2 × 600 − 90 − 60 = 1050, and a
            // ratio of 0.5 gives a drawing width of 2100.
            drawBitmapWidth = (int)(((App.MGDPrintSetInfo.UsedPageWidth - 24) * 2 - LongLeftBorderWidth - ShortLeftBorderWidth) / ((mGDWavePara.I32EportViewLength * 1.0f) / mGDWavePara.I32ExpoortTotalLength));
            // 70 % of the usable page height is budgeted for the picture and its captions. The
            // enabled sections below each take a share of that budget.
            innerHeight = App.MGDPrintSetInfo.UsedPageHeight * 0.7;//绘图+文字说明部分   计算每一行打印位置参数时才加上图像
            imageHeight = (int)innerHeight;


            // The parameter title row costs one tenth of the budget, but only when the table
            // actually has columns.
            if (printSetInfo.BSIsPrintDesignParam == true || printSetInfo.BSIsPrintTestParam == true)//锚杆参数区域
            {
                if (ColumnCount != 0)
                {
                    imageHeight = (int)(imageHeight - innerHeight / 10); ;
                }
            }

            // The design value block takes another tenth.
            if (printSetInfo.BSIsPrintDesignParam == true)//设计参数区域
            {
                imageHeight = (int)(imageHeight - innerHeight / 10);
            }
            // The measured value block takes another tenth.
            if (printSetInfo.BSIsPrintTestParam == true)//检测参数区域
            {
                imageHeight = (int)(imageHeight - innerHeight / 10); ;
            }
            // The result row takes a fifth. With a usable height of 1000 and everything enabled:
            // 700 − 70 − 70 − 70 − 140 = 350.
            if (printSetInfo.BSIsShowResultState == true)//检测结果区域
            {
                imageHeight = (int)(imageHeight - innerHeight / 5);
            }

            // Doubled to match the doubled width, because the shape is later sized at half the
            // pixel count. 350 becomes 700, of which 3/4 (525) is given to the wave and about 1/8
            // (88) to the model drawing.
            imageHeight = imageHeight * 2;//所有的说明部分打印时按4/3所有的高度分为部分(2*3/4,1/4) 

            //绘图判断
            bool IsDrawRect;//是否需要画矩形


            IsDrawRect = false;
            // When the view covers the whole record, no cropping is needed: the drawing width
            // falls back to exactly twice the usable width and IsDrawRect stays false. Otherwise
            // the oversized drawing is cut into three strips further down.
            if (mGDWavePara.I32EportViewLength >= mGDWavePara.I32ExpoortTotalLength)
            {
                IsDrawRect = false;
                drawBitmapWidth = (App.MGDPrintSetInfo.UsedPageWidth - 24) * 2;
            }
            else
            {
                IsDrawRect = true;
            }

            // The curve drawer gets the final drawing width, three quarters of the image height
            // and the four margins. The look mode is assigned after SetValue and before
            // DrawExportBitmap is called.
            mGDCurveSimple.SetValue(drawBitmapWidth, imageHeight * 3 / 4, LongLeftBorderWidth, ShortLeftBorderWidth, ShortRightBorderWidth, LongRightBorderWidth, mGDWavePara);
            // A length ruler selects the length look mode; any other ruler setting selects time.
            if (printSetInfo.ESRuleLength == RuleLength.Length)
            {
                mGDCurveSimple.ELookMode = LookMode.Length;
            }
            else
            {
                mGDCurveSimple.ELookMode = LookMode.Time;
            }

            WriteableBitmap wBitmap1 = null;
            // DrawExportBitmap returns the rendered curve through its ref argument, which starts
            // as null.
            mGDCurveSimple.DrawExportBitmap(ref wBitmap1);

            WriteableBitmap wBitmap2 = null;
            // The defect flag is stored on the model before DrawExportModelImage is called.
            if (printSetInfo.BSIsShowDefect == true)
            {
                mGDModel.IsExportDrawDefect = true;
            }
            else
            {
                mGDModel.IsExportDrawDefect = false;
            }
            // The model strip's height is imageHeight / 4 − imageHeight / 8 in integer arithmetic,
            // e.g. 175 − 87 = 88 for a height of 700.
            mGDModel.DrawExportModelImage(ref wBitmap2, drawBitmapWidth, imageHeight / 4 - imageHeight / 8, ShortLeftBorderWidth, LongLeftBorderWidth, mGDWavePara);

            WriteableBitmap TotalBitmap;

            TotalBitmap = null;


            // A blank 96 dpi canvas of the full drawing width and the doubled height receives both
            // parts.
            TotalBitmap = DrawImageTool.CreateWriteableBitmap(drawBitmapWidth, imageHeight, 96, 96);

            // The curve goes at the top-left corner and fills the upper three quarters.
            DrawImageTool.PasteToBitmap(wBitmap1, TotalBitmap, 0, 0);

            // The model goes below the wave after a gap of imageHeight / 16. For 700 it starts at
            // y = 525 + 43 = 568 and ends at 656, inside the 700-pixel canvas.
            DrawImageTool.PasteToBitmap(wBitmap2, TotalBitmap, 0, imageHeight * 3 / 4 + imageHeight / 16);

            // Clearing these references leaves the intermediate bitmaps to the collector.
            // TotalBitmap is cleared as soon as the encoder holds a frame built from it.
            wBitmap1 = null;
            wBitmap2 = null;
            // WriteableBitmap图片经memstream转成System.Drawing.Bitmap
            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(TotalBitmap));
            TotalBitmap = null;
            MemoryStream memBitmap = new MemoryStream();
            // The composite is written into memory as a BMP, so it can be reopened as a
            // System.Drawing.Bitmap, the image type passed to the shape below.
            encoder.Save(memBitmap);
            // A GDI+ Bitmap built from a stream needs that stream kept open while the bitmap is in
            // use. That is why memBitmap is disposed only after singleimage, in both branches.
            Bitmap singleimage = new Bitmap(memBitmap);
            // Clearing the frames drops the encoder's hold on the composite once it has been
            // saved.
            encoder.Frames.Clear();

            //===========将TotalBitmap打印=================
            if (IsDrawRect)
            {
                //若绘制出来的长度多于预制长度，则需要打印的图片需在除去左右两侧的矩形，原因是激励脉冲及多余的矩形图会影响识别
                int I32ExportViewLength = (int)(drawBitmapWidth * 1f * (mGDWavePara.I32EportViewLength * 1f / mGDWavePara.I32ExpoortTotalLength));

                // The middle strip's width is the drawing width times view/total. With 2100 and
                // 0.5 that is 1050, which equals twice the usable width less both left margins.
                // The start offset is scaled into pixels the same way, e.g. an offset of 10 % of
                // the total gives 210.
                int I32OffSet = (int)((mGDWavePara.I32ExportOffset * 1f) / mGDWavePara.I32ExpoortTotalLength * drawBitmapWidth); //所偏离的距离   
                // 因激励脉冲的长度为60且I32OffSet参数为计算数，但实际图中的预制长度数据从(激励脉冲长度 + 起始偏离距离)开始，最大偏移时预制长度应包含激励脉冲，左侧再加上起始偏离距离
                if (I32OffSet < 90)
                {
                    // The clamp keeps the middle strip from starting inside the first 90-pixel
                    // strip, so no column of pixels is taken twice; an offset of 0 starts it at
                    // 90.
                    I32OffSet = 90;
                }

                // Three pieces are requested by width and source x, each at full height: the
                // leftmost 90 pixels, the view window starting at I32OffSet, and the rightmost 55
                // pixels.
                System.Drawing.Bitmap firstimage = DrawImageTool.MakeThumbnailImage(singleimage, 90, singleimage.Height, 90, singleimage.Height, 0, 0);
                System.Drawing.Bitmap MidImage = DrawImageTool.MakeThumbnailImage(singleimage, I32ExportViewLength, singleimage.Height, I32ExportViewLength, singleimage.Height, I32OffSet, 0);
                System.Drawing.Bitmap LastImage = DrawImageTool.MakeThumbnailImage(singleimage, 55, singleimage.Height, 55, singleimage.Height, singleimage.Width - 55, 0);

                // The merged width is 90 + view width + 55. With a 1050-pixel view that is 1195
                // pixels, shown at 597 after the integer halving below.
                System.Drawing.Bitmap mergeImg = new System.Drawing.Bitmap(firstimage.Width + MidImage.Width + LastImage.Width, firstimage.Height);//将其整合成一个整体

                Graphics resultImage = Graphics.FromImage(mergeImg);
                // Cleared to transparent, so any area the strips do not cover stays see-through.
                resultImage.Clear(System.Drawing.Color.Transparent);//清除画布,背景设置为透明  

                // Each strip is drawn at its own pixel size, starting where the previous one ends,
                // so the three sit side by side with no scaling.
                resultImage.DrawImage(firstimage, new Rectangle(0, 0, firstimage.Width, firstimage.Height), 0, 0, firstimage.Width, firstimage.Height, System.Drawing.GraphicsUnit.Pixel);
                resultImage.DrawImage(MidImage, new Rectangle(firstimage.Width, 0, MidImage.Width, MidImage.Height), 0, 0, MidImage.Width, MidImage.Height, System.Drawing.GraphicsUnit.Pixel);
                resultImage.DrawImage(LastImage, new Rectangle(firstimage.Width + MidImage.Width, 0, LastImage.Width, LastImage.Height), 0, 0, LastImage.Width, LastImage.Height, System.Drawing.GraphicsUnit.Pixel);

                // The paragraph is formatted before the image run is added to it. The same call
                // with the same arguments appears in both branches.
                SetParaFormat(ImagePara, ParagraphAlignment.Justify, StyleIdentifier.Normal, "Normal", LineSpacingRule.AtLeast, 12, true, true, true, false);

                // The shape is created against doc, the document that ImagePara is expected to
                // belong to.
                Aspose.Words.Drawing.Shape shape = new Shape(doc, ShapeType.Image);

                // The shape's size is half the pixel size, which undoes the doubling of width and
                // height made above.
                shape.ImageData.SetImage(mergeImg);
                shape.Width = mergeImg.Width / 2;
                shape.Height = mergeImg.Height / 2;
                shape.HorizontalAlignment = HorizontalAlignment.Center;
                shape.VerticalAlignment = VerticalAlignment.Center;
                shape.IsLayoutInCell = true;
                shape.WrapSide = WrapSide.Both;
                // The inline wrap keeps the picture in the paragraph's text flow; the centring and
                // wrap side are set with it.
                shape.WrapType = WrapType.Inline;
                ImagePara.Runs.Add(shape);

                // The GDI+ images are disposed only after the shape has been given its image and
                // added to the paragraph, and the stream is disposed last, after singleimage.
                firstimage.Dispose();
                MidImage.Dispose();
                LastImage.Dispose();
                mergeImg.Dispose();
                singleimage.Dispose();
                memBitmap.Dispose();
            }
            else
            {
                // Uncropped path: the whole composite, twice the usable width wide, goes in as a
                // single image at half size, which is the usable width.
                SetParaFormat(ImagePara, ParagraphAlignment.Justify, StyleIdentifier.Normal, "Normal", LineSpacingRule.AtLeast, 12, true, true, true, false);
                Aspose.Words.Drawing.Shape shape = new Shape(doc, ShapeType.Image);
                shape.ImageData.SetImage(singleimage);
                shape.Width = singleimage.Width / 2;
                shape.Height = singleimage.Height / 2;
                shape.HorizontalAlignment = HorizontalAlignment.Center;
                shape.VerticalAlignment = VerticalAlignment.Center;
                shape.IsLayoutInCell = true;
                shape.WrapSide = WrapSide.Both;
                shape.WrapType = WrapType.Inline;
                ImagePara.Runs.Add(shape);

                // singleimage is disposed before memBitmap, for the stream reason given above.
                singleimage.Dispose();
                memBitmap.Dispose();
            }
            #region  判断打印哪些单项数据信息
            // strDesign and strTesting are reused by every case. Each case sets both before its
            // call, so no value carries over from one column to the next.
            string strDesign = string.Empty;
            string strTesting = string.Empty;
            #region 锚杆参数
            //锚杆参数
            if (printSetInfo.BSIsPrintDesignParam == true || printSetInfo.BSIsPrintTestParam == true)
            {
                if (ColumnCount != 0)
                {
                    // TmpIndex is the running column index shared with
                    // SetSingleMGDReportParaTableValue, which adds one per call. The eight loop
                    // steps fix the left-to-right order: names, type or ID, diameter, total
                    // length, exposed length, inserted-rock length, fullness, other.
                    int TmpIndex = 0;
                    for (int i = 1; i <= 8; i++)
                    {
                        // Inside this switch, continue moves straight to the next loop step. A
                        // hidden parameter therefore makes no call and leaves no gap in the column
                        // numbers.
                        switch (i)
                        {
                            case 1:
                                // Column 0 holds the row labels, not a parameter. Its strDesign
                                // and strTesting carry the labels for the design and measured
                                // rows, worded per standard, and its width is the reserved 24.
                                strTitle = "名称";
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009 || printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                                {
                                    strDesign = "设计值";
                                }
                                else
                                {
                                    strDesign = "设计参数";
                                }
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009 || printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                                {
                                    strTesting = "检测值";
                                }
                                else
                                {
                                    strTesting = "检测参数";
                                }


                                SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, 24.0, PrintRowCount, printSetInfo, ref TmpIndex);

                                break;
                            case 2:

                                // Under DL_T5820_2021 this column shows the bolt ID instead of the
                                // type, controlled by the same type flag.
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                                {
                                    #region 编号
                                    if (printSetInfo.BSIsShowMaoGanType == false)
                                    {
                                        continue;
                                    }


                                    strTitle = "编号";
                                    strDesign = string.Empty;
                                    // The design-side ID comes from the saved analysis for the
                                    // three new-analysis file types, with trailing NUL characters
                                    // trimmed. It comes from the old analysis for
                                    // OldMGDAnalyseBasicOld. For any other type it is the open
                                    // file's name between the last backslash and the last dot,
                                    // e.g. a path ending in \B07.dat gives B07.
                                    if (cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew || cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicOld || cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasieOldAddWave)
                                    {
                                        strDesign = cAppFile.CMGDAnalyseSaveData.m_MaoGanID.Trim('\0');
                                    }
                                    else if (cAppFile.MGDOpenFileType == OpenFileType.OldMGDAnalyseBasicOld)
                                    {
                                        strDesign = cAppFile.OldMGDFileAnalyse.m_StrBoltNum;
                                    }
                                    else
                                    {
                                        strDesign = App.FileProject.OpenFile.Substring(App.FileProject.OpenFile.LastIndexOf('\\') + 1, App.FileProject.OpenFile.LastIndexOf('.') - App.FileProject.OpenFile.LastIndexOf('\\') - 1);
                                    }

                                    strTesting = string.Empty;


                                    // The measured-side ID always comes from the wave's own
                                    // project message, whatever the file type.
                                    strTesting = mGDWavePara.CProjectMessagePara.MaoGanID;


                                    SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, ColumnWidth, PrintRowCount, printSetInfo, ref TmpIndex);
                                    #endregion
                                    // The call above has already advanced TmpIndex, and continue
                                    // moves on to the diameter step.
                                    continue;
                                }
                                else
                                {
                                    #region 类型
                                    if (printSetInfo.BSIsShowMaoGanType == false)
                                    {
                                        continue;
                                    }
                                    // DL_T5424_2009 uses the longer type title; every other
                                    // standard reaching this branch uses the short form.
                                    if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
                                    {
                                        strTitle = "锚杆类型";
                                    }
                                    else
                                    {
                                        strTitle = "类型";
                                    }

                                    strDesign = string.Empty;
                                    int tempMaoGanType;
                                    // Only NewMGD and NewMGDAnalyseBasicNew read the type code
                                    // from the test arguments. Codes 0 to 5 map to the six type
                                    // names, and any other code leaves the design cell empty.
                                    if (cAppFile.MGDOpenFileType == OpenFileType.NewMGD || cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
                                    {
                                        tempMaoGanType = cAppFile.CMGDTestArgs.I32MGT;
                                        switch (tempMaoGanType)
                                        {
                                            case 0:
                                                {
                                                    strDesign = "全长黏结型";
                                                    break;
                                                }
                                            case 1:
                                                {
                                                    strDesign = "自钻型";
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    strDesign = "端头锚杆型";
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    strDesign = "摩擦型";
                                                    break;
                                                }

                                            case 4:
                                                {
                                                    strDesign = "空心注浆型";
                                                    break;
                                                }
                                            case 5:
                                                {
                                                    strDesign = "锚索";
                                                    break;
                                                }
                                        }
                                    }
                                    else
                                    {
                                        // Every other file type reads the code from the old file
                                        // record, with the same six-name mapping.
                                        tempMaoGanType = cAppFile.OldMGDFile.I32MaoGanType;
                                        switch (tempMaoGanType)
                                        {
                                            case 0:
                                                {
                                                    strDesign = "全长黏结型";
                                                    break;
                                                }
                                            case 1:
                                                {
                                                    strDesign = "自钻型";
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    strDesign = "端头锚杆型";
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    strDesign = "摩擦型";
                                                    break;
                                                }
                                            case 4:
                                                {
                                                    strDesign = "空心注浆型";
                                                    break;
                                                }

                                            case 5:
                                                {
                                                    strDesign = "锚索";
                                                    break;
                                                }
                                        }
                                    }

                                    strTesting = string.Empty;
                                    int tempInMaoGanType;
                                    // The measured type is the print-time override only when
                                    // BIsMaoGanTypeChange is set; otherwise the wave's stored type
                                    // is used.
                                    tempInMaoGanType = App.MGDPrintMessageChange.I32MaoGanType;
                                    if (App.MGDPrintMessageChange.BIsMaoGanTypeChange == false)
                                    {
                                        tempInMaoGanType = mGDWavePara.CProjectMessagePara.I32MaoGanType;
                                    }
                                    // Same six names for codes 0 to 5. An unmatched code leaves
                                    // the measured cell empty, while the column is still written.
                                    switch (tempInMaoGanType)
                                    {
                                        case 0:
                                            {
                                                strTesting = "全长黏结型";
                                                break;
                                            }
                                        case 1:
                                            {
                                                strTesting = "自钻型";
                                                break;
                                            }
                                        case 2:
                                            {
                                                strTesting = "端头锚杆型";
                                                break;
                                            }
                                        case 3:
                                            {
                                                strTesting = "摩擦型";
                                                break;
                                            }
                                        case 4:
                                            {
                                                strTesting = "空心注浆型";
                                                break;
                                            }
                                        case 5:
                                            {
                                                strTesting = "锚索";
                                                break;
                                            }
                                    }
                                    SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, ColumnWidth, PrintRowCount, printSetInfo, ref TmpIndex);
                                    #endregion
                                }
                                continue;
                            case 3:
                                #region 直径
                                if (printSetInfo.BSIsShowDiameter == false)
                                {
                                    continue;
                                }

                                // Both DL standards get a worded title with units; other standards
                                // use the symbol form.
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009 || printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                                {
                                    strTitle = "直径(mm)";
                                }
                                else
                                {
                                    strTitle = "φ(mm)";
                                }

                                strDesign = string.Empty;
                                // The design diameter follows the same file-type split as the type
                                // code and is printed as a plain integer. The measured diameter is
                                // formatted with the configured length decimals.
                                if (cAppFile.MGDOpenFileType == OpenFileType.NewMGD || cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
                                {
                                    strDesign = cAppFile.CMGDTestArgs.I32MGD.ToString();
                                }
                                else
                                {
                                    strDesign = cAppFile.OldMGDFile.I32MaoGanDiameter.ToString();
                                }

                                strTesting = string.Empty;


                                strTesting = ShareElement.ToString(mGDWavePara.CProjectMessagePara.I32MaoGanDiameter, App.MGDSystemSetData.PileLengthDecimal);


                                SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, ColumnWidth, PrintRowCount, printSetInfo, ref TmpIndex);


                                #endregion
                                break;
                            case 4:
                                #region 长度
                                if (printSetInfo.BSIsShowTotalLength == false)
                                {
                                    continue;
                                }

                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009 || printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                                {
                                    strTitle = "总长度(m)";
                                }
                                else
                                {
                                    strTitle = "L(mm)";
                                }

                                strDesign = string.Empty;
                                // Both total-length values come from the wave's project message:
                                // the preset length as the design value and the measured length as
                                // the test value, each with the configured decimals.
                                strDesign = ShareElement.ToString(mGDWavePara.CProjectMessagePara.FPresetLength, App.MGDSystemSetData.PileLengthDecimal);

                                strTesting = string.Empty;

                                strTesting = ShareElement.ToString(mGDWavePara.CProjectMessagePara.FMeasureLength, App.MGDSystemSetData.PileLengthDecimal);

                                SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, ColumnWidth, PrintRowCount, printSetInfo, ref TmpIndex);
                                #endregion
                                break;
                            case 5:
                                #region 外露长度
                                if (printSetInfo.BSIsShowExposeLength == false)
                                {
                                    continue;
                                }

                                // Three title wordings: one for each DL standard and a symbol form
                                // for the rest.
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                                {
                                    strTitle = "外锚头长度（m）";
                                }
                                else if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
                                {
                                    strTitle = "外露长度(m)";
                                }
                                else
                                {
                                    strTitle = "L0(mm)";
                                }

                                strDesign = string.Empty;
                                // For NewMGD and NewMGDAnalyseBasicNew, the design cell reads the
                                // same wave FExposedLength field as the measured cell below, so
                                // the two show equal values. Other file types take the design
                                // value from the old file record.
                                if (cAppFile.MGDOpenFileType == OpenFileType.NewMGD || cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
                                {
                                    strDesign = ShareElement.ToString(mGDWavePara.CProjectMessagePara.FExposedLength, App.MGDSystemSetData.PileLengthDecimal);
                                }
                                else
                                {
                                    strDesign = ShareElement.ToString(cAppFile.OldMGDFile.FExposedLength, App.MGDSystemSetData.PileLengthDecimal);
                                }
                                strTesting = string.Empty;


                                strTesting = ShareElement.ToString(mGDWavePara.CProjectMessagePara.FExposedLength, App.MGDSystemSetData.PileLengthDecimal);


                                SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, ColumnWidth, PrintRowCount, printSetInfo, ref TmpIndex);


                                #endregion
                                break;
                            case 6:
                                #region 入岩长度
                                if (printSetInfo.BSIsShowInsertRockLength == false)
                                {
                                    continue;
                                }
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                                {
                                    strTitle = "内锚固段长度（m）";
                                }
                                else if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
                                {
                                    strTitle = "入岩长度(m)";
                                }
                                else
                                {
                                    strTitle = "Lr(mm)";
                                }
                                strDesign = string.Empty;
                                if (cAppFile.MGDOpenFileType == OpenFileType.NewMGD || cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew)
                                {
                                    // The inserted-rock length is derived as a length minus the
                                    // exposed length: the preset length for design, the measured
                                    // length for test. For example, 3.00 − 0.20 = 2.80 and 2.90 −
                                    // 0.20 = 2.70. The design side follows the usual file-type
                                    // split.
                                    strDesign = ShareElement.ToString((mGDWavePara.CProjectMessagePara.FPresetLength - mGDWavePara.CProjectMessagePara.FExposedLength), App.MGDSystemSetData.PileLengthDecimal);
                                }
                                else
                                {
                                    strDesign = ShareElement.ToString((cAppFile.OldMGDFile.FPresetLength - cAppFile.OldMGDFile.FExposedLength), App.MGDSystemSetData.PileLengthDecimal);
                                }
                                strTesting = string.Empty;



                                // The test side always subtracts the wave's exposed length,
                                // whichever file type is open.
                                strTesting = ShareElement.ToString((mGDWavePara.CProjectMessagePara.FMeasureLength - mGDWavePara.CProjectMessagePara.FExposedLength), App.MGDSystemSetData.PileLengthDecimal);


                                SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, ColumnWidth, PrintRowCount, printSetInfo, ref TmpIndex);
                                #endregion
                                break;
                            case 7:
                                #region 锚杆饱满度
                                if (printSetInfo.BSIsSHowMiShiDu == false)
                                {
                                    continue;
                                }
                                // This first choice of title is always overwritten by the second
                                // chain below, so only the second chain decides the printed title.
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
                                {
                                    strTitle = "锚杆饱满度(%)";
                                }
                                else
                                {
                                    strTitle = "D(%)";
                                }
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
                                {
                                    strTitle = "注浆体完整性";
                                }
                                else if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
                                {
                                    strTitle = "锚杆饱满度(%)";
                                }
                                else
                                {
                                    strTitle = "D(%)";
                                }
                                strDesign = string.Empty;
                                strTesting = string.Empty;

                                // Under DL_T5820_2021 both cells hold grades rather than
                                // percentages. The design grade is read from the saved analysis
                                // and depends on the bolt's own file type.
                                if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)//通过保存的分析文件中获取
                                {
                                    // Saved judgement codes map 0 to grade I, both 1 and 2 to
                                    // grade II, and 3 to grade III. Any other code leaves the
                                    // design cell empty.
                                    if (cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicNew || cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasicOld || cAppFile.MGDOpenFileType == OpenFileType.NewMGDAnalyseBasieOldAddWave)
                                    {
                                        switch (cAppFile.CMGDAnalyseSaveData.m_I32FullnessJudge)
                                        {
                                            case 0:
                                                {
                                                    strDesign = "Ⅰ级";
                                                    break;
                                                }
                                            case 1:
                                                {
                                                    strDesign = "Ⅱ级";
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    strDesign = "Ⅱ级";
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    strDesign = "Ⅲ级";
                                                    break;
                                                }
                                        }
                                    }
                                    else if (cAppFile.MGDOpenFileType == OpenFileType.OldMGDAnalyseBasicOld)
                                    {
                                        // The old analysis record's judgement code uses the same
                                        // four-way mapping as the saved analysis.
                                        switch (cAppFile.OldMGDFileAnalyse.m_IJudeMidu)
                                        {
                                            case 0:
                                                {
                                                    strDesign = "Ⅰ级";
                                                    break;
                                                }
                                            case 1:
                                                {
                                                    strDesign = "Ⅱ级";
                                                    break;
                                                }
                                            case 2:
                                                {
                                                    strDesign = "Ⅱ级";
                                                    break;
                                                }
                                            case 3:
                                                {
                                                    strDesign = "Ⅲ级";
                                                    break;
                                                }
                                        }
                                    }
                                    else
                                    {
                                        strDesign = "Ⅰ级";
                                    }

                                    // The measured judgement uses a different mapping, 0, 1 and 2
                                    // to grades I, II and III. The same number can therefore print
                                    // different grades in the two cells, and code 3 leaves the
                                    // measured cell empty.
                                    switch (mGDWavePara.CProjectMessagePara.I32FullnessJudge)
                                    {
                                        case 0:
                                            {
                                                strTesting = "Ⅰ级";
                                                break;
                                            }
                                        case 1:
                                            {
                                                strTesting = "Ⅱ级";
                                                break;
                                            }
                                        case 2:
                                            {
                                                strTesting = "Ⅲ级";
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    // Other standards print the stored design and measured
                                    // fullness values with default ToString formatting and no
                                    // decimal setting.
                                    strDesign = mGDWavePara.CProjectMessagePara.DesignFullness.ToString();

                                    strTesting = mGDWavePara.CProjectMessagePara.MeasuredFullness.ToString();
                                }


                                SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, ColumnWidth, PrintRowCount, printSetInfo, ref TmpIndex);
                                #endregion
                                break;
                            case 8:
                                #region 其他
                                // The "other" column is a titled placeholder with both value cells
                                // empty. It tests its flag with if rather than continue, which has
                                // the same effect because it is the last step.
                                if (printSetInfo.BSIsShowOther == true)
                                {
                                    strTitle = "其他";
                                    strDesign = string.Empty;
                                    strDesign = "";

                                    strTesting = string.Empty;
                                    strTesting = "";
                                    SetSingleMGDReportParaTableValue(strTitle, strDesign, strTesting, ColumnWidth, PrintRowCount, printSetInfo, ref TmpIndex);
                                }
                                #endregion
                                break;

                        }
                    }
                }
            }
            #endregion
            #region 检查结果
            // The result row is written only for standards other than DL_T5820_2021, even when
            // BSIsShowResultState is set.
            if (printSetInfo.EReportStandrad != ReportStandrad.DL_T5820_2021)
            {
                if (printSetInfo.BSIsShowResultState == true)
                {

                    strTitle = "检测结果";
                    // The label goes in the current row, column 0, at the reserved width 24; the
                    // verdict goes in column 1 with one parameter column's width.
                    singleDataParaTableList.Add(new ParaTable()
                    {
                        Display = strTitle,
                        CurRow = PrintRowCount,
                        CurCol = 0,
                        RowWidth = 24
                    }
                    );


                    // GetSingleState supplies the verdict text shown beside the label.
                    strTitle = GetSingleState(printSetInfo, mGDWavePara);//获取是否合格的检测结果
                    singleDataParaTableList.Add(new ParaTable()
                    {
                        Display = strTitle,
                        CurRow = PrintRowCount,
                        CurCol = 1,
                        RowWidth = ColumnWidth
                    }
                    );

                    // Counts the result row into the total returned to the caller.
                    PrintRowCount++;
                }
            }
            #endregion
            #endregion
        }
        /// <summary>
        /// Appends the cells of one parameter column at colIndex, then advances colIndex. Rows are
        /// absolute, 1 to 4, directly under the heading at row 0. Which rows are written depends on
        /// comparing PrintRowCount with the totals built by the caller: under the DL standards, 4
        /// means both value rows and 3 means one; elsewhere, 5 means both blocks and 3 means one.
        /// Any other count writes only the DL title cell or, for other standards, nothing.
        /// </summary>
        private void SetSingleMGDReportParaTableValue(string strTitle, string strDesign, string strTesting, double ColumnWidth, int PrintRowCount, PrintSetInfo printSetInfo, ref int colIndex)
        {
            // DL layout: one shared title row, then the value rows below it.
            if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009 || printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
            {
                singleDataParaTableList.Add(
                    new ParaTable()
                    {
                        Display = strTitle,
                        CurRow = 1,
                        CurCol = colIndex,
                        RowWidth = ColumnWidth
                    }
                );

                // Both value rows are present: design in row 2, measured in row 3. Column 0
                // therefore reads name, design label, test label from top to bottom.
                if (PrintRowCount == 4)
                {
                    singleDataParaTableList.Add(
                        new ParaTable()
                        {
                            Display = strDesign,
                            CurRow = 2,
                            CurCol = colIndex,
                            RowWidth = ColumnWidth
                        }
                    );
                    singleDataParaTableList.Add(
                        new ParaTable()
                        {
                            Display = strTesting,
                            CurRow = 3,
                            CurCol = colIndex,
                            RowWidth = ColumnWidth
                        }
                    );
                }

                // Only one value row is present, so whichever of design or measured is enabled
                // takes row 2. From a zero start both flags would give 4, so only one of these two
                // checks writes.
                if (PrintRowCount == 3)
                {
                    if (printSetInfo.BSIsPrintDesignParam == true)
                    {
                        singleDataParaTableList.Add(
                            new ParaTable()
                            {
                                Display = strDesign,
                                CurRow = 2,
                                CurCol = colIndex,
                                RowWidth = ColumnWidth
                            }
                        );
                    }
                }

                if (PrintRowCount == 3)
                {
                    if (printSetInfo.BSIsPrintTestParam == true)
                    {
                        singleDataParaTableList.Add(
                            new ParaTable()
                            {
                                Display = strTesting,
                                CurRow = 2,
                                CurCol = colIndex,
                                RowWidth = ColumnWidth
                            }
                        );
                    }
                }

                colIndex++;
            }
            else
            {
                // Other standards: a design block (title in row 1, value in row 2) and a measured
                // block (title in row 3, value in row 4).
                if (PrintRowCount == 5)
                {
                    // Column 0 writes no title; the design and measured labels from case 1 sit in
                    // rows 1 and 3, beside each block's title row. Any other column repeats its
                    // title in rows 1 and 3 and puts its two values in rows 2 and 4.
                    if (colIndex == 0)
                    {
                        singleDataParaTableList.Add(
                            new ParaTable()
                            {
                                Display = strDesign,
                                CurRow = 1,
                                CurCol = colIndex,
                                RowWidth = ColumnWidth
                            }
                        );

                        singleDataParaTableList.Add(
                            new ParaTable()
                            {
                                Display = strTesting,
                                CurRow = 3,
                                CurCol = colIndex,
                                RowWidth = ColumnWidth
                            }
                        );
                    }
                    else
                    {
                        singleDataParaTableList.Add(
                            new ParaTable()
                            {
                                Display = strTitle,
                                CurRow = 1,
                                CurCol = colIndex,
                                RowWidth = ColumnWidth
                            }
                        );

                        singleDataParaTableList.Add(
                            new ParaTable()
                            {
                                Display = strDesign,
                                CurRow = 2,
                                CurCol = colIndex,
                                RowWidth = ColumnWidth
                            }
                        );

                        singleDataParaTableList.Add(
                            new ParaTable()
                            {
                                Display = strTitle,
                                CurRow = 3,
                                CurCol = colIndex,
                                RowWidth = ColumnWidth
                            }
                        );

                        singleDataParaTableList.Add(
                            new ParaTable()
                            {
                                Display = strTesting,
                                CurRow = 4,
                                CurCol = colIndex,
                                RowWidth = ColumnWidth
                            }
                        );

                    }
                }

                // A single block: column 0 puts the design label in row 1; other columns put their
                // title in row 1 and the design value in row 2.
                if (PrintRowCount == 3)
                {
                    if (printSetInfo.BSIsPrintDesignParam == true)
                    {
                        if (colIndex == 0)
                        {
                            singleDataParaTableList.Add(
                                new ParaTable()
                                {
                                    Display = strDesign,
                                    CurRow = 1,
                                    CurCol = colIndex,
                                    RowWidth = ColumnWidth
                                }
                            );
                        }
                        else
                        {
                            singleDataParaTableList.Add(
                                new ParaTable()
                                {
                                    Display = strTitle,
                                    CurRow = 1,
                                    CurCol = colIndex,
                                    RowWidth = ColumnWidth
                                }
                            );
                            singleDataParaTableList.Add(
                                new ParaTable()
                                {
                                    Display = strDesign,
                                    CurRow = 2,
                                    CurCol = colIndex,
                                    RowWidth = ColumnWidth
                                }
                            );
                        }
                    }
                }

                // The same single-block layout for the measured side. From a zero start only one
                // of these two blocks can write, because enabling both flags gives a count of 5.
                if (PrintRowCount == 3)
                {
                    if (printSetInfo.BSIsPrintTestParam == true)
                    {
                        if (colIndex == 0)//证物的尺寸与检查结果需打印两次，且其位置必须在第0列，
                        {
                            singleDataParaTableList.Add(
                                new ParaTable()
                                {
                                    Display = strTesting,
                                    CurRow = 1,
                                    CurCol = colIndex,
                                    RowWidth = ColumnWidth
                                }
                            );
                        }
                        else
                        {
                            singleDataParaTableList.Add(
                                new ParaTable()
                                {
                                    Display = strTitle,
                                    CurRow = 1,
                                    CurCol = colIndex,
                                    RowWidth = ColumnWidth
                                }
                            );
                            singleDataParaTableList.Add(
                                new ParaTable()
                                {
                                    Display = strTesting,
                                    CurRow = 2,
                                    CurCol = colIndex,
                                    RowWidth = ColumnWidth
                                }
                            );
                        }
                    }
                }
                // colIndex advances whether or not any cell was written, so every later parameter
                // keeps its own column number.
                colIndex++;
            }
            // Runs once per parameter column, after that column's cells have been appended.
            GC.Collect();//强制立即回收的内存集合对象
        }
    }
}
