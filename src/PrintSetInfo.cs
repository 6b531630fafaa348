/*
 * Holds the user's print and report layout choices as one observable object: display flags for
 * scan charts, the quantitative test sheet, the unit project statistics table and the anchor test
 * record, plus page margins, page numbering, header and footer text. Every settable public
 * property except Int32DegreeCompactionCal stores into a private field and calls OnPropertyChanged
 * with its own name only when the new value differs from the stored one, so listeners hear only of
 * real changes. SetValue copies a large group of these fields from another instance straight into
 * the backing fields, so listeners are not told about values it changes. UsedPageWidth and
 * UsedPageHeight are worked out from the fixed A4 size and the current margins on every read and
 * have no change notification of their own.
 */
using System;

using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;

namespace OBROVIA
{
    /// <summary>
    /// 打印设置对象
    /// </summary>
    public class PrintSetInfo : INotifyPropertyChanged
    {
        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        public PrintSetInfo() { }

        #endregion

        #region 字段

        /// <summary>
        /// Starts at the enum's zero value. SetValue leaves this field and the length standard
        /// below untouched, so both keep whatever this instance already had.
        /// </summary>
        private ReportStandrad m_ReportStandrad=0;
        /// <summary>
        /// Exposed as ElengthStandrad. It is a plain int with no range check, so any value a caller
        /// sets is stored and announced.
        /// </summary>
        private int m_lengthStandrad=0;

        /// <summary>
        /// Scale option for scan charts. The quantitative sheet has its own option in
        /// m_PRuleLength, and the two can differ.
        /// </summary>
        private RuleLength m_SRuleLength = RuleLength.Length;
        /// <summary>
        /// The S-prefixed flags below back the scan chart properties. Being nullable, each can hold
        /// null as a third value besides true and false, and the setters treat null as different
        /// from both.
        /// </summary>
        private bool? m_SIsShowDefect = false;  //缺陷
        private bool? m_SIsShowSpectrum = false;    //频谱
        private bool? m_SIsShowPhase = false;   //相位
        private bool? m_SIsPrintDesignParam = true; //设计参数
        private bool? m_SIsPrintTestParam = true;   //测试参数
        /// <summary>
        /// Independent of m_SIsShowMaoGanTypeMsg further down even though both carry the same note.
        /// This one starts true and that one false, and each has its own property.
        /// </summary>
        private bool? m_SIsShowMaoGanType = true;    //锚杆类型
        private bool? m_SIsShowDiameter = true; //锚杆直径
        private bool? m_SIsShowTotalLength = true;  //锚杆全长
        private bool? m_SIsShowExposeLength = true; //锚杆外露段长度
        private bool? m_SIsShowInsertRockLength = true; //锚杆插入岩层长度（锚杆全长-外露端长度）
        private bool? m_SIsSHowMiShiDu = true;  //砂浆密实度
        private bool? m_SIsShowOther = true;    //其他信息
        private bool? m_SIsShowResultState = true;  //结果状态
        /// <summary>
        /// Second rod type flag. It is stored, copied and announced separately from
        /// m_SIsShowMaoGanType, so the two can be switched on and off apart.
        /// </summary>
        private bool? m_SIsShowMaoGanTypeMsg = false;   //锚杆类型
        private bool? m_SIsShowGroutMaterial = false;    //注浆材料
        private bool? m_SIsShowWallRockRank = false;   //围岩等级
        private bool? m_SIsShowDesignGanLength = true;  //设计锚杆长度
        private bool? m_SIsShowMeasureGanLength = true; //测量锚杆长度
        /// <summary>
        /// Separate from m_SIsShowExposeLength above. The two flags are stored, copied and
        /// announced independently.
        /// </summary>
        private bool? m_SIsShowExposeLengthStr = true;  //外露长度
        /// <summary>
        /// Separate from m_SIsSHowMiShiDu. Both start true but change independently.
        /// </summary>
        private bool? m_SIsShowMiShiDuStr = true;   //密实度
        /// <summary>
        /// Separate from the total, design and measured length flags. Each one is switched on its
        /// own.
        /// </summary>
        private bool? m_SIsShowLength=true;  //长度
        private bool? m_SIsShowMaoGuRank= true;//锚固等级
        /// <summary>
        /// Backs SIsShowMaoGuLength, whose name lacks the B prefix the other scan properties use.
        /// </summary>
        private bool? m_SIsShowMaoGuLength = true;//锚固长度
        #region 打印层添加图层配色
        /// <summary>
        /// Each drawn layer below gets a colour and a line thickness. All start black with
        /// thickness 1, and the matching style codes follow after the last pair.
        /// </summary>
        private Color m_WaveColor = Color.Black;
        private Int32 m_Int32WaveLineThickness=1;

        private Color m_XColor = Color.Black;
        private Int32 m_Int32XLineThickness=1;

        private Color m_YColor = Color.Black;
        private Int32 m_Int32YLineThickness=1;

        private Color m_ZeroColor = Color.Black;
        private Int32 m_Int32ZeroLineThickness=1;

        private Color m_GanTouColor = Color.Black;
        private Int32 m_Int32GanTouLineThickness=1;

        private Color m_GanBottomColor = Color.Black;
        private Int32 m_Int32GanBottomLineThickness=1;

        private Color m_FreeColor = Color.Black;
        private Int32 m_Int32FreeLineThickness=1;

        private Color m_DefectColor = Color.Black;
        private Int32 m_Int32DefectLineThickness=1;

        private Color m_AnalogPoleColor = Color.Black;
        private Int32 m_Int32AnalogPoleLineThickness=1;

        /// <summary>
        /// Style codes for the same nine layers, in the same order, all starting at 0. SetValue
        /// copies none of these colour, thickness or style fields.
        /// </summary>
        private Int32 m_Int32WaveLineStyle=0;
        private Int32 m_Int32XLineStyle=0;
        private Int32 m_Int32YLineStyle=0;
        private Int32 m_Int32ZeroLineStyle=0;
        private Int32 m_Int32GanTouLineStyle=0;
        private Int32 m_Int32GanBottomLineStyle = 0;
        private Int32 m_Int32FreeLineStyle =0;
        private Int32 m_Int32DefectLineStyle = 0;
        private Int32 m_Int32AnalogPoleLineStyle = 0;
        #endregion

        #region 定量试验单打印选项
        /// <summary>
        /// P-prefixed flags configure the quantitative test sheet and back the BP properties.
        /// Defaults differ per item: header fields such as project name start hidden, while rod ID
        /// and location start shown.
        /// </summary>
        private bool? m_PIsShowProjectName = false; //工程名称
        private bool? m_PIsSHowContractSection = false; //合同段
        private bool? m_PIsShowTestUnit = false; //检测单位
        private bool? m_PIsShowMaoGanID = true; //锚杆编号
        /// <summary>
        /// The property BPIsShowMaoGanLoacation keeps this same spelling, so any binding must use
        /// it as written.
        /// </summary>
        private bool? m_PIsShowMaoGanLoacation = true;  //锚杆位置
        private bool? m_PIsShowTestDate = false;    //检测日期
        private bool? m_PIsShowGroutDate = false;   //注浆日期
        private bool? m_PIsShowConstruction = true; //施工单位
        /// <summary>
        /// Scale option for the quantitative sheet, kept apart from m_SRuleLength.
        /// </summary>
        private RuleLength m_PRuleLength = RuleLength.Length;
        private bool? m_PIsShowSpectrum = true; //频谱显示
        private bool? m_PIsShowPhase = false; //相位显示
        /// <summary>
        /// Starts off, as does the phase flag. Spectrum and defect start on.
        /// </summary>
        private bool? m_PIsShowAnalgSignal = false; //模拟信号显示
        private bool? m_PIsShowDefect = true; //缺陷显示
        /// <summary>
        /// Together with m_PPageRow this sets the grid of cells per page. The defaults give 1 × 2 =
        /// 2 per page. Neither value is range-checked, so zero or negative numbers are stored as
        /// given.
        /// </summary>
        private int m_PPageColumn = 1;  //每页显示多少列
        private int m_PPageRow = 2;  //每页显示多少行
        private bool? m_PIsShowResultState = true;   //结果状态
        private bool? m_PIsShowMaoGanType = false;    //锚杆类型
        private bool? m_PIsShowGroutMaterial = false;  //注浆类型
        private bool? m_PIsWallSockRank = false;   //围岩等级
        private bool? m_PIsShowDesignGanLength = true;  //设计锚固长度
        private bool? m_PIsShowMeasureGanLength = true; //实测锚固长度 
        private bool? m_PIsShowExposeLength = true; //外露长度
        private bool? m_PIsShowMiShiDu = true;  //沙浆密实度
        /// <summary>
        /// Separate from m_PIsShowDefect. The two start with opposite values and are copied and
        /// announced independently.
        /// </summary>
        private bool? m_PIsShowDefectState = false;  //缺陷状态
        private bool? m_PIsShowLength = true; //长度
        private bool? m_PIsShowMaoGanQualityLevel = true;    //锚杆质量等级 
        private bool? m_PIsShowMaoGuLength = true;  //锚固长度
        #endregion

        /// <summary>
        /// Sits outside the quantitative region, but SetValue copies it together with the
        /// P-prefixed flags. It is exposed as BPIsShowInspectionSite.
        /// </summary>
        private bool? m_PIsShowInspectionSite = true;//检测部位
        /// <summary>
        /// Exposed as BPIsShowUnitIDChange. It is a nullable flag like the others, not a stored
        /// unit ID.
        /// </summary>
        private bool? m_PIsShowUnitIDChange = true;//单位编号更改

         #region 大道报表单位工程统计表
        /// <summary>
        /// DLBU flags control which items the unit project statistics table shows. All ten start
        /// true, and SetValue copies all ten.
        /// </summary>
        private bool? m_DLBUIsShowProjectName = true;
        private bool? m_DLBUIsShowUnitItem = true;
        private bool? m_DLBUIsShowSupervision = true;
        private bool? m_DLBUIsShowTestDate = true;
        private bool? m_DLBUIsShowConstruction = true;
        private bool? m_DLBUIsShowReportDate = true;
        private bool? m_DLBUIsShowMachineID = true;
        private bool? m_DLBUIsShowTestlocation = true;
        private bool? m_DLBUIsShowTestType = true;
        private bool? m_DLBUIsShowTestBasis = true;
        #endregion

        #region 锚杆校检单
        /// <summary>
        /// JGJ flags configure the anchor test record. All six start true and SetValue copies each
        /// one. m_JGJTestUnit breaks the JGJBUIsShow naming but follows the same pattern.
        /// </summary>
        private bool? m_JGJBUIsShowProjectName = true;
        private bool? m_JGJBUIsShowItemName = true;
        private bool? m_JGJBUIsShowMachineID = true;
        private bool? m_JGJBUIsShowUnitID = true;
        private bool? m_JGJTestUnit = true;
        private bool? m_JGJBUIsShowTestDate = true;

        #endregion

        #region 报表设置

        /// <summary>
        /// 页边距-左
        /// </summary>
        private Int32 _PageleftMargin = 20;
        /// <summary>
        /// 页边距-上
        /// </summary>
        private Int32 _PageUpMargin = 20;
        /// <summary>
        /// 页边距-右
        /// </summary>
        private Int32 _PageRightMargin = 15;
        /// <summary>
        /// 页边距-下
        /// </summary>
        private Int32 _PageDownMargin = 15;
        /// <summary>
        /// 是否打印页码
        /// </summary>
        private bool _IsPrintPageNumber = true;
        /// <summary>
        /// 页码样式
        /// </summary>
        private Int32 _PageStyle = 0;
        /// <summary>
        /// 开始页码
        /// </summary>
        private Int32 _StartPageNumber = 1;
        /// <summary>
        /// 页码位置
        /// </summary>
        private Int32 _PageLocation = 0;
        /// <summary>
        /// 总共页数
        /// </summary>
        private Int32 _TotalPageNumber = 5;

        /// <summary>
        /// 是否打印页眉
        /// </summary>
        private bool _IsPrintPageHeader = false;
        /// <summary>
        /// 页眉标题
        /// </summary>
        private string _PageHeaderTitle = "示例公司";
        /// <summary>
        /// 页眉字体
        /// </summary>
        private string _PageHeaderFont = "宋体";
        /// <summary>
        /// 页眉字体大小
        /// </summary>
        private Int32 _PageHeaderFontSize = 8;
        /// <summary>
        /// 页眉标题位置
        /// </summary>
        private ETitleLocation _PageHeaderTitleLocation = ETitleLocation.Left;

        /// <summary>
        /// 是否打印页脚
        /// </summary>
        private bool _IsPrintPageFooter = false;
        /// <summary>
        /// 页脚标题
        /// </summary>
        private string _PageFooterTitle = "示例公司";
        /// <summary>
        /// 页脚的字体
        /// </summary>
        private string _PageFooterFont = "宋体";
        /// <summary>
        /// 页脚的字体大小
        /// </summary>
        private Int32 _PageFooterFontSize = 8;
        /// <summary>
        /// 页脚标题位置
        /// </summary>
        private ETitleLocation _PageFooterTitleLocation = ETitleLocation.Left;

        /// <summary>
        /// 压实度的计算指标
        /// </summary>
        public Int32 Int32DegreeCompactionCal { get; set; }

        #endregion

        #region 属性
        /// <summary>
        /// 报表标准
        /// </summary>
        public ReportStandrad EReportStandrad
        {
            get { return m_ReportStandrad; }
            // Setter pattern used throughout the class: store and notify only when the value
            // differs. Re-assigning the same value never raises PropertyChanged, so a binding that
            // writes back the value it just read cannot start a loop of notifications.
            set { if (value != m_ReportStandrad) { m_ReportStandrad = value; OnPropertyChanged("EReportStandrad"); } }
        }
        /// <summary>
        /// 长度标准
        /// </summary>
        public Int32 ElengthStandrad
        {
            get { return m_lengthStandrad; }
            // No range check, so any int is accepted and announced.
            set { if (value != m_lengthStandrad) { m_lengthStandrad = value; OnPropertyChanged("ElengthStandrad"); } }
        }
        /// <summary>
        /// Scan图幅尺度选项
        /// </summary>
        public RuleLength ESRuleLength
        {
            get { return m_SRuleLength; }
            // Enum values compare by their underlying number, so setting the current option again
            // raises nothing.
            set { if (value != m_SRuleLength) { m_SRuleLength = value; OnPropertyChanged("ESRuleLength"); } }
        }
        /// <summary>
        /// Scan图幅是否显示缺陷
        /// </summary>
        public bool? BSIsShowDefect
        {
            get { return m_SIsShowDefect; }
            // For bool? the != test is lifted. Null against null counts as equal and raises
            // nothing. Null against true or false counts as a change and raises the event.
            set { if (value != m_SIsShowDefect) { m_SIsShowDefect = value; OnPropertyChanged("BSIsShowDefect"); } }
        }
        /// <summary>
        /// Scan图幅是否显示频谱
        /// </summary>
        public bool? BSIsShowSpectrum
        {
            get { return m_SIsShowSpectrum; }
            set { if (value != m_SIsShowSpectrum) { m_SIsShowSpectrum = value; OnPropertyChanged("BSIsShowSpectrum"); } }
        }
        /// <summary>
        /// Scan图幅是否显示相位
        /// </summary>
        public bool? BSIsShowPhase
        {
            get { return m_SIsShowPhase; }
            set { if (value != m_SIsShowPhase) { m_SIsShowPhase = value; OnPropertyChanged("BSIsShowPhase"); } }
        }
        /// <summary>
        /// Scan图幅是否显示设计参数
        /// </summary>
        public bool? BSIsPrintDesignParam
        {
            get { return m_SIsPrintDesignParam; }
            set { if (value != m_SIsPrintDesignParam) { m_SIsPrintDesignParam = value; OnPropertyChanged("BSIsPrintDesignParam"); } }
        }
        /// <summary>
        /// Scan图幅是否显示测试参数
        /// </summary>
        public bool? BSIsPrintTestParam
        {
            get { return m_SIsPrintTestParam; }
            set { if (value != m_SIsPrintTestParam) { m_SIsPrintTestParam = value; OnPropertyChanged("BSIsPrintTestParam"); } }
        }
        /// <summary>
        /// Scan图幅是否显示锚杆类型
        /// </summary>
        public bool? BSIsShowMaoGanType
        {
            get { return m_SIsShowMaoGanType; }
            set { if (value != m_SIsShowMaoGanType) { m_SIsShowMaoGanType = value; OnPropertyChanged("BSIsShowMaoGanType"); } }
        }
        /// <summary>
        /// Scan图幅是否显示锚杆直径
        /// </summary>
        public bool? BSIsShowDiameter
        {
            get { return m_SIsShowDiameter; }
            set { if (value != m_SIsShowDiameter) { m_SIsShowDiameter = value; OnPropertyChanged("BSIsShowDiameter"); } }
        }
        /// <summary>
        /// Scan图幅是否显示锚杆全长
        /// </summary>
        public bool? BSIsShowTotalLength
        {
            get { return m_SIsShowTotalLength; }
            set { if (value != m_SIsShowTotalLength) { m_SIsShowTotalLength = value; OnPropertyChanged("BSIsShowTotalLength"); } }
        }
        /// <summary>
        /// Scan图幅是否显示锚杆外露段长度
        /// </summary>
        public bool? BSIsShowExposeLength
        {
            get { return m_SIsShowExposeLength; }
            set
            {
                if (value != m_SIsShowExposeLength)
                {
                    // The field is written before OnPropertyChanged, so handlers that read
                    // BSIsShowExposeLength during the event already see the new value.
                    m_SIsShowExposeLength = value; OnPropertyChanged("BSIsShowExposeLength");
                }
            }
        }
        /// <summary>
        /// Scan图幅是否显示插入岩层段长度
        /// </summary>
        public bool? BSIsShowInsertRockLength
        {
            get { return m_SIsShowInsertRockLength; }
            set
            {
                if (value != m_SIsShowInsertRockLength)
                {
                    // Same ordering as above: store first, then notify, so handlers never read the
                    // old value.
                    m_SIsShowInsertRockLength = value; OnPropertyChanged("BSIsShowInsertRockLength");
                }
            }
        }
        /// <summary>
        /// Scan图幅是否显示密实度
        /// </summary>
        public bool? BSIsSHowMiShiDu
        {
            get { return m_SIsSHowMiShiDu; }
            set { if (value != m_SIsSHowMiShiDu) { m_SIsSHowMiShiDu = value; OnPropertyChanged("BSIsSHowMiShiDu"); } }
        }
        /// <summary>
        /// Scan图幅是否显示其他信息
        /// </summary>
        public bool? BSIsShowOther
        {
            get { return m_SIsShowOther; }
            set { if (value != m_SIsShowOther) { m_SIsShowOther = value; OnPropertyChanged("BSIsShowOther"); } }
        }
        /// <summary>
        /// Scan图幅是否显示结果状态
        /// </summary>
        public bool? BSIsShowResultState
        {
            get { return m_SIsShowResultState; }
            set { if (value != m_SIsShowResultState) { m_SIsShowResultState = value; OnPropertyChanged("BSIsShowResultState"); } }
        }
        /// <summary>
        /// Scan图幅是否锚杆类型
        /// </summary>
        public bool? BSIsShowMaoGanTypeMsg
        {
            get { return m_SIsShowMaoGanTypeMsg; }
            set { if (value != m_SIsShowMaoGanTypeMsg) { m_SIsShowMaoGanTypeMsg = value; OnPropertyChanged("BSIsShowMaoGanTypeMsg"); } }
        }
        /// <summary>
        /// Scan图幅是否显示注浆材料
        /// </summary>
        public bool? BSIsShowGroutMaterial
        {
            get { return m_SIsShowGroutMaterial; }
            set { if (value != m_SIsShowGroutMaterial) { m_SIsShowGroutMaterial = value; OnPropertyChanged("BSIsShowGroutMaterial"); } }
        }
        /// <summary>
        /// Scan图幅是否显示围岩等级
        /// </summary>
        public bool? BSIsShowWallRockRank
        {
            get { return m_SIsShowWallRockRank; }
            set { if (value != m_SIsShowWallRockRank) { m_SIsShowWallRockRank = value; OnPropertyChanged("BSIsShowWallRockRank"); } }
        }
        /// <summary>
        /// Scan图幅是否显示设计锚杆长度
        /// </summary>
        public bool? BSIsShowDesignGanLength
        {
            get { return m_SIsShowDesignGanLength; }
            set { if (value != m_SIsShowDesignGanLength) { m_SIsShowDesignGanLength = value; OnPropertyChanged("BSIsShowDesignGanLength"); } }
        }
        /// <summary>
        /// Scan图幅是否显示实测锚杆长度
        /// </summary>
        public bool? BSIsShowMeasureGanLength
        {
            get { return m_SIsShowMeasureGanLength; }
            set { if (value != m_SIsShowMeasureGanLength) { m_SIsShowMeasureGanLength = value; OnPropertyChanged("BSIsShowMeasureGanLength"); } }
        }
        /// <summary>
        /// Scan图幅是否显示外露长度
        /// </summary>
        public bool? BSIsShowExposeLengthStr
        {
            get { return m_SIsShowExposeLengthStr; }
            set { if (value != m_SIsShowExposeLengthStr) { m_SIsShowExposeLengthStr = value; OnPropertyChanged("BSIsShowExposeLengthStr"); } }
        }
        /// <summary>
        /// Scan图幅是否显示密实度值
        /// </summary>
        public bool? BSIsShowMiShiDuStr
        {
            get { return m_SIsShowMiShiDuStr; }
            set { if (value != m_SIsShowMiShiDuStr) { m_SIsShowMiShiDuStr = value; OnPropertyChanged("BSIsShowMiShiDuStr"); } }
        }
        /// <summary>
        /// Scan图幅是否显示长度
        /// </summary>
        public bool? BSIsShowLength
        {
            get { return m_SIsShowLength; }
            set { if (value != m_SIsShowLength) { m_SIsShowLength = value; OnPropertyChanged("BSIsShowLength"); } }
        }
        /// <summary>
        /// Scan图幅是否显示锚固等级
        /// </summary>
        public bool? BSIsShowMaoGuRank
        {
            get { return m_SIsShowMaoGuRank; }
            set { if (value != m_SIsShowMaoGuRank) { m_SIsShowMaoGuRank = value; OnPropertyChanged("BSIsShowMaoGuRank"); } }
        }
        /// <summary>
        /// Scan图幅是否显示锚固长度
        /// </summary>
        public bool? SIsShowMaoGuLength
        {
            get { return m_SIsShowMaoGuLength; }
            // The event string is "SIsShowMaoGuLength" to match this property's exact name.
            // Renaming the property means changing this string too, or listeners that filter by
            // name will miss the change.
            set { if (value != m_SIsShowMaoGuLength) { m_SIsShowMaoGuLength = value; OnPropertyChanged("SIsShowMaoGuLength"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印工程名称
        /// </summary>
        public bool? BPIsShowProjectName
        {
            get { return m_PIsShowProjectName; }
            set { if (value != m_PIsShowProjectName) { m_PIsShowProjectName = value; OnPropertyChanged("BPIsShowProjectName"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印合同段
        /// </summary>
        public bool? BPIsSHowContractSection
        {
            get { return m_PIsSHowContractSection; }
            set { if (value != m_PIsSHowContractSection) { m_PIsSHowContractSection = value; OnPropertyChanged("BPIsSHowContractSection"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印检测单位
        /// </summary>
        public bool? BPIsShowTestUnit
        {
            get { return m_PIsShowTestUnit; }
            set { if (value != m_PIsShowTestUnit) { m_PIsShowTestUnit = value; OnPropertyChanged("BPIsShowTestUnit"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印锚杆编号
        /// </summary>
        public bool? BPIsShowMaoGanID
        {
            get { return m_PIsShowMaoGanID; }
            set { if (value != m_PIsShowMaoGanID) { m_PIsShowMaoGanID = value; OnPropertyChanged("BPIsShowMaoGanID"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印锚杆位置
        /// </summary>
        public bool? BPIsShowMaoGanLoacation
        {
            get { return m_PIsShowMaoGanLoacation; }
            set { if (value != m_PIsShowMaoGanLoacation) { m_PIsShowMaoGanLoacation = value; OnPropertyChanged("BPIsShowMaoGanLoacation"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印检测日期
        /// </summary>
        public bool? BPIsShowTestDate
        {
            get { return m_PIsShowTestDate; }
            set { if (value != m_PIsShowTestDate) { m_PIsShowTestDate = value; OnPropertyChanged("BPIsShowTestDate"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印注浆日期
        /// </summary>
        public bool? BPIsShowGroutDate
        {
            get { return m_PIsShowGroutDate; }
            set { if (value != m_PIsShowGroutDate) { m_PIsShowGroutDate = value; OnPropertyChanged("BPIsShowGroutDate"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印施工单位
        /// </summary>
        public bool? BPIsShowConstruction
        {
            get { return m_PIsShowConstruction; }
            set { if (value != m_PIsShowConstruction) { m_PIsShowConstruction = value; OnPropertyChanged("BPIsShowConstruction"); } }
        }
        /// <summary>
        /// 打印定量试验时，图幅尺度选项
        /// </summary>
        public RuleLength PRuleLength
        {
            get { return m_PRuleLength; }
            // Named without the B or E prefix. The notification string matches the property name
            // as written.
            set { if (value != m_PRuleLength) { m_PRuleLength = value; OnPropertyChanged("PRuleLength"); } }
        }
        /// <summary>
        /// 打印定量试验时，频谱显示
        /// </summary>
        public bool? BPIsShowSpectrum
        {
            get { return m_PIsShowSpectrum; }
            set { if (value != m_PIsShowSpectrum) { m_PIsShowSpectrum = value; OnPropertyChanged("BPIsShowSpectrum"); } }
        }
        /// <summary>
        /// 打印定量试验时，相位显示
        /// </summary>
        public bool? BPIsShowPhase
        {
            get { return m_PIsShowPhase; }
            set { if (value != m_PIsShowPhase) { m_PIsShowPhase = value; OnPropertyChanged("BPIsShowPhase"); } }
        }
        /// <summary>
        /// 打印定量试验时，模拟信号显示
        /// </summary>
        public bool? BPIsShowAnalgSignal
        {
            get { return m_PIsShowAnalgSignal; }
            set { if (value != m_PIsShowAnalgSignal) { m_PIsShowAnalgSignal = value; OnPropertyChanged("BPIsShowAnalgSignal"); } }
        }
        /// <summary>
        /// 打印定量试验时，缺陷显示
        /// </summary>
        public bool? BPIsShowDefect
        {
            get { return m_PIsShowDefect; }
            set { if (value != m_PIsShowDefect) { m_PIsShowDefect = value; OnPropertyChanged("BPIsShowDefect"); } }
        }
        /// <summary>
        /// 每页显示多少列
        /// </summary>
        public Int32 Int32PPageColumn
        {
            get { return m_PPageColumn; }
            // No lower bound is enforced here. 0 or negative values are stored and announced like
            // any other value.
            set { if (value != m_PPageColumn) { m_PPageColumn = value; OnPropertyChanged("Int32PPageColumn"); } }
        }
        /// <summary>
        /// 每页显示多少行
        /// </summary>
        public Int32 Int32PPageRow
        {
            get { return m_PPageRow; }
            // Same as the column count: any int is stored, and the default is 2.
            set { if (value != m_PPageRow) { m_PPageRow = value; OnPropertyChanged("Int32PPageRow"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印结果状态
        /// </summary>
        public bool? BPIsShowResultState
        {
            get { return m_PIsShowResultState; }
            set { if (value != m_PIsShowResultState) { m_PIsShowResultState = value; OnPropertyChanged("BPIsShowResultState"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印锚杆类型
        /// </summary>
        public bool? BPIsShowMaoGanType
        {
            get { return m_PIsShowMaoGanType; }
            set { if (value != m_PIsShowMaoGanType) { m_PIsShowMaoGanType = value; OnPropertyChanged("BPIsShowMaoGanType"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否打印注浆材料
        /// </summary>
        public bool? BPIsShowGroutMaterial
        {
            get { return m_PIsShowGroutMaterial; }
            set { if (value != m_PIsShowGroutMaterial) { m_PIsShowGroutMaterial = value; OnPropertyChanged("BPIsShowGroutMaterial"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否围岩等级
        /// </summary>
        public bool? BPIsWallSockRank
        {
            get { return m_PIsWallSockRank; }
            set { if (value != m_PIsWallSockRank) { m_PIsWallSockRank = value; OnPropertyChanged("BPIsWallSockRank"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否设计锚杆长度
        /// </summary>
        public bool? BPIsShowDesignGanLength
        {
            get { return m_PIsShowDesignGanLength; }
            set { if (value != m_PIsShowDesignGanLength) { m_PIsShowDesignGanLength = value; OnPropertyChanged("BPIsShowDesignGanLength"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否实测锚杆长度
        /// </summary>
        public bool? BPIsShowMeasureGanLength
        {
            get { return m_PIsShowMeasureGanLength; }
            set { if (value != m_PIsShowMeasureGanLength) { m_PIsShowMeasureGanLength = value; OnPropertyChanged("BPIsShowMeasureGanLength"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否外露长度
        /// </summary>
        public bool? BPIsShowExposeLength
        {
            get { return m_PIsShowExposeLength; }
            set { if (value != m_PIsShowExposeLength) { m_PIsShowExposeLength = value; OnPropertyChanged("BPIsShowExposeLength"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否密实度
        /// </summary>
        public bool? BPIsShowMiShiDu
        {
            get { return m_PIsShowMiShiDu; }
            set { if (value != m_PIsShowMiShiDu) { m_PIsShowMiShiDu = value; OnPropertyChanged("BPIsShowMiShiDu"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否缺陷状态
        /// </summary>
        public bool? BPIsShowDefectState
        {
            get { return m_PIsShowDefectState; }
            set { if (value != m_PIsShowDefectState) { m_PIsShowDefectState = value; OnPropertyChanged("BPIsShowDefectState"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否显示长度
        /// </summary>
        public bool? BPIsShowLength
        {
            get { return m_PIsShowLength; }
            set { if (value != m_PIsShowLength) { m_PIsShowLength = value; OnPropertyChanged("BPIsShowLength"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否显示锚杆质量等级
        /// </summary>
        public bool? BPIsShowMaoGanQualityLevel
        {
            get { return m_PIsShowMaoGanQualityLevel; }
            set { if (value != m_PIsShowMaoGanQualityLevel) { m_PIsShowMaoGanQualityLevel = value; OnPropertyChanged("BPIsShowMaoGanQualityLevel"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否锚固长度
        /// </summary>
        public bool? PIsShowMaoGuLength
        {
            get { return m_PIsShowMaoGuLength; }
            // Like SIsShowMaoGuLength, this is named without the B prefix. The string passed to
            // OnPropertyChanged is the exact property name.
            set { if (value != m_PIsShowMaoGuLength) { m_PIsShowMaoGuLength = value; OnPropertyChanged("PIsShowMaoGuLength"); } }
        }
        /// <summary>
        /// 打印定量试验时，是否检测部位
        /// </summary>
        public bool? BPIsShowInspectionSite
        {
            get { return m_PIsShowInspectionSite; }
            set { if (value != m_PIsShowInspectionSite) { m_PIsShowInspectionSite = value; OnPropertyChanged("BPIsShowInspectionSite"); } }
        }
        /// <summary>
        /// 打印单位工程信息时，单位编号是否更改
        /// </summary>
        public bool? BPIsShowUnitIDChange
        {
            get { return m_PIsShowUnitIDChange; }
            // Only stores and announces a nullable flag. Nothing in this class alters a unit ID
            // when it changes.
            set { if (value != m_PIsShowUnitIDChange) { m_PIsShowUnitIDChange = value; OnPropertyChanged("BPIsShowUnitIDChange"); } }
        }

        #region 大道报表单位工程统计表属性
        /// <summary>
        /// 大道报表单位工程统计表是否显示工程名称
        /// </summary>
        public bool? DLBUIsShowProjectName
        {
            get { return m_DLBUIsShowProjectName; }
            // The DLBU and JGJ properties reuse their field names minus the m_ prefix as public
            // names, and the event string is that same public name.
            set { if (value!=m_DLBUIsShowProjectName) { m_DLBUIsShowProjectName = value; OnPropertyChanged("DLBUIsShowProjectName"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示单位工程
        /// </summary>
        public bool? DLBUIsShowUnitItem
        {
            get { return m_DLBUIsShowUnitItem; }
            set { if (value != m_DLBUIsShowUnitItem) { m_DLBUIsShowUnitItem = value; OnPropertyChanged("DLBUIsShowUnitItem"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示监理单位
        /// </summary>
        public bool? DLBUIsShowSupervision
        {
            get { return m_DLBUIsShowSupervision; }
            set { if (value != m_DLBUIsShowSupervision) { m_DLBUIsShowSupervision = value; OnPropertyChanged("DLBUIsShowSupervision"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示测试日期
        /// </summary>
        public bool? DLBUIsShowTestDate
        {
            get { return m_DLBUIsShowTestDate; }
            set { if (value != m_DLBUIsShowTestDate) { m_DLBUIsShowTestDate = value; OnPropertyChanged("DLBUIsShowTestDate"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示施工单位
        /// </summary>
        public bool? DLBUIsShowConstruction
        {
            get { return m_DLBUIsShowConstruction; }
            set { if (value != m_DLBUIsShowConstruction) { m_DLBUIsShowConstruction = value; OnPropertyChanged("DLBUIsShowConstruction"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示报表日期
        /// </summary>
        public bool? DLBUIsShowReportDate
        {
            get { return m_DLBUIsShowReportDate; }
            set { if (value != m_DLBUIsShowReportDate) { m_DLBUIsShowReportDate = value; OnPropertyChanged("DLBUIsShowReportDate"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示仪器编号
        /// </summary>
        public bool? DLBUIsShowMachineID
        {
            get { return m_DLBUIsShowMachineID; }
            set { if (value != m_DLBUIsShowMachineID) { m_DLBUIsShowMachineID = value; OnPropertyChanged("DLBUIsShowMachineID"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示检测部位
        /// </summary>
        public bool? DLBUIsShowTestlocation
        {
            get { return m_DLBUIsShowTestlocation; }
            set { if (value != m_DLBUIsShowTestlocation) { m_DLBUIsShowTestlocation = value; OnPropertyChanged("DLBUIsShowTestlocation"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示试验类型
        /// </summary>
        public bool? DLBUIsShowTestType
        {
            get { return m_DLBUIsShowTestType; }
            set { if (value != m_DLBUIsShowTestType) { m_DLBUIsShowTestType = value; OnPropertyChanged("DLBUIsShowTestType"); } }
        }
        /// <summary>
        /// 大道报表单位工程统计表是否显示试验依据
        /// </summary>
        public bool? DLBUIsShowTestBasis
        {
            get { return m_DLBUIsShowTestBasis; }
            set { if (value != m_DLBUIsShowTestBasis) { m_DLBUIsShowTestBasis = value; OnPropertyChanged("DLBUIsShowTestBasis"); } }
        }
        #endregion

        #region 锚杆检测试验记录属性
        /// <summary>
        /// 锚杆检测试验记录是否显示项目名称
        /// </summary>
        public bool? JGJBUIsShowProjectName
        {
            get { return m_JGJBUIsShowProjectName; }
            // Same compare-then-notify setter as the rest. Because the JGJ fields all start true,
            // setting true on a fresh instance raises no event.
            set { if (value != m_JGJBUIsShowProjectName) { m_JGJBUIsShowProjectName = value; OnPropertyChanged("JGJBUIsShowProjectName"); } }
        }
        /// <summary>
        /// 锚杆检测试验记录是否显示工程部位
        /// </summary>
        public bool? JGJBUIsShowItemName
        {
            get { return m_JGJBUIsShowItemName; }
            set { if (value != m_JGJBUIsShowItemName) { m_JGJBUIsShowItemName = value; OnPropertyChanged("JGJBUIsShowItemName"); } }
        }
        /// <summary>
        /// 锚杆检测试验记录是否显示仪器编号
        /// </summary>
        public bool? JGJBUIsShowMachineID
        {
            get { return m_JGJBUIsShowMachineID; }
            set { if (value != m_JGJBUIsShowMachineID) { m_JGJBUIsShowMachineID = value; OnPropertyChanged("JGJBUIsShowMachineID"); } }
        }
        /// <summary>
        /// 锚杆检测试验记录是否显示单位编号
        /// </summary>
        public bool? JGJBUIsShowUnitID
        {
            get { return m_JGJBUIsShowUnitID; }
            set { if (value != m_JGJBUIsShowUnitID) { m_JGJBUIsShowUnitID = value; OnPropertyChanged("JGJBUIsShowUnitID"); } }
        }
        /// <summary>
        /// 锚杆检测记录是否显示检测单位
        /// </summary>
        public bool? JGJTestUnit
        {
            get { return m_JGJTestUnit; }
            // The property name JGJTestUnit mirrors its field. The notification uses it unchanged.
            set { if (value != m_JGJTestUnit) { m_JGJTestUnit = value; OnPropertyChanged("JGJTestUnit"); } }
        }
        /// <summary>
        /// 锚杆检测记录是否显示测试日期
        /// </summary>
        public bool? JGJBUIsShowTestDate
        {
            get { return m_JGJBUIsShowTestDate; }
            set { if (value != m_JGJBUIsShowTestDate) { m_JGJBUIsShowTestDate = value; OnPropertyChanged("JGJBUIsShowTestDate"); } }
        }

        #endregion
        #endregion

        /// <summary>
        /// 左边距是一个点对应的毫米，是可以计算的
        /// </summary>
        public Int32 PageLeftMargin
        {
            get { return _PageleftMargin; }
            // Margins are whole millimetres, subtracted from the fixed A4 size. A change here
            // alters UsedPageWidth or UsedPageHeight on their next read, but no PropertyChanged is
            // raised for those derived properties.
            set { if (value != _PageleftMargin) { _PageleftMargin = value; OnPropertyChanged("PageLeftMargin"); } }
        }
        /// <summary>
        /// 上边距是一个点对应的毫米，是可以计算的
        /// </summary>
        public Int32 PageUpmargin
        {
            get { return _PageUpMargin; }
            // The property name PageUpmargin is cased differently from its field. The event string
            // matches the property name exactly.
            set { if (value != _PageUpMargin) { _PageUpMargin = value; OnPropertyChanged("PageUpmargin"); } }
        }
        /// <summary>
        /// 右边距是一个点对应的毫米，是可以计算的
        /// </summary>
        public Int32 PageRightMargin
        {
            get { return _PageRightMargin; }
            set { if (value != _PageRightMargin) { _PageRightMargin = value; OnPropertyChanged("PageRightMargin"); } }
        }
        /// <summary>
        /// 下边距是一个点对应的毫米，是可以计算的
        /// </summary>
        public Int32 PageDownMargin
        {
            get { return _PageDownMargin; }
            // Like the other margins, there is no range check, so a margin larger than the page is
            // stored as given.
            set { if (value != _PageDownMargin) { _PageDownMargin = value; OnPropertyChanged("PageDownMargin"); } }
        }
        /// <summary>
        /// 纸张模型默认是A4纸张宽度
        /// </summary>
        public Int32 PageWidth
        {
            get
            {
                // Fixed value with no setter. UsedPageWidth subtracts the left and right margins
                // from it.
                return 210;
            }//A4纸张的大小为210×297mm
        }
        /// <summary>
        /// 纸张模型默认是A4纸张高度
        /// </summary>
        public Int32 PageHeight
        {
            get
            {
                // Fixed value with no setter. UsedPageHeight subtracts the top and bottom margins
                // from it.
                return 297;
            }//A4纸张的大小为210×297mm
        }

        /// <summary>
        /// 减去左右边距之后的有效宽度
        /// </summary>
        public Int32 UsedPageWidth
        {
            get
            {
                // Converts millimetres to inches (÷ 25.4), then to units at 96 per inch, then
                // scales by 0.8. With default margins: 210 − 20 − 15 = 175 mm, 175 / 25.4 × 96 ≈
                // 661.4, × 0.8 ≈ 529.1, and the cast truncates this to 529. The integer
                // subtraction runs first, and dividing by the double 25.4 keeps the fraction.
                return (Int32)(((PageWidth - PageLeftMargin - PageRightMargin) / 25.4 * 96 * (.8)));
            }
        }

        /// <summary>
        /// 减去列表页眉、页脚后的有效高度
        /// </summary>
        public Int32 UsedPageHeight
        {
            get
            {
                // Same conversion as UsedPageWidth, but 100 units are removed before the 0.8
                // scale. With defaults: 297 − 20 − 15 = 262 mm, 262 / 25.4 ≈ 10.315 in, × 96 ≈
                // 990.2, − 100 = 890.2, × 0.8 ≈ 712.2, cast to 712. If the top and bottom margins
                // leave under about 26.5 mm, the result is negative.
                return (Int32)((((PageHeight - PageUpmargin - PageDownMargin) / 25.4f) * 96 - 100) * .8);
            }
        }

        /// <summary>
        /// 是否打印页码
        /// </summary>
        public bool IsPrintPageNumber
        {
            get { return _IsPrintPageNumber; }
            // A plain bool, unlike the bool? display flags, so it has only two states.
            set { if (value != _IsPrintPageNumber) { _IsPrintPageNumber = value; OnPropertyChanged("IsPrintPageNumber"); } }
        }
        /// <summary>
        /// 页码样式
        /// </summary>
        public Int32 PageStyle
        {
            get { return _PageStyle; }
            // Stored as an int code. Nothing here limits it to a known set of styles.
            set { if (value != _PageStyle) { _PageStyle = value; OnPropertyChanged("PageStyle"); } }
        }
        /// <summary>
        /// 开始页码
        /// </summary>
        public Int32 StartPageNumber
        {
            get { return _StartPageNumber; }
            // Defaults to 1. It is not range-checked, so 0 or negatives are accepted.
            set { if (value != _StartPageNumber) { _StartPageNumber = value; OnPropertyChanged("StartPageNumber"); } }
        }
        /// <summary>
        /// 页码位置
        /// </summary>
        public Int32 PageLocation
        {
            get { return _PageLocation; }
            // An int code like PageStyle, stored without validation. The default is 0.
            set { if (value != _PageLocation) { _PageLocation = value; OnPropertyChanged("PageLocation"); } }
        }
        /// <summary>
        /// 总共页数
        /// </summary>
        public Int32 TotalPageNumber
        {
            get { return _TotalPageNumber; }
            // Starts at 5 and changes only through this setter. Nothing in this class recalculates
            // it from content or page size.
            set { if (value != _TotalPageNumber) { _TotalPageNumber = value; OnPropertyChanged("TotalPageNumber"); } }
        }

        /// <summary>
        /// 是否打印页眉
        /// </summary>
        public bool IsPrintPageHeader
        {
            get { return _IsPrintPageHeader; }
            set { if (value != _IsPrintPageHeader) { _IsPrintPageHeader = value; OnPropertyChanged("IsPrintPageHeader"); } }
        }
        /// <summary>
        /// 页眉标题
        /// </summary>
        public string PageHeaderTitle
        {
            get { return _PageHeaderTitle; }
            // String != compares content, so setting an equal string held in a different instance
            // raises no event. Null is accepted and counts as a change from any non-null title.
            set { if (value != _PageHeaderTitle) { _PageHeaderTitle = value; OnPropertyChanged("PageHeaderTitle"); } }
        }
        /// <summary>
        /// 页眉字体
        /// </summary>
        public string PageHeaderFont
        {
            get { return _PageHeaderFont; }
            // The font is kept as a name string. No check is made that a font with this name
            // exists.
            set { if (value != _PageHeaderFont) { _PageHeaderFont = value; OnPropertyChanged("PageHeaderFont"); } }
        }
        /// <summary>
        /// 页眉字体大小
        /// </summary>
        public Int32 PageHeaderFontSize
        {
            get { return _PageHeaderFontSize; }
            // No lower bound, so 0 or negative sizes are stored as given. The default is 8.
            set { if (value != _PageHeaderFontSize) { _PageHeaderFontSize = value; OnPropertyChanged("PageHeaderFontSize"); } }
        }
        /// <summary>
        /// 页眉标题位置
        /// </summary>
        public ETitleLocation PageHeaderTitleLocation
        {
            get { return _PageHeaderTitleLocation; }
            // Header and footer positions both default to Left and are set independently.
            set { if (value != _PageHeaderTitleLocation) { _PageHeaderTitleLocation = value; OnPropertyChanged("PageHeaderTitleLocation"); } }
        }

        /// <summary>
        /// 是否打印页脚
        /// </summary>
        public bool IsPrintPageFooter
        {
            get { return _IsPrintPageFooter; }
            // Header and footer are independent: each has its own switch, title, font, size and
            // position. SetValue copies none of them.
            set { if (value != _IsPrintPageFooter) { _IsPrintPageFooter = value; OnPropertyChanged("IsPrintPageFooter"); } }
        }
        /// <summary>
        /// 页脚标题
        /// </summary>
        public string PageFooterTitle
        {
            get { return _PageFooterTitle; }
            // Same content-based string comparison as PageHeaderTitle.
            set { if (value != _PageFooterTitle) { _PageFooterTitle = value; OnPropertyChanged("PageFooterTitle"); } }
        }
        /// <summary>
        /// 页脚的字体
        /// </summary>
        public string PageFooterFont
        {
            get { return _PageFooterFont; }
            set { if (value != _PageFooterFont) { _PageFooterFont = value; OnPropertyChanged("PageFooterFont"); } }
        }
        /// <summary>
        /// 页脚的字体大小
        /// </summary>
        public Int32 PageFooterFontSize
        {
            get { return _PageFooterFontSize; }
            set { if (value != _PageFooterFontSize) { _PageFooterFontSize = value; OnPropertyChanged("PageFooterFontSize"); } }
        }
        /// <summary>
        /// 页脚标题位置
        /// </summary>
        public ETitleLocation PageFooterTitleLocation
        {
            get { return _PageFooterTitleLocation; }
            set { if (value != _PageFooterTitleLocation) { _PageFooterTitleLocation = value; OnPropertyChanged("PageFooterTitleLocation"); } }
        }
        #endregion

        #region 方法

        /// <summary>
        /// 设置当前对象的属性值
        /// </summary>
        /// <param name="printSetInfo"></param>
        public void SetValue(PrintSetInfo printSetInfo)
        {
            // Copies field by field from printSetInfo, bypassing the setters, so no
            // PropertyChanged event fires and listeners keep the old values until they read again.
            // A null argument throws NullReferenceException at this first read. Report and length
            // standards, layer colours, thicknesses and styles, margins, and page number, header
            // and footer settings are not copied and keep this instance's values.
            m_SRuleLength = printSetInfo.m_SRuleLength;
            m_SIsShowDefect = printSetInfo.m_SIsShowDefect;
            m_SIsShowSpectrum = printSetInfo.m_SIsShowSpectrum;
            m_SIsShowPhase = printSetInfo.m_SIsShowPhase;
            m_SIsPrintDesignParam = printSetInfo.m_SIsPrintDesignParam;
            m_SIsPrintTestParam = printSetInfo.m_SIsPrintTestParam;
            m_SIsShowMaoGanType = printSetInfo.m_SIsShowMaoGanType;
            m_SIsShowDiameter = printSetInfo.m_SIsShowDiameter;
            m_SIsShowTotalLength = printSetInfo.m_SIsShowTotalLength;
            m_SIsShowExposeLength = printSetInfo.m_SIsShowExposeLength;
            m_SIsShowInsertRockLength = printSetInfo.m_SIsShowInsertRockLength;
            m_SIsSHowMiShiDu = printSetInfo.m_SIsSHowMiShiDu;
            m_SIsShowOther = printSetInfo.m_SIsShowOther;
            m_SIsShowResultState = printSetInfo.m_SIsShowResultState;
            m_SIsShowMaoGanTypeMsg = printSetInfo.m_SIsShowMaoGanTypeMsg;
            m_SIsShowGroutMaterial = printSetInfo.m_SIsShowGroutMaterial;
            m_SIsShowWallRockRank = printSetInfo.m_SIsShowWallRockRank;
            m_SIsShowDesignGanLength = printSetInfo.m_SIsShowDesignGanLength;
            m_SIsShowMeasureGanLength = printSetInfo.m_SIsShowMeasureGanLength;
            m_SIsShowExposeLengthStr = printSetInfo.m_SIsShowExposeLengthStr;
            m_SIsShowMiShiDuStr = printSetInfo.m_SIsShowMiShiDuStr;
            m_SIsShowLength = printSetInfo.m_SIsShowLength;
            m_SIsShowMaoGuRank= printSetInfo.m_SIsShowMaoGuRank;
            m_SIsShowMaoGuLength = printSetInfo.m_SIsShowMaoGuLength;

            // Quantitative sheet settings, including its scale option and the per-page column and
            // row counts.
            m_PIsShowProjectName = printSetInfo.m_PIsShowProjectName;
            m_PIsSHowContractSection = printSetInfo.m_PIsSHowContractSection;
            m_PIsShowTestUnit = printSetInfo.m_PIsShowTestUnit;
            m_PIsShowMaoGanID = printSetInfo.m_PIsShowMaoGanID;
            m_PIsShowMaoGanLoacation = printSetInfo.m_PIsShowMaoGanLoacation;
            m_PIsShowTestDate = printSetInfo.m_PIsShowTestDate;
            m_PIsShowGroutDate = printSetInfo.m_PIsShowGroutDate;
            m_PIsShowConstruction = printSetInfo.m_PIsShowConstruction;
            m_PRuleLength = printSetInfo.m_PRuleLength;
            m_PIsShowSpectrum = printSetInfo.m_PIsShowSpectrum;
            m_PIsShowPhase = printSetInfo.m_PIsShowPhase;
            m_PIsShowAnalgSignal = printSetInfo.m_PIsShowAnalgSignal;
            m_PIsShowDefect = printSetInfo.m_PIsShowDefect;
            m_PPageColumn = printSetInfo.m_PPageColumn;
            m_PPageRow = printSetInfo.m_PPageRow;
            m_PIsShowResultState = printSetInfo.m_PIsShowResultState;
            m_PIsShowMaoGanType = printSetInfo.m_PIsShowMaoGanType;
            m_PIsShowGroutMaterial = printSetInfo.m_PIsShowGroutMaterial;
            m_PIsWallSockRank = printSetInfo.m_PIsWallSockRank;
            m_PIsShowDesignGanLength = printSetInfo.m_PIsShowDesignGanLength;
            m_PIsShowMeasureGanLength = printSetInfo.m_PIsShowMeasureGanLength;
            m_PIsShowExposeLength = printSetInfo.m_PIsShowExposeLength;
            m_PIsShowMiShiDu = printSetInfo.m_PIsShowMiShiDu;
            m_PIsShowDefectState = printSetInfo.m_PIsShowDefectState;
            m_PIsShowLength = printSetInfo.m_PIsShowLength;
            m_PIsShowMaoGanQualityLevel = printSetInfo.m_PIsShowMaoGanQualityLevel;
            m_PIsShowMaoGuLength = printSetInfo.m_PIsShowMaoGuLength;
            // The two flags declared outside the quantitative region are copied here with it.
            m_PIsShowInspectionSite = printSetInfo.m_PIsShowInspectionSite;
            m_PIsShowUnitIDChange = printSetInfo.m_PIsShowUnitIDChange;

            // Anchor test record flags, all six.
            m_JGJBUIsShowProjectName = printSetInfo.m_JGJBUIsShowProjectName;
            m_JGJBUIsShowItemName = printSetInfo.m_JGJBUIsShowItemName;
            m_JGJBUIsShowMachineID = printSetInfo.m_JGJBUIsShowMachineID;
            m_JGJBUIsShowUnitID = printSetInfo.m_JGJBUIsShowUnitID;
            m_JGJTestUnit = printSetInfo.m_JGJTestUnit;
            m_JGJBUIsShowTestDate = printSetInfo.m_JGJBUIsShowTestDate;

            // Unit project statistics table flags, all ten.
            m_DLBUIsShowProjectName = printSetInfo.m_DLBUIsShowProjectName;
            m_DLBUIsShowUnitItem = printSetInfo.m_DLBUIsShowUnitItem;
            m_DLBUIsShowSupervision = printSetInfo.m_DLBUIsShowSupervision;
            m_DLBUIsShowTestDate = printSetInfo.m_DLBUIsShowTestDate;
            m_DLBUIsShowConstruction = printSetInfo.m_DLBUIsShowConstruction;
            m_DLBUIsShowReportDate = printSetInfo.m_DLBUIsShowReportDate;
            m_DLBUIsShowMachineID = printSetInfo.m_DLBUIsShowMachineID;
            m_DLBUIsShowTestlocation = printSetInfo.m_DLBUIsShowTestlocation;
            m_DLBUIsShowTestType = printSetInfo.m_DLBUIsShowTestType;
            m_DLBUIsShowTestBasis = printSetInfo.m_DLBUIsShowTestBasis;

            // The only auto-property, copied through its accessor. It raises no change
            // notification either way.
            Int32DegreeCompactionCal=printSetInfo.Int32DegreeCompactionCal;
        }
        #endregion

        #region INotifyPropertyChanged 成员

        /// <summary>
        /// 定义一个事件对象
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性通知方法
        /// </summary>
        /// <param name="propertyName"></param>
        private void OnPropertyChanged(string propertyName)
        {
            // Reading the event into a local first means a handler removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler proertyChanged = PropertyChanged;
            // With no subscribers the delegate is null and nothing is raised. Otherwise handlers
            // run synchronously on the calling thread, in the order they were added.
            if (null != proertyChanged)
                proertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
