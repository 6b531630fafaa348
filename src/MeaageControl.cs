/*
 * Edits the project and analysis parameters in App.MGDWaveParaMsg.CProjectMessagePara through
 * two-way WPF bindings that are set up in code once the XAML controls exist. Text fields, dates
 * and combo boxes write back on every change. Most numeric editors use explicit updates instead:
 * their text reaches the source only when one of the ...KeyDownDeal methods parses it,
 * range-checks it and calls UpdateSource. That happens on Return or Tab, on focus loss after
 * typing, or through UpdateValue. With a file open, accepted values lead to recalculation in
 * App.MGDWaveParaMsg and to redraw flags on the main window's curve views. The chosen judgement
 * standard sets the field labels and whether two grade combo boxes offer three or four levels, and
 * a fixed-parameter mode copies stored fixed values in and disables their editors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace OBROVIA
{
    /// <summary>
    /// MeaageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MeaageControl : UserControl
    {
        /// <summary>
        /// The three DatePicker bindings for grouting, test and report dates share this one
        /// converter instance rather than each creating its own.
        /// </summary>
        TestDataConverter testDataConverter = new TestDataConverter();
        FloatToStringConverter floatToStringConverter = new FloatToStringConverter();
        /// <summary>
        /// This instance is shared by the three length bindings (preset, measured and exposed
        /// length). These are the same three fields that UpdateValueOfLength_Precision pushes to
        /// the source again.
        /// </summary>
        FloatToStringConverter3 floatToStringConverte3 = new FloatToStringConverter3();
        /// <summary>
        /// Used only by the JTID combo box. That is the one SelectedIndex binding whose stored
        /// value goes through a converter instead of being the index itself.
        /// </summary>
        I32MortarMarkingToComboxIndex mortarMarkingToComboxIndex = new I32MortarMarkingToComboxIndex();
        /// <summary>
        /// Shared by every integer text binding: the two wave speeds, diameter, both filters, both
        /// fullness values and the amplification input.
        /// </summary>
        Int32ToStringConverter int32ToStringConverter = new Int32ToStringConverter();

        public MeaageControl()
        {
            // InitializeComponent must run first because it creates the named controls that
            // InitializeBinding attaches to; before it they are null.
            InitializeComponent();
            InitializeBinding();
        }

        /********************************************************
         * 函数名: InitializeBinding
         * 功  能: 绑定数据
         * 参  数: 无
         * 返回值: 
         * 备  注: 无
         ********************************************************/
        public void InitializeBinding()
        {
            // Every binding names the CProjectMessagePara object present at construction as its
            // explicit Source. If App.MGDWaveParaMsg later holds a different object there, these
            // bindings keep reading and writing the one captured here. Plain text fields like this
            // one use PropertyChanged, so each keystroke is written straight to the source.
            Binding projectNameBinding = new Binding("ProjectName")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.TBProjectName.SetBinding(TextBox.TextProperty, projectNameBinding);

            Binding unitIDNameBinding = new Binding("UnitID")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.TBMGID.SetBinding(TextBox.TextProperty, unitIDNameBinding);

            Binding sTRMGLNameBinding = new Binding("MaoGanLocation")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.TBSTRMGL.SetBinding(TextBox.TextProperty, sTRMGLNameBinding);

            Binding mGIDNameBinding = new Binding("MaoGanID")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            this.TBMGIDT.SetBinding(TextBox.TextProperty, mGIDNameBinding);

            // Dates bind SelectedDate through testDataConverter. With PropertyChanged, picking a
            // date writes it back at once, and none of the three dates is validated here.
            Binding groutingDateNameBinding = new Binding("GroutingDate")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = testDataConverter
            };
            this.DPSTRGD.SetBinding(DatePicker.SelectedDateProperty, groutingDateNameBinding);

            Binding testDateNameBinding = new Binding("TestDate")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = testDataConverter
            };
            this.DPSTRTD.SetBinding(DatePicker.SelectedDateProperty, testDateNameBinding);

            Binding reportDateNameBinding = new Binding("ReportDate")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = testDataConverter
            };
            this.DPSTRRD.SetBinding(DatePicker.SelectedDateProperty, reportDateNameBinding);

            // The descriptive fields from here down to MachineID follow the same PropertyChanged
            // pattern. None of them is range-checked or starts a recalculation in this control.
            Binding engineNameBinding = new Binding("EngineName")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.TBSTRPN.SetBinding(TextBox.TextProperty, engineNameBinding);

            Binding contractSectionNameBinding = new Binding("ContractSection")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.ContractSection.SetBinding(TextBox.TextProperty, contractSectionNameBinding);

            Binding inspectionSiteNameBinding = new Binding("InspectionSite")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.InspectionSite.SetBinding(TextBox.TextProperty, inspectionSiteNameBinding);

            Binding testUnitNameBinding = new Binding("TestUnit")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.TestUnit.SetBinding(TextBox.TextProperty, testUnitNameBinding);

            Binding constructionUnitNameBinding = new Binding("ConstructionUnit")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.ConstructionUnit.SetBinding(TextBox.TextProperty, constructionUnitNameBinding);

            Binding supervisionUnitNameBinding = new Binding("SupervisionUnit")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.SupervisionUnit.SetBinding(TextBox.TextProperty, supervisionUnitNameBinding);

            Binding testPeopleNameBinding = new Binding("TestPeople")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.TestPeople.SetBinding(TextBox.TextProperty, testPeopleNameBinding);

            Binding machineIDNameBinding = new Binding("MachineID")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.MachineId.SetBinding(TextBox.TextProperty, machineIDNameBinding);

            // The instrument model, like the other unconverted combo boxes below, is stored as the
            // raw SelectedIndex. The order of the items in the XAML therefore defines what each
            // stored number means, and reordering the items changes what saved values select.
            Binding instrumentModeNameBinding = new Binding("InstrumentModel")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.InstrumentModel.SetBinding(ComboBox.SelectedIndexProperty, instrumentModeNameBinding);

            // From here the numeric fields use UpdateSourceTrigger.Explicit. Typed text stays only
            // in the TextBox until the matching ...KeyDownDeal method checks it and calls
            // UpdateSource. Without that call the parameters would keep the old value whatever the
            // box shows.
            Binding preGanLengthNameBinding = new Binding("FPresetLength")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = floatToStringConverte3,
            };
            this.PreGanLength.SetBinding(TextBox.TextProperty, preGanLengthNameBinding);

            Binding measureGanLengthNameBinding = new Binding("FMeasureLength")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = floatToStringConverte3,
            };
            this.MeasureGanLength.SetBinding(TextBox.TextProperty, measureGanLengthNameBinding);

            Binding ganWaveSpeedlNameBinding = new Binding("I32GanTiWaveSpeed")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = int32ToStringConverter,
            };
            this.GanWaveSpeed.SetBinding(TextBox.TextProperty, ganWaveSpeedlNameBinding);

            Binding ganxiWaveSpeedleNameBinding = new Binding("I32GanXiWaveSpeed")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = int32ToStringConverter,
            };
            this.GanxiWaveSpeed.SetBinding(TextBox.TextProperty, ganxiWaveSpeedleNameBinding);

            Binding maoganDiameterNameBinding = new Binding("I32MaoGanDiameter")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = int32ToStringConverter,
            };
            this.MaoGanDiameter.SetBinding(TextBox.TextProperty, maoganDiameterNameBinding);

            Binding leakageNameBinding = new Binding("FExposedLength")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = floatToStringConverte3,
            };
            this.WailuLength.SetBinding(TextBox.TextProperty, leakageNameBinding);

            Binding highFilterNameBinding = new Binding("I32HighPassFilter")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = int32ToStringConverter,
            };
            this.HighFilter.SetBinding(TextBox.TextProperty, highFilterNameBinding);

            Binding lowFilterNameBinding = new Binding("I32LowPassFilter")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = int32ToStringConverter,
            };
            this.LowFilter.SetBinding(TextBox.TextProperty, lowFilterNameBinding);

            Binding designFullNessNameBinding = new Binding("DesignFullness")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.Explicit,
                Converter = int32ToStringConverter,
            };
            this.DesignEnoughPST.SetBinding(TextBox.TextProperty, designFullNessNameBinding);

            // Measured fullness and the amplification input are the exceptions among the numeric
            // fields. They push on every change and have no ...KeyDownDeal step, so this control
            // applies no range check to them.
            Binding msgMeasuredFullnessNameBinding = new Binding("MeasuredFullness")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            this.MeasureEnoughPST.SetBinding(TextBox.TextProperty, msgMeasuredFullnessNameBinding);

            Binding exponentialAmplificationNameBinding = new Binding("ExponentialAmplification")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = int32ToStringConverter,
            };
            // EP is an Xceed input control, so the binding targets InputBase.TextProperty rather
            // than TextBox.TextProperty. It still goes through the shared integer converter.
            this.EP.SetBinding(Xceed.Wpf.Toolkit.Primitives.InputBase.TextProperty, exponentialAmplificationNameBinding);

            // The indexes of this list (0 to 3) are the standard numbers that
            // UpdataTbNameByStandrad, AdjustMaoGanTypeItem and DesignEnoughPSTKeyDownDeal test to
            // choose labels, list sizes and message wording.
            Binding standradSelectNameBinding = new Binding("I32StandradSelect")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.StandradSelect.SetBinding(ComboBox.SelectedIndexProperty, standradSelectNameBinding);


            Binding i32MaoGanNameBinding = new Binding("I32MaoGanType")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.MaoGanType.SetBinding(ComboBox.SelectedIndexProperty, i32MaoGanNameBinding);

            // The length and fullness judgement indexes also decide the anchorage grade under
            // standard 3, where UpdataTbNameByStandrad derives MaoGuRank from them.
            Binding i32LengthJudgmentNameBinding = new Binding("I32LengthJudgment")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.LengthJudge.SetBinding(ComboBox.SelectedIndexProperty, i32LengthJudgmentNameBinding);

            Binding i32FullnessJudgeNameBinding = new Binding("I32FullnessJudge")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.FullnessJudge.SetBinding(ComboBox.SelectedIndexProperty, i32FullnessJudgeNameBinding);

            Binding zJMaterialNameBinding = new Binding("I32GroutingMaterial")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.ZJMaterial.SetBinding(ComboBox.SelectedIndexProperty, zJMaterialNameBinding);

            // JTID is the only combo box whose stored value is converted. I32MortarMarking goes
            // through mortarMarkingToComboxIndex in both directions instead of being stored as the
            // index.
            Binding i32MortarMarginNameBinding = new Binding("I32MortarMarking")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = mortarMarkingToComboxIndex,
            };
            this.JTID.SetBinding(ComboBox.SelectedIndexProperty, i32MortarMarginNameBinding);

            Binding i32RockNameBinding = new Binding("I32SurRockGrade")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.WeiYanRank.SetBinding(ComboBox.SelectedIndexProperty, i32RockNameBinding);

            Binding i32MaoguNameBinding = new Binding("I32MaoGuGrade")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.MaoGuRank.SetBinding(ComboBox.SelectedIndexProperty, i32MaoguNameBinding);


            // The state text and memo are free text written on each keystroke, like the other text
            // fields.
            Binding sTRCompleteStateNameBinding = new Binding("STRCompleteState")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.CompleteStateRTB.SetBinding(TextBox.TextProperty, sTRCompleteStateNameBinding);


            Binding sTRMemoNameBinding = new Binding("STRMemo")
            {
                Source = App.MGDWaveParaMsg.CProjectMessagePara,
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
            this.MeMoTB.SetBinding(TextBox.TextProperty, sTRMemoNameBinding);   
        }

        /********************************************************
         * 函数名: UpdataTbNameByStandrad
         * 功  能: 根据选择的评判规程修改名称
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        public void UpdataTbNameByStandrad(MGDWavePara mGDWavePara)
        {
            // The standard number selects among three cases. Standards 0 and 2 use the compactness
            // wording with four-level lists. Standard 1 uses the fullness wording with four
            // levels. Standard 3 uses the fullness wording, a different judgement heading and
            // three-level lists. Any other number leaves the labels and lists as they are,
            // although AdjustMaoGanTypeItem still runs.
            if (mGDWavePara.CProjectMessagePara.I32StandradSelect == 0 || mGDWavePara.CProjectMessagePara.I32StandradSelect == 2)//《锚杆锚索无损检测技术规程》（SL776－2018）|| 《锚杆锚索无损检测技术规程》（DL/T1646-2016）
            {
                TBSetDuName.Text = "设计密实度";
                TBMeasureName.Text = "实测密实度";
                MiShiDuJudge.Text = "密实度评判";
                // The list helpers act only when the current item count differs from the one
                // requested. Calling this again for the same standard therefore leaves the lists
                // and their selections as they were.
                ChangeMiShiDuJudgeSelectItem(4);
                ChangeMaoGuRankSelectItem(4);
            }
            else if (mGDWavePara.CProjectMessagePara.I32StandradSelect == 1)//《岩土锚杆与喷射混凝土支护工程技术规范》（GB50086-2015）
            {
                TBSetDuName.Text = "设计饱满度";
                TBMeasureName.Text = "实测饱满度";
                MiShiDuJudge.Text = "饱满度评判";
                ChangeMiShiDuJudgeSelectItem(4);
                ChangeMaoGuRankSelectItem(4);
            }
            else if (mGDWavePara.CProjectMessagePara.I32StandradSelect == 3)//《建筑基坑支护技术规程》（JGJ120-2012）
            {
                TBSetDuName.Text = "设计饱满度";
                TBMeasureName.Text = "实测饱满度";
                MiShiDuJudge.Text = "注浆体完整性";
                // Both lists shrink to three items before the grade is chosen, because the index
                // assigned next must fit the three-item MaoGuRank list.
                ChangeMiShiDuJudgeSelectItem(3);
                ChangeMaoGuRankSelectItem(3);

                // With three levels the anchorage grade is derived, not picked. Length index 0
                // with fullness index 0 gives grade 0, and length 0 with fullness 1 gives grade 1.
                // Any other pair, such as length 1 with fullness 0, gives grade 2. FullnessJudge
                // has already been folded above, so a former D (3) arrives here as index 2.
                if (LengthJudge.SelectedIndex == 0 && FullnessJudge.SelectedIndex == 0)
                {
                    MaoGuRank.SelectedIndex = 0;
                }
                else if (LengthJudge.SelectedIndex == 0 && FullnessJudge.SelectedIndex == 1)
                {
                    MaoGuRank.SelectedIndex = 1;
                }
                else
                {
                    MaoGuRank.SelectedIndex = 2;
                }
            }

            // AdjustMaoGanTypeItem reads the standard from App.MGDWaveParaMsg, not from the
            // mGDWavePara argument. Both are the same object when the method is called from
            // messageControl_Loaded.
            AdjustMaoGanTypeItem();
        }


        /********************************************************
        * 函数名: ChangeMiShiDuJudgeSelectItem
        * 功  能: 改变密实度评判选项列表
        * 参  数: 无
        * 返回值: 无
        * 备  注: 无
        ********************************************************/
        private void ChangeMiShiDuJudgeSelectItem(int itemCount)
        {
            //选择项由4项改为3项
            if (itemCount == 3 && FullnessJudge.Items.Count == 4)
            {
                // Clearing the items drops the selection, so the old index is read first.
                // SelectedIndex is bound two-way with PropertyChanged, so the reset and then the
                // mapped index both pass through to I32FullnessJudge, ending at the mapped value.
                int originSelectedIndex = FullnessJudge.SelectedIndex;
                FullnessJudge.Items.Clear();
                FullnessJudge.Items.Add(new ComboBoxItem() { Content = "Ⅰ级" });
                FullnessJudge.Items.Add(new ComboBoxItem() { Content = "Ⅱ级" });
                FullnessJudge.Items.Add(new ComboBoxItem() { Content = "Ⅲ级" });

                // Four levels fold into three: A (0) becomes Ⅰ (0), B (1) and C (2) become Ⅱ (1),
                // and D (3) becomes Ⅲ (2). No selection (-1) or any other index ends on Ⅰ.
                switch (originSelectedIndex)
                {
                    case 0:
                        FullnessJudge.SelectedIndex = 0;
                        break;
                    case 1:
                        FullnessJudge.SelectedIndex = 1;
                        break;
                    case 2:
                        FullnessJudge.SelectedIndex = 1;
                        break;
                    case 3:
                        FullnessJudge.SelectedIndex = 2;
                        break;
                    default:
                        FullnessJudge.SelectedIndex = 0;
                        break;
                }
            }
            else if (itemCount == 4 && FullnessJudge.Items.Count == 3)//选择项由3项改为4项
            {
                // This branch runs only when the list really has three items, so asking for four a
                // second time changes nothing.
                int originSelectedIndex = FullnessJudge.SelectedIndex;
                FullnessJudge.Items.Clear();
                FullnessJudge.Items.Add(new ComboBoxItem() { Content = "A等级" });
                FullnessJudge.Items.Add(new ComboBoxItem() { Content = "B等级" });
                FullnessJudge.Items.Add(new ComboBoxItem() { Content = "C等级" });
                FullnessJudge.Items.Add(new ComboBoxItem() { Content = "D等级" });

                // Three grades map back to four as Ⅰ→A, Ⅱ→B, Ⅲ→D, the reverse of the fold above. A
                // round trip therefore loses detail: C (2) becomes Ⅱ (1), which comes back as B (1).
                if (originSelectedIndex == 2)
                {
                    FullnessJudge.SelectedIndex = 3;
                }
                else if (originSelectedIndex == 3)
                {
                    FullnessJudge.SelectedIndex = 2;
                }
                else FullnessJudge.SelectedIndex = originSelectedIndex;

            }
        }

        /********************************************************
        * 函数名: ChangeMaoGuRankSelectItem
        * 功  能: 改变锚固评判选项列表
        * 参  数: 无
        * 返回值: 无
        * 备  注: 无
        ********************************************************/
        private void ChangeMaoGuRankSelectItem(int itemCount)
        {
            if (itemCount == 3 && MaoGuRank.Items.Count == 4)//选择项由4项改为3项
            {
                // Unlike FullnessJudge, no selection is carried over when this list shrinks, so it
                // is left without one and the bound I32MaoGuGrade follows. The one call in this
                // control that passes 3 then sets MaoGuRank.SelectedIndex itself from the two
                // judgement combos.
                MaoGuRank.Items.Clear();
                MaoGuRank.Items.Add(new ComboBoxItem() { Content = "Ⅰ级" });
                MaoGuRank.Items.Add(new ComboBoxItem() { Content = "Ⅱ级" });
                MaoGuRank.Items.Add(new ComboBoxItem() { Content = "Ⅲ级" });
            }
            else if (itemCount == 4 && MaoGuRank.Items.Count == 3)//选择项由3项改为4项
            {
                // Growing back to four items resets the grade to the first level, index 0,
                // whatever was selected under the three-level scheme.
                MaoGuRank.Items.Clear();
                MaoGuRank.Items.Add(new ComboBoxItem() { Content = "Ⅰ级" });
                MaoGuRank.Items.Add(new ComboBoxItem() { Content = "Ⅱ级" });
                MaoGuRank.Items.Add(new ComboBoxItem() { Content = "Ⅲ级" });
                MaoGuRank.Items.Add(new ComboBoxItem() { Content = "Ⅳ级" });
                MaoGuRank.SelectedIndex = 0;
            }
        }

        /********************************************************
         * 函数名: AdjustMaoGanTypeItem
         * 功  能: 改变评判规程后调整锚杆类型选项
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        public void AdjustMaoGanTypeItem()
        {
            // Standards 0 and 2 take one spelling of the full-length type label and every other
            // value takes the other. Only the item's displayed content changes; no index or stored
            // value is touched.
            if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0 || App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
            {
                LengthTypeItem.Content = "全长粘结型";
            }
            else
            {
                LengthTypeItem.Content = "全长黏结型";
            }
        }

        /********************************************************
         * 函数名: EP_ValueChanged
         * 功  能: 放大指数发生改变
         * 参  数: sender, e
         * 返回值: 
         * 备  注: 无
         ********************************************************/
        private void EP_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // The main window may not be a MainWindow, or its view may not exist yet; the guard
            // below then skips the whole recalculation and redraw.
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            // Nothing is recalculated while BLsSetOpenFileValue is set. This keeps file loading,
            // which also changes this value, from starting a recalculation and redraw for every
            // field it sets. Without an open file there is no wave to amplify.
            if (mainWindow != null && mainWindow.myMainView != null && !App.MGDWaveParaMsg.BLsSetOpenFileValue && App.AppFile.IsOpen)
            {
                // the current wave is drawn again with the gain the binding recorded
                App.MGDWaveParaMsg.ExponentialAmplification(App.MGDWaveParaMsg.Int32CurrentSelectWave);
                //计算综合质量评判
                App.MGDWaveParaMsg.CalComprehensive(false);
                // In the analysis view, the current view is asked to update along with the main
                // and single-wave views. In any other view, the analysis view is flagged instead
                // of the current one. In both cases all affected views are marked for refresh.
                if (mainWindow.myMainView.curveStaff.EDisplayView == DisplayView.Analyse)
                {
                    mainWindow.myMainView.curveStaff.UpdataCurrentDisplayView = true;
                    mainWindow.myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;
                    mainWindow.myMainView.curveStaff.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                }
                else
                {
                    mainWindow.myMainView.curveStaff.mainDisplayView.IsRefreshMainView = true;
                    mainWindow.myMainView.curveStaff.singleWaveDisplayView.IsRefreshSingleWaveView = true;
                    mainWindow.myMainView.curveStaff.AnalyseDisplayView.IsRefreshAnalyseView = true;
                }
            }

        }
        /********************************************************
        * 函数名: MeasureGanLength_PreviewMouseLeftButtonUp
        * 功  能: 用于设定杆长的按键
        * 参  数: sender, e
        * 返回值: 无
        * 备  注: 无
        ********************************************************/
        private void MeasureGanLength_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // This handler and GanxiWaveSpeed_PreviewMouseLeftButtonUp make the same
            // AdjustGanLenthWaveSpeed(1) call. This flag is the only difference between them, so
            // it must be set before the call.
            App.MGDWaveParaMsg.BIsSureGanLength = true;
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            if (mainWindow != null && mainWindow.myMainView != null)
            {
                mainWindow.AdjustGanLenthWaveSpeed(1);
            }
        }
        /********************************************************
        * 函数名: GanxiWaveSpeed_PreviewMouseLeftButtonUp
        * 功  能: 用于设定杆段波速的按键
        * 参  数: sender, e
        * 返回值: 无
        * 备  注: 无
        ********************************************************/
        private void GanxiWaveSpeed_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The flag is cleared here, which tells the shared AdjustGanLenthWaveSpeed(1) call
            // that the rod-system wave speed, not the measured length, is being set.
            App.MGDWaveParaMsg.BIsSureGanLength = false;
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            if (mainWindow != null && mainWindow.myMainView != null)
            {

                mainWindow.AdjustGanLenthWaveSpeed(1);
            }
        }

        private void messageControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Brings the labels, grade lists and type item into line with the standard already
            // stored in the parameters. Loaded can fire more than once. On repeats the count
            // checks in the list helpers leave the lists alone, although standard 3 recomputes the
            // anchorage grade.
            UpdataTbNameByStandrad(App.MGDWaveParaMsg);
        }

        /********************************************************
         * 函数名: HighFilter_KeyDown
         * 功  能: 高通滤波键盘操作
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void HighFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Return and Tab commit the edit; other keys only change the text, which stays out of
            // the source because the binding is Explicit. The event is not marked handled, so Tab
            // still moves focus. The commit clears App.IsInput, so LoseFocus_Input does not
            // process the field a second time.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                HighFilterKeyDownDeal();
            }
        }

        /********************************************************
         * 函数名: HighFilterKeyDownDeal
         * 功  能: 高通滤波键盘操作处理
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void HighFilterKeyDownDeal()
        {
            // Out-of-range and unparsable text are treated alike: the stored I32HighPassFilter is
            // put back, a message is shown, and processing continues with that value. For example,
            // "60000", "-5" and "12a" all end with the previous value in the box, while "800" is
            // accepted.
            int hightFilter = 0;
            bool bIsInputErr = false;
            try
            {
                hightFilter = Convert.ToInt32(HighFilter.Text);
                if (hightFilter < 0)
                {
                    bIsInputErr = true;
                    hightFilter = App.MGDWaveParaMsg.CProjectMessagePara.I32HighPassFilter;
                }
                if (hightFilter > 50000)
                {
                    bIsInputErr = true;
                    hightFilter = App.MGDWaveParaMsg.CProjectMessagePara.I32HighPassFilter;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                hightFilter = App.MGDWaveParaMsg.CProjectMessagePara.I32HighPassFilter;
                bIsInputErr = true;
            }
            if (bIsInputErr)
            {
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                string errMeg = "输入\"高通滤波\"数据错误，请输入0~50000之间的整数";
                MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);

            }
            // The text is rewritten from the parsed number, so input such as "0800" or " 800 "
            // shows as 800. UpdateSource then pushes it through the integer converter. This also
            // runs after an error, writing the previous value back unchanged.
            HighFilter.Text = hightFilter.ToString("");
            HighFilter.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            MainWindow mainWindow1 = Application.Current.MainWindow as MainWindow;
            // Filtering is only requested here: curveStaff's processing mode is set to
            // DigitalFiltering and BWaveDeal is raised. This happens whenever a file is open, even
            // if the value did not change or an error restored it.
            if (mainWindow1 != null && mainWindow1.myMainView != null && App.AppFile.IsOpen)
            {
                mainWindow1.myMainView.curveStaff.EWaveDeal = WaveDeal.DigitalFiltering;
                mainWindow1.myMainView.curveStaff.BWaveDeal = true;
            }

            // Clearing the typing flag stops LoseFocus_Input from checking this field again when
            // focus leaves it.
            App.IsInput = false;
        }
        /********************************************************
         * 函数名: LowFileter_KeyDown
         * 功  能: 低通滤波键盘操作
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void LowFileter_KeyDown(object sender, KeyEventArgs e)
        {
            // Same commit keys as the high-pass field; any other key only edits the text.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                LowFileterKeyDownDeal();
            }
        }
        /********************************************************
         * 函数名: LowFileterKeyDownDeal
         * 功  能: 低通滤波键盘操作
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void LowFileterKeyDownDeal()
        {
            // Same steps as HighFilterKeyDownDeal but with an upper limit of 500000. For example,
            // "600000" is rejected and the stored I32LowPassFilter returns, while "200000" is
            // accepted.
            int lowFilter = 0;
            bool bIsInputErr = false;
            try
            {
                lowFilter = Convert.ToInt32(LowFilter.Text);
                if (lowFilter < 0)
                {
                    bIsInputErr = true;
                    lowFilter = App.MGDWaveParaMsg.CProjectMessagePara.I32LowPassFilter;
                }
                if (lowFilter > 500000)
                {
                    bIsInputErr = true;
                    lowFilter = App.MGDWaveParaMsg.CProjectMessagePara.I32LowPassFilter;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                lowFilter = App.MGDWaveParaMsg.CProjectMessagePara.I32LowPassFilter;
                bIsInputErr = true;
            }

            if (bIsInputErr)
            {
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                string errMeg = "输入\"低通滤波\"数据错误，请输入0~500000之间的整数";
                MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            LowFilter.Text = lowFilter.ToString("");
            LowFilter.GetBindingExpression(TextBox.TextProperty).UpdateSource();


            MainWindow mainWindow1 = Application.Current.MainWindow as MainWindow;
            if (mainWindow1 != null && mainWindow1.myMainView != null && App.AppFile.IsOpen)
            {
                mainWindow1.myMainView.curveStaff.EWaveDeal = WaveDeal.DigitalFiltering;
                mainWindow1.myMainView.curveStaff.BWaveDeal = true;
            }

            App.IsInput = false;
        }
        /********************************************************
        * 函数名: UpdateValueOfLength_Precision
        * 功  能: 更新杆长位数相关控件
        * 参  数: 无
        * 返回值: 无
        * 备  注: 无
        ********************************************************/
        public void UpdateValueOfLength_Precision()
        {
            // Pushes the displayed text of the three length fields back through
            // floatToStringConverte3 into the source. An Explicit binding does this only when
            // asked, and nothing is validated or recalculated here.
            PreGanLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            MeasureGanLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            WailuLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
        /********************************************************
         * 函数名: PreGanLength_KeyDown
         * 功  能: 预估杆长发生变化
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void PreGanLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                PreGanLengthKeyDownDeal();
            }

        }

        /********************************************************
         * 函数名: PreGanLengthKeyDownDeal
         * 功  能: 预估杆长处理函数
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void PreGanLengthKeyDownDeal()
        {
            // Unlike the filter fields, out-of-range lengths are clamped silently to 0.01..100
            // instead of being rejected: "150" becomes 100, and "0" or "-2" becomes 0.01. Only
            // text that is not a number restores the stored FPresetLength.
            float preGanLength = 0;
            try
            {
                preGanLength = Convert.ToSingle(PreGanLength.Text);
                if (preGanLength < 0.01f)
                {
                    preGanLength = 0.01f;
                }
                if (preGanLength > 100.0f)
                {
                    preGanLength = 100.0f;
                }
            }
            catch (FormatException)
            {
                preGanLength = App.MGDWaveParaMsg.CProjectMessagePara.FPresetLength;
            }
            // The text is formatted with PileLengthDecimal before UpdateSource. The field
            // therefore shows the configured number of decimals, and the binding converts back
            // exactly that text.
            PreGanLength.Text = ShareElement.ToString(preGanLength, App.MGDSystemSetData.PileLengthDecimal);
            PreGanLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            // A new preset length only needs the quality judgement redone; no length or wave-speed
            // calculation is started.
            if (App.AppFile.IsOpen)
            {
                App.MGDWaveParaMsg.UpdateQualityJudege();
            }
            App.IsInput = false;
        }

        /********************************************************
         * 函数名: text_PreviewTextInput
         * 功  能: 编辑框开始编辑了
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void text_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marks that text was typed since the last commit. LoseFocus_Input uses this flag to
            // decide whether a field needs checking when focus leaves it.
            App.IsInput = true;
        }
        /********************************************************
         * 函数名: MeasureGanLength_KeyDown
         * 功  能: 实测杆长响应键盘按键
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void MeasureGanLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                MeasureGanLengthKeyDownDeal();
            }

        }

        /********************************************************
         * 函数名: MeasureGanLengthKeyDownDeal
         * 功  能: 实测杆长处理函数
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void MeasureGanLengthKeyDownDeal()
        {
            // Clamped to 0.01..100 like the preset length. Text that is not a number falls back to
            // the stored FMeasureLength.
            float measureGanLength = 0;
            try
            {
                measureGanLength = Convert.ToSingle(MeasureGanLength.Text);
                if (measureGanLength < 0.01f)
                {
                    measureGanLength = 0.01f;
                }
                if (measureGanLength > 100.0f)
                {
                    measureGanLength = 100.0f;
                }
            }
            catch (FormatException)
            {
                measureGanLength = App.MGDWaveParaMsg.CProjectMessagePara.FMeasureLength;
            }
            // The old value must be read before UpdateSource overwrites FMeasureLength, because it
            // is what gets restored if the calculation reports an error.
            float orimeasureGanLength = App.MGDWaveParaMsg.CProjectMessagePara.FMeasureLength;

            MeasureGanLength.Text = ShareElement.ToString(measureGanLength, App.MGDSystemSetData.PileLengthDecimal);
            MeasureGanLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            if (App.AppFile.IsOpen)
            {
                // The argument tells CalGanLengthOrWaveSpeed which field changed; this control
                // passes 1 for exposed length, 2 for I32GanTiWaveSpeed, 3 for measured length and
                // 4 for I32GanXiWaveSpeed. A result of 1 (rod-system wave speed below zero) or 2
                // (measured length below exposed length) rolls the field back. Any other result
                // keeps the new value.
                int ret = App.MGDWaveParaMsg.CalGanLengthOrWaveSpeed(3);
                if (ret == 1)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string errMeg = "当前分析的\"杆系波速\"小于0，请重新确认分析状态!";
                    MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);

                    // The old value goes back through the same text-then-UpdateSource path; the
                    // calculation is not run again for it.
                    MeasureGanLength.Text = ShareElement.ToString(orimeasureGanLength, App.MGDSystemSetData.PileLengthDecimal);
                    MeasureGanLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                }
                else if (ret == 2)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string errMeg = "计算后\"实测杆长\"小于\"外露长度\"，请重新确认分析状态!";
                    MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);

                    MeasureGanLength.Text = ShareElement.ToString(orimeasureGanLength, App.MGDSystemSetData.PileLengthDecimal);
                    MeasureGanLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                }
            }
            App.IsInput = false;
        }
        /********************************************************
         * 函数名: GanWaveSpeed_KeyDown
         * 功  能: 杆体波速键盘消息响应
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void GanWaveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                GanWaveSpeedKeyDownDeal();
            }
        }

        /********************************************************
         * 函数名: GanWaveSpeedKeyDownDeal
         * 功  能: 杆体波速处理函数
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void GanWaveSpeedKeyDownDeal()
        {
            // Clamped to 1..10000, so "0" becomes 1 and "20000" becomes 10000. Text that is not an
            // integer, or one beyond Int32 range such as "99999999999", restores the stored
            // I32GanTiWaveSpeed.
            int ganWaveSpeed = 0;
            try
            {
                ganWaveSpeed = Convert.ToInt32(GanWaveSpeed.Text);
                if (ganWaveSpeed < 1)
                {
                    ganWaveSpeed = 1;
                }
                if (ganWaveSpeed > 10000)
                {
                    ganWaveSpeed = 10000;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                ganWaveSpeed = App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed;
            }
            // Read after parsing but before UpdateSource, so it still holds the previous speed for
            // the rollback paths below.
            int oriWaveSpeed = App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed;
            GanWaveSpeed.Text = ganWaveSpeed.ToString("");
            GanWaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            if (App.AppFile.IsOpen)
            {
                // Code 2 marks an I32GanTiWaveSpeed edit. Error results 1 and 2 put oriWaveSpeed
                // back, as in MeasureGanLengthKeyDownDeal.
                int ret = App.MGDWaveParaMsg.CalGanLengthOrWaveSpeed(2);
                if (ret == 1)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string errMeg = "当前分析的\"杆系波速\"小于0，请重新确认分析状态!";
                    MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);

                    GanWaveSpeed.Text = oriWaveSpeed.ToString();
                    GanWaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();

                }
                else if (ret == 2)
                {

                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string errMeg = "计算后\"实测杆长\"小于\"外露长度\"，请重新确认分析状态!";
                    MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);

                    GanWaveSpeed.Text = oriWaveSpeed.ToString();
                    GanWaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                }
            }
            App.IsInput = false;
        }
        /********************************************************
         * 函数名: GanxiWaveSpeed_KeyDown
         * 功  能: 杆段波速键盘消息响应
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void GanxiWaveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                GanxiWaveSpeedKeyDownDeal();
            }
        }
        /********************************************************
         * 函数名: GanxiWaveSpeedKeyDownDeal
         * 功  能: 杆段波速消息处理函数
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void GanxiWaveSpeedKeyDownDeal()
        {
            // Same clamp to 1..10000 as the I32GanTiWaveSpeed field. Unparsable or overflowing
            // text restores the stored I32GanXiWaveSpeed.
            int ganxiWaveSpeed = 0;
            try
            {
                ganxiWaveSpeed = Convert.ToInt32(GanxiWaveSpeed.Text);
                if (ganxiWaveSpeed < 1)
                {
                    ganxiWaveSpeed = 1;
                }
                if (ganxiWaveSpeed > 10000)
                {
                    ganxiWaveSpeed = 10000;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                ganxiWaveSpeed = App.MGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed;
            }
            // Captured before UpdateSource so that a rejected calculation can restore the previous
            // speed.
            int oriWaveSpeed = App.MGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed;
            GanxiWaveSpeed.Text = ganxiWaveSpeed.ToString("");
            GanxiWaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            if (App.AppFile.IsOpen)
            {
                // Code 4 marks an I32GanXiWaveSpeed edit. Results 1 and 2 roll the field back to
                // oriWaveSpeed.
                int ret = App.MGDWaveParaMsg.CalGanLengthOrWaveSpeed(4);
                if (ret == 1)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string errMeg = "当前分析的\"杆系波速\"小于0，请重新确认分析状态!";
                    MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                    GanxiWaveSpeed.Text = oriWaveSpeed.ToString("");
                    GanxiWaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();

                }
                else if (ret == 2)
                {

                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string errMeg = "计算后\"实测杆长\"小于\"外露长度\"，请重新确认分析状态!";
                    MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                    GanxiWaveSpeed.Text = oriWaveSpeed.ToString("");
                    GanxiWaveSpeed.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                }
            }
            App.IsInput = false;
        }

        /********************************************************
         * 函数名: MaoGanDiameter_KeyDown
         * 功  能: 锚杆直径键盘操作
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void MaoGanDiameter_KeyDown(object sender, KeyEventArgs e)
        {
            // Return or Tab commits the diameter; other keys only edit the text.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                MaoGanDiameterKeyDownDeal();
            }

        }
        /********************************************************
         * 函数名: MaoGanDiameterKeyDownDeal
         * 功  能: 锚杆直径处理函数
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void MaoGanDiameterKeyDownDeal()
        {
            // Out-of-range input is rejected here, not clamped. Anything below 1 or above 500
            // restores the stored I32MaoGanDiameter and shows a message, for example "600", while
            // "32" is accepted.
            int maoGanDiameter = 0;
            bool bIsInputErr = false;
            try
            {
                maoGanDiameter = Convert.ToInt32(MaoGanDiameter.Text);
                if (maoGanDiameter < 1)
                {
                    bIsInputErr = true;
                    maoGanDiameter = App.MGDWaveParaMsg.CProjectMessagePara.I32MaoGanDiameter;
                }
                if (maoGanDiameter > 500)
                {
                    bIsInputErr = true;
                    maoGanDiameter = App.MGDWaveParaMsg.CProjectMessagePara.I32MaoGanDiameter;
                }

            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                maoGanDiameter = App.MGDWaveParaMsg.CProjectMessagePara.I32MaoGanDiameter;
                bIsInputErr = true;
            }

            if (bIsInputErr)
            {
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                string errMeg = "输入\"锚杆直径\"数据错误，请输入0~500之间的整数";
                MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            // No recalculation follows; the diameter only reaches the source.
            MaoGanDiameter.Text = maoGanDiameter.ToString("");
            MaoGanDiameter.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            App.IsInput = false;
        }

        /********************************************************
         * 函数名: WailuLength_KeyDown
         * 功  能: 外露长度键盘操作
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void WailuLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                WailuLengthKeyDownDeal();
            }
        }
        /********************************************************
         * 函数名: WailuLengthKeyDownDeal
         * 功  能: 外露长度处理函数
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void WailuLengthKeyDownDeal()
        {
            float wailuLength = 0;
            // The upper limit is the smaller of the preset and measured lengths. With preset 6.0
            // and measured 5.2, the range is 0..5.2, so 5.5 is refused while 5.2 and 0 are
            // accepted.
            float presetlength = App.MGDWaveParaMsg.CProjectMessagePara.FPresetLength;
            if (presetlength > App.MGDWaveParaMsg.CProjectMessagePara.FMeasureLength)
            {
                presetlength = App.MGDWaveParaMsg.CProjectMessagePara.FMeasureLength;
            }
            // Negative values and values above the limit restore the stored FExposedLength, and so
            // does non-numeric text.
            bool bIsInputErr = false;
            try
            {
                wailuLength = Convert.ToSingle(WailuLength.Text);
                if (wailuLength < 0.0f)
                {
                    bIsInputErr = true;
                    wailuLength = App.MGDWaveParaMsg.CProjectMessagePara.FExposedLength;
                }
                if (wailuLength > presetlength)
                {
                    bIsInputErr = true;
                    wailuLength = App.MGDWaveParaMsg.CProjectMessagePara.FExposedLength;
                }
            }
            catch (FormatException)
            {
                wailuLength = App.MGDWaveParaMsg.CProjectMessagePara.FExposedLength;
                bIsInputErr = true;
            }

            if (bIsInputErr)
            {
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                string errMeg = "输入\"外露长度\"数据错误，请输入0~ " + ShareElement.ToString(presetlength, App.MGDSystemSetData.PileLengthDecimal) + "之间的数";
                MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                // On error this method stops here, unlike the other editors. The box keeps the
                // rejected text, nothing is pushed to the source, and App.IsInput stays set, so
                // the next focus loss checks the field again.
                return;
            }
            // Taken before UpdateSource so that it can be restored if the calculation rejects the
            // new exposed length.
            float oriwailuLength = App.MGDWaveParaMsg.CProjectMessagePara.FExposedLength;
            WailuLength.Text = ShareElement.ToString(wailuLength, App.MGDSystemSetData.PileLengthDecimal);
            WailuLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            if (App.AppFile.IsOpen)
            {
                // Code 1 marks an exposed-length edit. Error result 1 or 2 puts oriwailuLength
                // back in the field and the source.
                int ret = App.MGDWaveParaMsg.CalGanLengthOrWaveSpeed(1);
                if (ret == 1)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string errMeg = "当前分析的\"杆系波速\"小于0，请重新确认分析状态!";
                    MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                    WailuLength.Text = ShareElement.ToString(oriwailuLength, App.MGDSystemSetData.PileLengthDecimal);
                    WailuLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                }
                else if (ret == 2)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string errMeg = "计算后\"实测杆长\"小于\"外露长度\"，请重新确认分析状态!";
                    MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
                    WailuLength.Text = ShareElement.ToString(oriwailuLength, App.MGDSystemSetData.PileLengthDecimal);
                    WailuLength.GetBindingExpression(TextBox.TextProperty).UpdateSource();
                }
            }
            App.IsInput = false;
        }

        /********************************************************
         * 函数名: DesignEnoughPST_KeyDown
         * 功  能: 设计饱满度的按键操作
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void DesignEnoughPST_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                DesignEnoughPSTKeyDownDeal();
            }
        }
        /********************************************************
         * 函数名: DesignEnoughPSTKeyDownDeal
         * 功  能: 设计饱满度处理函数
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void DesignEnoughPSTKeyDownDeal()
        {
            int desginFullness = 0;
            // The field name in the message follows the standard in the same way
            // UpdataTbNameByStandrad sets the labels: standards 0 and 2 use the compactness
            // wording and any other value uses the fullness wording.
            string name = "设计密实度";
            if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0 || App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
            {
                name = "设计密实度";
            }
            else
            {
                name = "设计饱满度";
            }

            bool bIsInputErr = false;
            try
            {
                // Accepts 0..100 inclusive. Anything else, or non-integer text, restores the
                // stored DesignFullness and shows a message. No recalculation follows.
                desginFullness = Convert.ToInt32(DesignEnoughPST.Text);
                if (desginFullness < 0)
                {
                    bIsInputErr = true;
                    desginFullness = App.MGDWaveParaMsg.CProjectMessagePara.DesignFullness;
                }
                if (desginFullness > 100)
                {
                    bIsInputErr = true;
                    desginFullness = App.MGDWaveParaMsg.CProjectMessagePara.DesignFullness;
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                desginFullness = App.MGDWaveParaMsg.CProjectMessagePara.DesignFullness;
                bIsInputErr = true;
            }

            if (bIsInputErr)
            {
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                string errMeg = "输入\"" + name + "\"数据错误，请输入0~100之间的整数";
                MessageBox.Show(mainWindow, errMeg, null, MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            DesignEnoughPST.Text = desginFullness.ToString("");
            DesignEnoughPST.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            App.IsInput = false;
        }
        /********************************************************
         * 函数名: MeasureEnoughPST_KeyDown
         * 功  能: 实测密实度的按键操作(目前实测密实度是锁定的，此函数备用)
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void MeasureEnoughPST_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /********************************************************
         * 函数名: ApplyButton_Click
         * 功  能: 应用工程属性修改
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void ApplyButton_Click(object sender, RoutedEventArgs e)
        {
            // The radio buttons choose the scope passed to ApplyMessage (1, 2 or 3). If none is
            // checked, nothing is applied. The rebuilt waves are drawn again.
            MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
            if (SingleRb1.IsChecked == true)
            {
                App.MGDWaveParaMsg.ApplyMessage(1);
                mainWindow.myMainView.curveStaff.RefreshDealtWave();
            }
            else if (SingleRb2.IsChecked == true)
            {
                App.MGDWaveParaMsg.ApplyMessage(2);
                mainWindow.myMainView.curveStaff.RefreshDealtWave();
            }
            else if (AllProjectRB.IsChecked == true)
            {
                App.MGDWaveParaMsg.ApplyMessage(3);
                mainWindow.myMainView.curveStaff.RefreshDealtWave();
            }
        }
        /********************************************************
         * 函数名: TBProjectName_KeyDown
         * 功  能: 工程名相关按键
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void TBProjectName_KeyDown(object sender, KeyEventArgs e)
        {
        }


        /********************************************************
         * 函数名: fixArgsButton_Click
         * 功  能: 进入或退出参数预设
         * 参  数: sender, e
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void fixArgsButton_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing without an open file or in report mode. Otherwise it toggles the
            // fixed-parameter mode, whose current state is held in BIsFixArgsAnalysis.
            if (App.AppFile.IsOpen  && !App.MGDWaveParaMsg.IsReportMode)
            {
                MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                if (App.MGDWaveParaMsg.BIsFixArgsAnalysis == false)
                {
                    FixArgAnalyseDialog fixArgAnalyseDialog = new FixArgAnalyseDialog()
                    {
                        Owner = mainWindow
                    };
                    // ShowDialog blocks until the dialog closes, and IsOkOrNot then tells whether
                    // it was confirmed. Cancelling leaves the mode off with nothing changed here.
                    fixArgAnalyseDialog.ShowDialog();

                    if (fixArgAnalyseDialog.IsOkOrNot)
                    {
                        // SetFixAnanlyseState(true) copies the fixed values into the parameters
                        // and disables their editors. The button text and the main window's check
                        // state are then brought in line, and the flag is set last.
                        SetFixAnanlyseState(true);
                        SetfixArgsButtonContent("取消固定");
                        mainWindow.SetFixChecked(true);
                        App.MGDWaveParaMsg.BIsFixArgsAnalysis = true;
                    }
                }
                else
                {

                    // Leaving the mode re-enables every editor but keeps the values that were
                    // copied in while it was on.
                    mainWindow.SetFixChecked(false);
                    SetFixAnanlyseState(false);
                    SetfixArgsButtonContent("固定参数");
                    App.MGDWaveParaMsg.BIsFixArgsAnalysis = false;

                }
            }
        }

        /// <summary>
        /// Only changes the button's text; whether the mode is on is kept in
        /// App.MGDWaveParaMsg.BIsFixArgsAnalysis.
        /// </summary>
        public void SetfixArgsButtonContent(string text)
        {
            fixArgsButton.Content = text;
        }
        /********************************************************
         * 函数名: SetFixAnanlyseState
         * 功  能: 设置参数固定时分析状态
         * 参  数: true为设置固定状态，false为取消固定
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        public void SetFixAnanlyseState(bool fix)
        {
            // Each of the eight editors is disabled exactly when its BIsFix... flag in
            // App.MGDFixArgs is set, so a fixed value cannot be retyped. The filter fields and
            // combo boxes are not touched here.
            if (fix)
            {
                PreGanLength.IsEnabled = !App.MGDFixArgs.BIsFixPreGanLength;
                MeasureGanLength.IsEnabled = !App.MGDFixArgs.BIsFixMeasureLength;
                GanWaveSpeed.IsEnabled = !App.MGDFixArgs.BIsFixGanTiWaveSpeed;
                GanxiWaveSpeed.IsEnabled = !App.MGDFixArgs.BIsFixGanXiWaveSpeed;
                MaoGanDiameter.IsEnabled = !App.MGDFixArgs.BIsFixMaoGanDiameter;
                WailuLength.IsEnabled = !App.MGDFixArgs.BIsFixExposeLength;
                DesignEnoughPST.IsEnabled = !App.MGDFixArgs.BIsFixDesignCompactness;
                MeasureEnoughPST.IsEnabled = !App.MGDFixArgs.BIsFixMeasureCompactness;

                // The fixed values are then written over the current parameters.
                UpdateFixArgsAnalaysisValue();
            }
            else
            {
                // Clearing the mode enables all eight editors whatever their flags say.
                PreGanLength.IsEnabled = true;
                MeasureGanLength.IsEnabled = true;
                GanWaveSpeed.IsEnabled = true;
                GanxiWaveSpeed.IsEnabled = true;
                MaoGanDiameter.IsEnabled = true;
                WailuLength.IsEnabled = true;
                DesignEnoughPST.IsEnabled = true;
                MeasureEnoughPST.IsEnabled = true;
            }
        }
        /********************************************************
         * 函数名: UpdateFixArgsAnalaysisValue
         * 功  能: 重新预估或测量参数时，固定参数不变
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void UpdateFixArgsAnalaysisValue()
        {
            // Each of the eight flags is checked on its own, so any subset can be fixed, and a
            // property whose flag is clear keeps its current value. The values go straight to the
            // parameters without the range checks of the ...KeyDownDeal methods.
            if (App.MGDFixArgs.BIsFixPreGanLength)
            {
                App.MGDWaveParaMsg.CProjectMessagePara.FPresetLength = App.MGDFixArgs.FPresetLength;
            }
            if (App.MGDFixArgs.BIsFixMeasureLength)
            {
                App.MGDWaveParaMsg.CProjectMessagePara.FMeasureLength = App.MGDFixArgs.FMeasureLength;
            }
            if (App.MGDFixArgs.BIsFixGanTiWaveSpeed)
            {
                App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed = App.MGDFixArgs.I32GanTiWaveSpeed;
            }
            if (App.MGDFixArgs.BIsFixGanXiWaveSpeed)
            {
                App.MGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed = App.MGDFixArgs.I32GanXiWaveSpeed;
            }
            if (App.MGDFixArgs.BIsFixMaoGanDiameter)
            {
                App.MGDWaveParaMsg.CProjectMessagePara.I32MaoGanDiameter = App.MGDFixArgs.I32MaoGanDiameter;
            }
            if (App.MGDFixArgs.BIsFixExposeLength)
            {
                App.MGDWaveParaMsg.CProjectMessagePara.FExposedLength = App.MGDFixArgs.FExposedLength;
            }
            if (App.MGDFixArgs.BIsFixDesignCompactness)
            {
                App.MGDWaveParaMsg.CProjectMessagePara.DesignFullness = App.MGDFixArgs.DesignFullness;
            }
            if (App.MGDFixArgs.BIsFixMeasureCompactness)
            {
                App.MGDWaveParaMsg.CProjectMessagePara.MeasuredFullness = App.MGDFixArgs.MeasuredFullness;
            }
        }

        /********************************************************
         * 函数名: UpdateValue
         * 功  能: 通过键盘回车或者切换标签更新数据
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        public void UpdateValue()
        {
            // Commits every Explicit numeric field in a fixed order. The preset and measured
            // lengths come before the exposed length because WailuLengthKeyDownDeal reads both
            // from the parameters for its upper limit. Each step may show its own message box and,
            // with a file open, start its own recalculation, and an early return inside one step
            // does not stop the next.
            PreGanLengthKeyDownDeal();
            MeasureGanLengthKeyDownDeal();
            GanWaveSpeedKeyDownDeal();
            GanxiWaveSpeedKeyDownDeal();
            MaoGanDiameterKeyDownDeal();
            WailuLengthKeyDownDeal();
            DesignEnoughPSTKeyDownDeal();
            HighFilterKeyDownDeal();
            LowFileterKeyDownDeal();
        }

        /********************************************************
         * 函数名: LoseFocus_Input
         * 功  能: 当丢失了焦点之后
         * 参  数: 无
         * 返回值: 无
         * 备  注: 无
         ********************************************************/
        private void LoseFocus_Input(object sender, RoutedEventArgs e)
        {
            // App.IsInput is set only by typing and cleared by each commit. Focus passing through
            // a field without edits, or after Return or Tab already committed it, therefore does
            // nothing.
            if (App.IsInput)
            {
                // OriginalSource identifies which editor lost focus, so one handler serves all
                // nine fields, and only the first match is processed.
                if (e.OriginalSource == PreGanLength)
                {
                    PreGanLengthKeyDownDeal();
                    return;
                }
                if (e.OriginalSource == MeasureGanLength)
                {
                    MeasureGanLengthKeyDownDeal();
                    return;
                }
                if (e.OriginalSource == GanWaveSpeed)
                {
                    GanWaveSpeedKeyDownDeal();
                    return;
                }
                if (e.OriginalSource == GanxiWaveSpeed)
                {
                    GanxiWaveSpeedKeyDownDeal();
                    return;
                }
                if (e.OriginalSource == MaoGanDiameter)
                {
                    MaoGanDiameterKeyDownDeal();
                    return;
                }
                if (e.OriginalSource == WailuLength)
                {
                    WailuLengthKeyDownDeal();
                    return;
                }
                if (e.OriginalSource == DesignEnoughPST)
                {
                    DesignEnoughPSTKeyDownDeal();
                    return;
                }
                if (e.OriginalSource == HighFilter)
                {
                    HighFilterKeyDownDeal();
                    return;
                }
                if (e.OriginalSource == LowFilter)
                {
                    LowFileterKeyDownDeal();
                    return;
                }
            }

        }
        private void StandradSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The binding has already stored the picked standard. A file being loaded keeps its
            // own grades.
            if (App.AppFile.IsOpen && !App.MGDWaveParaMsg.BLsSetOpenFileValue)
            {
                App.MGDWaveParaMsg.UpdateQualityJudege();
                App.MGDWaveParaMsg.BIsDeal = true;
            }
        }

    }
}
