/*
 * Converters for XAML bindings. They turn enums into radio-style booleans, booleans into
 * visibility with an optional "not" inversion, a value into the result of a comparison with the
 * parameter or the user's profile, and equipment file names into image URLs.
 */
using System;
using System.Windows.Data;
using EltaVik.ViewModel;

namespace EltaVik
{
    public class EnumToBoolConverter : IValueConverter
    {
        /// <summary>
        /// True only when the value equals the parameter parsed into the value's own enum type,
        /// ignoring case; for example, HomeTravel with "hometravel" gives true. A null value gives
        /// false, and a parameter naming no member throws.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }
            object other = Enum.Parse(value.GetType(), parameter.ToString(), true);
            if (other.Equals(value))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only true converts back, to the member named by the parameter; false gives null.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value == false)
            {
                return null;
            }
            return Enum.Parse(targetType, parameter.ToString(), true);
        }
    }
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A parameter of "not" inverts the flag; any other parameter is ignored.
            bool visible = "not".Equals(parameter) ? !((bool)value) : ((bool)value);
            return visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return parameter;
        }
    }
    public class CompareConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // "Experience" replaces the parameter with the account's experience as a byte, so only
            // a boxed byte can compare equal. "Equipment" checks whether the Guid? value is in the
            // profile's equipment list. Any other parameter is compared directly.
            if (parameter.Equals("Experience"))
            {
                parameter = (byte)App.Settings.Account.Experience;
            }
            else if (parameter.Equals("Equipment"))
            {
                return ViewModelLocator.ProfileStatic.Profile.Equipment.Contains((Guid?)value);
            }
            return parameter.Equals(value);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value == false)
            {
                return null;
            }
            return parameter;
        }
    }
    public class StringToUrlConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the "Equipment" parameter is handled; anything else yields null, and a null
            // value throws on ToString.
            if (parameter.Equals("Equipment"))
            {
                return Helper.GetEquipmentImageUrl(value.ToString());
            }
            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value == false)
            {
                return null;
            }
            return parameter;
        }
    }
}
