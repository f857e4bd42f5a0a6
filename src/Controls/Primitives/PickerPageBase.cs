/*
 * Hosts one to three looping selectors on a phone page and turns the user's scrolling into a
 * single picked value. InitializePickerPage builds the selectors for the current PickerType and
 * unit setting, finds the Closed storyboard, wires the app bar, and then pushes the stored _value
 * into every data source. All selectors share that one value: the Value setter writes it to each
 * data source, Done reads it back from the primary source, Cancel clears it, and the units menu
 * rebuilds the selectors and reapplies it. Closing plays the Closed visual state and navigates
 * back when its storyboard completes. PickerType and PickerItem must be set before initialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Shell;

namespace EltaVik.Controls.Primitives
{
    /// <summary>
    /// Primitive picker page control used for launching an appropriate form of looping selector.
    /// This is an abstract base class for <see cref="PickerPage"/>.
    /// </summary>
    public abstract class PickerPageBase : Microsoft.Phone.Controls.PhoneApplicationPage, IPickerPage
    {
        #region Member Fields

        /// <summary>
        /// Name of the visibility group state group.
        /// </summary>
        private const string VisibilityGroupName = "VisibilityStates";

        /// <summary>
        /// Name of the visibility state used for when the page is open.
        /// </summary>
        private const string OpenVisibilityStateName = "Open";

        /// <summary>
        /// Name of the visibility state used for when the page is closed.
        /// </summary>
        private const string ClosedVisibilityStateName = "Closed";

        /// <summary>
        /// Key used for storing the selected value in page state.
        /// </summary>
        private const string StateKey_Value = "PickerPageBase_State_Value";

        /// <summary>
        /// Primary looping selector part.
        /// </summary>
        private LoopingSelector _primarySelectorPart;

        /// <summary>
        /// Secondary looping selector part.
        /// </summary>
        private LoopingSelector _secondarySelectorPart;
        
        /// <summary>
        /// Tertiary looping selector part.
        /// </summary>
        private LoopingSelector _tertiarySelectorPart;

        /// <summary>
        /// Storyboard for the visibility state for when the page is closed.
        /// </summary>
        private Storyboard _closedStoryboard;

        /// <summary>
        /// Grid in which the loopingSelectors layout.
        /// </summary>
        private Grid _gridSelectors;

        /// <summary>
        /// Currently selected value in the picker.
        /// </summary>
        private object _value;

        #endregion

        #region Selector Building and Management

        /// <summary>
        /// Builds, initializes, and adds a new <see cref="LoopingSelector"/> to the UI.
        /// </summary>
        /// <param name="grid">Grid to add the <see cref="LoopingSelector"/> to.</param>
        /// <param name="column">Column to add the looping selector to.</param>
        /// <returns>Newly created <see cref="LoopingSelector"/></returns>
        private LoopingSelector BuildLoopingSelector(Grid grid, int column)
        {
            // Each selector is a fixed 148-pixel column with 148-pixel square items and 6-pixel
            // item margins, so the Auto-width columns of the selector grid size themselves to this
            // width.
            LoopingSelector loopingSelector = new LoopingSelector()
            {
                Width = 148,
                ItemSize = new Size(148, 148),
                ItemMargin = new Thickness(6)
            };
            // In string.Format doubled braces become literal ones, so {{{0}}} yields {Binding
            // <field>}. The large text binds to the field that PickerItem names for this column,
            // and the small subtle line shows that column's fixed subtext.
            string loopingSelectorItemTemplate = string.Format(@"<DataTemplate xmlns='http://schemas.microsoft.com/client/2007'><StackPanel HorizontalAlignment=""Left"" VerticalAlignment=""Bottom"" Margin=""6"">
                <TextBlock Text=""{{{0}}}"" FontSize=""54"" FontFamily=""{{StaticResource PhoneFontFamilySemiBold}}"" Margin=""0,-8""/>
                <TextBlock Text=""{1}"" FontSize=""20"" FontFamily=""{{StaticResource PhoneFontFamilyNormal}}"" Foreground=""{{StaticResource PhoneSubtleBrush}}"" Margin=""0,-2""/>
            </StackPanel></DataTemplate>", "Binding " + PickerItem.GetBindingField(column), PickerItem.GetSubtext(column));
            // The template is parsed at run time because the bound field differs per column; the
            // default namespace is declared inline so XamlReader.Load can resolve the elements
            // without a surrounding document.
            loopingSelector.ItemTemplate = (DataTemplate)System.Windows.Markup.XamlReader.Load(loopingSelectorItemTemplate);
            // The selector is added without a column; SetupLoopingSelectors assigns Grid.Column
            // afterwards, in display order.
            grid.Children.Add(loopingSelector);

            return loopingSelector;
        }

        /// <summary>
        /// Gets the currently set value, scaled appropriately to a value accepted by the current data source.
        /// </summary>
        /// <returns>Scaled value.</returns>
        private object GetScaledValue()
        {
            // Returns Value unchanged, so the Value setter hands each data source exactly the
            // object it was given.
            return Value;
        }

        /// <summary>
        /// Gets the currently selected value, scaled appropriately to a representative value.
        /// </summary>
        /// <returns>Scaled value.</returns>
        private object GetScaledSelection()
        {
            // Reads only the primary data source. HandleDataSourceSelectionChanged keeps every
            // source on the same item, so for a multi-column height or date the primary source
            // already holds the combined value.
            return _primarySelectorPart.DataSource.SelectedItem;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Performs initialization of the picker page.
        /// </summary>
        /// <param name="title">Page title control.</param>
        /// <param name="gridSelectors">Grid in which the loopingSelectors lay out.</param>
        /// <exception cref="System.ArgumentNullException">
        ///		<paramref name="gridSelectors"/> is <b>null</b>.
        /// </exception>
        protected void InitializePickerPage(TextBlock title, Grid gridSelectors)
        {
            //Set the title dynamically.
            title.Text = PickerItem.GetTitle();

            // This check runs after the title has been set, so a null grid throws only after the
            // title text has already changed.
            if(gridSelectors == null)
                throw new ArgumentNullException("gridSelectors");
            _gridSelectors = gridSelectors;

            //Setup the looping selectors.
            SetupLoopingSelectors();

            //Setup the visibility storyboards.
            FrameworkElement rootElement = VisualTreeHelper.GetChild(this, 0) as FrameworkElement;
            // The visual state groups are attached to the page's first visual child (LayoutRoot in
            // PickerPage.xaml), not to the page itself. If there is no such child or no Closed
            // storyboard, _closedStoryboard stays null and closing navigates back at once.
            if (rootElement != null)
            {
                foreach (VisualStateGroup group in VisualStateManager.GetVisualStateGroups(rootElement))
                {
                    if (VisibilityGroupName == group.Name)
                    {
                        foreach (VisualState state in group.States)
                        {
                            if (ClosedVisibilityStateName == state.Name && state.Storyboard != null)
                            {
                                _closedStoryboard = state.Storyboard;
                                // Navigation back is deferred to this Completed handler so the
                                // Closed animation can finish before the page leaves.
                                _closedStoryboard.Completed += HandleClosedStoryboardCompleted;
                            }
                        }
                    }
                }
            }

            //Setup the app bar controls.
            if(ApplicationBar != null)
            {
                // Buttons are matched by the placeholder text set in XAML and then relabelled with
                // localized text. Once the text has changed, a later pass no longer matches, so
                // each click handler is attached only once per button.
                foreach(object o in ApplicationBar.Buttons)
                {
                    if(o is IApplicationBarIconButton)
                    {
                        if("DONE" == ((IApplicationBarMenuItem)o).Text)
                        {
                            ((IApplicationBarMenuItem)o).Text = EltaVik.Resources.Strings.Picker_DoneText;
                            ((IApplicationBarMenuItem)o).Click += HandleDoneButtonClick;
                        }
                        else if("CANCEL" == ((IApplicationBarMenuItem)o).Text)
                        {
                            ((IApplicationBarMenuItem)o).Text = EltaVik.Resources.Strings.Picker_CancelText;
                            ((IApplicationBarMenuItem)o).Click += HandleCancelButtonClick;
                        }
                    }
                }

                // SetupMenu is reached only when an app bar exists; it still repeats that check
                // because HandleUnitsMenuClick also calls it.
                SetupMenu();
            }

            // Show the page.
            VisualStateManager.GoToState(this, OpenVisibilityStateName, true);

            // Initialize the picker to the proper value.
            Value = _value;
        }

        /// <summary>
        /// Sets up the application bar menu.
        /// </summary>
        private void SetupMenu()
        {
            if (ApplicationBar == null)
                return;

            //Check if the current mode supports a unit system.
            if (SupportsUnitSystem())
            {
                //Setup the event handler.
                foreach(object o in ApplicationBar.MenuItems)
                {
                    // Every menu item gets the units label, which names the system a tap would
                    // switch to. Only an item still carrying the XAML text UNITS gets the click
                    // handler, so the relabelling prevents a duplicate subscription when
                    // HandleUnitsMenuClick calls this method again.
                    if (o is IApplicationBarMenuItem)
                    {
                        if ("UNITS" == ((IApplicationBarMenuItem)o).Text)
                            ((IApplicationBarMenuItem)o).Click += HandleUnitsMenuClick;
                        ((IApplicationBarMenuItem)o).Text = Helper.IsMetric ? EltaVik.Resources.Strings.Picker_UseEnglishUnits : EltaVik.Resources.Strings.Picker_UseMetricUnits;
                    }
                }
            }
            else
            {
                //Remove the menu item.
                ApplicationBar.MenuItems.Clear();
                // For date, reps and number pickers the menu is emptied and disabled, so no units
                // item can be tapped.
                ApplicationBar.IsMenuEnabled = false;
            }
        }

        /// <summary>
        /// Returns whether the current picker type supports changing the unit system.
        /// </summary>
        /// <returns></returns>
        private bool SupportsUnitSystem()
        {
            // Only height and weight have both metric and imperial data sources; every other
            // picker type ignores the unit setting.
            return PickerType == PickerType.Height || PickerType == PickerType.Weight;
        }

        /// <summary>
        /// Sets up the looping selectors to be shown in the UI.
        /// </summary>
        private void SetupLoopingSelectors()
        {
            // Holds only the selectors built in this call, in left-to-right order. The final loop
            // gives each one its column and makes it visible.
            List<LoopingSelector> loopingSelectors = new List<LoopingSelector>();
            // Read once so that every selector built in this call uses the same unit system;
            // HandleUnitsMenuClick flips the setting before calling this method again.
            bool isMetric = Helper.IsMetric;

            // Configure the UI for the correct number of selectors.
            if (PickerType == PickerType.Weight)
            {
                // One column weight picker.
                _primarySelectorPart = BuildLoopingSelector(_gridSelectors, 0);

                // Set the data source.
                if (isMetric)
                    _primarySelectorPart.DataSource = new KgDataSource();
                else
                    _primarySelectorPart.DataSource = new PoundsDataSource();

                // Add the selector to the list.
                loopingSelectors.Add(_primarySelectorPart);
            }
            else if (PickerType == PickerType.Height)
            {
                // Two column Ft and In picker.
                _primarySelectorPart = BuildLoopingSelector(_gridSelectors, 0);

                // Add the selector to the list.
                loopingSelectors.Add(_primarySelectorPart);

                // Set the data source.
                if (isMetric)
                {
                    // Single column centimeter picker.
                    _primarySelectorPart.DataSource = new CmDataSource();
                }
                else
                {
                    // Normal layout.
                    _primarySelectorPart.DataSource = new FtDataSource();

                    // Create the second selector part.
                    _secondarySelectorPart = BuildLoopingSelector(_gridSelectors, 1);
                    // Feet and inches each edit one part of the same HeightWrapper: FtDataSource
                    // keeps the inches when it steps the feet, and InDataSource keeps the feet
                    // when it steps the inches.
                    _secondarySelectorPart.DataSource = new InDataSource();

                    // Add the selector to the list.
                    loopingSelectors.Add(_secondarySelectorPart);
                }
            }
            else if (PickerType == PickerType.Date)
            {
                // Three column date picker.
                _primarySelectorPart = BuildLoopingSelector(_gridSelectors, 0);

                // Add the selector to the list.
                loopingSelectors.Add(_primarySelectorPart);

                // Configure the month source.
                _primarySelectorPart.DataSource = new MonthDataSource();

                // Create the second selector part
                _secondarySelectorPart = BuildLoopingSelector(_gridSelectors, 1);
                // The month, day and year sources all step the same DateTimeWrapper, each changing
                // only its own part and clamping or wrapping the day as needed.
                _secondarySelectorPart.DataSource = new DayDataSource();

                // Add the selector to the list.
                loopingSelectors.Add(_secondarySelectorPart);

                // Create the third selector part.
                _tertiarySelectorPart = BuildLoopingSelector(_gridSelectors, 2);
                _tertiarySelectorPart.DataSource = new YearDataSource();

                // Add the selector to the list.
                loopingSelectors.Add(_tertiarySelectorPart);
            }
            else if (PickerType == PickerType.Reps)
            {
                // One column reps picker.
                _primarySelectorPart = BuildLoopingSelector(_gridSelectors, 0);

                // Add the selector to the list.
                loopingSelectors.Add(_primarySelectorPart);

                // Set the data source.
                _primarySelectorPart.DataSource = new RepsDataSource();
            }
            else if (PickerType == PickerType.Number)
            {
                // One column number wrapper picker.
                _primarySelectorPart = BuildLoopingSelector(_gridSelectors, 0);

                // Add the selector to the list.
                loopingSelectors.Add(_primarySelectorPart);

                // Set the data source.
                NumberWrapper numberWrapper = PickerItem as NumberWrapper;
                // Configure the data soruce with the allowed min/max values from the number wrapper.
                _primarySelectorPart.DataSource = new NumberWrapperDataSource(numberWrapper.Min, numberWrapper.Max);
            }

            // Wire the selected item.
            _primarySelectorPart.DataSource.SelectionChanged += HandleDataSourceSelectionChanged;
            // Every source reports selection changes to the same handler, which copies the new
            // item into the other sources so all columns show one value.
            _primarySelectorPart.IsExpandedChanged += HandleSelectorIsExpandedChanged;
            // All selectors are collapsed here and made visible again in the loop below, once each
            // has been given its column.
            _primarySelectorPart.Visibility = Visibility.Collapsed;
            if (_secondarySelectorPart != null)
            {
                _secondarySelectorPart.DataSource.SelectionChanged += HandleDataSourceSelectionChanged;
                _secondarySelectorPart.IsExpandedChanged += HandleSelectorIsExpandedChanged;
                _secondarySelectorPart.Visibility = Visibility.Collapsed;
            }
            if (_tertiarySelectorPart != null)
            {
                _tertiarySelectorPart.DataSource.SelectionChanged += HandleDataSourceSelectionChanged;
                _tertiarySelectorPart.IsExpandedChanged += HandleSelectorIsExpandedChanged;
                _tertiarySelectorPart.Visibility = Visibility.Collapsed;
            }

            // Columns follow list order: for a date, month goes in column 0, day in 1 and year in
            // 2; for imperial height, feet go in 0 and inches in 1; a single selector goes in
            // column 0.
            int column = 0;
            foreach (LoopingSelector selector in loopingSelectors)
            {
                Grid.SetColumn(selector, column);
                selector.Visibility = Visibility.Visible;

                column++;
            }
        }

        /// <summary>
        /// Handler for when the selected item in the LoopingSelector data source changes.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleDataSourceSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only PickerDataSource instances are wired to this handler, so the cast holds.
            PickerDataSource dataSource = (PickerDataSource)sender;

            // Copies the sender's item into every source, the sender included. Setting a source to
            // the item it already holds raises nothing. Each other source raises SelectionChanged
            // once, which calls back here with the same reference; by then every source already
            // holds it, so the recursion stops after one round. Example: scrolling the month from
            // March to April sets the day and year sources to that April wrapper.
            _primarySelectorPart.DataSource.SelectedItem = dataSource.SelectedItem;
            if (_secondarySelectorPart != null)
                _secondarySelectorPart.DataSource.SelectedItem = dataSource.SelectedItem;
            if (_tertiarySelectorPart != null)
                _tertiarySelectorPart.DataSource.SelectedItem = dataSource.SelectedItem;
        }

        /// <summary>
        /// Handler for when the selectors are expanded.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleSelectorIsExpandedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only an expansion is acted on: the selector that expanded stays open and the others
            // collapse, so one column is open at a time. The collapse events raised by these
            // assignments carry false and are ignored.
            if ((bool)e.NewValue)
            {
                // Determine which selector needs to be expanded.
                _primarySelectorPart.IsExpanded = (sender == _primarySelectorPart);
                if (_secondarySelectorPart != null)
                    _secondarySelectorPart.IsExpanded = (sender == _secondarySelectorPart);
                if (_tertiarySelectorPart != null)
                    _tertiarySelectorPart.IsExpanded = (sender == _tertiarySelectorPart);
            }
        }

        /// <summary>
        /// Handler for the app bar icon(done) button click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleDoneButtonClick(object sender, EventArgs e)
        {
            // The primary source's item becomes the result; because all sources share one item,
            // this is the full weight, height or date.
            _value = GetScaledSelection();

            ClosePickerPage();
        }

        /// <summary>
        /// Handler for the app bar icon(cancel) button click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleCancelButtonClick(object sender, EventArgs e)
        {
            // Clearing _value marks the choice as cancelled, so the Value getter returns null
            // afterwards.
            _value = null;

            ClosePickerPage();
        }

        /// <summary>
        /// Handler for the app bar menu item(units) click.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleUnitsMenuClick(object sender, EventArgs e)
        {
            // Flip the unit system.
            App.Settings.UnitsFormat = Helper.IsMetric ? SettingsHelper.UnitsFormats.English : SettingsHelper.UnitsFormats.Metric;
            // The old selectors are removed before SetupLoopingSelectors adds new ones to the same
            // grid. _value survives the rebuild and is reapplied at the end, so the new sources
            // show the same weight or height in the other unit.
            _gridSelectors.Children.Clear();
            _secondarySelectorPart = null;

            // Rebuild the selectors.
            SetupLoopingSelectors();

            // Update the menu with the correct unit system.
            SetupMenu();

            // Show the page.
            VisualStateManager.GoToState(this, OpenVisibilityStateName, true);

            // Set the value correctly for the newly configured selectors.
            Value = _value;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handler for when the back key is pressed.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            //Cancel the normal back key behavior.
            e.Cancel = true;

            // The back key acts like closing without choosing, but unlike Cancel it leaves _value
            // as it was; navigation happens only after the Closed animation.
            ClosePickerPage();
        }

        #endregion

        #region Closing

        /// <summary>
        /// Performs the appropriate logic for closing the picker page.
        /// </summary>
        private void ClosePickerPage()
        {
            // If no Closed storyboard was found during initialization, the completion handler is
            // called directly so the page still navigates back.
            if (_closedStoryboard != null)
                VisualStateManager.GoToState(this, ClosedVisibilityStateName, true);
            else
                HandleClosedStoryboardCompleted(null, null);
        }

        /// <summary>
        /// Perform the actual navigation back to the previous page when the "Closed" visual state storyboard completes.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleClosedStoryboardCompleted(object sender, EventArgs e)
        {
            // Runs from the storyboard's Completed event or directly from ClosePickerPage; sender
            // and e are not used.
            NavigationService.GoBack();
        }

        #endregion

        #region Helpers
        /// <summary>
        /// Orders a number of <see cref="LoopingSelector"/>s by the index of a formatting character in a format string.
        /// </summary>
        /// <param name="pattern">The format where the index of each <paramref name="patternCharacters"/> in the <paramref name="selectors"/> is taken from.</param>
        /// <param name="patternCharacters">Formatting characters found within the <paramref name="pattern"/>.</param>
        /// <param name="selectors">Selectors to be applied in the order in which the characters appear.</param>
        /// <returns></returns>
        protected static IEnumerable<LoopingSelector> GetSelectorsOrderedByCulturePattern(string pattern, char[] patternCharacters, LoopingSelector[] selectors)
        {
            // Example: the pattern "d/M/yyyy" with the characters {'M','d','y'} and the selectors
            // {month, day, year} gives positions 2, 0 and 4, so the result is day, month, year. A
            // character missing from the pattern, or a null selector, drops that selector from the
            // result.
            if (pattern == null)
                throw new ArgumentNullException("pattern");
            if (patternCharacters == null)
                throw new ArgumentNullException("patternCharacters");
            if (selectors == null)
                throw new ArgumentNullException("selectors");
            // Characters and selectors are paired by position, so both arrays must have the same
            // length.
            if (patternCharacters.Length != selectors.Length)
                throw new ArgumentException("Arrays must contain the same number of elements.");
            
            // Index characters and map them back to their selectors.
            var indexedAndOrdered = new List<Tuple<int, LoopingSelector>>(patternCharacters.Length);
            // Each selector is paired with the first position of its character in the pattern, or
            // -1 if the character is absent. IndexOf is case-sensitive here, so 'M' and 'm' are
            // different characters.
            for (int i = 0; i < patternCharacters.Length; i++)
                indexedAndOrdered.Add(new Tuple<int, LoopingSelector>(pattern.IndexOf(patternCharacters[i]), selectors[i]));

            // Filter and order the tuples and select the selectors in that pattern order.
            return indexedAndOrdered.Where(p => -1 != p.Item1).OrderBy(p => p.Item1).Select(p => p.Item2).Where(s => null != s);
        }

        #endregion

        #region IPickerPage interface

        /// <summary>
        /// The currently selected value in the picker.
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }

            set
            {
                // The raw value is stored first so it is kept even before the selectors exist;
                // InitializePickerPage reassigns it once they have been built.
                _value = value;

                object scaledValue = GetScaledValue();

                // Update the looping selectors selection.
                if (_primarySelectorPart != null)
                    _primarySelectorPart.DataSource.SelectedItem = scaledValue;
                if (_secondarySelectorPart != null)
                    _secondarySelectorPart.DataSource.SelectedItem = scaledValue;
                if (_tertiarySelectorPart != null)
                    _tertiarySelectorPart.DataSource.SelectedItem = scaledValue;
            }
        }

        /// <summary>
        /// Returns or sets the picker type in which to work with.
        /// </summary>
        public PickerType PickerType
        {
            // Read by SetupLoopingSelectors and SupportsUnitSystem, so it must be set before
            // InitializePickerPage.
            get;
            set;
        }

        /// <summary>
        /// Returns or sets a <see cref="PickerItemWrapperBase"/> in which the picker will work with.
        /// </summary>
        public PickerItemWrapperBase PickerItem
        {
            // Supplies the title and each column's binding field and subtext during
            // initialization. For PickerType.Number it must be a NumberWrapper, whose Min and Max
            // bound the selector.
            get;
            set;
        }


        #endregion

        #region Navigation

        /// <summary>
        /// Override of the OnNavigatedFrom method to add specific handling before navigating to an external destination.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            base.OnNavigatedFrom(e);

            // Only a move to an external destination saves the current value in page State, so it
            // can be restored when the page is navigated to again.
            if ("app://external/" == e.Uri.ToString())
                State[StateKey_Value] = Value;
        }

        /// <summary>
        /// Override of the OnNavigatedTo page transition.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            base.OnNavigatedTo(e);

            // When a saved value is found, it is reapplied to the selectors, and the page
            // navigates back if the back stack allows it rather than staying open.
            if (State.ContainsKey(StateKey_Value))
            {
                Value = State[StateKey_Value];

                if (NavigationService.CanGoBack)
                    NavigationService.GoBack();
            }
        }

        #endregion
    }
}
