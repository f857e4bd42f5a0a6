/*
 * Supplies the concrete picker page and the data sources its looping selectors scroll through.
 * PickerPage hands its title block and selector grid to the base initialization on each navigation
 * to it. Each data source answers GetNext and GetPrevious by building a neighbouring wrapper
 * object from the current one. Bounded sources return null at a range edge, while the month and
 * day sources wrap around. All sources share PickerDataSource's selection store and change event,
 * which the base page uses to keep every column on one value.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using EltaVik.Controls.Primitives;
using EltaVik.Resources;

namespace EltaVik.Controls
{
    /// <summary>
    /// Picker page control class.
    /// Used for displaying and interacting with looping selectors.
    /// </summary>
    public partial class PickerPage : PickerPageBase
    {
        public PickerPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialization runs on each navigation to the page, using the title TextBlock and
        /// selector grid declared in PickerPage.xaml.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            InitializePickerPage(this.txtTitle, this.gridSelectors);
        }

        protected override void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            base.OnOrientationChanged(e);
            // Every portrait orientation carries the Portrait flag bit, so the mask is non-zero in
            // portrait and the 32-pixel placeholder reserves room above the title; in landscape
            // the placeholder collapses.
            SystemTrayPlaceholder.Visibility = Convert.ToBoolean(e.Orientation & PageOrientation.Portrait) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
    }

    /// <summary>
    /// Base for every selector source: subclasses only define how to step from one item to a
    /// neighbour, while this class stores the selection and raises the change event.
    /// </summary>
    public abstract class PickerDataSource : ILoopingSelectorDataSource
    {
        protected object _selectedItem;

        /// <summary>
        /// A null from GetRelativeTo marks the end of the range in that direction, so the selector
        /// stops scrolling there.
        /// </summary>
        public object GetNext(object relativeTo)
        {
            return GetRelativeTo(relativeTo, 1);
        }

        public object GetPrevious(object relativeTo)
        {
            return GetRelativeTo(relativeTo, -1);
        }

        /// <summary>
        /// Gets another object relative to the supplied one.
        /// </summary>
        /// <param name="relativeObject">Object to look relative to.</param>
        /// <param name="delta">Distance to look.</param>
        /// <returns>Relative object.</returns>
        protected abstract object GetRelativeTo(object relativeObject, int delta);

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public virtual object SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // For wrapper objects the comparison is by reference, so a new wrapper with equal
                // contents still counts as a change, while reassigning the same instance raises
                // nothing. The base page relies on this to end its syncing between columns.
                if (value != _selectedItem)
                {
                    object previousItem = _selectedItem;
                    _selectedItem = value;

                    if (SelectionChanged != null)
                        SelectionChanged(this, new SelectionChangedEventArgs(new object[] { previousItem }, new object[] { _selectedItem }));
                }
            }
        }

        #region Constructors

        protected PickerDataSource() {}

        #endregion
    }

    /// <summary>
    /// Steps an integer within the range from Min to Max, which defaults to 0 to 200. Derived
    /// sources unwrap their item to a number, step it here and wrap the result again.
    /// </summary>
    internal class NumberDataSource : PickerDataSource
    {
        public int Min
        {
            get;
            set;
        }

        public int Max
        {
            get;
            set;
        }

        public NumberDataSource() : this(0, 200)
        {
        }

        public NumberDataSource(int min, int max)
        {
            Min = min;
            Max = max;
        }

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            // A step is refused only when the value already sits on the bound it moves toward.
            // Example with Min 0 and Max 200: 200 with +1 gives null, and 5 with -1 gives 4.
            if ((Convert.ToInt32(relativeObject) <= Min && delta < 0) || (Convert.ToInt32(relativeObject) >= Max && delta > 0))
                return null;
            else
                return Convert.ToInt32(relativeObject) + delta;
        }
    }

    internal class NumberWrapperDataSource : NumberDataSource
    {
        public NumberWrapperDataSource(int min, int max)
            : base(min, max) { }

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            NumberWrapper numberWrapper = relativeObject as NumberWrapper;
            // Items must be NumberWrapper objects; anything else, including null, has no
            // neighbour.
            if (numberWrapper == null)
                return null;

            // The bounds come from the NumberWrapper the page was opened with, so with Max 3 the
            // value 3 stepped by +1 gives null.
            object newValue = base.GetRelativeTo(numberWrapper.NumValue, delta);
            if (newValue != null)
                return new NumberWrapper(Convert.ToInt32(newValue));
            else
                return null;
        }
    }

    internal class RepsDataSource : NumberDataSource
    {
        /// <summary>
        /// Repetitions run from 0 to 100.
        /// </summary>
        public RepsDataSource() : base(0, 100) { }

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            RepsWrapper repsWrapper = relativeObject as RepsWrapper;
            if (repsWrapper == null)
                return null;

            object newValue = base.GetRelativeTo(repsWrapper.ItemValue, delta);
            if (newValue != null)
                return new RepsWrapper(Convert.ToInt32(newValue));
            else
                return null;
        }
    }

    internal class PoundsDataSource : NumberDataSource
    {
        /// <summary>
        /// Weight in pounds runs from 0 to 999; the stepped integer is converted back to a double
        /// for the wrapper.
        /// </summary>
        public PoundsDataSource() : base(0, 999) { }

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            WeightWrapper weightWrapper = relativeObject as WeightWrapper;
            if (weightWrapper == null)
                return null;

            object newValue = base.GetRelativeTo(weightWrapper.Lbs, delta);
            if (newValue != null)
                return new WeightWrapper(Convert.ToDouble(newValue));
            else
                return null;
        }
    }

    internal class KgDataSource : NumberDataSource
    {
        public KgDataSource() : base(0, 999) { }

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            WeightWrapper weightWrapper = relativeObject as WeightWrapper;
            if (weightWrapper == null)
                return null;

            object newValue = base.GetRelativeTo(weightWrapper.Kg, delta);
            // The step is taken on the kilogram value, but the wrapper is built from pounds, so
            // the new kilograms are converted first; PoundsDataSource passes its pounds straight
            // in.
            if (newValue != null)
                return new WeightWrapper(Helper.ConvertKilogramsToPounds(Convert.ToDouble(newValue)));
            else
                return null;
        }
    }

    internal class CmDataSource : NumberDataSource
    {
        /// <summary>
        /// Metric height runs from 1 to 999 centimetres.
        /// </summary>
        public CmDataSource() : base(1, 999) { }

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            HeightWrapper heightWrapper = relativeObject as HeightWrapper;
            if (heightWrapper == null)
                return null;

            object newValue = base.GetRelativeTo(heightWrapper.Cm, delta);
            // HeightWrapper is built from inches here, so the stepped centimetres are converted
            // before wrapping.
            if (newValue != null)
                return new HeightWrapper(Helper.ConvertCentimetersToInches(Convert.ToDouble(newValue)));
            else
                return null;
        }
    }

    internal class FtDataSource : NumberDataSource
    {
        public FtDataSource() : base(1, 8) { } //Note: Height ranges from 1'0" to 8'11"

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            HeightWrapper heightWrapper = relativeObject as HeightWrapper;
            if (heightWrapper == null)
                return null;

            // The inches are carried over unchanged, so 5'11" stepped up gives 6'11".
            object newValue = base.GetRelativeTo(heightWrapper.Feet, delta);
            if (newValue != null)
                return new HeightWrapper(Convert.ToInt32(newValue), heightWrapper.Inches);
            else
                return null;
        }
    }

    internal class InDataSource : NumberDataSource
    {
        public InDataSource() : base(0, 11) { } //Note: Height ranges from 1'0" to 8'11"

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            HeightWrapper heightWrapper = relativeObject as HeightWrapper;
            if (heightWrapper == null)
                return null;

            // The feet are carried over, and the inches stop at 0 and 11 instead of carrying into
            // the feet, so 5'11" stepped up gives null.
            object newValue = base.GetRelativeTo(heightWrapper.Inches, delta);
            if (newValue != null)
                return new HeightWrapper(heightWrapper.Feet, Convert.ToInt32(newValue));
            else
                return null;
        }
    }

    internal class YearDataSource : NumberDataSource
    {
        /// <summary>
        /// Years are bounded from 1601 to 3000.
        /// </summary>
        public YearDataSource() : base(1601, 3000) { }

        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            DateTime newDate = (relativeObject as DateTimeWrapper).DateValue;
            object newYearObj = base.GetRelativeTo(newDate.Year, delta);
            if (newYearObj == null)
                return null;
            int newYear = Convert.ToInt32(newYearObj);

            // The day is clamped to the target month's length: 29 February 2012 stepped to 2013
            // becomes 28 February 2013. Hour, minute and second are kept.
            int day = Math.Min(newDate.Day, DateTime.DaysInMonth(newYear, newDate.Month));
            return new DateTimeWrapper(new DateTime(newYear, newDate.Month, day, newDate.Hour, newDate.Minute, newDate.Second));
        }
    }

    /// <summary>
    /// Months wrap instead of ending, so this source never returns null, and the year never
    /// changes.
    /// </summary>
    internal class MonthDataSource : PickerDataSource
    {
        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            DateTime newDate = (relativeObject as DateTimeWrapper).DateValue;
            int divisor = 12;
            // Example: December (12) with +1 gives ((12 + 12 - 1 + 1) % 12) + 1 = 1, and January
            // with -1 gives ((12 + 1 - 1 - 1) % 12) + 1 = 12. Adding 12 first keeps the % operand
            // non-negative for a step of -1.
            int newMonth = ((divisor + newDate.Month - 1 + delta) % divisor) + 1; //Uses a function to determine the value of the month relative to another where the month wraps propery
            // 31 January stepped to February becomes the 28th or the 29th, whichever that year
            // has.
            int day = Math.Min(newDate.Day, DateTime.DaysInMonth(newDate.Year, newMonth));

            return new DateTimeWrapper(new DateTime(newDate.Year, newMonth, day, newDate.Hour, newDate.Minute, newDate.Second));
        }
    }

    /// <summary>
    /// Days wrap within the current month, leaving the month and year unchanged.
    /// </summary>
    internal class DayDataSource : PickerDataSource
    {
        protected override object GetRelativeTo(object relativeObject, int delta)
        {
            DateTime newDate = (relativeObject as DateTimeWrapper).DateValue;
            int daysInMonth = DateTime.DaysInMonth(newDate.Year, newDate.Month);
            // With 30 days in the month, day 30 with +1 gives ((30 + 30 - 1 + 1) % 30) + 1 = 1,
            // and day 1 with -1 gives 30.
            int newDay = ((daysInMonth + newDate.Day - 1 + delta) % daysInMonth) + 1;   //Uses a function to determine the value of the day relative to another where the day wraps propery

            return new DateTimeWrapper(new DateTime(newDate.Year, newDate.Month, newDay, newDate.Hour, newDate.Minute, newDate.Second));
        }
    }
}
