/*
 * Holds the project details and anchor-rod test parameters that the UI binds to, and keeps a
 * one-line Chinese summary of the result in STRState. Most setters store a value only when it
 * differs from the current one. When the dynamic-test window is current and a file is open, they
 * also set App.MGDWaveParaMsg.BIsDeal, then raise PropertyChanged with the property's name.
 * Setters for values that appear in the summary call GetStrStatvValue, which rebuilds STRState
 * from the Get…str helpers. The length, amplification, filter and wave-speed setters also copy the
 * new value into the selected entry of App.MGDWaveParaMsg.LCWaveMessage. The helpers read shared
 * App state as well as this object, so the same fields can yield different text.
 */
using System;
using System.IO.Ports;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows;


namespace OBROVIA
{
    /// <summary>
    /// Bindable parameter object with no constructor. STRState therefore stays empty until the
    /// first setter that calls GetStrStatvValue runs. The defaults that show up in that first
    /// summary are m_I32GroutingMaterial = 1 and m_MeasuredFullness = 100.
    /// </summary>
    public class ProjectMessagePara : INotifyPropertyChanged
    {
        /// <summary>
        /// 工程名称
        /// </summary>
        internal string m_ProjectName = string.Empty;

        /// <summary>
        /// Backing store for the summary text; GetStrStatvValue replaces it whole each time it
        /// runs.
        /// </summary>
        private string m_STRState = string.Empty;
        public string STRState
        {
            get { return m_STRState; }
            // Unlike the other setters this one has no equality check, so every GetStrStatvValue
            // call raises PropertyChanged("STRState") even when the text is unchanged, and it
            // never sets BIsDeal.
            set
            {
                m_STRState = value;
                OnPropertyChanged("STRState");
            }
        }
        

        /// <summary>
        /// Its backing field m_TestUnit is declared further down with the other text fields.
        /// </summary>
        public string TestUnit
        {
            get { return m_TestUnit; }
            set
            {
                // The comparison uses the raw value and the trim runs afterwards. So "ABC\0" set
                // over a stored "ABC" still counts as a change: "ABC" is stored again, BIsDeal is
                // set and the event fires. Trim is called on value, so callers must pass a
                // non-null string.
                if (value != m_TestUnit)
                {
                    m_TestUnit = value.Trim('\0');
                    // BIsDeal on the shared wave message is set only when both conditions hold; in
                    // any other window, or with no file open, the change is only stored and
                    // announced.
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("TestUnit");                  
                }
            }
        }

     

        /// <summary>
        /// Plain storage: this property and the two after it raise no PropertyChanged and set no
        /// flag, so bound controls do not refresh when they are changed from code.
        /// </summary>
        private int m_I32DelayPoint = 0;

        public int I32DelayPoint
        {
            get { return m_I32DelayPoint; }
            set 
            {
                m_I32DelayPoint = value;
            }
        }

        private int m_BSensorType = 0;

        public int Int32SensorType
        {
            get { return m_BSensorType; }
            set
            {
                m_BSensorType = value;
            }
        }

        private Int32 m_BIntegralOrNot = 0;

        public int Int32IntegralOrNot 
        {
            get { return m_BIntegralOrNot; }
            set
            {
                m_BIntegralOrNot = value;               
            } 
        }



        /// <summary>
        /// Index 0 to 3 choosing the report standard. It also decides the wording of the fullness
        /// label in GetMiShistr, GetOtherMessagestr and GetFullnessJudgestr, and the rod-type
        /// spelling for type 0 in GetMaoGanTypestr.
        /// </summary>
        internal Int32 m_I32StandradSelect = 0;
        public Int32 I32StandradSelect
        {
            get { return m_I32StandradSelect; }
            set
            {
                if (value != m_I32StandradSelect)
                {
                    m_I32StandradSelect = value;
                    // Each index from 0 to 3 maps to one ReportStandrad value on
                    // App.MGDPrintSetInfo; any other index is stored but leaves EReportStandrad as
                    // it was.
                    if (m_I32StandradSelect == 0)
                    {
                        App.MGDPrintSetInfo.EReportStandrad = ReportStandrad.JGJ_T182_2009;
                    }
                    else if(m_I32StandradSelect == 1)
                    {
                        App.MGDPrintSetInfo.EReportStandrad = ReportStandrad.DL_T5424_2009;
                    }
                    else if (m_I32StandradSelect == 2)
                    {
                        App.MGDPrintSetInfo.EReportStandrad = ReportStandrad.JGJ_476_2019;
                    }
                    else if (m_I32StandradSelect == 3)
                    {
                        App.MGDPrintSetInfo.EReportStandrad = ReportStandrad.DL_T5820_2021;
                    }
                    // The cast yields null when the application's main window is not a MainWindow.
                    // In that case the labels are not updated and the JSON config is not written,
                    // but the new index is still kept, the summary rebuilt and the change
                    // announced.
                    MainWindow mMainWindow = Application.Current.MainWindow as MainWindow;
                    if (mMainWindow != null)
                    {
                        // Labels are refreshed from App.MGDWaveParaMsg first, then the config is
                        // written; the two steps only ever run together.
                        mMainWindow.myMainView.messageControl.UpdataTbNameByStandrad(App.MGDWaveParaMsg);
                        App.MGDJSONIni.WriteMGDJsonConfigIni();
                    }
                    // The summary is rebuilt because the rod-type spelling and the fullness labels
                    // depend on the standard; this setter does not set BIsDeal.
                    GetStrStatvValue();
                    OnPropertyChanged("I32StandradSelect");
                }
           }
        }

        /// <summary>
        /// Index 0 to 5 read by GetMaoGanTypestr. Values outside that range are accepted and give
        /// an empty type name in the summary.
        /// </summary>
        internal int m_I32MaoGanType = 0;
        public int I32MaoGanType
        {
            get { return m_I32MaoGanType; }
            set
            {
                if (value != m_I32MaoGanType)
                {
                    m_I32MaoGanType = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    // The rebuild runs before this property's own event. Listeners therefore get
                    // PropertyChanged("STRState") first and PropertyChanged("I32MaoGanType")
                    // second.
                    GetStrStatvValue();
                    OnPropertyChanged("I32MaoGanType");
                }
            }
        }


        /// <summary>
        /// Read as a verdict: 0 is reported as a pass by GetOtherMessagestr and
        /// GetLengthJudgementStr, and every other value as a fail.
        /// </summary>
        internal Int32 m_I32LengthJudgment = 0;
        public Int32 I32LengthJudgment
        {
            get { return m_I32LengthJudgment; }
            set
            {
                if (value != m_I32LengthJudgment)
                {
                    m_I32LengthJudgment = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("I32LengthJudgment");
                }
            }
        }
        /// <summary>
        /// Index 0 to 3, shown as grade A to D by GetFullnessJudgestr; other values print no
        /// letter.
        /// </summary>
        internal Int32 m_I32FullnessJudge = 0;

        public Int32 I32FullnessJudge
        {
            get { return m_I32FullnessJudge; }
            set 
            {
                if (value != m_I32FullnessJudge)
                {
                    m_I32FullnessJudge = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                    && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("I32FullnessJudge");
                } 
            }
        }



        /// <summary>
        /// Defaults to 1, so a new object's summary reads "注浆材料:砂浆，" before anything is set.
        /// Indexes 0 to 3 are the ones GetGroutingMaterialstr names.
        /// </summary>
        internal int m_I32GroutingMaterial = 1;
        public int I32GroutingMaterial
        {
            get { return m_I32GroutingMaterial; }
            set
            {
                if (value != m_I32GroutingMaterial)
                {
                    m_I32GroutingMaterial = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("I32GroutingMaterial");
                }
            }
        }
        /// <summary>
        /// No summary helper reads m_I32MortarMarking; the rebuild here only refreshes STRState
        /// from the other fields and the current App state.
        /// </summary>
        internal int m_I32MortarMarking = 0;
        public int I32MortarMarking
        {
            get { return m_I32MortarMarking; }
            set
            {
                if (value != m_I32MortarMarking)
                {
                    m_I32MortarMarking = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("I32MortarMarking");
                }
            }
        }
        /// <summary>
        /// Index 0 to 4, shown as Ⅰ to Ⅴ by GetSurRockGradestr.
        /// </summary>
        internal int m_I32SurRockGrade = 0;
        public int I32SurRockGrade
        {
            get { return m_I32SurRockGrade; }
            set
            {
                if (value != m_I32SurRockGrade)
                {
                    m_I32SurRockGrade = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("I32SurRockGrade");
                }
            }
        }
        /// <summary>
        /// Index 0 to 3, shown as Ⅰ to Ⅳ by GetMaoGuGradestr.
        /// </summary>
        internal int m_I32MaoGuGrade = 0;
        public int I32MaoGuGrade
        {
            get { return m_I32MaoGuGrade; }
            set
            {
                if (value != m_I32MaoGuGrade)
                {
                    m_I32MaoGuGrade = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("I32MaoGuGrade");
                }
            }
        }
        /// <summary>
        /// Stored as given, without the '\0' trim, so a null value is accepted. It is appended at
        /// the end of the summary only while the selected wave matches STDefectDefine.Int32Chn (see
        /// GetCompleteState).
        /// </summary>
        internal string m_STRCompleteState = string.Empty;
        public string STRCompleteState
        {
            get { return m_STRCompleteState; }
            set
            {
                if (value != m_STRCompleteState)
                {
                    m_STRCompleteState = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("STRCompleteState");
                }
            }
        }
       
        /// <summary>
        /// Like I32MortarMarking, the memo is not part of any summary helper's output, so the
        /// rebuild here depends only on the other fields and App state.
        /// </summary>
        internal string m_STRMemo = string.Empty;
        public string STRMemo
        {
            get { return m_STRMemo; }
            set
            {
                if (value != m_STRMemo)
                {
                    m_STRMemo = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("STRMemo");
                }
            }
        }


        /// <summary>
        /// Public field: code that writes it directly skips the flag, the copy into the wave list,
        /// the summary rebuild and the notification.
        /// </summary>
        public float m_FMeasureLength = 0.0f;

        public float FMeasureLength
        {
            get { return m_FMeasureLength; }
            set
            {
                // Floats are compared exactly, so any difference, however small, counts as a
                // change.
                if (value != m_FMeasureLength)
                {
                    m_FMeasureLength = value;
                    // Unlike the integer setters, the summary is rebuilt before the window check,
                    // so it is refreshed in every window.
                    GetStrStatvValue();
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest)
                    {
                        // While BIsSwitchChn is set on the wave message, the change is not
                        // flagged, but it is still copied into the wave entry below.
                        if(App.AppFile.IsOpen && !App.MGDWaveParaMsg.BIsSwitchChn)
                        {
                            App.MGDWaveParaMsg.BIsDeal = true;
                        }
                        // The value is mirrored into the selected wave entry. The Count check only
                        // guards against an empty list, so Int32CurrentSelectWave must already be
                        // a valid index into LCWaveMessage.
                        if(App.MGDWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.MGDWaveParaMsg.LCWaveMessage[App.MGDWaveParaMsg.Int32CurrentSelectWave].m_FMeasureLength = m_FMeasureLength;
                        }
                    }
                    OnPropertyChanged("FMeasureLength");
                }
            }
        }

        /// <summary>
        /// Public field; writing it directly bypasses the setter's flag, mirroring and event.
        /// </summary>
        public int m_ExponentialAmplification = 0;
        /// <summary>
        /// 指数放大增大值
        /// </summary>
        public int ExponentialAmplification
        {
            get { return m_ExponentialAmplification; }
            set
            {
                // This value is not part of the summary, so there is no GetStrStatvValue call.
                // Otherwise it follows the same flag-and-mirror steps as FMeasureLength.
                if (value != m_ExponentialAmplification)
                {
                    m_ExponentialAmplification = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest)
                    {
                        if (App.AppFile.IsOpen && !App.MGDWaveParaMsg.BIsSwitchChn)
                        {
                            App.MGDWaveParaMsg.BIsDeal = true;
                        }
                        if (App.MGDWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.MGDWaveParaMsg.LCWaveMessage[App.MGDWaveParaMsg.Int32CurrentSelectWave].m_ExponentialAmplification = m_ExponentialAmplification;
                        }
                    }

                    OnPropertyChanged("ExponentialAmplification");
                }
            }
        }

        /// <summary>
        /// Not read by any summary helper, so its setter only flags and announces the change.
        /// </summary>
        internal Int32 m_DesignFullness = 0;
        public Int32 DesignFullness
        {
            get { return m_DesignFullness; }
            set
            {
                if (value != m_DesignFullness)
                {
                    m_DesignFullness = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("DesignFullness");
                }
            }
        }

        /// <summary>
        /// Defaults to 100, so the summary shows 100% until a value is set. GetOtherMessagestr and
        /// GetMiShistr print it with ToString followed by a percent sign.
        /// </summary>
        internal Int32 m_MeasuredFullness = 100;
        public Int32 MeasuredFullness
        {
            get { return m_MeasuredFullness; }
            set
            {
                if (value != m_MeasuredFullness)
                {
                    m_MeasuredFullness = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    GetStrStatvValue();
                    OnPropertyChanged("MeasuredFullness");
                }
            }
        }

        /// <summary>
        /// The text properties from here to MachineID share one pattern. A changed value has '\0'
        /// trimmed from both ends, is flagged and announced, and the summary is not rebuilt because
        /// it does not include these fields.
        /// </summary>
        public string ProjectName
        {
            get { return m_ProjectName; }
            set
            {
                if (value != m_ProjectName)
                {
                    // Same order as in TestUnit: compare first, trim second, so a value carrying
                    // '\0' always counts as a change and must not be null.
                    m_ProjectName = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("ProjectName");
                }
            }
        }

        internal string m_UnitID = string.Empty;
        public string UnitID
        {
            get { return m_UnitID; }
            set
            {
                if (value != m_UnitID)
                {
                    m_UnitID = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("UnitID");
                }
            }
        }
        internal string m_MaoGanLocation = string.Empty;
        public string MaoGanLocation
        {
            get { return m_MaoGanLocation; }
            set
            {
                if (value != m_MaoGanLocation)
                {
                    m_MaoGanLocation = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("MaoGanLocation");
                }
            }
        }

      

        internal string m_MaoGanID = string.Empty;
        public string MaoGanID
        {
            get { return m_MaoGanID; }
            set
            {
                if (value != m_MaoGanID)
                {
                    m_MaoGanID = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("MaoGanID");
                }
            }
        }

        /// <summary>
        /// The three date strings are stored exactly as given, without the '\0' trim the other text
        /// fields use, so null is accepted here.
        /// </summary>
        internal string m_GroutingDate = string.Empty;
        public string GroutingDate
        {
            get { return m_GroutingDate; }
            set
            {
                if (value != m_GroutingDate)
                {
                    m_GroutingDate = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("GroutingDate");
                }
            }
        }

        internal string m_TestDate = string.Empty;
        public string TestDate
        {
            get { return m_TestDate; }
            set
            {
                if (value != m_TestDate)
                {
                    m_TestDate = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("TestDate");
                }
            }
        }

        internal string m_ReportDate = string.Empty;
        public string ReportDate
        {
            get { return m_ReportDate; }
            set
            {
                if (value != m_ReportDate)
                {
                    m_ReportDate = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("ReportDate");
                }
            }
        }

        internal string m_EngineName = string.Empty;
        public string EngineName
        {
            get { return m_EngineName; }
            set
            {
                if (value != m_EngineName)
                {
                    m_EngineName = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("EngineName");
                }
            }
        }


        internal string m_ContractSection = string.Empty;
        public string ContractSection
        {
            get { return m_ContractSection; }
            set
            {
                if (value != m_ContractSection)
                {
                    m_ContractSection = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                    && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("ContractSection");
                }
            }
        }

        internal string m_InspectionSite = string.Empty;
        public string InspectionSite
        {
            get { return m_InspectionSite; }
            set
            {
                if (value != m_InspectionSite)
                {
                    m_InspectionSite = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                    && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("InspectionSite");
                }
            }
        }

        internal string m_ConstructionUnit = string.Empty;
        public string ConstructionUnit
        {
            get { return m_ConstructionUnit; }
            set
            {
                if (value != m_ConstructionUnit)
                {
                    m_ConstructionUnit = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                   && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("ConstructionUnit");
                }
            }
        }
        internal string m_SupervisionUnit = string.Empty;
        public string SupervisionUnit
        {
            get { return m_SupervisionUnit; }
            set
            {
                if (value != m_SupervisionUnit)
                {
                    m_SupervisionUnit = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("SupervisionUnit");
                }
            }
        }
        /// <summary>
        /// Backing field for TestUnit, which is declared near the top of the class.
        /// </summary>
        internal string m_TestUnit = string.Empty;
     
        internal string m_TestPeople = string.Empty;
        public string TestPeople
        {
            get { return m_TestPeople; }
            set
            {
                if (value != m_TestPeople)
                {
                    m_TestPeople = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("TestPeople");
                }
            }
        }

        internal string m_MachineID = string.Empty;
        public string MachineID
        {
            get { return m_MachineID; }
            set
            {
                if (value != m_MachineID)
                {
                    m_MachineID = value.Trim('\0');
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("MachineID");
                }
            }
        }

        /// <summary>
        /// 仪器型号
        /// </summary>
        internal int m_InstrumentModel = 0;
        /// <summary>
        /// Stored as an int index and not part of the summary, so no rebuild follows the change.
        /// </summary>
        public int InstrumentModel
        {
            get { return m_InstrumentModel; }
            set
            {
                if (value != m_InstrumentModel)
                {
                    m_InstrumentModel = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("InstrumentModel");
                }
            }
        }

        /// <summary>
        /// Public field; direct writes skip the setter's side effects.
        /// </summary>
        public float m_FPresetLength = 0.0f;
        public float FPresetLength
        {
            get { return m_FPresetLength; }
            set
            {
                if (value != m_FPresetLength)
                {
                    m_FPresetLength = value;
                    // Rebuilt because GetOtherMessagestr prints the design length taken from
                    // m_FPresetLength.
                    GetStrStatvValue();
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest)
                    {
                        if (App.AppFile.IsOpen && !App.MGDWaveParaMsg.BIsSwitchChn)
                        {
                            App.MGDWaveParaMsg.BIsDeal = true;
                        }
                        if (App.MGDWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.MGDWaveParaMsg.LCWaveMessage[App.MGDWaveParaMsg.Int32CurrentSelectWave].m_FPresetLength = m_FPresetLength;
                        }
                    }
                    OnPropertyChanged("FPresetLength");
                }
            }
        }

        /// <summary>
        /// Public field feeding the exposed-length text and the difference computed in
        /// GetMaoGuLengthstr.
        /// </summary>
        public float m_FExposedLength = 0.0f;
        public float FExposedLength
        {
            get { return m_FExposedLength; }
            set
            {
                if (value != m_FExposedLength)
                {
                    m_FExposedLength = value;
                    // Same order as FMeasureLength: the summary is rebuilt before the window
                    // check, then the flag is set and the value mirrored.
                    GetStrStatvValue();
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest)
                    {
                        if (App.AppFile.IsOpen && !App.MGDWaveParaMsg.BIsSwitchChn)
                        {
                            App.MGDWaveParaMsg.BIsDeal = true;
                        }
                        if (App.MGDWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.MGDWaveParaMsg.LCWaveMessage[App.MGDWaveParaMsg.Int32CurrentSelectWave].m_FExposedLength = m_FExposedLength;
                        }
                    }
                    OnPropertyChanged("FExposedLength");
                }
            }
        }

        /// <summary>
        /// No initializer, so it starts at 0 like the other int fields; not part of the summary.
        /// </summary>
        internal int m_I32MaoGanDiameter;
        public int I32MaoGanDiameter
        {
            get { return m_I32MaoGanDiameter; }
            set
            {
                if (value != m_I32MaoGanDiameter)
                {
                    m_I32MaoGanDiameter = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest
                        && App.AppFile.IsOpen)
                    {
                        App.MGDWaveParaMsg.BIsDeal = true;
                    }
                    OnPropertyChanged("I32MaoGanDiameter");
                }
            }
        }

        /// <summary>
        /// The two filter values and the two wave speeds below are not in the summary. They only
        /// flag the change and mirror it into the selected LCWaveMessage entry, under the same
        /// BIsSwitchChn and Count rules as FMeasureLength.
        /// </summary>
        public int m_I32HighPassFilter = 0;
        public int I32HighPassFilter
        {
            get { return m_I32HighPassFilter; }
            set
            {
                if (value != m_I32HighPassFilter)
                {
                    m_I32HighPassFilter = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest)
                    {
                        if (App.AppFile.IsOpen && !App.MGDWaveParaMsg.BIsSwitchChn)
                        {
                            App.MGDWaveParaMsg.BIsDeal = true;
                        }
                        if (App.MGDWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.MGDWaveParaMsg.LCWaveMessage[App.MGDWaveParaMsg.Int32CurrentSelectWave].m_I32HighPassFilter = m_I32HighPassFilter;
                        }
                    }
                    OnPropertyChanged("I32HighPassFilter");
                }
            }
        }

        public int m_I32LowPassFilter = 0;
        public int I32LowPassFilter
        {
            get { return m_I32LowPassFilter; }
            set
            {
                if (value != m_I32LowPassFilter)
                {
                    m_I32LowPassFilter = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest)
                    {
                        if (App.AppFile.IsOpen && !App.MGDWaveParaMsg.BIsSwitchChn)
                        {
                            App.MGDWaveParaMsg.BIsDeal = true;
                        }
                        if (App.MGDWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.MGDWaveParaMsg.LCWaveMessage[App.MGDWaveParaMsg.Int32CurrentSelectWave].m_I32LowPassFilter = m_I32LowPassFilter;
                        }
                    }
                    OnPropertyChanged("I32LowPassFilter");
                }
            }
        }

        /// <summary>
        /// Public field with no initializer, so it starts at 0; direct writes bypass the mirroring.
        /// </summary>
        public int m_I32GanTiWaveSpeed;
        public int I32GanTiWaveSpeed
        {
            get { return m_I32GanTiWaveSpeed; }
            set
            {
                if (value != m_I32GanTiWaveSpeed)
                {
                    m_I32GanTiWaveSpeed = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest)
                    {
                        if (App.AppFile.IsOpen && !App.MGDWaveParaMsg.BIsSwitchChn)
                        {
                            App.MGDWaveParaMsg.BIsDeal = true;
                        }
                        if (App.MGDWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.MGDWaveParaMsg.LCWaveMessage[App.MGDWaveParaMsg.Int32CurrentSelectWave].m_I32GanTiWaveSpeed = m_I32GanTiWaveSpeed;
                        }
                    }
                    OnPropertyChanged("I32GanTiWaveSpeed");
                }
            }
        }

        /// <summary>
        /// Same pattern as I32GanTiWaveSpeed, mirrored into m_I32GanXiWaveSpeed of the selected
        /// wave entry.
        /// </summary>
        public int m_I32GanXiWaveSpeed;
        public int I32GanXiWaveSpeed
        {
            get { return m_I32GanXiWaveSpeed; }
            set
            {
                if (value != m_I32GanXiWaveSpeed)
                {
                    m_I32GanXiWaveSpeed = value;
                    if (App.MGDCurrentEWindowDefine == EWindowSelection.eUDynamicTest)
                    {
                        if (App.AppFile.IsOpen && !App.MGDWaveParaMsg.BIsSwitchChn)
                        {
                            App.MGDWaveParaMsg.BIsDeal = true;
                        }
                        if (App.MGDWaveParaMsg.LCWaveMessage.Count > 0)
                        {
                            App.MGDWaveParaMsg.LCWaveMessage[App.MGDWaveParaMsg.Int32CurrentSelectWave].m_I32GanXiWaveSpeed = m_I32GanXiWaveSpeed;
                        }
                    }
                    OnPropertyChanged("I32GanXiWaveSpeed");
                }
            }
        }

        /// <summary>
        /// Private field with a notify-only setter: no BIsDeal flag, no mirroring and no summary
        /// rebuild.
        /// </summary>
        private float m_FSampleInterval = 0.0f;
        public float FSampleInterval
        {
            get { return m_FSampleInterval; }
            set
            {
                if (value != m_FSampleInterval)
                {
                    m_FSampleInterval = value;
                    OnPropertyChanged("FSampleInterval");
                }
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event synchronously on the caller's thread; with no subscriber it does
        /// nothing.
        /// </summary>
        internal void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                this.PropertyChanged(this,
                    new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Builds the summary in a fixed order: rod type, grouting material, rock grade, then
        /// lengths with fullness and length verdict, fullness grade, anchorage grade and the
        /// completion text. Each part ends with its own Chinese punctuation, so the parts are
        /// joined with no separator. The helpers are called without a type argument, so they read
        /// this object's fields rather than App.MGDPrintMessageChange.
        /// </summary>
        private void GetStrStatvValue()
        {
            // Assigned through the property rather than the field so that bound views receive
            // PropertyChanged("STRState").
            STRState = GetMaoGanTypestr() +
                GetGroutingMaterialstr() +
                 GetSurRockGradestr() +
                GetOtherMessagestr() +
                GetFullnessJudgestr() +
                GetMaoGuGradestr() +
                 GetCompleteState();
        }

        /// <summary>
        /// With type 1 and App.MGDPrintMessageChange.BIsMaoGanTypeChange set, the index comes from
        /// App.MGDPrintMessageChange.I32MaoGanType; any other argument uses m_I32MaoGanType.
        /// Example: index 5 gives "锚杆类型：锚索，".
        /// </summary>
        public string GetMaoGanTypestr(int type = 0)
        {
            string STRState = string.Empty;
            int sltx = m_I32MaoGanType;
            if (type == 1)
            {
                if (App.MGDPrintMessageChange.BIsMaoGanTypeChange)
                {
                    sltx = App.MGDPrintMessageChange.I32MaoGanType;
                }
            }
            switch (sltx)
            {
                case 0:
                    // Only case 0 depends on the standard: standards 0 and 2 use the spelling 粘结,
                    // all others use 黏结.
                    if (m_I32StandradSelect == 0 || m_I32StandradSelect == 2)
                    {
                        STRState = "全长粘结型";
                    }
                    else
                    {
                        STRState = "全长黏结型";
                    }
                    break;
                case 1:
                    STRState = "自钻型";
                    break;
                case 2:
                    STRState = "端头锚杆型";
                    break;
                case 3:
                    STRState = "摩擦型";
                    break;
                case 4:
                    STRState = "空心注浆型";
                    break;
                case 5:
                    STRState = "锚索";
                    break;
                // An unknown index leaves the name empty, so the result is "锚杆类型：，".
                default:
                    break;
            }
            STRState = "锚杆类型：" + STRState + "，";
            return STRState;
        }

        /// <summary>
        /// Overridable from App.MGDPrintMessageChange in the same way as the rod type, via
        /// BIsGroutingMaterialChange. Example: the default index 1 yields "注浆材料:砂浆，". The label
        /// here uses an ASCII colon, unlike the full-width colon in the rod-type text.
        /// </summary>
        public string GetGroutingMaterialstr(int type = 0)
        {
            string STRState = "注浆材料:";
            int sltx = m_I32GroutingMaterial;
            if (type == 1)
            {
                if (App.MGDPrintMessageChange.BIsGroutingMaterialChange)
                {
                    sltx = App.MGDPrintMessageChange.I32GroutingMaterial;
                }
            }
            switch (sltx)
            {
                case 0:
                    STRState += "树脂";
                    break;
                case 1:
                    STRState += "砂浆";
                    break;
                case 2:
                    STRState += "水泥浆";
                    break;
                case 3:
                    STRState += "化学浆";
                    break;
                default:
                    break;
            }
            STRState += "，";
            return STRState;
        }


        /// <summary>
        /// Overridable through App.MGDPrintMessageChange.BIsSurRockGradeChnage when type is 1.
        /// Example: index 2 gives "围岩等级:Ⅲ级；", while an unknown index gives "围岩等级:级；".
        /// </summary>
        public string GetSurRockGradestr(int type = 0)
        {
            string STRState = "围岩等级:";
            int sltx = m_I32SurRockGrade;
            if (type == 1)
            {
                if (App.MGDPrintMessageChange.BIsSurRockGradeChnage)
                {
                    sltx = App.MGDPrintMessageChange.I32SurRockGrade;
                }
            }
            switch (sltx)
            {
                case 0:
                    STRState += "Ⅰ";
                    break;
                case 1:
                    STRState += "Ⅱ";
                    break;
                case 2:
                    STRState += "Ⅲ";
                    break;
                case 3:
                    STRState += "Ⅳ";
                    break;
                case 4:
                    STRState += "Ⅴ";
                    break;
                default:
                    break;
            }
            STRState += "级；";

            return STRState;
        }


        /// <summary>
        /// Formats m_FPresetLength with ShareElement.ToString, passing
        /// App.MGDSystemSetData.PileLengthDecimal. GetOtherMessagestr builds the same text inline
        /// rather than calling this method.
        /// </summary>
        public string GetDesignLengthstr()
        {
            string STRState = string.Empty;
            STRState += "设计杆长：" + ShareElement.ToString(m_FPresetLength
                , App.MGDSystemSetData.PileLengthDecimal) + "m，";
            return STRState;
        }

        /// <summary>
        /// Same format as GetDesignLengthstr, applied to m_FMeasureLength.
        /// </summary>
        public string GetMeasureLengthstr()
        {
            string STRState = string.Empty;
            STRState += "实测杆长：" + ShareElement.ToString(m_FMeasureLength
                , App.MGDSystemSetData.PileLengthDecimal) + "m，";
            return STRState;
        }

        /// <summary>
        /// Same format, applied to m_FExposedLength.
        /// </summary>
        public string GetWailuLengthstr()
        {
            string STRState = string.Empty;
            STRState += "外露长度：" + ShareElement.ToString(m_FExposedLength
               , App.MGDSystemSetData.PileLengthDecimal) + "m，";
            return STRState;
        }
        /// <summary>
        /// Anchorage length is measured length minus exposed length. Example: 3.0 and 0.5 give 2.5
        /// before formatting; an exposed length larger than the measured one prints a negative
        /// value. This text is not part of the GetStrStatvValue summary.
        /// </summary>
        public string GetMaoGuLengthstr()
        {
            string STRState = string.Empty;
            STRState += "锚固长度：" + ShareElement.ToString((m_FMeasureLength - m_FExposedLength)
                , App.MGDSystemSetData.PileLengthDecimal) + "m，";
            return STRState;
        }

        /// <summary>
        /// The label depends on the standard. Example: standard 1 with fullness 85 gives
        /// "饱满度：85%；". A standard outside 0 to 3 returns an empty string.
        /// </summary>
        public string GetMiShistr()
        {
            string STRState = string.Empty;
            if (I32StandradSelect == 0 || I32StandradSelect == 2)
            {
                STRState += "密实度：" + m_MeasuredFullness.ToString() + "%；";
            }
            else if (I32StandradSelect == 1 || I32StandradSelect == 3)
            {
                STRState += "饱满度：" + m_MeasuredFullness.ToString() + "%；";
            }
            return STRState;
        }

        /// <summary>
        /// Only 0 counts as a pass; negative and larger values both produce the fail text.
        /// </summary>
        public string GetLengthJudgementStr()
        {
            string STRState = string.Empty;
            if (m_I32LengthJudgment == 0)
            {
                STRState += "长度：合格；";
            }
            else
            {
                STRState += "长度：不合格；";
            }
            return STRState;
        }

        /// <summary>
        /// Returns the completion text only while the currently selected wave equals
        /// STDefectDefine.Int32Chn; in every other case it returns an empty string.
        /// </summary>
        public string GetCompleteState()
        {
            string STRState = string.Empty;
            if (App.MGDWaveParaMsg.Int32CurrentSelectWave == App.MGDWaveParaMsg.STDefectDefine.Int32Chn)
            {
                STRState = m_STRCompleteState;
            }
            return STRState;
        }

        /// <summary>
        /// Produces the same text as GetDesignLengthstr, GetMeasureLengthstr, GetWailuLengthstr,
        /// GetMiShistr and GetLengthJudgementStr concatenated in that order. It does not include
        /// the anchorage length.
        /// </summary>
        public string GetOtherMessagestr()
        {
            string STRState = string.Empty;
            STRState += "设计杆长：" + ShareElement.ToString(m_FPresetLength
                , App.MGDSystemSetData.PileLengthDecimal) + "m，";
            STRState += "实测杆长：" + ShareElement.ToString(m_FMeasureLength
                , App.MGDSystemSetData.PileLengthDecimal) + "m，";
            STRState += "外露长度：" + ShareElement.ToString(m_FExposedLength
                , App.MGDSystemSetData.PileLengthDecimal) + "m，";
            // A standard outside 0 to 3 drops the fullness part entirely, and the text goes
            // straight from the exposed length to the length verdict.
            if (I32StandradSelect == 0 || I32StandradSelect == 2)
            {
                STRState += "密实度：" + m_MeasuredFullness.ToString() + "%；";
            }
            else if (I32StandradSelect == 1 || I32StandradSelect == 3)
            {
                STRState += "饱满度：" + m_MeasuredFullness.ToString() + "%；";
            }
            if (m_I32LengthJudgment == 0)
            {
                STRState += "长度：合格；";
            }
            else
            {
                STRState += "长度：不合格；";

            }
            return STRState;
        }
        /// <summary>
        /// Label by standard, then grade letter, then "等级；". Example: standard 0 with judge 1 gives
        /// "密实度：B等级；". With a standard outside 0 to 3 the label is missing, giving "B等级；".
        /// </summary>
        public string GetFullnessJudgestr()
        {
            string STRState = string.Empty;
            if (I32StandradSelect == 0 || I32StandradSelect == 2)
            {
                STRState += "密实度：";
            }
            else if (I32StandradSelect == 1 || I32StandradSelect == 3)
            {
                STRState += "饱满度：";
            }
            switch (m_I32FullnessJudge)
            {
                case 0:
                    STRState += "A";
                    break;
                case 1:
                    STRState += "B";
                    break;
                case 2:
                    STRState += "C";
                    break;
                case 3:
                    STRState += "D";
                    break;
                default:
                    break;
            }
            STRState += "等级；";
            return STRState;
        }

        /// <summary>
        /// Takes no override argument and always reads m_I32MaoGuGrade. Example: index 3 gives
        /// "锚固质量等级：Ⅳ级。", and an unknown index gives "锚固质量等级：级。".
        /// </summary>
        public string GetMaoGuGradestr()
        {
            string STRState = string.Empty;
            STRState += "锚固质量等级：";
            switch (m_I32MaoGuGrade)
            {
                case 0:
                    STRState += "Ⅰ";
                    break;
                case 1:
                    STRState += "Ⅱ";
                    break;
                case 2:
                    STRState += "Ⅲ";
                    break;
                case 3:
                    STRState += "Ⅳ";
                    break;
                default:
                    break;
            }
            STRState += "级。";
            return STRState;
        }
    }
}
