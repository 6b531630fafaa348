using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace OBROVIA
{
    /// <summary>
    /// Stored "yyyy-MM-dd" date text to DatePicker.SelectedDate and back.
    /// </summary>
    public class TestDataConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime date = ShareElement.StrToDateTime(value as string);
            if (date == DateTime.MinValue)
            {
                return null;
            }
            return date;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
            {
                return ShareElement.DateTimeToStr((DateTime)value, 0);
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Float to text with two decimals, and text back to float.
    /// </summary>
    public class FloatToStringConverter : IValueConverter
    {
        protected virtual string Format { get { return "F2"; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToSingle(value).ToString(Format);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            float result;
            if (float.TryParse(value as string, out result))
            {
                return result;
            }
            return DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// Float to text with three decimals (lengths in metres), and text back to float.
    /// </summary>
    public class FloatToStringConverter3 : FloatToStringConverter
    {
        protected override string Format { get { return "F3"; } }
    }

    /// <summary>
    /// Int to text and back.
    /// </summary>
    public class Int32ToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Convert.ToInt32(value).ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int result;
            if (int.TryParse(value as string, out result))
            {
                return result;
            }
            return DependencyProperty.UnsetValue;
        }
    }

    /// <summary>
    /// Mortar marking code (5 = M20, 9 = M25, 6 = M30, as the Excel export reads it) to the index
    /// of the M20/M25/M30 combo items and back.
    /// </summary>
    public class I32MortarMarkingToComboxIndex : IValueConverter
    {
        private static readonly int[] MarkingCodes = { 5, 9, 6 };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Array.IndexOf(MarkingCodes, System.Convert.ToInt32(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index = System.Convert.ToInt32(value);
            if (index < 0)
            {
                return DependencyProperty.UnsetValue;
            }
            return MarkingCodes[index];
        }
    }

    /// <summary>
    /// RuleLength to the index of the 1/2/5/10 m combo items and back.
    /// </summary>
    public class RuleLengthTointConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (int)(RuleLength)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int index = System.Convert.ToInt32(value);
            if (index < 0)
            {
                return RuleLength.Length;
            }
            return (RuleLength)index;
        }
    }
}
