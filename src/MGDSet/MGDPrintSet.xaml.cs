/*
 * Runs a WPF settings window for printed and exported reports. It binds dozens of controls to the
 * shared App.MGDPrintSetInfo and App.MGDPrintMessageChange objects, and lets the user switch
 * between five sections through the G1–G5 click handlers. Every binding is TwoWay, so controls
 * show the stored values as soon as the constructor finishes. All but the override checkboxes of
 * the message-change section use an Explicit trigger, so edits reach the shared objects only when
 * OkBtnClick calls UpdateValue; Cancel just closes. Window_Loaded then fills the font lists, shows
 * the panels for the current standard and applies enable states, which the mouse and selection
 * handlers keep consistent afterwards.
 */
using System;

using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;

using Newtonsoft.Json.Linq;

namespace OBROVIA.MGDSet
{
    public partial class MGDPrintSet : Window
    {
        /// <summary>
        /// One converter instance serves both rule-length combo boxes, BCDW_CB (ESRuleLength) and
        /// BCDW_PB (PRuleLength). Because those bindings are TwoWay, it converts the stored value
        /// to a SelectedIndex when the window opens and converts back when UpdateValue pushes the
        /// index.
        /// </summary>
        RuleLengthTointConverter ruleLengthTointConverter = new RuleLengthTointConverter();
        /// <summary>
        /// Shared by the header and footer title-location combo boxes (BiaoTiLocation and
        /// BiaoTiLocation_1), which both map PageHeaderTitleLocation / PageFooterTitleLocation to a
        /// SelectedIndex.
        /// </summary>
        TitleLocationConverter titleLocationConvertr = new TitleLocationConverter();
        /// <summary>
        /// Used by the three DatePicker bindings (GroutingDate, TestDate, ReportDate) to convert
        /// between the stored value and DatePicker.SelectedDate, which is a nullable DateTime.
        /// </summary>
        TestDataConverter testDataConverter = new TestDataConverter();
        /// <summary>
        /// Used only by the JTID combo's binding to I32MortarMarking; every other combo in the
        /// override section binds its index without a converter.
        /// </summary>
        I32MortarMarkingToComboxIndex mortarMarkingToComboxIndex = new I32MortarMarkingToComboxIndex();
        #region 构造函数
        /// <summary>
        /// InitializeComponent must run first because it creates the named controls that
        /// InitializeBinding attaches bindings to; in the other order every this.Control reference
        /// would be null. Once InitializeBinding returns, each control already displays the value
        /// held in the shared settings objects, before the window is shown.
        /// </summary>
        public MGDPrintSet()
        {
            InitializeComponent();
            InitializeBinding();
        }
        #endregion
        #region 初始化
        /// <summary>
        /// Attaches the single-report (BS* and ESRuleLength) and project-report (BP*, PRuleLength,
        /// Int32P*) options to App.MGDPrintSetInfo, then chains to the unit-style, page-setup and
        /// message-change binders. A new Binding object is built for every control because WPF
        /// refuses changes to a Binding once SetBinding has used it, so the local variable is only
        /// reassigned, never edited. All bindings here use the Explicit trigger, so a control added
        /// here must also be added to UpdateValue or its edits are never written.
        /// </summary>
        private void InitializeBinding()
        {
            // The converter turns the stored rule length into a combo index on load and the index
            // back into the stored form when UpdateValue calls UpdateSource on BCDW_CB.
            Binding bindding = new Binding("ESRuleLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = ruleLengthTointConverter
            };
            this.BCDW_CB.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            // Checkboxes from here to IsPrintmaoguLenght form the single-report option group. Path
            // strings are resolved by name at run time against App.MGDPrintSetInfo; a path that
            // matches no public property fails without an exception and leaves the checkbox at its
            // XAML state, so each string must match its property exactly.
            bindding = new Binding("BSIsShowDefect")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsShowDefect.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowSpectrum")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsShowPinPu.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowPhase")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsShowXiangWei.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsPrintDesignParam")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // IsPrintSetParam and IsPrintTestParam together decide whether the seven parameter
            // detail checkboxes bound next (IsPrintMaoGanType through IsPrintOther) are enabled;
            // see IsSinglePrintParamEnable and the two preview handlers.
            this.IsPrintSetParam.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsPrintTestParam")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintTestParam.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowMaoGanType")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintMaoGanType.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowDiameter")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintDia.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowTotalLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintTotalLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowExposeLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.isPrintExposeLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowInsertRockLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintInsetRockLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsSHowMiShiDu")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintMishidu.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowOther")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintOther.SetBinding(CheckBox.IsCheckedProperty, bindding);
            // IsPrintResultState governs the enable state of the nine checkboxes bound after it,
            // IsPrintMaoGanType_NoCheck through IsPrintmaoguQualityLevel, through
            // IsSingleResultStateEnable; IsPrintmaoguLenght, bound last in the group, is not part
            // of that set.
            bindding = new Binding("BSIsShowResultState")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintResultState.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowMaoGanTypeMsg")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintMaoGanType_NoCheck.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowGroutMaterial")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintGroutMarerial.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowWallRockRank")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintWeiRockRank.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowDesignGanLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.isPrintSenGanLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowMeasureGanLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintMeasureGanLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowExposeLengthStr")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintExposeLenggth.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowMiShiDuStr")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintMiShiDu.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BSIsShowMaoGuRank")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintmaoguQualityLevel.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("SIsShowMaoGuLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPrintmaoguLenght.SetBinding(CheckBox.IsCheckedProperty, bindding);
            // Project-report options start here: header fields, waveform lines, the page grid and
            // the result-state group, all on the same App.MGDPrintSetInfo object and all pushed by
            // the second block of UpdateValue.
            bindding = new Binding("BPIsShowProjectName")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowProjeceName.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsSHowContractSection")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowContract.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowTestUnit")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPTestUnit.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowMaoGanID")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowMaoGanID.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowMaoGanLoacation")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowMaoGanLocation.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowTestDate")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowTestDate.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowGroutDate")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowGrouDate.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowConstruction")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowConstructionUnit.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("PRuleLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = ruleLengthTointConverter
            };
            this.BCDW_PB.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            // Spectrum, phase and analog-signal checkboxes are kept in step by the three
            // MouseLefButtonUp handlers in the line-printing region; those handlers set IsChecked
            // directly, which changes only the controls until OK pushes them.
            bindding = new Binding("BPIsShowSpectrum")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowSpectrum.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowPhase")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowPhase.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowAnalgSignal")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowAnalogSignal.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowDefect")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowDefect.SetBinding(CheckBox.IsCheckedProperty, bindding);
            // Page column and row counts are stored directly as combo indices, with no converter,
            // so the stored numbers depend on the item order of PageColumNumber and PageRowNumber.
            // Their SelectionChanged handlers reject one index pair.
            bindding = new Binding("Int32PPageColumn")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.PageColumNumber.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("Int32PPageRow")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.PageRowNumber.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            // IsPShowResultState governs the ten checkboxes bound next, IsPShowMaoGanType through
            // IsMaoGuQualitLevel, through IsPResultStateEnable.
            bindding = new Binding("BPIsShowResultState")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowResultState.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowMaoGanType")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowMaoGanType.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowGroutMaterial")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowGrouMaterial.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsWallSockRank")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowWeiRockRank.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowDesignGanLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowSetGanLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowMeasureGanLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowMeasureGanLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowExposeLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowExposeLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowMiShiDu")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowMiShiDu.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowDefectState")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowDefectState.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPLength.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowMaoGanQualityLevel")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsMaoGuQualitLevel.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("PIsShowMaoGuLength")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowmaoguLenght.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowInspectionSite")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowDetectionConstruction.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("BPIsShowUnitIDChange")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.IsPShowElementLabel.SetBinding(CheckBox.IsCheckedProperty, bindding);

            // Each of these three attaches bindings to its own set of controls. All three must run
            // from the constructor so the controls are bound before Window_Loaded reads them and
            // before UpdateValue asks for their binding expressions.
            InitializeUnitStyleBinding();
            InitalizePrintPageSet();
            InitalizePrintMessageChangeBinding();
        }
        /// <summary>
        /// Binds the report-information override section to App.MGDPrintMessageChange, a different
        /// source object from the rest of the window. Each override is a pair: a value control
        /// whose binding is Explicit and is pushed only by UpdateBindingMessageChange, and a
        /// checkbox whose binding uses PropertyChanged. That checkbox writes to the source as soon
        /// as it is ticked or cleared, even if the window is then cancelled.
        /// </summary>
        private void InitalizePrintMessageChangeBinding()
        {
            // Text overrides use the Explicit trigger, so typing changes only the TextBox until
            // UpdateBindingMessageChange runs on OK.
            Binding bindding = new Binding("EngineName")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.ItemChange.SetBinding(TextBox.TextProperty, bindding);
            // PropertyChanged makes this flag take effect on the source immediately, so the flag
            // and its text value can differ until OK pushes the text.
            bindding = new Binding("BIsEnginNameChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsItemChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("ProjectName")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.ProChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsProjectNameChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsProChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("ContractSection")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.ContractChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsContractSectionChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsContractChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("InspectionSite")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.TestSiteChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsInspectionSiteChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsTestSiteChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("ConstructionUnit")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.WorkUnitChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsConstructionUnitChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsWorkUnitChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("TestUnit")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.TestUnitChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsTestUnitChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsTestUnitChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("SupervisionUnit")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.SupervisionUnitChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsSupervisionUnitChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsSupervisionUnitChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("TestPeople")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.TestPeopleChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsTestPeopleChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsTestPeopleChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("UnitID")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.UnitIDChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsUnitIDChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsUnitIDChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("MaoGanLocation")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.MaoGanLocationChange.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("BIsMaoGanLocationChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsMaoGanLocationChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            // The date value goes through testDataConverter into SelectedDate; a DatePicker with
            // no date selected yields null, which reaches the converter's back conversion on OK.
            bindding = new Binding("GroutingDate")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = testDataConverter
            };
            this.GroutingDateChange.SetBinding(DatePicker.SelectedDateProperty, bindding);
            bindding = new Binding("BIsGroutingDataChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsGroutingDateChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("TestDate")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = testDataConverter
            };
            this.TestDateChange.SetBinding(DatePicker.SelectedDateProperty, bindding);
            bindding = new Binding("BIsTestDate")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsTestDateChange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("ReportDate")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = testDataConverter
            };
            this.ReportDateChnange.SetBinding(DatePicker.SelectedDateProperty, bindding);
            bindding = new Binding("BIsReportDateChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsReportDateChnange.SetBinding(CheckBox.IsCheckedProperty, bindding);
            // InstrumentModel, I32MaoGanType, I32GroutingMaterial and I32SurRockGrade bind
            // straight to SelectedIndex with no converter, so the stored values are combo
            // positions and depend on the order of the items in those combo boxes.
            bindding = new Binding("InstrumentModel")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
            };
            this.ldaj.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("BIsInstrumentModelChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.Isldaj.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("I32MaoGanType")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.MaoGanType.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("BIsMaoGanTypeChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsMaoGanType.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("I32GroutingMaterial")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.ZJMaterial.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("BIsGroutingMaterialChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsZJMaterial.SetBinding(CheckBox.IsCheckedProperty, bindding);
            // Mortar marking is the one combo in this section whose stored value is not used as
            // the index directly; mortarMarkingToComboxIndex converts in both directions.
            bindding = new Binding("I32MortarMarking")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = mortarMarkingToComboxIndex
            };
            this.JTID.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("BIsMortarMarkingChange")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsJTID.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("I32SurRockGrade")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.WeiYanRank.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("BIsSurRockGradeChnage")
            {
                Source = App.MGDPrintMessageChange,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.IsWeiYanRank.SetBinding(CheckBox.IsCheckedProperty, bindding);
        }
        /// <summary>
        /// Pushes the Explicit value bindings of the override section into
        /// App.MGDPrintMessageChange. The override checkboxes are not listed because their
        /// PropertyChanged bindings have already written. It is called only at the end of
        /// UpdateValue, so these values change only on OK.
        /// </summary>
        private void UpdateBindingMessageChange()
        {
            this.ItemChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.ProChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.ContractChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.TestSiteChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.WorkUnitChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.TestUnitChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.SupervisionUnitChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.TestPeopleChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.UnitIDChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.MaoGanLocationChange.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // The three DatePickers push SelectedDate through testDataConverter's back conversion.
            this.GroutingDateChange.GetBindingExpression(DatePicker.SelectedDateProperty).UpdateSource();
            this.TestDateChange.GetBindingExpression(DatePicker.SelectedDateProperty).UpdateSource();
            this.ReportDateChnange.GetBindingExpression(DatePicker.SelectedDateProperty).UpdateSource();
            this.ldaj.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.MaoGanType.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.ZJMaterial.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.JTID.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.WeiYanRank.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
        }
        /// <summary>
        /// Binds page margins, page numbering, header and footer controls to App.MGDPrintSetInfo.
        /// All of these bindings are Explicit and are pushed from the second half of UpdateValue.
        /// </summary>
        private void InitalizePrintPageSet()
        {
            Binding bindding = new Binding("PageLeftMargin")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // Margins use the Xceed IntegerUpDown, whose Value is a nullable int, so the margin
            // properties receive whole numbers, or null if the field is cleared.
            this.XCTK_Left.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, bindding);
            bindding = new Binding("PageUpmargin")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.XCTK_UP.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, bindding);
            bindding = new Binding("PageRightMargin")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.XCTK_Right.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, bindding);
            bindding = new Binding("PageDownMargin")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.XCTK_Down.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, bindding);
            // Page-number options: a print flag, style and position combos bound by index, and the
            // start and total page counts in IntegerUpDown controls.
            bindding = new Binding("IsPrintPageNumber")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.DYYM.SetBinding(CheckBox.IsCheckedProperty, bindding);

            bindding = new Binding("PageStyle")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.YMYSCB.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("PageLocation")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.YMWZCB.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("StartPageNumber")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.XCTK_QSYM.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, bindding);
            bindding = new Binding("TotalPageNumber")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.XCTK_ZJYE.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty, bindding);
            // Header block: print flag, title text, font, font size index and title location. The
            // footer block below mirrors it field for field.
            bindding = new Binding("IsPrintPageHeader")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.DYYMEI.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("PageHeaderTitle")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.BiaoTiTB.SetBinding(TextBox.TextProperty, bindding);
            // The header font binds through SelectedValue, but the font items are added only later
            // in Window_Loaded, after this binding exists; the check there fills in a default when
            // no item ended up selected.
            bindding = new Binding("PageHeaderFont")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.CBfontFamily.SetBinding(ComboBox.SelectedValueProperty, bindding);
            // Font size is stored as the combo index, not as a point size, so the sizes it stands
            // for come from the items of PageHeaderFootSize.
            bindding = new Binding("PageHeaderFontSize")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
            };
            this.PageHeaderFootSize.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            // Shares titleLocationConvertr with the footer title location, so any change to that
            // converter affects both combos.
            bindding = new Binding("PageHeaderTitleLocation")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = titleLocationConvertr
            };
            this.BiaoTiLocation.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            ////以下为页脚内容
            bindding = new Binding("IsPrintPageFooter")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            // Footer settings, bound the same way as the header: flag, title, font through
            // SelectedValue, size index and location through the shared converter.
            this.DYYJIAO.SetBinding(CheckBox.IsCheckedProperty, bindding);
            bindding = new Binding("PageFooterTitle")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.BiaoTiTB_1.SetBinding(TextBox.TextProperty, bindding);
            bindding = new Binding("PageFooterFont")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.CBfootFamily2.SetBinding(ComboBox.SelectedValueProperty, bindding);
            bindding = new Binding("PageFooterFontSize")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit
            };
            this.PageFooterSize.SetBinding(ComboBox.SelectedIndexProperty, bindding);
            bindding = new Binding("PageFooterTitleLocation")
            {
                Source = App.MGDPrintSetInfo,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = titleLocationConvertr
            };
            this.BiaoTiLocation_1.SetBinding(ComboBox.SelectedIndexProperty, bindding);
        }
        /// <summary>
        /// Binds only one of the two unit-statistics style groups, chosen by the report standard:
        /// the DL* checkboxes for either DL_T standard, the JGJ* checkboxes for every other
        /// standard. UpdateValue tests the same condition to choose which group to push, so the two
        /// tests must stay identical; GetBindingExpression on a control of the unbound group
        /// returns null.
        /// </summary>
        private void InitializeUnitStyleBinding()
        {
            if ((App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009) || (App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021))
            {
                // DL group: ten checkboxes, all Explicit, pushed by the matching branch of
                // UpdateValue.
                Binding binding = new Binding("DLBUIsShowProjectName")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUShowProjectName.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowUnitItem")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUShowUnitItem.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowSupervision")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUInspectUnit.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowTestDate")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUTestDate.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowConstruction")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUDoUnit.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowReportDate")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUShowUnitID.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowMachineID")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUMathineID.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowTestlocation")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUTestPart.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowTestType")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUTestType.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("DLBUIsShowTestBasis")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.DLIsUTestBasis.SetBinding(CheckBox.IsCheckedProperty, binding);
            }
            else
            {
                // JGJ group: six checkboxes, all Explicit. The paths are used as they stand,
                // including JGJTestUnit, which lacks the BU infix of the others.
                Binding binding = new Binding("JGJBUIsShowProjectName")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.JGJIsUShowProjectName.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("JGJBUIsShowItemName")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.JGJIsUShowItemName.SetBinding(CheckBox.IsCheckedProperty, binding);

                binding = new Binding("JGJBUIsShowMachineID")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.JGJIsUMathineID.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("JGJBUIsShowUnitID")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.JGJIsUShowUnitID.SetBinding(CheckBox.IsCheckedProperty, binding);


                binding = new Binding("JGJTestUnit")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.JGJIsUShowTestUnit.SetBinding(CheckBox.IsCheckedProperty, binding);
                binding = new Binding("JGJBUIsShowTestDate")
                {
                    Source = App.MGDPrintSetInfo,
                    Mode = BindingMode.TwoWay,
                    UpdateSourceTrigger = UpdateSourceTrigger.Explicit
                };
                this.JGJIsUTestDate.SetBinding(CheckBox.IsCheckedProperty, binding);
            }
        }
        #endregion

        #region 打印报告设置代码设计
        /// <summary>
        /// Left-click on the first navigation item. All five G handlers follow one pattern: the
        /// clicked item gets a dark blue background and a white label, the others a white
        /// background and black labels, LabelTitle takes that section's caption, and only the
        /// matching B panel is Visible. The others are Hidden, not Collapsed, so they keep their
        /// layout space without being drawn.
        /// </summary>
        private void G1MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // New brushes are created on each click; three are enough because the unselected
            // background and the selected label colour are both White.
            SolidColorBrush s1 = new SolidColorBrush(Colors.DarkBlue);
            SolidColorBrush s2 = new SolidColorBrush(Colors.White);
            SolidColorBrush s3 = new SolidColorBrush(Colors.Black);
            this.G1.Background = s1;
            this.G2.Background = s2;
            this.G3.Background = s2;
            this.G4.Background = s2;
            this.G5.Background = s2;
            // Section caption for the quality-evaluation panel B1; G2 is the only handler that
            // then replaces its caption depending on the report type.
            LabelTitle.Content = "质量评价设置";
            B1.Visibility = System.Windows.Visibility.Visible;
            B2.Visibility = System.Windows.Visibility.Hidden;
            B3.Visibility = System.Windows.Visibility.Hidden;
            B4.Visibility = System.Windows.Visibility.Hidden;
            B5.Visibility = System.Windows.Visibility.Hidden;
            LF1.Foreground = s2;
            LF2.Foreground = s3;
            LF3.Foreground = s3;
            LF4.Foreground = s3;
            LF5.Foreground = s3;
            // Marking the event handled stops the mouse-down from bubbling to parent elements.
            e.Handled = true;
        }

        /// <summary>
        /// Shows the print-style panel B2. Which style group is visible inside B2 is chosen
        /// separately by B2_Loaded.
        /// </summary>
        private void G2MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SolidColorBrush s1 = new SolidColorBrush(Colors.DarkBlue);
            SolidColorBrush s2 = new SolidColorBrush(Colors.White);
            SolidColorBrush s3 = new SolidColorBrush(Colors.Black);
            this.G1.Background = s2;
            this.G2.Background = s1;
            this.G3.Background = s2;
            this.G4.Background = s2;
            this.G5.Background = s2;
            LabelTitle.Content = "打印样式选择";
            B1.Visibility = System.Windows.Visibility.Hidden;
            B2.Visibility = System.Windows.Visibility.Visible;
            B3.Visibility = System.Windows.Visibility.Hidden;
            B4.Visibility = System.Windows.Visibility.Hidden;
            B5.Visibility = System.Windows.Visibility.Hidden;
            LF1.Foreground = s3;
            LF2.Foreground = s2;
            LF3.Foreground = s3;
            LF4.Foreground = s3;
            LF5.Foreground = s3;
            // In Export mode the caption names the report type being exported. A report type
            // outside the four listed keeps the generic caption set above. Outside Export mode the
            // caption is the same as in the SingleReprot case.
            if (App.MGDCurrentEWindowDefine == EWindowDefine.Export)
            {
                if (App.MGDCurrentEReportType == EReportType.ProjectReport)
                {
                    LabelTitle.Content = "工程报告样式";
                }
                else if (App.MGDCurrentEReportType == EReportType.SingleReprot)
                {
                    LabelTitle.Content = "单根锚杆报告样式";
                }
                else if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)
                {
                    LabelTitle.Content = "单元信息统计报告样式";
                }
                else if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)
                {
                    LabelTitle.Content = "波形统计表报告样式";
                }
            }
            else
            {
                LabelTitle.Content = "单根锚杆报告样式";
            }
            e.Handled = true;
        }
        /// <summary>
        /// Shows the page-setup panel B3, whose controls are bound by InitalizePrintPageSet.
        /// </summary>
        private void G3MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SolidColorBrush s1 = new SolidColorBrush(Colors.DarkBlue);
            SolidColorBrush s2 = new SolidColorBrush(Colors.White);
            SolidColorBrush s3 = new SolidColorBrush(Colors.Black);
            this.G1.Background = s2;
            this.G2.Background = s2;
            this.G3.Background = s1;
            this.G4.Background = s2;
            this.G5.Background = s2;
            LabelTitle.Content = "打印页面设置";
            B1.Visibility = System.Windows.Visibility.Hidden;
            B2.Visibility = System.Windows.Visibility.Hidden;
            B3.Visibility = System.Windows.Visibility.Visible;
            B4.Visibility = System.Windows.Visibility.Hidden;
            B5.Visibility = System.Windows.Visibility.Hidden;
            LF1.Foreground = s3;
            LF2.Foreground = s3;
            LF3.Foreground = s2;
            LF4.Foreground = s3;
            LF5.Foreground = s3;
            e.Handled = true;
        }
        /// <summary>
        /// Shows the line-printing panel B4.
        /// </summary>
        private void G4MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SolidColorBrush s1 = new SolidColorBrush(Colors.DarkBlue);
            SolidColorBrush s2 = new SolidColorBrush(Colors.White);
            SolidColorBrush s3 = new SolidColorBrush(Colors.Black);
            this.G1.Background = s2;
            this.G2.Background = s2;
            this.G3.Background = s2;
            this.G4.Background = s1;
            this.G5.Background = s2;
            LabelTitle.Content = "打印线条设置";
            B1.Visibility = System.Windows.Visibility.Hidden;
            B2.Visibility = System.Windows.Visibility.Hidden;
            B3.Visibility = System.Windows.Visibility.Hidden;
            B4.Visibility = System.Windows.Visibility.Visible;
            B5.Visibility = System.Windows.Visibility.Hidden;
            LF1.Foreground = s3;
            LF2.Foreground = s3;
            LF3.Foreground = s3;
            LF4.Foreground = s2;
            LF5.Foreground = s3;
            e.Handled = true;
        }
        /// <summary>
        /// Shows the information-override panel B5, whose controls are bound by
        /// InitalizePrintMessageChangeBinding to App.MGDPrintMessageChange.
        /// </summary>
        private void G5MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SolidColorBrush s1 = new SolidColorBrush(Colors.DarkBlue);
            SolidColorBrush s2 = new SolidColorBrush(Colors.White);
            SolidColorBrush s3 = new SolidColorBrush(Colors.Black);
            this.G1.Background = s2;
            this.G2.Background = s2;
            this.G3.Background = s2;
            this.G4.Background = s2;
            this.G5.Background = s1;
            LabelTitle.Content = "打印信息修改";
            B1.Visibility = System.Windows.Visibility.Hidden;
            B2.Visibility = System.Windows.Visibility.Hidden;
            B3.Visibility = System.Windows.Visibility.Hidden;
            B4.Visibility = System.Windows.Visibility.Hidden;
            B5.Visibility = System.Windows.Visibility.Visible;
            LF1.Foreground = s3;
            LF2.Foreground = s3;
            LF3.Foreground = s3;
            LF4.Foreground = s3;
            LF5.Foreground = s2;
            e.Handled = true;
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// Commit path. UpdateValue runs first so that App.MGDPrintSetInfo and
        /// App.MGDPrintMessageChange already hold the edits when the save and export calls that
        /// follow read them. In Export mode the override values are also passed to
        /// App.MGDExportDataMng. Then the length-standard radio is stored, quality judgement is
        /// recomputed and the window closes.
        /// </summary>
        private void OkBtnClick(object sender, RoutedEventArgs e)
        {
            UpdateValue();
            //将修改保存
            App.MGDPrintStyleJsonIniF.WriteMGDJsonIni();
            if(App.MGDCurrentEWindowDefine == EWindowDefine.Export)
            {
                // Only the export path receives the override values here; outside Export mode they
                // stay in App.MGDPrintMessageChange.
                App.MGDExportDataMng.SetPrintSetMessageChangeValue();
            }
            // IsChecked is a nullable bool, so only true selects 0; false or null both give 1.
            // Window_Loaded reads the same encoding back: 0 checks RadioKey, anything else checks
            // RadioOther.
            if (this.RadioKey.IsChecked == true)
            {
                App.MGDPrintSetInfo.ElengthStandrad = 0;
            }
            else
            {
                App.MGDPrintSetInfo.ElengthStandrad = 1;
            }
            // Called after every setting, including ElengthStandrad, has been written, so the
            // recomputation sees the values chosen in this window.
            App.MGDWaveParaMsg.UpdateQualityJudege();
            this.Close();
        }
        /// <summary>
        /// Pushes every Explicit binding set up by the four binding methods into its source,
        /// grouped roughly as they were bound: single and project options, the unit-style group for
        /// the current standard, page setup, then the override values. A control bound in an init
        /// method but missing here shows edits that are never stored. A control listed here but
        /// never bound makes GetBindingExpression return null and the UpdateSource call throw.
        /// </summary>
        private void UpdateValue()
        {
            // Each UpdateSource runs the binding's converter back-conversion, if any, before
            // writing, so BCDW_CB and BCDW_PB go through ruleLengthTointConverter here.
            this.BCDW_CB.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.IsShowDefect.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsShowPinPu.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsShowXiangWei.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintSetParam.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintTestParam.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintMaoGanType.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintDia.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintTotalLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.isPrintExposeLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintInsetRockLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintMishidu.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintOther.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintResultState.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintMaoGanType_NoCheck.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintGroutMarerial.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintWeiRockRank.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.isPrintSenGanLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintMeasureGanLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintExposeLenggth.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintMiShiDu.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintmaoguQualityLevel.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPrintmaoguLenght.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowProjeceName.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowContract.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPTestUnit.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowMaoGanID.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowMaoGanLocation.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowTestDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowGrouDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowConstructionUnit.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.BCDW_PB.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.IsPShowSpectrum.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowPhase.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowAnalogSignal.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowDefect.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.PageColumNumber.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.PageRowNumber.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.IsPShowResultState.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowMaoGanType.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowGrouMaterial.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowWeiRockRank.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowSetGanLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowMeasureGanLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowExposeLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowMiShiDu.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowDefectState.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPLength.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsMaoGuQualitLevel.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowmaoguLenght.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowDetectionConstruction.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.IsPShowElementLabel.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            // Must test exactly the same condition as InitializeUnitStyleBinding, because only the
            // group chosen there has bindings to push.
            if ((App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009) || (App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021))
            {
                this.DLIsUShowProjectName.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUShowUnitItem.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUInspectUnit.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUTestDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUDoUnit.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUShowUnitID.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUMathineID.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUTestPart.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUTestType.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.DLIsUTestBasis.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            }
            else
            {
                this.JGJIsUShowProjectName.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.JGJIsUShowItemName.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.JGJIsUMathineID.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.JGJIsUShowUnitID.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.JGJIsUShowTestUnit.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
                this.JGJIsUTestDate.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            }
            // Page setup and header/footer pushes; the order differs from the binding order in
            // InitalizePrintPageSet, but each call writes its own property.
            this.XCTK_UP.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            this.XCTK_Down.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            this.XCTK_Left.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            this.XCTK_Right.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            this.DYYMEI.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.BiaoTiTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // For the font combos the value pushed is SelectedValue, which points at one of the
            // font items that Window_Loaded added, or at the default it selected.
            this.CBfontFamily.GetBindingExpression(ComboBox.SelectedValueProperty).UpdateSource();
            this.PageHeaderFootSize.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.BiaoTiLocation.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.DYYJIAO.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.BiaoTiTB_1.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.CBfootFamily2.GetBindingExpression(ComboBox.SelectedValueProperty).UpdateSource();
            this.PageFooterSize.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.BiaoTiLocation_1.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.DYYM.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.YMYSCB.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.YMWZCB.GetBindingExpression(ComboBox.SelectedIndexProperty).UpdateSource();
            this.XCTK_QSYM.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            this.XCTK_ZJYE.GetBindingExpression(Xceed.Wpf.Toolkit.IntegerUpDown.ValueProperty).UpdateSource();
            // Override values go last, through the helper that covers only the Explicit bindings
            // on App.MGDPrintMessageChange.
            UpdateBindingMessageChange();
        }

        /// <summary>
        /// Closes without calling UpdateValue, so Explicit edits never reach the shared objects.
        /// Override checkboxes, which write on change, keep whatever state they were toggled to.
        /// </summary>
        private void CancelBtnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void FontChange_Click(object sender, RoutedEventArgs e)
        {
           
        }
        #endregion

        /// <summary>
        /// Shows the DL or JGJ style panel only when the current report is a unit-statistics
        /// report: DLStyle for either DL_T standard, JGJStyle for any other standard. For other
        /// report types both panels keep their XAML visibility. Its test matches the one deciding
        /// which group InitializeUnitStyleBinding bound.
        /// </summary>
        private void InitializeUnitStaticStyle()
        {
            if ((App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009) || (App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021))
            {
                if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)
                {
                    this.DLStyle.Visibility = Visibility.Visible;
                    this.JGJStyle.Visibility = Visibility.Hidden;
                    return;
                }
            }
            else if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)
            {
                this.DLStyle.Visibility = Visibility.Hidden;
                this.JGJStyle.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Runs after the constructor's bindings, once the window is loaded. It sets the
        /// curve-style list, shows the label and length/compactness panels for the current
        /// standard, restores the length radio, picks the unit-statistics style panel, fills the
        /// font combos, and then applies the enable states that the preview click handlers keep up
        /// to date afterwards.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing ItemsSource first forces the list to rebuild its items even if
            // CurveStyleItems is the same collection instance it already holds; assigning an
            // identical reference would not refresh it.
            this.listStyle.ItemsSource = null;
            this.listStyle.ItemsSource = App.MGDSystemSetData.CurveStyleItems;
            // Each of the four standards shows one of LengthStandrad1..3 and one of the two
            // compactness groups. A standard outside these four leaves the label and panels at
            // their XAML defaults.
            if (App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.DL_T5424_2009)
            {
                this.StandradLabel.Content = "水电水利工程锚杆无损检测规程DL/T5424-2009";
                this.LengthStandrad1.Visibility = Visibility.Hidden;
                this.LengthStandrad2.Visibility = Visibility.Visible;
                this.LengthStandrad3.Visibility = Visibility.Hidden;
                this.gb_CompactnessStandard.Visibility = Visibility.Visible;
                this.gb_CompactnessStandard2.Visibility = Visibility.Hidden;
            }
            else if (App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.JGJ_T182_2009)
            {
                this.StandradLabel.Content = "锚杆锚固质量无损检测技术规程JGJ/T182-2009";
                this.LengthStandrad1.Visibility = Visibility.Visible;
                this.LengthStandrad2.Visibility = Visibility.Hidden;
                this.LengthStandrad3.Visibility = Visibility.Hidden;
                this.gb_CompactnessStandard.Visibility = Visibility.Visible;
                this.gb_CompactnessStandard2.Visibility = Visibility.Hidden;
            }
            else if (App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.JGJ_476_2019)
            {
                this.StandradLabel.Content = "建筑工程抗浮技术标准JGJ 476-2019";
                this.LengthStandrad1.Visibility = Visibility.Visible;
                this.LengthStandrad2.Visibility = Visibility.Hidden;
                this.LengthStandrad3.Visibility = Visibility.Hidden;
                this.gb_CompactnessStandard.Visibility = Visibility.Visible;
                this.gb_CompactnessStandard2.Visibility = Visibility.Hidden;
            }
            else if (App.MGDPrintSetInfo.EReportStandrad == ReportStandrad.DL_T5820_2021)
            {
                this.StandradLabel.Content = "水电水利工程锚杆无损检测规程DL/T 5820-2021";
                this.LengthStandrad1.Visibility = Visibility.Hidden;
                this.LengthStandrad2.Visibility = Visibility.Hidden;
                this.LengthStandrad3.Visibility = Visibility.Visible;
                this.gb_CompactnessStandard.Visibility = Visibility.Hidden;
                this.gb_CompactnessStandard2.Visibility = Visibility.Visible;
            }
            // Restores the radio from the stored 0/1 encoding that OkBtnClick writes.
            if (App.MGDPrintSetInfo.ElengthStandrad == 0)
            {
                this.RadioKey.IsChecked = true;
            }
            else
            {
                this.RadioOther.IsChecked = true;
            }
            // Called after the standard-specific panels are set; it touches only DLStyle and
            // JGJStyle, so this order has no effect on the panels above.
            InitializeUnitStaticStyle();
            // Stays 0, the first font added, when no font reports the Chinese name tested below.
            int defaultFontIndex = 0;
            // Each system font is added once to both combos in the same order, so an index valid
            // in CBfootFamily2 is valid in CBfontFamily too. A font's zh-cn name is preferred and
            // its en-us name is the fallback; a font with neither name is skipped.
            foreach (FontFamily fontFamily in Fonts.SystemFontFamilies)
            {
                LanguageSpecificStringDictionary familyNames = fontFamily.FamilyNames;
                // ContainsKey decides which language branch applies. TryGetValue then reads the
                // name; if it somehow fails, the font is added to neither combo.
                if (familyNames.ContainsKey(XmlLanguage.GetLanguage("zh-cn")))
                {
                    string chineseName = null;
                    if (familyNames.TryGetValue(XmlLanguage.GetLanguage("zh-cn"), out chineseName))
                    {
                        this.CBfootFamily2.Items.Add(new ComboBoxItem() { Content = chineseName });
                        this.CBfontFamily.Items.Add(new ComboBoxItem() { Content = chineseName });
                        // If several fonts report this name, the last one added wins, because the
                        // index is overwritten on each match.
                        if (chineseName == "宋体")
                        {
                            // Count - 1 is the index of the item just added: with 12 items after
                            // the add, the default index becomes 11.
                            defaultFontIndex = this.CBfootFamily2.Items.Count - 1;
                        }
                    }
                }
                else
                {
                    // The en-us name is looked up only for fonts with no zh-cn entry, and only
                    // those fonts are compared against nothing; the default index can come only
                    // from the zh-cn branch.
                    string englishName = null;
                    if (familyNames.TryGetValue(XmlLanguage.GetLanguage("en-us"), out englishName))
                    {
                        this.CBfootFamily2.Items.Add(new ComboBoxItem() { Content = englishName });
                        this.CBfontFamily.Items.Add(new ComboBoxItem() { Content = englishName });
                    }
                }
            }
            // The default font is selected only where the PageHeaderFont and PageFooterFont
            // bindings found no matching item. On OK, the selected font is what gets written
            // back.
            if (this.CBfootFamily2.SelectedIndex < 0)
            {
                this.CBfootFamily2.SelectedIndex = defaultFontIndex;
            }
            if (this.CBfontFamily.SelectedIndex < 0)
            {
                this.CBfontFamily.SelectedIndex = defaultFontIndex;
            }
            // Enable states are taken from the stored values, not from the controls. A false
            // result-state flag disables the nine dependent single-report checkboxes, the same
            // state IsPrintResultState_PreMouseLeftButtonUp produces when the box is cleared.
            if (App.MGDPrintSetInfo.BSIsShowResultState == false)
            {
                IsSingleResultStateEnable(false);
            }
            // Detail parameters are disabled only when both the design and test parameter flags
            // are false; one of the two is enough to leave them enabled.
            if (App.MGDPrintSetInfo.BSIsPrintDesignParam == false && App.MGDPrintSetInfo.BSIsPrintTestParam == false)
            {
                IsSinglePrintParamEnable(false);
            }
            // Project-report counterpart: a false BPIsShowResultState disables the ten dependent
            // project checkboxes.
            if (App.MGDPrintSetInfo.BPIsShowResultState == false)
            {
                IsPResultStateEnable(false);
            }
        }

        /// <summary>
        /// Shifts the StackPanel that raised Loaded horizontally by 5 through StackPanel's
        /// IScrollInfo method SetHorizontalOffset; the cast assumes the handler is attached only to
        /// StackPanels.
        /// </summary>
        private void StackPanel_Loaded(object sender, RoutedEventArgs e)
        {
            ((StackPanel)sender).SetHorizontalOffset(5);
        }

        #region 锚杆长度质量标准
        /// <summary>
        /// The four radio Unchecked handlers swap LengthStandrad1 and LengthStandrad2: Rb01 and
        /// Rb03 leave panel 2 shown, Rb02 and Rb04 leave panel 1 shown. Collapsed removes the other
        /// panel from layout, unlike the Hidden used in Window_Loaded.
        /// </summary>
        private void Rb01_Unchecked(object sender, RoutedEventArgs e)
        {
            this.LengthStandrad1.Visibility = Visibility.Collapsed;
            this.LengthStandrad2.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Reached when Rb02 loses its check, normally because another radio in its group was
        /// checked; panel 1 becomes visible.
        /// </summary>
        private void Rb02_Unchecked(object sender, RoutedEventArgs e)
        {
            this.LengthStandrad1.Visibility = Visibility.Visible;
            this.LengthStandrad2.Visibility = Visibility.Collapsed;
        }

      
        private void Rb03_Unchecked(object sender, RoutedEventArgs e)
        {
            this.LengthStandrad1.Visibility = Visibility.Collapsed;
            this.LengthStandrad2.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Same effect as Rb02_Unchecked.
        /// </summary>
        private void Rb04_Unchecked(object sender, RoutedEventArgs e)
        {
            this.LengthStandrad1.Visibility = Visibility.Visible;
            this.LengthStandrad2.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Chooses which style group B2 shows, by report type, in Export mode. WaveStaticReport
        /// collapses all three groups. Outside Export mode nothing changes and the XAML visibility
        /// stands. The four checks are separate ifs, but the report type can match only one of
        /// them.
        /// </summary>
        private void B2_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.MGDCurrentEWindowDefine == EWindowDefine.Export)
            {
                if (App.MGDCurrentEReportType == EReportType.ProjectReport)
                {
                    this.SingleStyleG.Visibility = Visibility.Collapsed;
                    this.ProjectStyleG.Visibility = Visibility.Visible;
                    this.UnitStaticStyleG.Visibility = Visibility.Collapsed;
                }
                if (App.MGDCurrentEReportType == EReportType.SingleReprot)
                {
                    this.SingleStyleG.Visibility = Visibility.Visible;
                    this.ProjectStyleG.Visibility = Visibility.Collapsed;
                    this.UnitStaticStyleG.Visibility = Visibility.Collapsed;
                }
                if (App.MGDCurrentEReportType == EReportType.UnitStaticReport)
                {
                    this.SingleStyleG.Visibility = Visibility.Collapsed;
                    this.ProjectStyleG.Visibility = Visibility.Collapsed;
                    this.UnitStaticStyleG.Visibility = Visibility.Visible;
                }
                if (App.MGDCurrentEReportType == EReportType.WaveStaticReport)
                {
                    this.SingleStyleG.Visibility = Visibility.Collapsed;
                    this.ProjectStyleG.Visibility = Visibility.Collapsed;
                    this.UnitStaticStyleG.Visibility = Visibility.Collapsed;
                }
            }
        }


        #region 页面打印设置
        /// <summary>
        /// Opens the system print dialog modally; this method does not read the dialog's return
        /// value or selected printer.
        /// </summary>
        private void PrintMachineSet(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.PrintDialog dialog = new System.Windows.Controls.PrintDialog();
            dialog.ShowDialog();
        }
        #endregion

        #endregion

        #region 线条打印设置
        /// <summary>
        /// Whenever this handler finds IsPShowSpectrum unchecked, it clears phase and analog signal
        /// as well. The two sibling handlers do the same for their own box, so clearing any of the
        /// three, as read by its handler, leaves all three clear; checking one does not check the
        /// others.
        /// </summary>
        private void IsPShowSpectrum_MouseLefButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.IsPShowSpectrum.IsChecked == false)
            {
                this.IsPShowPhase.IsChecked = false;
                this.IsPShowAnalogSignal.IsChecked = false;
            }
        }
        /// <summary>
        /// Same rule as the spectrum handler, keyed on IsPShowPhase.
        /// </summary>
        private void IsPShowPhase_MouseLefButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.IsPShowPhase.IsChecked == false)
            {
                this.IsPShowSpectrum.IsChecked = false;
                this.IsPShowAnalogSignal.IsChecked = false;
            }
        }
        /// <summary>
        /// Same rule as the spectrum handler, keyed on IsPShowAnalogSignal.
        /// </summary>
        private void IsPShowAnalogSignal_MouseLefButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.IsPShowAnalogSignal.IsChecked == false)
            {
                this.IsPShowPhase.IsChecked = false;
                this.IsPShowSpectrum.IsChecked = false;
            }
        }
        /// <summary>
        /// The condition matches Window_Loaded's only when IsChecked still holds its pre-click
        /// value, as in a preview mouse-up handler. Trace: design on and test off before the click
        /// means this click turns design off, leaving both off, so the details are disabled. With
        /// (off, off), (on, on) or (off, on) before the click, at least one stays on after it and
        /// the details are enabled.
        /// </summary>
        private void IsPrintSetParam_PreMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.IsPrintSetParam.IsChecked == true && this.IsPrintTestParam.IsChecked == false)
            {
                IsSinglePrintParamEnable(false);
            }
            else
            {
                IsSinglePrintParamEnable(true);
            }
        }
        /// <summary>
        /// Mirror of the design-parameter handler. Test on and design off before the click means
        /// this click leaves both off, so the details are disabled; every other pre-click state
        /// enables them.
        /// </summary>
        private void IsPrintTestParam_PreMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
           
            if (this.IsPrintSetParam.IsChecked == false && this.IsPrintTestParam.IsChecked == true)
            {
                IsSinglePrintParamEnable(false);
            }
            else
            {
                IsSinglePrintParamEnable(true);
            }
        }
        /// <summary>
        /// Enables or disables the seven parameter detail checkboxes together. Only IsEnabled
        /// changes; their checked state and stored values stay as they are, so disabled options are
        /// still written on OK.
        /// </summary>
        private void IsSinglePrintParamEnable(bool isEnable)
        {
            this.IsPrintMaoGanType.IsEnabled = isEnable;
            this.IsPrintDia.IsEnabled = isEnable;
            this.IsPrintTotalLength.IsEnabled = isEnable;
            this.isPrintExposeLength.IsEnabled = isEnable;
            this.IsPrintInsetRockLength.IsEnabled = isEnable;
            this.IsPrintMishidu.IsEnabled = isEnable;
            this.IsPrintOther.IsEnabled = isEnable;
        }
        /// <summary>
        /// Checked before the click means this click clears result state, so the nine dependent
        /// boxes are disabled. Unchecked before it means the click sets it, and they are enabled
        /// again.
        /// </summary>
        private void IsPrintResultState_PreMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.IsPrintResultState.IsChecked == true)
            {
                IsSingleResultStateEnable(false);
            }
            else
            {
                IsSingleResultStateEnable(true);
            }
        }
        /// <summary>
        /// Toggles IsEnabled on the nine single-report result-state options without touching their
        /// values.
        /// </summary>
        private void IsSingleResultStateEnable(bool isEnable)
        {
            this.IsPrintMaoGanType_NoCheck.IsEnabled = isEnable;
            this.IsPrintGroutMarerial.IsEnabled = isEnable;
            this.IsPrintWeiRockRank.IsEnabled = isEnable;
            this.isPrintSenGanLength.IsEnabled = isEnable;
            this.IsPrintMeasureGanLength.IsEnabled = isEnable;
            this.IsPrintExposeLenggth.IsEnabled = isEnable;
            this.IsPrintMiShiDu.IsEnabled = isEnable;
            this.IsPrintLength.IsEnabled = isEnable;
            this.IsPrintmaoguQualityLevel.IsEnabled = isEnable;
        }
        //工程报告
        private void IsPShowResultState_PreMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Project-report counterpart of the single-report result-state handler: a checked box
            // before the click disables the ten dependents, an unchecked one enables them.
            if (this.IsPShowResultState.IsChecked == true)
            {
                IsPResultStateEnable(false);
            }
            else
            {
                IsPResultStateEnable(true);
            }
        }
        /// <summary>
        /// Toggles IsEnabled on the ten project result-state options, including IsPShowDefectState,
        /// which has no single-report counterpart in the nine-box helper.
        /// </summary>
        private void IsPResultStateEnable(bool isEnable)
        {
            this.IsPShowMaoGanType.IsEnabled = isEnable;
            this.IsPShowGrouMaterial.IsEnabled = isEnable;
            this.IsPShowWeiRockRank.IsEnabled = isEnable;
            this.IsPShowSetGanLength.IsEnabled = isEnable;
            this.IsPShowMeasureGanLength.IsEnabled = isEnable;
            this.IsPShowExposeLength.IsEnabled = isEnable;
            this.IsPShowMiShiDu.IsEnabled = isEnable;
            this.IsPShowDefectState.IsEnabled = isEnable;
            this.IsPLength.IsEnabled = isEnable;
            this.IsMaoGuQualitLevel.IsEnabled = isEnable;
        }
        /// <summary>
        /// Rejects column index 1 combined with row index 0, the layout named in the message.
        /// Example: rows at index 0 and the user picks column index 1, so the message shows and
        /// columns return to index 0. Setting SelectedIndex raises SelectionChanged again, but the
        /// pair no longer matches, so there is no second message.
        /// </summary>
        private void PageColumNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((this.PageColumNumber.SelectedIndex == 1) && (this.PageRowNumber.SelectedIndex == 0))
            {
                MessageBox.Show(this, "工程报告不能设置1行2列", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                this.PageColumNumber.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Same rejection from the row side. With columns at index 1 and the user picking row index
        /// 0, rows jump to index 2, not to the previous selection. The re-raised SelectionChanged
        /// finds index 2 and does nothing.
        /// </summary>
        private void PageRowNumber_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((this.PageColumNumber.SelectedIndex == 1) && (this.PageRowNumber.SelectedIndex == 0))
            {
                MessageBox.Show(this, "工程报告不能设置1行2列", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                this.PageRowNumber.SelectedIndex = 2;
            }
        }
        #endregion
    }
}
