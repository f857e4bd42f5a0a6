/*
 * Wraps a picker's single stored value (ItemValue) in typed views for plain numbers, repetitions,
 * body weight, height and dates. Each subclass reads ItemValue through Convert and exposes
 * properties that picker columns bind to. GetBindingField names those properties for each column,
 * and GetSubtext gives each column's unit label. Weight is always stored in pounds and height in
 * inches, and Helper.IsMetric is checked on every call to choose between metric and imperial
 * properties and text. ToString yields the watermark while ItemValue is null, and otherwise the
 * subclass's ValueString.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EltaVik.Resources;
using System.Text.RegularExpressions;

namespace EltaVik.Controls.Primitives
{
	public abstract class PickerItemWrapperBase
	{
		#region Constructors

		public PickerItemWrapperBase( object defaultValue )
		{
			ItemValue = defaultValue;
		}

		public PickerItemWrapperBase( object defaultValue, string watermark )
			: this( defaultValue )
		{
			Watermark = watermark;
		}

		#endregion

		#region Properties

		public object ItemValue { get; set; }
		public string ValueStringFormat { get; set; }
		public bool ValueIsSet { get; set; }
		public string Watermark { get; set; }

		#endregion

		#region Methods

		/// <summary>
		/// The watermark is used only when ItemValue is null. Every constructor here stores a
		/// non-null default first, so the watermark shows only after a caller sets ItemValue to
		/// null.
		/// </summary>
		public override string ToString()
		{
			if ( ( !string.IsNullOrEmpty( Watermark ) ) && ( ItemValue == null ) )
			{
				return Watermark;
			}

			return ValueString();
		}

		public virtual string GetTitle()
		{
			return Strings.Picker_GenericTitle;
		}

		public abstract string ValueString();

		/// <summary>
		/// The returned strings name properties of the wrapper itself, such as "NumValue", "Lbs" or
		/// "Feet". Renaming one of those properties must be matched in these strings.
		/// </summary>
		public abstract string GetBindingField( int column );
		public abstract string GetSubtext( int column );

		#endregion
	}

	public class NumberWrapper : PickerItemWrapperBase
	{
		#region Constructors

		public NumberWrapper()
			: base( 1 )
		{
		}

		public NumberWrapper( int value )
			: this()
		{
			ItemValue = value;
		}

		/// <summary>
		/// Min and Max are only stored; nothing in this class clamps ItemValue to them.
		/// </summary>
		public NumberWrapper( string title, string watermark, int min, int max )
			: this()
		{
			Title = title;
			Watermark = watermark;
			Min = min;
			Max = max;
		}

		#endregion

		#region Properties

		public string Title { get; set; }
		public int Min { get; set; }
		public int Max { get; set; }

		public int NumValue
		{
			get
			{
				// A null ItemValue converts to 0 here.
				return Convert.ToInt32( ItemValue );
			}
		}

		#endregion

		#region Methods

		public override string ValueString()
		{
			return NumValue.ToString();
		}

		public override string GetTitle()
		{
			return Title;
		}

		public override string GetBindingField( int column )
		{
			return "NumValue";
		}

		public override string GetSubtext( int column )
		{
			return null;
		}

		#endregion
	}

	public class RepsWrapper : NumberWrapper
	{
		#region Constructors

		/// <summary>
		/// Passes 0 to NumberWrapper(int), which first runs the parameterless constructor (default
		/// 1) and then overwrites it, so a new RepsWrapper starts at 0. Title stays null, and
		/// GetTitle below returns a fixed title instead.
		/// </summary>
		public RepsWrapper()
			: base( 0 )
		{
		}

		public RepsWrapper( int reps )
			: this()
		{
			ItemValue = reps;
		}

		#endregion

		#region Methods

		public override string GetTitle()
		{
			return "CHOOSE REPS";
		}

		#endregion
	}

	public class WeightWrapper : PickerItemWrapperBase
	{
		#region Constructors

		public WeightWrapper()
			: base( 150, "Select your weight" ) {}

		public WeightWrapper( double pounds )
			: this()
		{
			ItemValue = pounds;
		}

		#endregion

		#region Properties

		public double DoubleValue
		{
			get
			{
				return Convert.ToDouble( ItemValue );
			}
		}

		public int Lbs
		{
			get
			{
				// Truncates, e.g. 150.9 lb gives 150, while Kg goes through Helper's rounding
				// conversion.
				return (int)DoubleValue;
			}
		}

		public int Kg
		{
			get
			{
				return Helper.ConvertPoundsToKilogramsWithRounding( DoubleValue );
			}
		}

		#endregion

		#region Methods

		public override string ValueString()
		{
			if ( !Helper.IsMetric )
			{
				return string.Format( "{0} lbs", Lbs );
			}
			else
			{
				return string.Format( "{0} kg", Kg );
			}
		}

		public override string GetTitle()
		{
			return Strings.Picker_WeightTitle;
		}

		#endregion

		#region PickerItemWrapperBase

		public override string GetBindingField( int column )
		{
			if ( !Helper.IsMetric )
			{
				return "Lbs";
			}
			else
			{
				return "Kg";
			}
		}

		public override string GetSubtext( int column )
		{
			if ( !Helper.IsMetric )
			{
				return "lbs";
			}
			else
			{
				return "kg";
			}
		}

		#endregion
	}

	public class HeightWrapper : PickerItemWrapperBase
	{
		#region Constructors

		public HeightWrapper()
			: base( 65, "Select your height" )
		{

		}

		public HeightWrapper( double inches )
			: this()
		{
			ItemValue = inches;
		}

		public HeightWrapper( int feet, int inches )
			: this()
		{
			// Stored as total inches, e.g. 5 ft 5 in gives 65.
			ItemValue = ( feet * 12 ) + inches;
		}

		#endregion

		#region Properties

		public double DoubleValue
		{
			get
			{
				return Convert.ToDouble( ItemValue );
			}
		}

		public int Feet
		{
			get
			{
				// For 65 inches, Feet is 5 and Inches is 65 % 12 = 5. For 70.6, both truncate to
				// give 5 ft 10 in, while TotalInches rounds to 71.
				return (int)( DoubleValue / 12 );
			}
		}

		public int Inches
		{
			get
			{
				return (int)( DoubleValue % 12 );
			}
		}

		public int TotalInches
		{
			get
			{
				return (int)Math.Round( DoubleValue );
			}
		}

		public int Cm
		{
			get
			{
				return Helper.ConvertInchesToCentimetersWithRounding( DoubleValue );
			}
		}

		#endregion

		#region PickerItemWrapperBase

		public override string ValueString()
		{
			if ( !Helper.IsMetric )
			{
				return string.Format( "{0} feet, {1} inches", Feet, Inches );
			}
			else
			{
				return string.Format( "{0} cm", Cm );
			}
		}

		public override string GetTitle()
		{
			return Strings.Picker_HeightTitle;
		}

		#endregion

		#region PickerItemWrapperBase Members

		public override string GetBindingField( int column )
		{
			if ( !Helper.IsMetric )
			{
				// Imperial uses two columns (0 is feet, any other index is inches); metric uses
				// one centimetre column whatever the index.
				return column == 0 ? "Feet" : "Inches";
			}
			else
			{
				return "Cm";
			}
		}

		public override string GetSubtext( int column )
		{
			if ( !Helper.IsMetric )
			{

				return column == 0 ? "ft" : "in";
			}
			else
			{
				return "cm";
			}
		}

		#endregion
	}

	public class DateTimeWrapper : PickerItemWrapperBase
	{
		#region Constructors

		public DateTimeWrapper()
			: base( DateTime.Today, "Select your birthdate" )
		{
		}

		public DateTimeWrapper( DateTime dateTime )
			: this()
		{
			ItemValue = dateTime;
		}

		#endregion

		#region Properties

		public DateTime DateValue
		{
			get
			{
				return Convert.ToDateTime( ItemValue );
			}
		}

		public string YearNumber
		{
			get
			{
				return this.DateValue.ToString( "yyyy", CultureInfo.CurrentCulture );
			}
		}

		public string MonthNumber
		{
			get
			{
				return this.DateValue.ToString( "MM", CultureInfo.CurrentCulture );
			}
		}

		public string MonthName
		{
			get
			{
				return this.DateValue.ToString( "MMMM", CultureInfo.CurrentCulture );
			}
		}

		public string DayNumber
		{
			get
			{
				return this.DateValue.ToString( "dd", CultureInfo.CurrentCulture );
			}
		}

		public string DayName
		{
			get
			{
				return this.DateValue.ToString( "dddd", CultureInfo.CurrentCulture );
			}
		}

		public string HourNumber
		{
			get
			{
				// The % prefix makes the one-letter string a custom hour specifier rather than a
				// standard format string. "H" gives 0–23 and "h" gives 1–12.
				var format = CurrentCultureUsesTwentyFourHourClock() ? "%H" : "%h";
				return DateValue.ToString( format, CultureInfo.CurrentCulture );
			}
		}

		public string MinuteNumber
		{
			get
			{
				return DateValue.ToString( "mm", CultureInfo.CurrentCulture );
			}
		}

		public string AmPmString
		{
			get
			{
				return DateValue.ToString( "tt", CultureInfo.CurrentCulture );
			}
		}

		#endregion

		#region Methods

		public override string ValueString()
		{
			string longDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern;
			// Strips the weekday token with its adjacent comma and spaces, e.g. "dddd, MMMM d,
			// yyyy" becomes "MMMM d, yyyy".
			string shortDateFormat = Regex.Replace( longDatePattern, @",?\s*dddd,?", string.Empty ).Trim();

			return this.DateValue.ToString( shortDateFormat );
		}

		public override string GetTitle()
		{
			return Strings.Picker_DateTitle;
		}

		public static bool CurrentCultureUsesTwentyFourHourClock()
		{
			var culture = CultureInfo.CurrentCulture;
			// A 't' in the short time pattern marks an AM/PM designator, so "h:mm tt" gives false
			// and "HH:mm" gives true.
			return !culture.DateTimeFormat.ShortTimePattern.Contains( "t" );
		}

		#endregion

		#region PickerItemWrapperBase

		public override string GetBindingField( int column )
		{
			// Column 0 is month, 1 is day, and any other index falls back to year.
			switch ( column )
			{
				case 0:
					return "MonthNumber";

				case 1:
					return "DayNumber";

				default:
					return "YearNumber";
			}
		}

		public override string GetSubtext( int column )
		{
			// Returns binding markup text pointing at DayName or MonthName rather than a literal
			// label; the year column gets null.
			switch ( column )
			{
				case 1:
					return "{Binding DayName}";

				case 0:
					return "{Binding MonthName}";

				default:
					return null;
			}
		}

		#endregion
	}
}
