/*
 * Holds a report's text fields, numeric selections and per-field modified flags, and raises
 * PropertyChanged whenever one of them actually changes so WPF bindings can follow edits. Each
 * value setter compares the new value with the stored one and returns without notification when
 * they are equal. The string setters, except the three date fields, also strip NUL characters from
 * both ends. The modified flags are separate properties that no value setter touches; nothing in
 * this class sets them to true, and SetDefault clears them together. All notifications go through
 * OnPropertyChanged, which passes the property name as a string.
 */
using System;
using System.ComponentModel;

namespace OBROVIA
{
    public class PrintMessageChange : INotifyPropertyChanged
    {
        /// <summary>
        /// The string backing fields start empty rather than null, so the getters return an empty
        /// string before any assignment.
        /// </summary>
        private string m_ProjectName = string.Empty;
        private string m_UnitID = string.Empty;
        private string m_MaoGanLocation = string.Empty; 
        private string m_MaoGanID = string.Empty;
        private string m_GroutingDate = string.Empty;
        private string m_TestDate = string.Empty;
        private string m_ReportDate = string.Empty;
        private string m_EngineName = string.Empty;
        private string m_ContractSection = string.Empty;
        private string m_InspectionSite = string.Empty;        
        private string m_ConstructionUnit = string.Empty;
        private string m_SupervisionUnit = string.Empty;
        private string m_TestUnit = string.Empty;
        private string m_TestPeople = string.Empty;
        private string m_MachineID = string.Empty;
        /// <summary>
        /// The grouting material selection starts at 1, while the other integer selections start at
        /// 0.
        /// </summary>
        private int m_I32GroutingMaterial = 1;
        /// <summary>
        /// Starts true. Its setter stores the value without raising PropertyChanged, unlike every
        /// other property here, so bindings are not told when it changes.
        /// </summary>
        private bool m_IsFirstSetValue = true;
        public bool IsFirstSetValue                                            //是否是初始化时的首次赋值
        {
            get { return this.m_IsFirstSetValue; }
            set { this.m_IsFirstSetValue = value; }
        }

        /// <summary>
        /// Each modified flag pairs a private bool, false by default, with a property that raises a
        /// change event under its own name, and only when the value flips.
        /// </summary>
        private bool m_BIsProjectNameChange = false;
        public bool BIsProjectNameChange  //工程名称属性是否被修改过
        {
            get { return this.m_BIsProjectNameChange; }
            set
            {
                // Skips redundant events: assigning false to a flag that is already false raises
                // nothing.
                if (value != this.m_BIsProjectNameChange)
                {
                    this.m_BIsProjectNameChange = value;
                    this.OnPropertyChanged("BIsProjectNameChange");
                }
            }
        }

        private bool m_BIsUnitIDChange = false;
        public bool BIsUnitIDChange      //单元编号属性有没有被修改过
        {
            get { return this.m_BIsUnitIDChange; }
            set
            {
                if (value != this.m_BIsUnitIDChange)
                {
                    this.m_BIsUnitIDChange = value;
                    this.OnPropertyChanged("BIsUnitIDChange");
                }
            }
        }

        private bool m_BIsMaoGanLocationChange = false;
        public bool BIsMaoGanLocationChange   //锚杆位置属性有没有被修改过
        {
            get { return this.m_BIsMaoGanLocationChange; }
            set
            {
                if (value != this.m_BIsMaoGanLocationChange)
                {
                    this.m_BIsMaoGanLocationChange = value;
                    this.OnPropertyChanged("BIsMaoGanLocationChange");
                }
            }
        }

        private bool m_BIsMaoGanIDChange = false;
        public bool BIsMaoGanIDChange  //锚杆编号属性有没有被修改过
        {
            get { return this.m_BIsMaoGanIDChange; }
            set
            {
                if (value != this.m_BIsMaoGanIDChange)
                {
                    this.m_BIsMaoGanIDChange = value;
                    this.OnPropertyChanged("BIsMaoGanIDChange");
                }
            }
        }

        /// <summary>
        /// The flag related to GroutingDate is spelled BIsGroutingDataChange, and its event name
        /// uses the same spelling.
        /// </summary>
        private bool m_BIsGroutingDataChange = false;
        public bool BIsGroutingDataChange   //注浆日期属性有没有被修改过
        {
            get { return this.m_BIsGroutingDataChange; }
            set
            {
                if (value != this.m_BIsGroutingDataChange)
                {
                    this.m_BIsGroutingDataChange = value;
                    this.OnPropertyChanged("BIsGroutingDataChange");
                }
            }
        }

        /// <summary>
        /// This flag and its event are named BIsTestDate, without the Change suffix the other flags
        /// carry, so bindings must use that exact name.
        /// </summary>
        private bool m_BIsTestDate = false;
        public bool BIsTestDate   //随机检测日期属性是否被修改过
        {
            get { return this.m_BIsTestDate; }
            set
            {
                if (value != this.m_BIsTestDate)
                {
                    this.m_BIsTestDate = value;
                    this.OnPropertyChanged("BIsTestDate");
                }
            }
        }

        private bool m_BIsReportDateChange = false;
        public bool BIsReportDateChange  //报告日期属性被修改过
        {
            get { return this.m_BIsReportDateChange; }
            set
            {
                if (value != this.m_BIsReportDateChange)
                {
                    this.m_BIsReportDateChange = value;
                    this.OnPropertyChanged("BIsReportDateChange");
                }
            }
        }

        /// <summary>
        /// Spelled BIsEnginNameChange, while the value property it pairs with is EngineName.
        /// </summary>
        private bool m_BIsEnginNameChange = false;
        public bool BIsEnginNameChange  //单位工程名称被修改过
        {
            get { return this.m_BIsEnginNameChange; }
            set
            {
                if (value != this.m_BIsEnginNameChange)
                {
                    this.m_BIsEnginNameChange = value;
                    this.OnPropertyChanged("BIsEnginNameChange");
                }
            }
        }

        private bool m_BIsContractSectionChange = false;
        public bool BIsContractSectionChange   //施工合同标段被修改过
        {
            get { return this.m_BIsContractSectionChange; }
            set
            {
                if (value != this.m_BIsContractSectionChange)
                {
                    this.m_BIsContractSectionChange = value;
                    this.OnPropertyChanged("BIsContractSectionChange");
                }
            }
        }

        private bool m_BIsInspectionSiteChange = false;
        public bool BIsInspectionSiteChange    //检查部位被修改过
        {
            get { return this.m_BIsInspectionSiteChange; }
            set
            {
                if (value != this.m_BIsInspectionSiteChange)
                {
                    this.m_BIsInspectionSiteChange = value;
                    this.OnPropertyChanged("BIsInspectionSiteChange");
                }
            }
        }

        private bool m_BIsConstructionUnitChange = false;
        public bool BIsConstructionUnitChange    //施工单位被修改过
        {
            get { return this.m_BIsConstructionUnitChange; }
            set
            {
                if (value != this.m_BIsConstructionUnitChange)
                {
                    this.m_BIsConstructionUnitChange = value;
                    this.OnPropertyChanged("BIsConstructionUnitChange");
                }
            }
        }

        private bool m_BIsSupervisionUnitChange = false;
        public bool BIsSupervisionUnitChange   //监理单位被修改过
        {
            get { return this.m_BIsSupervisionUnitChange; }
            set
            {
                if (value != this.m_BIsSupervisionUnitChange)
                {
                    this.m_BIsSupervisionUnitChange = value;
                    this.OnPropertyChanged("BIsSupervisionUnitChange");
                }
            }
        }

        private bool m_BIsTestUnitChange = false;
        public bool BIsTestUnitChange  //检测单位被修改过
        {
            get { return this.m_BIsTestUnitChange; }
            set
            {
                if (value != this.m_BIsTestUnitChange)
                {
                    this.m_BIsTestUnitChange = value;
                    this.OnPropertyChanged("BIsTestUnitChange");
                }
            }
        }

        private bool m_BIsTestPeopleChange = false;
        public bool BIsTestPeopleChange  //检测人员姓名修改过
        {
            get { return this.m_BIsTestPeopleChange; }
            set
            {
                if (value != this.m_BIsTestPeopleChange)
                {
                    this.m_BIsTestPeopleChange = value;
                    this.OnPropertyChanged("BIsTestPeopleChange");
                }
            }
        }

        private bool m_BIsMachineIDChange = false;
        public bool BIsMachineIDChange   //设备编号修改过
        {
            get { return this.m_BIsMachineIDChange; }
            set
            {
                if (value != this.m_BIsMachineIDChange)
                {
                    this.m_BIsMachineIDChange = value;
                    this.OnPropertyChanged("BIsMachineIDChange");
                }
            }
        }

        /// <summary>
        /// Backing field for InstrumentModel, which is an integer selection rather than text, so
        /// its setter does no NUL trimming.
        /// </summary>
        private int m_InstrumentModel;  
        private bool m_BIsInstrumentModelChange = false;
        public bool BIsInstrumentModelChange    //使用仪器及型号修改过
        {
            get { return this.m_BIsInstrumentModelChange; }
            set
            {
                if (value != this.m_BIsInstrumentModelChange)
                {
                    this.m_BIsInstrumentModelChange = value;
                    this.OnPropertyChanged("BIsInstrumentModelChange");
                }
            }
        }

        /// <summary>
        /// Backing field for I32StandradSelect; unlike the other selections it has no modified
        /// flag, so SetDefault has nothing to clear for it.
        /// </summary>
        private int m_I32StandradSelect;

        private int m_I32MaoGanType;
        private bool m_BIsMaoGanTypeChange = false;
        public bool BIsMaoGanTypeChange   //锚杆类型修改过
        {
            get { return this.m_BIsMaoGanTypeChange; }
            set
            {
                if (value != this.m_BIsMaoGanTypeChange)
                {
                    this.m_BIsMaoGanTypeChange = value;
                    this.OnPropertyChanged("BIsMaoGanTypeChange");
                }
            }
        }

        private bool m_BIsGroutingMaterialChange = false;
        public bool BIsGroutingMaterialChange   //锚杆注浆材料修改过
        {
            get { return this.m_BIsGroutingMaterialChange; }
            set
            {
                if (value != this.m_BIsGroutingMaterialChange)
                {
                    this.m_BIsGroutingMaterialChange = value;
                    this.OnPropertyChanged("BIsGroutingMaterialChange");
                }
            }
        }

        private int m_I32MortarMarking;
        private bool m_BIsMortarMarkingChange = false;
        public bool BIsMortarMarkingChange   //砂浆标号修改过
        {
            get { return this.m_BIsMortarMarkingChange; }
            set
            {
                if (value != this.m_BIsMortarMarkingChange)
                {
                    this.m_BIsMortarMarkingChange = value;
                    this.OnPropertyChanged("BIsMortarMarkingChange");
                }
            }
        }
               
        private int m_I32SurRockGrade;
        /// <summary>
        /// The flag is spelled BIsSurRockGradeChnage, and SetDefault and the event name use the
        /// same spelling.
        /// </summary>
        private bool m_BIsSurRockGradeChnage = false;
        public bool BIsSurRockGradeChnage   //围岩等级修改过
        {
            get { return this.m_BIsSurRockGradeChnage; }
            set
            {
                if (value != this.m_BIsSurRockGradeChnage)
                {
                    this.m_BIsSurRockGradeChnage = value;
                    this.OnPropertyChanged("BIsSurRockGradeChnage");
                }
            }
        }

        /// <summary>
        /// Integer selections notify under their own property names and store the value as given,
        /// with no range check.
        /// </summary>
        public int I32MaoGanType        //锚杆类型
        {
            get { return m_I32MaoGanType; }
            set
            {
                if (value != m_I32MaoGanType)
                {
                    m_I32MaoGanType = value;
                    this.OnPropertyChanged("I32MaoGanType");
                }
            }
        }

        /// <summary>
        /// Because the backing field starts at 1, assigning 1 to a new instance raises nothing,
        /// while assigning 0 raises I32GroutingMaterial.
        /// </summary>
        public int I32GroutingMaterial         //锚杆注浆材料
        {
            get { return m_I32GroutingMaterial; }
            set
            {
                if (value != m_I32GroutingMaterial)
                {
                    m_I32GroutingMaterial = value;
                    this.OnPropertyChanged("I32GroutingMaterial");
                }
            }
        }

        public int I32MortarMarking          //砂浆标号
        {
            get { return m_I32MortarMarking; }
            set
            {
                if (value != m_I32MortarMarking)
                {
                    m_I32MortarMarking = value;
                    this.OnPropertyChanged("I32MortarMarking");
                }
            }
        }

        public int I32SurRockGrade    //围岩等级
        {
            get { return m_I32SurRockGrade; }
            set
            {
                if (value != m_I32SurRockGrade)
                {
                    m_I32SurRockGrade = value;
                    this.OnPropertyChanged("I32SurRockGrade");
                }
            }
        }

        /// <summary>
        /// Equality is tested before trimming: with "A" stored, assigning "A" followed by a NUL
        /// character passes the test, stores "A" again and still raises ProjectName. The value must
        /// not be null, because Trim is called on it after it is stored.
        /// </summary>
        public string ProjectName       //工程名称
        {
            get { return this.m_ProjectName; }
            set
            {
                if (value != this.m_ProjectName)
                {
                    this.m_ProjectName = value;
                    this.m_ProjectName = this.m_ProjectName.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("ProjectName");
                }
            }
        }

        /// <summary>
        /// Follows the same order as ProjectName: compare, store, trim NULs from both ends, then
        /// notify as UnitID. NUL characters inside the string are kept.
        /// </summary>
        public string UnitID       //分部工程代表区号编号
        {
            get { return this.m_UnitID; }
            set
            {
                if (value != this.m_UnitID)
                {
                    this.m_UnitID = value;
                    this.m_UnitID = this.m_UnitID.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("UnitID");
                }
            }
        }

        /// <summary>
        /// Notifies as MaoGanLocation after NUL trimming; a value made only of NUL characters is
        /// stored as an empty string.
        /// </summary>
        public string MaoGanLocation     //锚杆试验位置  
        {
            get { return this.m_MaoGanLocation; }
            set
            {
                if (value != this.m_MaoGanLocation)
                {
                    this.m_MaoGanLocation = value;
                    this.m_MaoGanLocation = this.m_MaoGanLocation.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("MaoGanLocation");
                }
            }
        }

        /// <summary>
        /// With an empty string stored, assigning a string of only NUL characters passes the
        /// inequality test, trims to empty and still raises MaoGanID.
        /// </summary>
        public string MaoGanID   //锚杆编号
        {
            get { return this.m_MaoGanID; }
            set
            {
                if (value != this.m_MaoGanID)
                {
                    this.m_MaoGanID = value;
                    this.m_MaoGanID = this.m_MaoGanID.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("MaoGanID");
                }
            }
        }

        /// <summary>
        /// The date fields store the value exactly as given, without NUL trimming, and accept null
        /// because no method is called on the value.
        /// </summary>
        public string GroutingDate   //注浆日期
        {
            get { return this.m_GroutingDate; }
            set
            {
                if (value != this.m_GroutingDate)
                {
                    this.m_GroutingDate = value;
                    this.OnPropertyChanged("GroutingDate");
                }
            }
        }

        /// <summary>
        /// Stored untrimmed like GroutingDate, and notified as TestDate; its modified flag is
        /// BIsTestDate.
        /// </summary>
        public string TestDate   //随机检测日期
        {
            get { return this.m_TestDate; }
            set
            {
                if (value != this.m_TestDate)
                {
                    this.m_TestDate = value;
                    this.OnPropertyChanged("TestDate");
                }
            }
        }

        /// <summary>
        /// Stored untrimmed and notified as ReportDate when the new string differs from the stored
        /// one.
        /// </summary>
        public string ReportDate   //报告日期
        {
            get { return this.m_ReportDate; }
            set
            {
                if (value != this.m_ReportDate)
                {
                    this.m_ReportDate = value;
                    this.OnPropertyChanged("ReportDate");
                }
            }
        }

        /// <summary>
        /// Notifies as EngineName; the modified flag that pairs with it is BIsEnginNameChange.
        /// </summary>
        public string EngineName   //单位工程名称
        {
            get { return this.m_EngineName; }
            set
            {
                if (value != this.m_EngineName)
                {
                    this.m_EngineName = value;
                    this.m_EngineName = this.m_EngineName.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("EngineName");
                }
            }
        }

        public string ContractSection   //施工合同标段
        {
            get { return this.m_ContractSection; }
            set
            {
                if (value != this.m_ContractSection)
                {
                    this.m_ContractSection = value;
                    this.m_ContractSection = this.m_ContractSection.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("ContractSection");
                }
            }
        }

        public string InspectionSite    //检查部位
        {
            get { return this.m_InspectionSite; }
            set
            {
                if (value != this.m_InspectionSite)
                {
                    this.m_InspectionSite = value;
                    this.m_InspectionSite = this.m_InspectionSite.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("InspectionSite");
                }
            }
        }

        public string ConstructionUnit  //施工单位
        {
            get { return this.m_ConstructionUnit; }
            set
            {
                if (value != this.m_ConstructionUnit)
                {
                    this.m_ConstructionUnit = value;
                    this.m_ConstructionUnit = this.m_ConstructionUnit.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("ConstructionUnit");
                }
            }
        }

        public string SupervisionUnit     //监理单位
        {
            get { return this.m_SupervisionUnit; }
            set
            {
                if (value != this.m_SupervisionUnit)
                {
                    this.m_SupervisionUnit = value;
                    this.m_SupervisionUnit = this.m_SupervisionUnit.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("SupervisionUnit");
                }
            }
        }

        public string TestPeople         //检测人员
        {
            get { return this.m_TestPeople; }
            set
            {
                if (value != this.m_TestPeople)
                {
                    this.m_TestPeople = value;
                    this.m_TestPeople = this.m_TestPeople.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("TestPeople");
                }
            }
        }

        /// <summary>
        /// Only NUL characters are trimmed here; leading or trailing spaces stay in MachineID.
        /// </summary>
        public string MachineID    //设备编号
        {
            get { return this.m_MachineID; }
            set
            {
                if (value != this.m_MachineID)
                {
                    this.m_MachineID = value;
                    this.m_MachineID = this.m_MachineID.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("MachineID");
                }
            }
        }

        /// <summary>
        /// Notifies as InstrumentModel. Changing it leaves BIsInstrumentModelChange untouched, as
        /// with every value and flag pair in this class.
        /// </summary>
        public int InstrumentModel     //使用仪器及型号
        {
            get { return this.m_InstrumentModel; }
            set
            {
                if (value != this.m_InstrumentModel)
                {
                    this.m_InstrumentModel = value;
                    this.OnPropertyChanged("InstrumentModel");
                }
            }
        }

        /// <summary>
        /// Trims NULs like the other free-text fields, then notifies as TestUnit.
        /// </summary>
        public string TestUnit       //检测单位
        {
            get { return this.m_TestUnit; }
            set
            {
                if (value != this.m_TestUnit)
                {
                    this.m_TestUnit = value;
                    this.m_TestUnit = this.m_TestUnit.Trim(new char[] { '\0' });
                    this.OnPropertyChanged("TestUnit");
                }
            }
        }

        /// <summary>
        /// Standard selection, stored as an integer and notified under the name I32StandradSelect.
        /// </summary>
        public int I32StandradSelect        //检测标准选择
        {
            get { return this.m_I32StandradSelect; }
            set
            {
                if (value != this.m_I32StandradSelect)
                {
                    this.m_I32StandradSelect = value;
                    this.OnPropertyChanged("I32StandradSelect");
                }
            }
        }

        /// <summary>
        /// Clears all twenty modified flags through their properties, so PropertyChanged fires for
        /// each flag that was true and not for those already false. The values and IsFirstSetValue
        /// are left unchanged.
        /// </summary>
        public void SetDefault() //将所有的是否改变属性设为假
        {
            this.BIsProjectNameChange = false;
            this.BIsUnitIDChange = false;
            this.BIsMaoGanLocationChange = false;
            this.BIsMaoGanIDChange = false;
            this.BIsGroutingDataChange = false;
            this.BIsTestDate = false;
            this.BIsReportDateChange = false;
            this.BIsEnginNameChange = false;
            this.BIsContractSectionChange = false;
            this.BIsInspectionSiteChange = false;
            this.BIsConstructionUnitChange = false;
            this.BIsSupervisionUnitChange = false;
            this.BIsTestUnitChange = false;
            this.BIsTestPeopleChange = false;
            this.BIsMachineIDChange = false;
            this.BIsInstrumentModelChange = false;
            this.BIsMaoGanTypeChange = false;
            this.BIsGroutingMaterialChange = false;
            this.BIsMortarMarkingChange = false;
            this.BIsSurRockGradeChnage = false;
        }

        #region INotifyPropertyChanged 成员

        /// <summary>
        /// Standard change-notification event; it is null while no handler is attached.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Checks the event for null so a notification with no subscribers does nothing. The sender
        /// is this instance, and the name passed in must match the property name for bindings to
        /// refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            //将属性名称传过去，内部实现调用词委托；
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

    }
}
