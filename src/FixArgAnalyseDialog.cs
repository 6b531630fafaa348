/*
 * Edits a set of flags and numeric values held in the shared App.MGDFixArgs object, and reports
 * through IsOkOrNot whether the user confirmed. On construction the dialog binds each checkbox and
 * textbox pair to MGDFixArgs with explicit updates. It then copies the project's lengths, wave
 * speeds, diameter and fullness values into MGDFixArgs. Edits stay in the controls until OK, which
 * pushes every binding back in one pass; Cancel closes without pushing. The KeyDown handlers
 * reformat or reject typed values on Enter or Tab, and two checkbox handlers stop measured length
 * and system wave speed from both being checked.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using OBROVIA;
namespace OBROVIA
{
    /// <summary>
    /// FixArgAnalyseDialog.xaml 的交互逻辑
    /// </summary>
    public partial class FixArgAnalyseDialog : Window
    {
        /// <summary>
        /// Read by the caller after the window closes. It is true only when OK was pressed, and
        /// stays false for Cancel or any other way of closing.
        /// </summary>
        public bool IsOkOrNot = false;
        /// <summary>
        /// One converter instance per value type, shared by every binding of that type in
        /// InitializeBinding.
        /// </summary>
        FloatToStringConverter floatToStringConverter = new FloatToStringConverter();
        Int32ToStringConverter int32ToStringConverter = new Int32ToStringConverter();
        public FixArgAnalyseDialog()
        {
            InitializeComponent();
            // Bindings are created before the defaults are copied into App.MGDFixArgs. Nothing
            // here refreshes the targets afterwards, so whether the controls show the copied
            // values depends on MGDFixArgs raising change notifications.
            InitializeBinding();
            InitialzeDefault();
        }
        /// <summary>
        /// Overwrites eight value fields of App.MGDFixArgs with the project's values each time the
        /// dialog is constructed, while the fix flags keep whatever they held before. The copy
        /// happens even if the dialog is later cancelled, so MGDFixArgs ends up holding the project
        /// values either way.
        /// </summary>
        private void InitialzeDefault()
        {
            // 链接到工作文件的默认值，但不修改工作文件中的内容
            App.MGDFixArgs.FPresetLength = App.MGDWaveParaMsg.CProjectMessagePara.FPresetLength;
            App.MGDFixArgs.FMeasureLength = App.MGDWaveParaMsg.CProjectMessagePara.FMeasureLength;
            App.MGDFixArgs.I32GanXiWaveSpeed = App.MGDWaveParaMsg.CProjectMessagePara.I32GanXiWaveSpeed;
            App.MGDFixArgs.I32GanTiWaveSpeed = App.MGDWaveParaMsg.CProjectMessagePara.I32GanTiWaveSpeed;
            App.MGDFixArgs.I32MaoGanDiameter = App.MGDWaveParaMsg.CProjectMessagePara.I32MaoGanDiameter;
            App.MGDFixArgs.FExposedLength = App.MGDWaveParaMsg.CProjectMessagePara.FExposedLength;
            App.MGDFixArgs.DesignFullness = App.MGDWaveParaMsg.CProjectMessagePara.DesignFullness;
            App.MGDFixArgs.MeasuredFullness = App.MGDWaveParaMsg.CProjectMessagePara.MeasuredFullness;
        }
        /// <summary>
        /// Creates sixteen bindings: a checkbox for each flag and a textbox for each value. All are
        /// TwoWay with an Explicit trigger, so user edits reach App.MGDFixArgs only when
        /// UpdateValue calls UpdateSource. Float fields go through floatToStringConverter. Int32
        /// fields, including both fullness values, go through int32ToStringConverter.
        /// </summary>
        private void InitializeBinding()
        {
            Binding bind1 = new Binding("BIsFixPreGanLength");
            bind1.Source = App.MGDFixArgs;
            bind1.Mode = BindingMode.TwoWay;
            bind1.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            this.PreSetGanLengthCB.SetBinding(CheckBox.IsCheckedProperty, bind1);

            Binding bind2 = new Binding("FPresetLength");
            bind2.Source = App.MGDFixArgs;
            bind2.Mode = BindingMode.TwoWay;
            bind2.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bind2.Converter = floatToStringConverter;
            this.PreSetGanLengthTB.SetBinding(TextBox.TextProperty, bind2);

            Binding bind3 = new Binding("BIsFixMeasureLength");
            bind3.Source = App.MGDFixArgs;
            bind3.Mode = BindingMode.TwoWay;
            bind3.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            this.MeasureGanLengthCB.SetBinding(CheckBox.IsCheckedProperty, bind3);

            Binding bind4 = new Binding("FMeasureLength");
            bind4.Source = App.MGDFixArgs;
            bind4.Mode = BindingMode.TwoWay;
            bind4.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bind4.Converter = floatToStringConverter;
            MeasureGanLengthTB.SetBinding(TextBox.TextProperty, bind4);

            Binding bind5 = new Binding("BIsFixGanXiWaveSpeed");
            bind5.Source = App.MGDFixArgs;
            bind5.Mode = BindingMode.TwoWay;
            bind5.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            GanXiWaveSpeedCB.SetBinding(CheckBox.IsCheckedProperty, bind5);

            Binding bind6 = new Binding("I32GanXiWaveSpeed");
            bind6.Source = App.MGDFixArgs;
            bind6.Mode = BindingMode.TwoWay;
            bind6.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bind6.Converter = int32ToStringConverter;
            GanXiWaveSpeedTB.SetBinding(TextBox.TextProperty, bind6);

            Binding bind7 = new Binding("BIsFixGanTiWaveSpeed");
            bind7.Source = App.MGDFixArgs;
            bind7.Mode = BindingMode.TwoWay;
            bind7.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            GanTiWaveSpeedCB.SetBinding(CheckBox.IsCheckedProperty, bind7);

            Binding bind8 = new Binding("I32GanTiWaveSpeed");
            bind8.Source = App.MGDFixArgs;
            bind8.Mode = BindingMode.TwoWay;
            bind8.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bind8.Converter = int32ToStringConverter;
            GanTiWaveSpeedTB.SetBinding(TextBox.TextProperty, bind8);

            Binding bind9 = new Binding("BIsFixMaoGanDiameter");
            bind9.Source = App.MGDFixArgs;
            bind9.Mode = BindingMode.TwoWay;
            bind9.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            MaoGanDiameterCB.SetBinding(CheckBox.IsCheckedProperty, bind9);

            Binding bind10 = new Binding("I32MaoGanDiameter");
            bind10.Source = App.MGDFixArgs;
            bind10.Mode = BindingMode.TwoWay;
            bind10.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bind10.Converter = int32ToStringConverter;
            MaoGanDiameterTB.SetBinding(TextBox.TextProperty, bind10);

            Binding bind11 = new Binding("BIsFixExposeLength");
            bind11.Source = App.MGDFixArgs;
            bind11.Mode = BindingMode.TwoWay;
            bind11.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            ExposeLengthCB.SetBinding(CheckBox.IsCheckedProperty, bind11);

            Binding bind12 = new Binding("FExposedLength");
            bind12.Source = App.MGDFixArgs;
            bind12.Mode = BindingMode.TwoWay;
            bind12.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bind12.Converter = floatToStringConverter;
            ExposeLengthTB.SetBinding(TextBox.TextProperty, bind12);

            Binding bind13 = new Binding("BIsFixDesignCompactness");
            bind13.Source = App.MGDFixArgs;
            bind13.Mode = BindingMode.TwoWay;
            bind13.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            SetMiShiDuCB.SetBinding(CheckBox.IsCheckedProperty, bind13);

            Binding bind14 = new Binding("DesignFullness");
            bind14.Source = App.MGDFixArgs;
            bind14.Mode = BindingMode.TwoWay;
            bind14.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bind14.Converter = int32ToStringConverter;
            SetMiShiDuTB.SetBinding(TextBox.TextProperty, bind14);

            Binding bind15 = new Binding("BIsFixMeasureCompactness");
            bind15.Source = App.MGDFixArgs;
            bind15.Mode = BindingMode.TwoWay;
            bind15.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            MeasureMiShiDuCB.SetBinding(CheckBox.IsCheckedProperty, bind15);

            Binding bind16 = new Binding("MeasuredFullness");
            bind16.Source = App.MGDFixArgs;
            bind16.Mode = BindingMode.TwoWay;
            bind16.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            bind16.Converter = int32ToStringConverter;
            MeasureMiShiDuTB.SetBinding(TextBox.TextProperty, bind16);
        }
        /// <summary>
        /// Closes without calling UpdateValue, so typed text and checkbox changes are discarded.
        /// The defaults copied in InitialzeDefault still remain in MGDFixArgs.
        /// </summary>
        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.IsOkOrNot = false;
            this.Close();
        }

        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            this.IsOkOrNot = true;
            // Pushes the values before closing so that App.MGDFixArgs already holds the edits when
            // the caller reads IsOkOrNot.
            UpdateValue();
            this.Close();
        }
        /// <summary>
        /// Each UpdateSource passes the control value back through its converter into the bound
        /// property. A textbox whose text was typed but never confirmed with Enter or Tab is pushed
        /// as it stands, without the range checks of the KeyDown handlers.
        /// </summary>
        private void UpdateValue()
        {
            this.PreSetGanLengthCB.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.PreSetGanLengthTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.MeasureGanLengthCB.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.MeasureGanLengthTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.GanXiWaveSpeedCB.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.GanXiWaveSpeedTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.GanTiWaveSpeedCB.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.GanTiWaveSpeedTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.MaoGanDiameterCB.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.MaoGanDiameterTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.ExposeLengthCB.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.ExposeLengthTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.SetMiShiDuCB.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.SetMiShiDuTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            this.MeasureMiShiDuCB.GetBindingExpression(CheckBox.IsCheckedProperty).UpdateSource();
            this.MeasureMiShiDuTB.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// Checks the state before the click takes effect. If this box is still unchecked, so about
        /// to be checked, while the system wave speed box is checked, the user is warned. The event
        /// is then marked handled so the click does not toggle the box. Unchecking this box is
        /// never blocked, because the condition requires it to be unchecked.
        /// </summary>
        private void MeasureGanLengthCB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window mainWindow = Application.Current.MainWindow;
            if (MeasureGanLengthCB.IsChecked == false && GanXiWaveSpeedCB.IsChecked == true)
            {
                MessageBox.Show(this,"固定参数分析时,实测杆长和杆系波速只能固定一个", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                MeasureGanLengthCB.IsChecked = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Mirror of the handler above with the roles swapped, so whichever of the two boxes is
        /// checked first blocks the other.
        /// </summary>
        private void GanXiWaveSpeedCB_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 如果两个都被选中，那么提醒用户
            Window mainWindow = Application.Current.MainWindow;
            if (GanXiWaveSpeedCB.IsChecked == false && MeasureGanLengthCB.IsChecked == true)
            {
                MessageBox.Show(this, "固定参数分析时,实测杆长和杆系波速只能固定一个", "提示", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                GanXiWaveSpeedCB.IsChecked = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// On Enter or Tab, parses the text with the current culture and clamps it to 0.01–100. For
        /// example "150" becomes "100.00", and "0" or "-3" becomes "0.01". Text that fails to
        /// parse, such as "abc", falls back to the FPresetLength currently stored in MGDFixArgs.
        /// Only the textbox text is rewritten; the source is updated later by UpdateValue.
        /// </summary>
        private void PreGanLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                TextBox textBox = sender as TextBox;
                float fValue = 0;
                try
                {
                    fValue = Convert.ToSingle(textBox.Text);
                    if (fValue < 0.01f) { fValue = 0.01f; }
                    if (fValue > 100f) { fValue = 100f; }
                }
                catch (FormatException ee)
                {
                    fValue = App.MGDFixArgs.FPresetLength;
                }
                textBox.Text = fValue.ToString("f2");
            }
        }

        /// <summary>
        /// Same parsing and 0.01–100 clamping as PreGanLength_KeyDown, falling back to the stored
        /// FMeasureLength when the text is not a number.
        /// </summary>
        private void MeasureGanLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                TextBox textBox = sender as TextBox;
                float fValue = 0;
                try
                {
                    fValue = Convert.ToSingle(textBox.Text);
                    if (fValue < 0.01f) { fValue = 0.01f; }
                    if (fValue > 100f) { fValue = 100f; }
                }
                catch (FormatException ee)
                {
                    fValue = App.MGDFixArgs.FMeasureLength;
                }
                textBox.Text = fValue.ToString("f2");
            }
        }

        /// <summary>
        /// Integer version of the clamp with a range of 1–10000, so "0" becomes "1" and "25000"
        /// becomes "10000". Any exception falls back to the stored I32GanXiWaveSpeed. That covers a
        /// decimal such as "3.5" and a number too large for Int32.
        /// </summary>
        private void GanxiWaveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                TextBox textBox = sender as TextBox;
                int i32Value = 0;
                try
                {
                    i32Value = Convert.ToInt32(textBox.Text);
                    if (i32Value < 1) { i32Value = 1; }
                    if (i32Value > 10000) { i32Value = 10000; }
                }
                catch (Exception ee)
                {
                    i32Value = App.MGDFixArgs.I32GanXiWaveSpeed;
                }
                textBox.Text = i32Value.ToString("");
            }
        }

        /// <summary>
        /// Same 1–10000 clamp and exception fallback as GanxiWaveSpeed_KeyDown, applied to
        /// I32GanTiWaveSpeed.
        /// </summary>
        private void GanWaveSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                TextBox textBox = sender as TextBox;
                int i32Value = 0;
                try
                {
                    i32Value = Convert.ToInt32(textBox.Text);
                    if (i32Value < 1) { i32Value = 1; }
                    if (i32Value > 10000) { i32Value = 10000; }
                }
                catch (Exception ee)
                {
                    i32Value = App.MGDFixArgs.I32GanTiWaveSpeed;
                }
                textBox.Text = i32Value.ToString();
            }
        }

        /// <summary>
        /// Unlike the wave speed handlers, out-of-range input is not clamped. Any value below 1 or
        /// above 500, or unparsable text, restores the stored I32MaoGanDiameter and shows an error
        /// owned by the main window. For example "600" reverts to the stored diameter instead of
        /// becoming 500.
        /// </summary>
        private void MaoGanDiameter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                TextBox textBox = sender as TextBox;
                int i32Value = 0;
                bool bFlag = false;
                try
                {
                    i32Value = Convert.ToInt32(textBox.Text);
                    if (i32Value < 1) { bFlag = true; i32Value = App.MGDFixArgs.I32MaoGanDiameter; }
                    if (i32Value > 500) { bFlag = true; i32Value = App.MGDFixArgs.I32MaoGanDiameter; }
                }
                catch (Exception ee)
                {
                    i32Value = App.MGDFixArgs.I32MaoGanDiameter;
                    bFlag = true;
                }
                if (bFlag)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string strMessage = "输入\"锚杆直径\"数据错误，请输入0~500之间的整数";
                    MessageBox.Show(mainWindow, strMessage, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                textBox.Text = i32Value.ToString("");
            }
        }

        /// <summary>
        /// Accepts values from 0 up to a limit derived from the two stored lengths. A negative
        /// value, a value above the limit or unparsable text restores the stored FExposedLength. It
        /// also shows an error that states the limit with two decimals.
        /// </summary>
        private void WailuLength_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                TextBox textBox = sender as TextBox;
                float fValue = 0;
                //取得预设杆长和实测杆长最小的那个
                float fLimit = App.MGDFixArgs.FPresetLength;
                // The limit is the smaller of the stored preset and measured lengths. For example
                // 5.00 and 4.50 give 4.50, so "4.8" is rejected. These are the values in
                // MGDFixArgs, not the unconfirmed text still sitting in the two length boxes.
                if (fLimit > App.MGDFixArgs.FMeasureLength) { fLimit = App.MGDFixArgs.FMeasureLength; }
                bool bFlag = false;
                try
                {
                    fValue = Convert.ToSingle(textBox.Text);
                    if (fValue < 0) { bFlag = true; fValue = App.MGDFixArgs.FExposedLength; }
                    if (fValue > fLimit) { bFlag = true; fValue = App.MGDFixArgs.FExposedLength; }
                }
                catch (FormatException ee)
                {
                    fValue = App.MGDFixArgs.FExposedLength;
                    bFlag = true;
                }
                if (bFlag)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string strMessage = "输入\"外露长度\"数据错误，请输入0~ " + fLimit.ToString("f2") + "之间的数";
                    MessageBox.Show(mainWindow, strMessage, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                textBox.Text = fValue.ToString("f2");
            }
        }

        /// <summary>
        /// The field name in the error message follows I32StandradSelect: 0 or 2 picks the first
        /// wording and any other value the second. For 0–3 this matches the checkbox labels set in
        /// FixArgAnalyseDialog_Loaded. Values outside 0–100 or unparsable text restore the stored
        /// DesignFullness rather than being clamped.
        /// </summary>
        private void DesignEnoughPST_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                TextBox textBox = sender as TextBox;
                int i32Value = 0;
                string valueType = "设计饱满度";
                if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0 || App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
                {
                    valueType = "设计密实度";
                }
                else
                {
                    valueType = "设计饱满度";
                }
                bool bFlag = false;
                try
                {
                    i32Value = Convert.ToInt32(textBox.Text);
                    if (i32Value < 0) 
                    { bFlag = true; i32Value = App.MGDFixArgs.DesignFullness; }
                    if (i32Value > 100) 
                    { bFlag = true; i32Value = App.MGDFixArgs.DesignFullness; }
                }
                catch (Exception ee)
                {
                    i32Value = App.MGDFixArgs.DesignFullness;
                    bFlag = true;
                }
                if (bFlag)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string strMessage = "输入\"" + valueType + "\"数据错误，请输入0~100之间的整数";
                    MessageBox.Show(mainWindow, strMessage, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                textBox.Text = i32Value.ToString("");
            }
        }

        /// <summary>
        /// Uses the same labelling and the same 0–100 rule as the design handler, restoring the
        /// stored MeasuredFullness on bad input. The text must parse as an integer, so "85.5" is
        /// rejected.
        /// </summary>
        private void MeasureEnoughPST_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                TextBox textBox = sender as TextBox;
                float fValue = 0;
                string valueType = "实测饱满度";
                if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0 || App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
                {
                    valueType = "实测密实度";
                }
                else
                {
                    valueType = "实测饱满度";
                }
                bool bFlag = false;
                try
                {
                    fValue = Convert.ToInt32(textBox.Text);
                    if (fValue < 0) { bFlag = true; fValue = App.MGDFixArgs.MeasuredFullness; }
                    if (fValue > 100) { bFlag = true; fValue = App.MGDFixArgs.MeasuredFullness; }
                }
                catch (Exception ee)
                {
                    fValue = App.MGDFixArgs.MeasuredFullness;
                    bFlag = true;
                }
                if (bFlag)
                {
                    MainWindow mainWindow = Application.Current.MainWindow as MainWindow;
                    string strMessage = "输入\"" + valueType + "\"数据错误，请输入0~100";
                    MessageBox.Show(mainWindow, strMessage, null, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                textBox.Text = fValue.ToString("");
            }
        }

        /// <summary>
        /// Relabels the two fullness checkboxes from the project's I32StandradSelect, with 0 or 2
        /// getting one wording and 1 or 3 the other. Any other value keeps the labels defined in
        /// the XAML.
        /// </summary>
        private void FixArgAnalyseDialog_Loaded(object sender, RoutedEventArgs e)
        {
            if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 0 || App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 2)
            {
                this.SetMiShiDuCB.Content = "设计密实度";
                this.MeasureMiShiDuCB.Content = "实测密实度";
            }
            else if (App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 1 || App.MGDWaveParaMsg.CProjectMessagePara.I32StandradSelect == 3)
            {
                this.SetMiShiDuCB.Content = "设计饱满度";
                this.MeasureMiShiDuCB.Content = "实测饱满度";
            }
        }
    }
}
