/*
 * Shows the project and test parameters of the report being exported and edits them in place
 * through WPF data bindings. The constructor builds the XAML tree and then attaches every binding
 * to App.MGDExportDataMng.CProjectMessagePara, so user edits are written straight into that
 * object. The bindings are TwoWay, so the controls also update when that object raises change
 * notifications. UpdateStandradSelectMessage relabels a few captions for the selected standard.
 * Two converters at the end turn DateTime values into date or time strings and back.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Controls.Primitives;

namespace OBROVIA
{
    /// <summary>
    /// ExportReport_Left.xaml 的交互逻辑
    /// </summary>
    public partial class ExportReport_Left : UserControl
    {
        public ExportReport_Left()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named controls it binds are only
            // created there.
            InitializeBinding();
        }

        #region 属性绑定

        /// <summary>
        /// One instance of each converter is created per panel and shared by every binding that
        /// uses it.
        /// </summary>
        TestDataConverter testDataConverter = new TestDataConverter();
        FloatToStringConverter floatToStringConverter = new FloatToStringConverter();
        FloatToStringConverter3 floatToStringConverte3 = new FloatToStringConverter3();
        Int32ToStringConverter int32ToStringConverter = new Int32ToStringConverter();
        I32MortarMarkingToComboxIndex mortarMarkingToComboxIndex = new I32MortarMarkingToComboxIndex();

        /// <summary>
        /// Each block creates a fresh Binding, because a Binding cannot be changed once it has been
        /// attached. The Source object is captured now, so if CProjectMessagePara is later replaced
        /// by another instance, these controls keep editing the old one.
        /// </summary>
        public void InitializeBinding()
        {
            // CProjectMessage 工程信息类
            Binding binding = new Binding("ProjectName");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            // PropertyChanged pushes each keystroke into the source at once instead of waiting for
            // the text box to lose focus, so the source is already current if an export runs while
            // a field still has focus.
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.TBProjectName.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("GroutingDate");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // The grouting-date and report-date pickers pass through TestDataConverter between the
            // stored value and SelectedDate.
            binding.Converter = testDataConverter;
            this.DPSTRGD.SetBinding(DatePicker.SelectedDateProperty, binding);

            binding = new Binding("TestDate");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // This picker binds with no converter, so the TestDate value reaches SelectedDate with
            // only WPF's default type conversion.
            this.DPSTRTD.SetBinding(DatePicker.SelectedDateProperty, binding);

            binding = new Binding("ReportDate");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = testDataConverter;
            this.DPSTRRD.SetBinding(DatePicker.SelectedDateProperty, binding);

            // Plain text fields have no converter, so the string property receives exactly what is
            // typed.
            binding = new Binding("EngineName");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.TBSTRPN.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("TestUnit");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.TBTestUnit.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("ConstructionUnit");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.ConstructionUnit.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("TestPeople");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.TestPeople.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("InstrumentModel");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // Bound to SelectedIndex, so the stored integer is the zero-based position of the item
            // in the list, and -1 means no selection.
            this.InstrumentModel.SetBinding(ComboBox.SelectedIndexProperty, binding);

            binding = new Binding("FPresetLength");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // The length fields share one float converter instance, which converts between the
            // float property and the text box string in both directions.
            binding.Converter = floatToStringConverte3;
            this.PreGanLength.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("FMeasureLength");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = floatToStringConverte3;
            this.MeasureGanLength.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("I32GanTiWaveSpeed");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // Integer fields go through Int32ToStringConverter. Because the trigger is
            // PropertyChanged, its ConvertBack runs on every keystroke, including for partial text
            // such as an empty box.
            binding.Converter = int32ToStringConverter;
            this.GanWaveSpeed.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("I32GanXiWaveSpeed");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = int32ToStringConverter;
            this.GanxiWaveSpeed.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("I32MaoGanDiameter");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = int32ToStringConverter;
            this.MaoGanDiameter.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("FExposedLength");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = floatToStringConverte3;
            this.WailuLength.SetBinding(TextBox.TextProperty, binding);
            binding = new Binding("I32HighPassFilter");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = int32ToStringConverter;
            this.HighFilter.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("I32LowPassFilter");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = int32ToStringConverter;
            this.LowFilter.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("DesignFullness");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = int32ToStringConverter;
            this.DesignEnoughPST.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("MeasuredFullness");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = int32ToStringConverter;
            this.MeasureEnoughPST.SetBinding(TextBox.TextProperty, binding);

            binding = new Binding("ExponentialAmplification");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.Converter = int32ToStringConverter;
            // This binding targets the Toolkit control's Text property rather than a numeric
            // value, so the integer still passes through the string converter.
            this.EP.SetBinding(Xceed.Wpf.Toolkit.IntegerUpDown.TextProperty, binding);

            // From here the combo boxes bind the index directly. The item order in XAML therefore
            // fixes the meaning of each stored code, and reordering items changes what saved
            // values select.
            binding = new Binding("I32StandradSelect");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.StandradSelect.SetBinding(ComboBox.SelectedIndexProperty, binding);

            binding = new Binding("I32MaoGanType");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.MaoGanType.SetBinding(ComboBox.SelectedIndexProperty, binding);

            binding = new Binding("I32LengthJudgment");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.LengthJudge.SetBinding(ComboBox.SelectedIndexProperty, binding);

            binding = new Binding("I32FullnessJudge");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.FullnessJudge.SetBinding(ComboBox.SelectedIndexProperty, binding);

            binding = new Binding("I32GroutingMaterial");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.ZJMaterial.SetBinding(ComboBox.SelectedIndexProperty, binding);

            binding = new Binding("I32MortarMarking");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // The mortar marking is the only index binding with a converter, so the stored value
            // is translated to and from a list position instead of being used as the position
            // itself.
            binding.Converter = mortarMarkingToComboxIndex;
            this.JTID.SetBinding(ComboBox.SelectedIndexProperty, binding);

            binding = new Binding("I32SurRockGrade");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.WeiYanRank.SetBinding(ComboBox.SelectedIndexProperty, binding);

            binding = new Binding("I32MaoGuGrade");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.MaoGuRank.SetBinding(ComboBox.SelectedIndexProperty, binding);


            binding = new Binding("STRCompleteState");
            binding.Source = App.MGDExportDataMng.CProjectMessagePara;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // The completion-state text box is bound like the other text fields, and edits are
            // written back on each change.
            this.CompleteStateRTB.SetBinding(TextBox.TextProperty, binding);
        }
        #endregion

        private void ExportReportLeft_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Reads the standard from App.MGDWaveParaMsg.CProjectMessagePara, not from the object the
        /// bindings above use, so the captions follow that object's value. Nothing in this class
        /// calls it, so changing the StandradSelect combo box does not relabel anything by itself.
        /// With I32StandradSelect 0 or 2 the density wording is used; with 1, or any other value
        /// such as -1, the fullness wording is used.
        /// </summary>
        public void UpdateStandradSelectMessage()
        {
            if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0 || App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
            {
                this.DesignedMiShiLB.Content = "设计密实度";
                this.MeasureMiShiLB.Content = "实测密实度";
                this.MiShiJudge.Content = "密实度评判";
            }
            else
            {
                this.DesignedMiShiLB.Content = "设计饱满度";
                this.MeasureMiShiLB.Content = "实测饱满度";
                this.MiShiJudge.Content = "饱满度评判";
            }

            // Same condition as above. The two captions differ only in a variant character in the
            // word for bonded.
            if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0 || App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
            {
                this.LengthTypeItem.Content = "全长粘结型";
            }
            else
            {
                this.LengthTypeItem.Content = "全长黏结型";
            }
        }
    }

    #region Converter：用于DatePicker转换数据
    /// <summary>
    /// Converts a DateTime to a dash-separated year-month-day string and back. The culture argument
    /// is ignored in both directions.
    /// </summary>
    public class DataToStringConverter : IValueConverter
    {
        #region IValueConverter 成员

        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing needs a real DateTime, so a null or any other type makes this cast throw.
            System.DateTime temp = (System.DateTime)value;
            return temp.ToString("yyyy-MM-dd");
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string temp = (string)value;
            // An empty string becomes the current date and time instead of an error. Any other
            // text goes to Convert.ToDateTime, which throws FormatException if it is not a
            // recognisable date.
            if (temp == "")
            {
                return System.DateTime.Now;
            }
            else
            {
                return Convert.ToDateTime(temp);
            }
        }

        #endregion
    }
    #endregion
    #region Converter：用于TimePicker转换数据
    /// <summary>
    /// Follows the same pattern for times, formatted as 24-hour hours, minutes and seconds.
    /// </summary>
    public class TimeToStringConverter : IValueConverter
    {
        #region IValueConverter 成员

        object IValueConverter.Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.DateTime temp = (System.DateTime)value;
            return temp.ToString("HH:mm:ss");
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string temp = (string)value;
            // As in the date converter, empty text yields the current moment, so a cleared field
            // writes a real timestamp rather than no value.
            if (temp == "")
            {
                return System.DateTime.Now;
            }
            else
            {
                return Convert.ToDateTime(temp);
            }
        }

        #endregion
    }
    #endregion

}
