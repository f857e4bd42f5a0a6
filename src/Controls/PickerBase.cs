using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Navigation;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Phone.Controls;
using EltaVik.Controls.Primitives;

namespace EltaVik.Controls
{
    /// <summary>
    /// Represents a control that allows a user to select an item from a
    /// list.
    /// </summary>
    [TemplatePart(Name = ButtonPartName, Type = typeof(ButtonBase))]
    public class PickerBase : Control
    {
        private const string ButtonPartName = "PickerButton";

        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value",
                typeof(object),
                typeof(PickerBase),
                new PropertyMetadata(null, OnValueChanged));

        /// <summary>
        /// Causes the Picker to raise the ValueChanged event.
        /// </summary>
        /// <param name="o">Picker instance.</param>
        /// <param name="e">Event data.</param>
        private static void OnValueChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((PickerBase)o).OnValueChanged(e.OldValue, e.NewValue);
        }


        /// <summary>
        /// Raised when ValueChanged.
        /// </summary>
        public event EventHandler<PickerValueChangedEventArgs> ValueChanged;
        

        /// <summary>
        /// Gets or sets the value that represents the current selection
        /// on the PickerBase control.
        /// </summary>
        /// <value>
        /// The wrapper of the picked value. The default is null; a wrapper
        /// matching the PickerType is created when it is first needed.
        ///</value>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Raises the ValueChanged.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        private void OnValueChanged(object oldValue, object newValue)
        {
            OnValueChanged(new PickerValueChangedEventArgs(oldValue, newValue));
            UpdateValueString();
        }

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        /// <param name="e">Event Data</param>
        protected virtual void OnValueChanged(PickerValueChangedEventArgs e)
        {
            var evt = ValueChanged;
            if (evt != null)
            {
                evt(this, e);
            }
        }

        /// <summary>
        /// Identifies the PickerType dependency property.
        /// </summary>
        public static readonly DependencyProperty PickerTypeProperty =
            DependencyProperty.Register(
                "PickerType",
                typeof(PickerType),
                typeof(PickerBase),
                new PropertyMetadata(PickerType.NotSet, OnPickerTypeChanged));


        /// <summary>
        /// Gets or sets the PickerType
        /// </summary>
        public PickerType PickerType
        {
            get { return (PickerType)GetValue(PickerTypeProperty); }
            set { SetValue(PickerTypeProperty, value); }
        }

        /// <summary>
        /// Raised when the PickerType property is changed.
        /// </summary>
        private static void OnPickerTypeChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((PickerBase)o).OnPickerTypeChanged((PickerType)e.OldValue, (PickerType)e.NewValue);
        }

        /// <summary>
        /// Clears the Value when the picker type changes.
        /// </summary>
        /// <param name="oldValue">The old picker type.</param>
        /// <param name="newValue">The new picker type.</param>
        private void OnPickerTypeChanged(PickerType oldValue, PickerType newValue)
        {
            Value = null;
        }
        /// <summary>
        /// Identifies the ValueString dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueStringProperty =
            DependencyProperty.Register(
                "ValueString",
                typeof(string),
                typeof(PickerBase),
                null);


        /// <summary>
        /// Gets the string representation of the value of the PickerBase
        /// control.
        /// </summary>
        public string ValueString
        {
            get { return (string)GetValue(ValueStringProperty); }
            private set { SetValue(ValueStringProperty, value); }
        }

        /// <summary>
        /// Identifies the ValueStringFormat dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueStringFormatProperty =
            DependencyProperty.Register(
                "ValueStringFormat",
                typeof(string),
                typeof(PickerBase),
                new PropertyMetadata(null, OnValueStringFormatChanged));


        /// <summary>
        /// Gets or sets the string that specifies how to format the value
        /// displayed on the PickerBase control.
        /// </summary>
        public string ValueStringFormat
        {
            get { return (string)GetValue(ValueStringFormatProperty); }
            set { SetValue(ValueStringFormatProperty, value); }
        }

        /// <summary>
        /// Handles changes to the ValueStringFormat property.
        /// </summary>
        /// <param name="o">
        /// PickerBase object that the property was modified on.
        /// </param>
        /// <param name="e">Event data.</param>
        private static void OnValueStringFormatChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((PickerBase)o).OnValueStringFormatChanged();
        }

        /// <summary>
        /// Handles changes to the ValueStringFormat property.
        /// </summary>
        private void OnValueStringFormatChanged()
        {
            PickerItem.ValueStringFormat = ValueStringFormat;
            UpdateValueString();
        }
        
        /// <summary>
        /// Identifies the Header dependency property.
        /// </summary>
         public static readonly DependencyProperty HeaderProperty =
             DependencyProperty.Register(
                 "Header",
                 typeof(object),
                 typeof(PickerBase),
                 null);

        /// <summary>
        /// Gets or sets an object that specifies the contents of the header of
        /// the PickerBase control.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        /// <summary>
        /// Identifies the HeaderTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register(
                "HeaderTemplate",
                typeof(DataTemplate),
                typeof(PickerBase),
                null);

        /// <summary>
        /// Gets or sets a template that specifies the visualization of the
        /// content of the PickerBase control.
        /// </summary>
        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        /// <summary>
        /// Identifies the PickerPageUri dependency property.
        /// </summary>
        public static readonly DependencyProperty PickerPageUriProperty =
            DependencyProperty.Register(
                "PickerPageUri",
                typeof(Uri),
                typeof(PickerBase),
                null);


        /// <summary>
        /// Gets or sets the Uri used for navigation to a picker page/dialog.
        /// </summary>
        /// <value>
        /// The Uri for the PickerBase.
        /// </value>
        /// <remarks>
        /// A picker application page must implement the IPickerPage interface.
        /// </remarks>
        public Uri PickerPageUri
        {
            get { return (Uri)GetValue(PickerPageUriProperty); }
            set { SetValue(PickerPageUriProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the PickerBase class.
        /// </summary>
        public PickerBase()
        {
            Messenger.Default.Register<GalaSoft.MvvmLight.Messaging.PropertyChangedMessage<bool>>(this,
                            b =>
                            UpdateValueString());
        }

        public string Title { get; set; }
        public string Watermark { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
        
        private PickerItemWrapperBase PickerItem
        {
            get
            {
                if (Value == null)
                {
                    if (PickerType == PickerType.Weight)
                        Value = new WeightWrapper();
                    else if (PickerType == PickerType.Height)
                        Value = new HeightWrapper();
                    else if (PickerType == PickerType.Date)
                        Value = new DateTimeWrapper();
                    else if (PickerType == PickerType.Reps)
                        Value = new RepsWrapper();
                    else
                        Value = new NumberWrapper(Title, Watermark, Min, Max);
                }

                return (PickerItemWrapperBase) Value;
            }
        }

        /// <summary>
        /// Hooks up the template-defined picker button at each
        /// template application.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (_pickerButtonPart != null)
            {
                _pickerButtonPart.Click -= HandlePickerButtonClick;
            }

            base.OnApplyTemplate();
            _pickerButtonPart = GetTemplateChild(ButtonPartName) as ButtonBase;

            if (_pickerButtonPart != null)
            {
                _pickerButtonPart.Click += HandlePickerButtonClick;
            }
        }

        /// <summary>
        /// Opens the picker page.
        /// </summary>
        /// <param name="sender">The button sending the event.</param>
        /// <param name="e">Event data for the RoutedEventArgs.</param>
        private void HandlePickerButtonClick(object sender, RoutedEventArgs e)
        {
            OpenPickerPage();
        }

        /// <summary>
        /// Updates the ValueString property using the ToString method of any
        /// typed wrapper being used.
        /// </summary>
        private void UpdateValueString()
        {
            ValueString = PickerItem.ToString();
        }

        /// <summary>
        /// Opens the picker page.
        /// </summary>
        /// <remarks>
        /// This will blindly navigate to the URI specified in the PickerPageUri
        /// property (so this uri must be valid else a navigation exception will occur)
        /// then it will interact with that page through the IPickerPage interface.
        /// </remarks>
        private void OpenPickerPage()
        {
            if (null == PickerPageUri)
            {
                throw new ArgumentException("PickerPageUri property must not be null.");
            }

            if (null == _frame)
            {
                _frame = Application.Current.RootVisual as PhoneApplicationFrame;
                if (null != _frame)
                {
                    // Save the content that was being displayed.
                    _frameContentWhenOpened = _frame.Content;

                    // Subscribe to navigation events
                    _frame.Navigated += HandleFrameNavigated;
                    _frame.NavigationStopped += HandleFrameNavigationStoppedOrFailed;
                    _frame.NavigationFailed += HandleFrameNavigationStoppedOrFailed;

                    // Navigate to the picker page
                    _frame.Navigate(PickerPageUri);
                }
            }
            NavigationHelper.CurrentView = PTViews.PickerPage;
        }

        /// <summary>
        /// Clean up resources after the picker dialog page is closed.
        /// </summary>
        private void ClosePickerPage()
        {
            if (null != _frame)
            {
                _frame.Navigated -= HandleFrameNavigated;
                _frame.NavigationStopped -= HandleFrameNavigationStoppedOrFailed;
                _frame.NavigationFailed -= HandleFrameNavigationStoppedOrFailed;

                _frame = null;
                _frameContentWhenOpened = null;
            }

            if (null != _pickerPage)
            {
                // Take over the picker page's value, if it has one.
                if (_pickerPage.Value != null)
                    Value = _pickerPage.Value;
                
                _pickerPage = null;
            }
        }

        /// <summary>
        /// Checks to see when we are navigated back to the old content so that
        /// we can remove the picker page.
        /// </summary>
        /// <param name="sender">PickerBase instance sending the event.</param>
        /// <param name="e">Navigation event data.</param>
        /// <remarks>
        /// When the picker page is navigated to, it is handed the picker type,
        /// the picker item and the current value.
        /// </remarks>
        private void HandleFrameNavigated(object sender, NavigationEventArgs e)
        {
            if (e.Content == _frameContentWhenOpened)
            {
                ClosePickerPage();
            }
            else if (null == _pickerPage)
            {
                _pickerPage = e.Content as IPickerPage;
                if (null != _pickerPage)
                {
                    _pickerPage.PickerType = PickerType;
                    _pickerPage.PickerItem = PickerItem;
                    _pickerPage.Value = Value;
                }
            }
        }

        /// <summary>
        /// Handle navigation failures by cancelling the visual picker 
        /// experience.
        /// </summary>
        /// <param name="sender">The object that sent this event.</param>
        /// <param name="e">Event data.</param>
        private void HandleFrameNavigationStoppedOrFailed(object sender, EventArgs e)
        {
            ClosePickerPage();
        }

        /// <summary>
        /// Represents the picker button inside of the PickerBase.
        /// </summary>
        private ButtonBase _pickerButtonPart;

        /// <summary>
        /// Reference to the frame that is navigated.
        /// </summary>
        private PhoneApplicationFrame _frame;

        /// <summary>
        /// Reference to the content of the frame when it was opened.
        /// </summary>
        private object _frameContentWhenOpened;

        /// <summary>
        /// Reference to the picker page currently open.
        /// </summary>
        private IPickerPage _pickerPage;
    }
}
