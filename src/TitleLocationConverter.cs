/*
 * Converts ETitleLocation values to integer positions for WPF data binding and back, mapping Left,
 * Center and Right to 0, 1 and 2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
 using Xceed.Wpf.Toolkit;
using System.Globalization;

namespace OBROVIA
{
    /// <summary>
    /// 标题位置与索引之间的转换
    /// </summary>
    public class TitleLocationConverter : IValueConverter
    {
        object IValueConverter.Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if value is not an ETitleLocation. Any member other than these three
            // yields 0, the same as Left.
            ETitleLocation locationValue = (ETitleLocation)value;
            int r = 0;
            if (locationValue == ETitleLocation.Left)
                r = 0;
            if (locationValue == ETitleLocation.Center)
                r = 1;
            if (locationValue == ETitleLocation.Right)
                r = 2;
            return r;
        }
        object IValueConverter.ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Integers other than 1 and 2 map to Left, so an unselected index of -1 falls back to
            // Left.
            int locationValue = (int)value;
            ETitleLocation r = ETitleLocation.Left;
            if (locationValue == 0)
                r = ETitleLocation.Left;
            if (locationValue == 1)
                r = ETitleLocation.Center;
            if (locationValue == 2)
                r = ETitleLocation.Right;
            return r;
        }
    }
}
