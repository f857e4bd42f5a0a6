/*
 * Binding converter that turns a long value, via Helper.ConvertJavaDate, into a date string, using
 * the converter parameter as the format when one is given.
 */
using System;
using System.Windows.Data;

namespace EltaVik
{
    public class JavaDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTime date = Helper.ConvertJavaDate((long)value);

            // Dates before 2007 yield null, so the binding shows nothing.
            if (date.Year < 2007)
                return null;

            if (parameter == null)
                return date.ToString();

            return date.ToString(parameter.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new Exception("Not implemented");
        }
    }
}
