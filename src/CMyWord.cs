/*
 * Builds Aspose.Words reports from MGDExportDataManage data and outputs them as a document through
 * Save(true), as per-page EMF or BMP images, or as an XPS stream. DoExportReport runs first and
 * stores the user's target in m_strDocFilePath: a file path when transFromImage is 0, otherwise a
 * folder. GengrateMGDReport and GengrageMGDXps pick builders by PrintSetInfo.EReportStandrad and
 * App.MGDCurrentEReportType, add content to the shared doc field, call InsertPageNumber, then
 * save. The private helpers build status text from print flags, copy project fields into
 * App.MGDPrintMessageChange, and apply row, border and cell formats to Aspose tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Aspose.Words;
using Aspose.Words.Saving;
using Aspose.Words.Tables;
using Microsoft.Win32;
using Forms = System.Windows.Forms;

namespace OBROVIA
{
    /// <summary>
    /// Word 操作类
    /// </summary>
    public partial class CMyWord
    {
        #region 参数

        /// <summary>
        /// 创建的报告文档
        /// </summary>
        private Document doc;
        /// <summary>
        /// 操作 报告文档
        /// </summary>
        private DocumentBuilder builder;
        /// <summary>
        /// 表格样式（用于统一设置报告中所有生成的表格）     
        /// </summary>
        private Style _tableStyle;
        /// <summary>
        /// 报告文档的路径
        /// </summary>
        public string StrDocFilePath { get => m_strDocFilePath; set => m_strDocFilePath = value; }
        /// <summary>
        /// 单孔 单波段基本参数表格列表
        /// </summary>
        private List<ParaTable> singleBaseParaTableList;
        /// <summary>
        /// 单孔 单波段数值表格列表
        /// </summary>
        private List<ParaTable> singleDataParaTableList;
        /// <summary>
        ///工程检测报告：工程信息表格列表
        /// </summary>
        private List<ProjectParaTable> proParaTableList;
        /// <summary>
        /// 工程检测报告：统计表格列表
        /// </summary>
        private List<ParaTable> ProjectDataParaTableList;
        /// <summary>
        /// 工程检测报告：图形列表
        /// </summary>
        private List<Paragraph> ProjectGraphTableList;
        /// <summary>
        /// 单元工程统计表格列表
        /// </summary>
        private List<ProjectParaTable> unitStatisticTableList;
        /// <summary>
        /// 单元工程统计数据表格列表
        /// </summary>
        private List<ParaTable> UnitStatisticDataTableList;
        /// <summary>
        /// 表格宽度
        /// </summary>
        private double tableWidth;

        /// <summary>
        /// This is a relative path, so it resolves against the process's current working directory
        /// rather than the folder of the executable.
        /// </summary>
        public string StrDocTmp = "./XPSTmp/Tmp0.xps";
        /// <summary>
        /// 存储生成的Xps文件路径数组
        /// </summary>
        private string[] tmpfilePathArr = new string[10];
        /// <summary>
        /// 记录桩图路径
        /// </summary>
        private string szPilePicPath = "";
        /// <summary>
        /// 曲线（仅用于导出图片）
        /// </summary>
        private MGDCurveSimple mGDCurveSimple = new MGDCurveSimple() { IsJustForExprotImage = true };
        /// <summary>
        /// 数据模型
        /// </summary>
        private MGDModel mGDModel = new MGDModel();
        /// <summary>
        /// 分析曲线
        /// </summary>
        private MGDAnalyCurve mGDAnalyCurve = new MGDAnalyCurve();

        /// <summary>
        /// 文件路径
        /// </summary>
        private string m_strDocFilePath = string.Empty;
        #endregion

        #region function
        /// <summary>
        /// 类的构造函数
        /// </summary>
        public CMyWord()
        {
            // 初始化Word
            Initilized();
        }

        /// <summary>
        /// The finalizer runs on the garbage collector's finalizer thread and only drops the
        /// references to the document and its builder; the generate methods force a collection and
        /// wait for finalizers, so this runs for instances that are no longer referenced before a
        /// new report is built.
        /// </summary>
        ~CMyWord()
        {
            doc = null;
            builder = null;
        }

        /// <summary>
        /// 生成Doc或Word文档 用于填充报表信息
        /// 默认导出报告
        /// </summary>
        /// <param name="title"></param>
        /// <param name="transFromImage">0 为导出文档，1 为导出EMF图片，其他为导出BMP图片，默认为0</param>
        /// <returns></returns>
        public bool DoExportReport(string title, int transFromImage = 0)
        {
            bool bRet = false;
            // A value of 0 asks for a file name, and any other value asks for a folder.
            // GengrateMGDReport later reads m_strDocFilePath the same way, so both calls must get
            // the same transFromImage value.
            if (transFromImage == 0)
            {
                #region 从数据表格式导出报告
                string strDocFilePath = "报告";
                // This is the Microsoft.Win32 dialog. OverwritePrompt makes the user confirm
                // before an existing file is replaced, and CheckPathExists is false, so the dialog
                // itself does not check that the folder exists.
                SaveFileDialog saveDialog = new SaveFileDialog
                {
                    Title = title,
                    FileName = "报告",
                    ValidateNames = true,
                    Filter = "doc报告|*.doc|docx报告|*.docx|模板|*.dot|Xps|*.xps",
                    DefaultExt = "doc",
                    AddExtension = true,
                    CheckFileExists = false,
                    CheckPathExists = false,
                    CreatePrompt = false,
                    OverwritePrompt = true
                };
                // ShowDialog returns bool?, so comparing it with true treats both false and null
                // as a cancel. On cancel, m_strDocFilePath keeps whatever value it had before.
                if (saveDialog.ShowDialog() == true)
                {
                    strDocFilePath = saveDialog.FileName;
                    // The full chosen path, including the extension picked through the filter, is
                    // kept for the later save step.
                    m_strDocFilePath = strDocFilePath;
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
                #endregion
            }
            else
            {
                #region 从图片中导出
                // 获取工程文件保存的地址
                string szFilePath = App.FileProject.FileDocumentPath[App.FileProject.FileOpenDocumentIndex - 1];
                // The folder picker is the Windows Forms one, which is why the Forms alias and
                // DialogResult are used below. The starting folder comes from FileDocumentPath at
                // FileOpenDocumentIndex - 1, so that index is 1-based here and must be at least 1
                // when this branch runs.
                Forms.FolderBrowserDialog saveDialog = new Forms.FolderBrowserDialog();
                //打开的时候显示原来打开的目录
                if (szFilePath != "")
                {
                    // An empty stored path leaves SelectedPath at the dialog's default.
                    saveDialog.SelectedPath = szFilePath;
                }

                // Any non-zero value other than 1 is described as BMP, which matches how
                // GengrateMGDReport picks the image format.
                saveDialog.Description = transFromImage == 1 ? "选择导出EMF格式图片文件夹" : "选择导出BMP格式图片文件夹";
                // Hiding the new-folder button means only a folder that already exists can be
                // chosen.
                saveDialog.ShowNewFolderButton = false;
                // Only Cancel counts as failure; any other dialog result accepts SelectedPath.
                if (saveDialog.ShowDialog() == Forms.DialogResult.Cancel)
                {
                    bRet = false;
                }
                else
                {
                    // GengrateMGDReport appends a backslash and a file name to this folder path.
                    // For example, folder Out with anchor ID A1 in EMF mode gives Out\A1.EMF.
                    string szDirPath = saveDialog.SelectedPath.Trim();
                    m_strDocFilePath = szDirPath;
                    bRet = true;
                }
                #endregion
            }
            // The result is true only when the user confirmed a dialog. The generate methods never
            // ask for a path themselves, so callers should check this first.
            return bRet;
        }

        /// <summary>
        /// 生成声测报告
        /// </summary>
        /// <param name="printSetInfo">打印设置的参数</param>
        /// <param name="mGDExportDataManage">导出的数据信息</param>
        /// <param name="transFromImage">0 为导出文档，1 为导出EMF图片，其他为导出BMP图片，默认为0</param>
        /// <returns></returns>
        public bool GengrateMGDReport(PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage, int transFromImage = 0)
        {
            // A full collection followed by WaitForPendingFinalizers blocks until queued
            // finalizers, including ~CMyWord on discarded instances, have run. The memory held by
            // earlier reports can then be reclaimed before this document grows.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // bRet is never set to false in this method, so it returns true whenever it finishes
            // without an exception.
            bool bRet = true;
            // Holds one MaoGanID for each checked entry, in loop order. Only the SingleReprot
            // image export reads it, pairing the i-th file with the i-th name.
            List<string> strXpsFileName = new List<string>();
            // Each standard picks its own builders for single entries and unit statistics.
            // DL_T5424_2009 uses DL_SingleMGDReport and DL_UnitStatisticReport, DL_T5820_2021 uses
            // the 2021 variants, and the two JGJ standards share JGJ_SingleMGDReport and
            // JGJ_UnitStatisticReport.
            if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
            {
                //单孔报告
                if (App.MGDCurrentEReportType == EReportType.SingleReprot)
                {
                    //单孔界面
                    if (App.IsSingleReportMode == false)
                    {
                        // The loop is bounded by LMGDWavePara.Count but indexes LDataNode with i,
                        // so LDataNode needs at least that many entries. Each node's
                        // MGDWaveParaIndex then selects the matching LMGDWavePara and LMGDAppFile
                        // entries, which lets the node order differ from the data order.
                        for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)//遍历所有波参数
                        {
                            // An unchecked node adds no section and no name.
                            if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                            {
                                strXpsFileName.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex].CProjectMessagePara.MaoGanID);
                                // Builds one section for each checked entry. InsertHeaderAndFooter
                                // receives the loop index i, not the number of sections added so
                                // far, so unchecked entries leave gaps in that index.
                                var section = DL_SingleMGDReport(printSetInfo, mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex],
                                    mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                                InsertHeaderAndFooter(ref section, i);
                                doc.Sections.Add(section);
                            }
                        }
                        // Removes whatever section was first in doc before the loop, so only the
                        // appended sections remain. If no entry was checked, that first section is
                        // removed and nothing replaces it.
                        doc.Sections.RemoveAt(0); 
                    }
                    else //单孔界面
                    {
                        // Builds the same document as the branch above, but also writes a separate
                        // .doc file each time a checked entry has been added.
                        for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)//遍历所有波参数
                        {
                            if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                            {
                                strXpsFileName.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex].CProjectMessagePara.MaoGanID);
                                var section = DL_SingleMGDReport(printSetInfo, mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex],
                                    mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                                InsertHeaderAndFooter(ref section, i);
                                doc.Sections.Add(section);

                                var docSaveOptions = new Aspose.Words.Saving.DocSaveOptions(SaveFormat.Doc);
                                // The file name is the loop index plus .doc, so entry 3 gives
                                // 3.doc in the current working directory. Each file holds every
                                // section gathered so far, including the first section, which is
                                // only removed after the loop.
                                doc.Save(i.ToString()+".doc", docSaveOptions);
                                // Cleanup drops unused styles and lists from doc after each save;
                                // it does not remove sections, so the next file still contains the
                                // earlier ones.
                                doc.Cleanup();
                            }
                        }
                        // The same removal of the first section as above, done after all the
                        // per-entry files have been written.
                        doc.Sections.RemoveAt(0);
                    }
                }
                // The report-type checks are separate ifs on the same App value, so at most one of
                // the four builders runs for a given type.
                if (App.MGDCurrentEReportType == EReportType.ProjectReport)//工程报告
                {
                    // Project reports and wave-speed reports use the same builders under every
                    // standard; only the single-entry and unit-statistic builders change with the
                    // standard.
                    ProjectMGDReprot(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)//单元统计报告
                {
                    DL_UnitStatisticReport(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)//声速统计报告
                {
                    WaveStatisticMGDReprot(printSetInfo, mGDExportDataManage);
                }
            }
            else if(printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
            {
                //单孔报告
                if (App.MGDCurrentEReportType == EReportType.SingleReprot)
                {
                    //单孔界面
                    if (App.IsSingleReportMode == false)
                    {
                        // Same flow as the DL_T5424_2009 branch, including the per-entry .doc
                        // files when IsSingleReportMode is set, but using
                        // DL_SingleMGDReportDL2021.
                        for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)//遍历所有波参数
                        {
                            if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                            {
                                strXpsFileName.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex].CProjectMessagePara.MaoGanID);
                                var section = DL_SingleMGDReportDL2021(printSetInfo, mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex],
                                    mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                                InsertHeaderAndFooter(ref section, i);
                                doc.Sections.Add(section);
                            }
                        }
                        doc.Sections.RemoveAt(0);
                    }
                    else //单孔界面
                    {
                        for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)//遍历所有波参数
                        {
                            if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                            {
                                strXpsFileName.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex].CProjectMessagePara.MaoGanID);
                                var section = DL_SingleMGDReportDL2021(printSetInfo, mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex],
                                    mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                                InsertHeaderAndFooter(ref section, i);
                                doc.Sections.Add(section);

                                var docSaveOptions = new Aspose.Words.Saving.DocSaveOptions(SaveFormat.Doc);
                                doc.Save(i.ToString() + ".doc", docSaveOptions);
                                doc.Cleanup();
                            }
                        }
                        doc.Sections.RemoveAt(0);
                    }
                }
                if (App.MGDCurrentEReportType == EReportType.ProjectReport)//工程报告
                {
                    ProjectMGDReprot(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)//单元统计报告
                {
                    DL_UnitStatisticReport2021(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)//声速统计报告
                {
                    WaveStatisticMGDReprot(printSetInfo, mGDExportDataManage);
                }
            }
            // This is a plain if rather than else if, but it tests standards that differ from the
            // two above, so any EReportStandrad value enters at most one branch. A standard that
            // matches none of them adds no content but still gets page numbers and is saved.
            if (printSetInfo.EReportStandrad == ReportStandrad.JGJ_T182_2009 || printSetInfo.EReportStandrad == ReportStandrad.JGJ_476_2019)//行业标准
            {
                //单孔报告
                if (App.MGDCurrentEReportType == EReportType.SingleReprot)
                {
                    // The JGJ standards have no IsSingleReportMode split, so checked entries
                    // always go into one document and no per-entry .doc files are written.
                    for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)//遍历所有波参数
                    {
                        if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                        {
                            strXpsFileName.Add(mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex].CProjectMessagePara.MaoGanID);
                            var section = JGJ_SingleMGDReport(printSetInfo, mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex],
                                mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                            InsertHeaderAndFooter(ref section, i);
                            doc.Sections.Add(section);
                        }
                    }
                    // Removes the section that was first before the loop, with the same
                    // empty-selection effect as in the DL branches.
                    doc.Sections.RemoveAt(0); 
                }
                if (App.MGDCurrentEReportType == EReportType.ProjectReport)//工程报告
                {
                    ProjectMGDReprot(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)//单元统计报告
                {
                    JGJ_UnitStatisticReport(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)//声速统计报告
                {
                    WaveStatisticMGDReprot(printSetInfo, mGDExportDataManage);
                }
            }
            // Runs once, after every branch has added its content and before any save, so both
            // image output and document output include its result.
            InsertPageNumber();
            // A non-zero transFromImage renders pages to image files in the folder chosen by
            // DoExportReport instead of saving a document.
            if (transFromImage != 0)
            {
                #region  如果是图片转换
                if (App.MGDCurrentEReportType == EReportType.SingleReprot)  // 如果是单孔分析报告的时候
                {
                    // The loop counts sections but sets PageIndex to i, so the i-th file holds the
                    // i-th page of the whole document and is named after the i-th recorded anchor
                    // ID. This pairing lines up when each section renders as exactly one page.
                    for (int i = 0; i < doc.Sections.Count; i++)
                    {
                        // A value of 1 gives folder\ID.EMF, and any other non-zero value gives
                        // folder\ID.BMP.
                        string szFrontUrl = transFromImage == 1 ? m_strDocFilePath + "\\" + strXpsFileName[i] + ".EMF" :
                              m_strDocFilePath + "\\" + strXpsFileName[i] + ".BMP";
                        Aspose.Words.Saving.ImageSaveOptions imageSaveOptions = transFromImage == 1 ?
                            new Aspose.Words.Saving.ImageSaveOptions(Aspose.Words.SaveFormat.Emf) :
                            new Aspose.Words.Saving.ImageSaveOptions(Aspose.Words.SaveFormat.Bmp);
                        // PageIndex selects the page rendered into this file; the options object
                        // is created anew on each pass.
                        imageSaveOptions.PageCount = doc.PageCount;
                        imageSaveOptions.PageIndex = i;
                        doc.Save(szFrontUrl, imageSaveOptions);
                        doc.Cleanup();
                    }
                }
                else if (App.MGDCurrentEReportType == EReportType.ProjectReport ||
                         App.MGDCurrentEReportType == EReportType.UnitStaticReport ||
                         App.MGDCurrentEReportType == EReportType.WaveStaticReport)
                {
                    // Statistic and project reports are rendered page by page into files named
                    // after the first entry's ProjectName, so LMGDWavePara must not be empty here.
                    string szFrontUrl = m_strDocFilePath + "\\";
                    string fileName = string.Empty;
                    //工程报告
                    if (App.MGDCurrentEReportType == EReportType.ProjectReport)
                    {
                        // The prefixes P_, S_ and W_ keep the three report types apart. For
                        // example, ProjectName Dam with a project report gives the base name
                        // P_Dam.
                        fileName = "P_" + mGDExportDataManage.LMGDWavePara[0].CProjectMessagePara.ProjectName;
                    }
                    //单元报告
                    if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)
                    {
                        fileName = "S_" + mGDExportDataManage.LMGDWavePara[0].CProjectMessagePara.ProjectName;
                    }
                    //声速报告
                    if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)
                    {
                        fileName = "W_" + mGDExportDataManage.LMGDWavePara[0].CProjectMessagePara.ProjectName;
                    }
                    // Strips NUL characters from both ends of the name so they do not end up in
                    // the file path.
                    fileName = fileName.Trim('\0');

                    Aspose.Words.Saving.ImageSaveOptions imageSaveOptions = transFromImage == 1 ?
                        new Aspose.Words.Saving.ImageSaveOptions(Aspose.Words.SaveFormat.Emf) :
                        new Aspose.Words.Saving.ImageSaveOptions(Aspose.Words.SaveFormat.Bmp);
                    // Grayscale applies only to these whole-report exports; the single-report
                    // images above keep the default color mode.
                    imageSaveOptions.ColorMode = ColorMode.Grayscale;

                    // 开启高质量渲染选项
                    imageSaveOptions.UseGdiEmfRenderer = true;
                    imageSaveOptions.DmlEffectsRenderingMode = DmlEffectsRenderingMode.Fine;
                    imageSaveOptions.UseHighQualityRendering = true;
                    imageSaveOptions.PrettyFormat = true;
                    imageSaveOptions.UseAntiAliasing = true;
                    imageSaveOptions.UseGdiEmfRenderer = true;
                    imageSaveOptions.DmlEffectsRenderingMode = DmlEffectsRenderingMode.Fine;
                    imageSaveOptions.UseHighQualityRendering = true;
                    // MemoryOptimization lowers memory use while saving large documents, at the
                    // cost of slower saves; the other switches request high-quality, anti-aliased
                    // rendering of pages and effects.
                    imageSaveOptions.MemoryOptimization = true;
                    // These System.Drawing settings are handed to the renderer for interpolation,
                    // smoothing, compositing and text when it draws each page image.
                    imageSaveOptions.GraphicsQualityOptions = new Aspose.Words.Saving.GraphicsQualityOptions()
                    {
                        InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic, // 设置插值模式为高质量双三次
                        SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality, // 设置平滑模式为高质量
                        CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality, // 设置混合质量为高质量
                        TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit, // 设置文本渲染提示为 ClearTypeGridFit
                        CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver, // 设置合成模式为 SourceOver


                    };
                    // doc.PageCount is read again on each pass, and files are numbered from 1. For
                    // example, a three-page BMP export gives P_Dam_1.Bmp through P_Dam_3.Bmp.
                    for (int i = 0; i < doc.PageCount; i++)
                    {
                        string szFilePath = transFromImage == 1 ? szFrontUrl + fileName + "_" + (i + 1).ToString() + ".Emf" :
                              szFrontUrl + fileName + "_" + (i + 1).ToString() + ".Bmp";
                        // Project report pages are rendered at 1.8 times the default size, while
                        // unit and wave-speed pages stay at 1.0; Scale multiplies the image
                        // dimensions.
                        if (App.MGDCurrentEReportType == EReportType.ProjectReport)
                        {
                            imageSaveOptions.Scale = 1.8f;
                        }
                        else
                        {
                            imageSaveOptions.Scale = 1;
                        }

                        imageSaveOptions.PageCount = doc.PageCount;
                        imageSaveOptions.PageIndex = i;
                        // Each call writes one file for the page at PageIndex, and Cleanup then
                        // removes unused styles and lists before the next page is written.
                        doc.Save(szFilePath, imageSaveOptions);
                        doc.Cleanup();
                    }
                }
                #endregion
            }
            else
            {
                // The document is saved through Save(true) only when transFromImage is 0; the
                // image branch never calls it.
                Save(true);
            }
            return bRet;
        }

        /// <summary>
        /// Synchronises a wave record with the shared App.MGDPrintMessageChange object, in both
        /// directions.
        /// </summary>
        private void SetPrintMessage(ref MGDWavePara mGDWavePara)
        {
            // EngineName is the only field copied from App.MGDPrintMessageChange into the record.
            // Every line below copies the other way, overwriting the shared App object with this
            // record's project fields.
            mGDWavePara.CProjectMessagePara.EngineName = App.MGDPrintMessageChange.EngineName;
            App.MGDPrintMessageChange.ProjectName = mGDWavePara.CProjectMessagePara.ProjectName;
            App.MGDPrintMessageChange.ContractSection = mGDWavePara.CProjectMessagePara.ContractSection;
            App.MGDPrintMessageChange.InspectionSite = mGDWavePara.CProjectMessagePara.InspectionSite;
            App.MGDPrintMessageChange.ConstructionUnit = mGDWavePara.CProjectMessagePara.ConstructionUnit;
            App.MGDPrintMessageChange.TestUnit = mGDWavePara.CProjectMessagePara.TestUnit;
            App.MGDPrintMessageChange.SupervisionUnit = mGDWavePara.CProjectMessagePara.SupervisionUnit;
            App.MGDPrintMessageChange.UnitID = mGDWavePara.CProjectMessagePara.UnitID;

            App.MGDPrintMessageChange.MaoGanLocation = mGDWavePara.CProjectMessagePara.MaoGanLocation;
            App.MGDPrintMessageChange.GroutingDate = mGDWavePara.CProjectMessagePara.GroutingDate;
            App.MGDPrintMessageChange.TestDate = mGDWavePara.CProjectMessagePara.TestDate;

            App.MGDPrintMessageChange.ReportDate = mGDWavePara.CProjectMessagePara.ReportDate;

            App.MGDPrintMessageChange.I32StandradSelect = mGDWavePara.CProjectMessagePara.I32StandradSelect;
            App.MGDPrintMessageChange.InstrumentModel = mGDWavePara.CProjectMessagePara.InstrumentModel;

            App.MGDPrintMessageChange.I32MaoGanType = mGDWavePara.CProjectMessagePara.I32MaoGanType;

            App.MGDPrintMessageChange.I32GroutingMaterial = mGDWavePara.CProjectMessagePara.I32GroutingMaterial;
            App.MGDPrintMessageChange.I32MortarMarking = mGDWavePara.CProjectMessagePara.I32MortarMarking;
            App.MGDPrintMessageChange.I32SurRockGrade = mGDWavePara.CProjectMessagePara.I32SurRockGrade;
        }

        /// <summary>
        /// Builds the single-report status text by appending one fragment, in a fixed order, for
        /// each flag that is set, with no separator added here. STRCompleteState is always appended
        /// last. For example, with only BSIsShowMaoGanTypeMsg set, the result is
        /// GetMaoGanTypestr(1) followed by STRCompleteState; with no flags set, it is
        /// STRCompleteState alone.
        /// </summary>
        private string GetSingleState(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara)
        {
            string szText = string.Empty;

            if (printSetInfo.BSIsShowMaoGanTypeMsg == true)//钢筋类型
            {
                szText += mGDWavePara.CProjectMessagePara.GetMaoGanTypestr(1);
            }
            if (printSetInfo.BSIsShowGroutMaterial == true)//灌注材料
            {
                szText += mGDWavePara.CProjectMessagePara.GetGroutingMaterialstr(1);
            }
            if (printSetInfo.BSIsShowWallRockRank == true)//围岩级别
            {
                szText += mGDWavePara.CProjectMessagePara.GetSurRockGradestr(1);
            }
            if (printSetInfo.BSIsShowDesignGanLength == true)//设计钢筋
            {
                szText += mGDWavePara.CProjectMessagePara.GetDesignLengthstr();
            }
            if (printSetInfo.BSIsShowMeasureGanLength == true)//声测钢筋
            {
                szText += mGDWavePara.CProjectMessagePara.GetMeasureLengthstr();
            }
            if (printSetInfo.BSIsShowExposeLengthStr == true)//露筋长度
            {
                szText += mGDWavePara.CProjectMessagePara.GetWailuLengthstr();
            }
            // GetProjectState reads the same PIsShowMaoGuLength flag, so this one setting controls
            // the fragment in both texts.
            if (printSetInfo.PIsShowMaoGuLength == true)//声测管长
            {
                szText += mGDWavePara.CProjectMessagePara.GetMaoGuLengthstr();
            }
            if (printSetInfo.BSIsShowLength == true)//判定基桩长度
            {
                szText += mGDWavePara.CProjectMessagePara.GetLengthJudgementStr();
            }
            if (printSetInfo.BSIsShowMiShiDuStr == true)//密实度级别
            {
                szText += mGDWavePara.CProjectMessagePara.GetMiShistr();
            }
            // The same GetMaoGuGradestr call is guarded by BPIsShowMaoGanQualityLevel in
            // GetProjectState.
            if (printSetInfo.SIsShowMaoGuLength == true)//钢筋最低级别
            {
                szText += mGDWavePara.CProjectMessagePara.GetMaoGuGradestr();
            }
            //完整性
            szText += mGDWavePara.CProjectMessagePara.STRCompleteState;
            // The completeness text appended above has no flag guarding it, unlike in
            // GetProjectState.
            return szText;
        }

        /// <summary>
        /// Appends fragments in the same order as GetSingleState but is driven by the BP flags.
        /// STRCompleteState is added only when BPIsShowDefectState is set, so with every flag off
        /// the result is an empty string.
        /// </summary>
        private string GetProjectState(PrintSetInfo printSetInfo, MGDWavePara mGDWavePara)
        {
            string szText = string.Empty;
            if (printSetInfo.BPIsShowMaoGanType == true)//钢筋类型
            {
                szText += mGDWavePara.CProjectMessagePara.GetMaoGanTypestr(1);
            }
            if (printSetInfo.BPIsShowGroutMaterial == true)//灌注材料
            {
                szText += mGDWavePara.CProjectMessagePara.GetGroutingMaterialstr(1);
            }
            if (printSetInfo.BPIsWallSockRank == true)//围岩级别
            {
                szText += mGDWavePara.CProjectMessagePara.GetSurRockGradestr(1);
            }

            if (printSetInfo.BPIsShowDesignGanLength == true)//设计钢筋
            {
                szText += mGDWavePara.CProjectMessagePara.GetDesignLengthstr();
            }
            if (printSetInfo.BPIsShowMeasureGanLength == true)//声测钢筋
            {
                szText += mGDWavePara.CProjectMessagePara.GetMeasureLengthstr();
            }
            if (printSetInfo.BPIsShowExposeLength == true)//露筋长度
            {
                szText += mGDWavePara.CProjectMessagePara.GetWailuLengthstr();
            }
            if (printSetInfo.PIsShowMaoGuLength == true)//声测管长
            {
                szText += mGDWavePara.CProjectMessagePara.GetMaoGuLengthstr();
            }
            if (printSetInfo.BPIsShowLength == true)//判定基桩长度
            {
                szText += mGDWavePara.CProjectMessagePara.GetLengthJudgementStr();
            }
            if (printSetInfo.BPIsShowMiShiDu == true)//密实度级别
            {
                szText += mGDWavePara.CProjectMessagePara.GetMiShistr();
            }
            if (printSetInfo.BPIsShowMaoGanQualityLevel == true)//质量等级
            {
                szText += mGDWavePara.CProjectMessagePara.GetMaoGuGradestr();
            }
            //完整性
            if (printSetInfo.BPIsShowDefectState == true)//缺陷状态
            {
                szText += mGDWavePara.CProjectMessagePara.STRCompleteState;
            }
            return szText;
        }

        /// <summary>
        /// 生成声测XPS报告
        /// </summary>
        /// <param name="xps">用于打印的内存速</param>
        /// <param name="printSetInfo">打印设置的信息</param>
        /// <param name="mGDExportDataManage">待打印的数据信息</param>
        /// <returns></returns>
        public bool GengrageMGDXps(ref MemoryStream xps, PrintSetInfo printSetInfo, MGDExportDataManage mGDExportDataManage)
        {
            // Builds the report with the same dispatch by standard and report type as
            // GengrateMGDReport. It has no IsSingleReportMode split, records no anchor names and
            // does no image export; it writes XPS into the caller's stream instead.
            bool bRet = false;

            // The same forced collection and wait for finalizers as in GengrateMGDReport.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
            {
                //单孔报告
                if (App.MGDCurrentEReportType == EReportType.SingleReprot)
                {
                    for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)//遍历所有波参数
                    {
                        if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                        {
                            var section = DL_SingleMGDReport(printSetInfo, mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex],
                                mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                            InsertHeaderAndFooter(ref section, i);
                            doc.Sections.Add(section);
                        }
                    }
                    // Removes the section that was first before the loop, so only the per-entry
                    // sections go into the XPS.
                    doc.Sections.RemoveAt(0);
                }
                if (App.MGDCurrentEReportType == EReportType.ProjectReport)//工程报告
                {
                    ProjectMGDReprot(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)//单元统计报告
                {
                    DL_UnitStatisticReport(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)//声速统计报告
                {
                    WaveStatisticMGDReprot(printSetInfo, mGDExportDataManage);
                }
            }
            else if (printSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
            {
                //单孔报告
                if (App.MGDCurrentEReportType == EReportType.SingleReprot)
                {
                    for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)//遍历所有波参数
                    {
                        if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                        {
                            var section = DL_SingleMGDReportDL2021(printSetInfo, mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex],
                                mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                            InsertHeaderAndFooter(ref section, i);
                            doc.Sections.Add(section);
                        }
                    }
                    doc.Sections.RemoveAt(0);
                }
                if (App.MGDCurrentEReportType == EReportType.ProjectReport)//工程报告
                {
                    ProjectMGDReprot(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)//单元统计报告
                {
                    DL_UnitStatisticReport2021(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)//声速统计报告
                {
                    WaveStatisticMGDReprot(printSetInfo, mGDExportDataManage);
                }
            }
            if (printSetInfo.EReportStandrad == ReportStandrad.JGJ_T182_2009 || printSetInfo.EReportStandrad == ReportStandrad.JGJ_476_2019)//行业标准
            {
                //单孔报告
                if (App.MGDCurrentEReportType == EReportType.SingleReprot)
                {
                    for (int i = 0; i < mGDExportDataManage.LMGDWavePara.Count; i++)//遍历所有波参数
                    {
                        if (mGDExportDataManage.LDataNode[i].IsCheckOrNot)
                        {
                            var section = JGJ_SingleMGDReport(printSetInfo, mGDExportDataManage.LMGDWavePara[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex],
                                mGDExportDataManage.LMGDAppFile[mGDExportDataManage.LDataNode[i].MGDWaveParaIndex]);
                            InsertHeaderAndFooter(ref section, i);
                            doc.Sections.Add(section);
                        }
                    }
                    doc.Sections.RemoveAt(0); 
                }
                if (App.MGDCurrentEReportType == EReportType.ProjectReport)//工程报告
                {
                    ProjectMGDReprot(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)//单元统计报告
                {
                    JGJ_UnitStatisticReport(printSetInfo, mGDExportDataManage);
                }
                if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)//声速统计报告
                {
                    WaveStatisticMGDReprot(printSetInfo, mGDExportDataManage);
                }
            }
            // Page numbers are added after all content and before the XPS is written, so they
            // appear in the stream.
            InsertPageNumber();
            #region XPS文件保存
            var options = new Aspose.Words.Saving.XpsSaveOptions();
            // XPS is written into xps starting at its current position; this method does not seek
            // the stream afterwards.
            doc.Save(xps, options);
            #endregion

            // Cleanup runs after the save, so it affects only later use of doc and not the XPS
            // already written.
            doc.Cleanup();
            return bRet;
        }

        /// <summary>
        /// 设置单元格行高
        /// </summary>
        /// <param name="row">单元行的值</param>
        /// <param name="height">单元格高度</param>
        private void SetRowFormate(Row row, double height)
        {
            // AtLeast makes the height a minimum in points: a row given 20 is 20 points tall when
            // its text fits and grows when text wraps. Rows may split across pages and are never
            // repeated as header rows.
            row.RowFormat.HeightRule = HeightRule.AtLeast;
            row.RowFormat.Height = height;
            row.RowFormat.AllowBreakAcrossPages = true;
            row.RowFormat.HeadingFormat = false;
        }

        /// <summary>
        /// 设置单元格行高
        /// </summary>
        /// <param name="row">单元行的值</param>
        /// <param name="height">单元格高度</param>
        private void SetRowFormat(Row row, HeightRule heightRule, double height, bool isAllowBrakAcrossPages = true, bool isHeadingFormat = false)
        {
            // A general form of SetRowFormate; with HeightRule.AtLeast and the default flags, it
            // gives the same row format.
            row.RowFormat.HeightRule = heightRule;
            row.RowFormat.Height = height;
            row.RowFormat.AllowBreakAcrossPages = isAllowBrakAcrossPages;
            row.RowFormat.HeadingFormat = isHeadingFormat;
        }

        private void SetTableBorderWhite(Table table)
        {
            // All six border types, the four outer edges plus the inner horizontal and vertical
            // lines, get LineStyle.None with a transparent color. The final true argument also
            // overrides borders set on individual cells, so no line is drawn anywhere in the
            // table.
            table.SetBorder(BorderType.Top, LineStyle.None, 0.5, System.Drawing.Color.Transparent, true);
            table.SetBorder(BorderType.Right, LineStyle.None, 0.5, System.Drawing.Color.Transparent, true);
            table.SetBorder(BorderType.Bottom, LineStyle.None, 0.5, System.Drawing.Color.Transparent, true);
            table.SetBorder(BorderType.Left, LineStyle.None, 0.5, System.Drawing.Color.Transparent, true);
            //设置内部边框的样式为无
            table.SetBorder(BorderType.Horizontal, LineStyle.None, 0.5, System.Drawing.Color.Transparent, true);
            table.SetBorder(BorderType.Vertical, LineStyle.None, 0.5, System.Drawing.Color.Transparent, true);
        }

        private void SetCellFormat_DJSingleOne(Cell cell)
        {
            // A 24-point cell with 5.4 points of padding on each side leaves 24 - 10.8 = 13.2
            // points for text. Width and PreferredWidth are given the same value, and top and
            // bottom padding are zero, so no extra vertical space is added.
            cell.CellFormat.Width = 24;
            cell.CellFormat.PreferredWidth = PreferredWidth.FromPoints(24);
            //CellPaddings
            cell.CellFormat.RightPadding = 5.4;
            cell.CellFormat.LeftPadding = 5.4;
            cell.CellFormat.TopPadding = 0;
            cell.CellFormat.BottomPadding = 0;

            // Text runs horizontally, is centred vertically and wraps inside the cell; FitText
            // false keeps the font size rather than squeezing the text to the cell width.
            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cell.CellFormat.WrapText = true;
            cell.CellFormat.FitText = false;
        }

        private void SetCellFormat_DJSingleTwo(Cell cell)
        {
            // A 57.5-point cell minus 2 × 5.4 points of padding leaves 46.7 points for text.
            // Unlike SetCellFormat_DJSingleOne, this method does not touch top and bottom padding,
            // so those keep whatever values the cell already had.
            cell.CellFormat.Width = 57.5;
            cell.CellFormat.PreferredWidth = PreferredWidth.FromPoints(57.5);
            //CellPaddings
            cell.CellFormat.RightPadding = 5.4;
            cell.CellFormat.LeftPadding = 5.4;

            cell.CellFormat.Orientation = TextOrientation.Horizontal;
            cell.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            cell.CellFormat.WrapText = true;
            cell.CellFormat.FitText = false;
        }
        #endregion

    }
}
