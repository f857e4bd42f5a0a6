/*
 * One column of a picker page. It shows the data source's selected item with its neighbours above
 * and below, each built from ItemTemplate; the neighbours come from GetPrevious and GetNext, and a
 * null ends the column, so a bounded source stops scrolling there. Collapsed, only the selected
 * item shows; a tap or a drag expands the selector, and while it is expanded a tap on an item
 * selects it. A vertical drag moves the items, and on release they land on the nearest whole item.
 * A flick carries on with the inertia that PhysicsConstants computes from the release velocity,
 * easing out to a whole item. The landed item becomes the data source's selected item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace EltaVik.Controls.Primitives
{
    /// <summary>
    /// A vertical selector that scrolls through the items of an <see cref="ILoopingSelectorDataSource"/>.
    /// </summary>
    public class LoopingSelector : ContentControl
    {
        #region Member Fields

        /// <summary>
        /// Length, in seconds, of the snap to a whole item after a drag released without speed.
        /// </summary>
        private const double SnapDuration = 0.2;

        /// <summary>
        /// Panel holding one container per shown item, top to bottom.
        /// </summary>
        private readonly Canvas _itemsPanel = new Canvas();

        /// <summary>
        /// Moves the items while they are dragged and while they land.
        /// </summary>
        private readonly TranslateTransform _panningTransform = new TranslateTransform();

        /// <summary>
        /// Animates the panning transform onto the landing item.
        /// </summary>
        private readonly Storyboard _landingStoryboard = new Storyboard();
        private readonly DoubleAnimation _landingAnimation = new DoubleAnimation();

        /// <summary>
        /// Item that becomes selected when the landing animation completes; null when not landing.
        /// </summary>
        private object _landingItem;

        /// <summary>
        /// Whether the current press became a vertical drag; it is no tap then.
        /// </summary>
        private bool _isPanning;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the LoopingSelector class.
        /// </summary>
        public LoopingSelector()
        {
            _itemsPanel.RenderTransform = _panningTransform;
            Content = _itemsPanel;

            Storyboard.SetTarget(_landingAnimation, _panningTransform);
            Storyboard.SetTargetProperty(_landingAnimation, new PropertyPath("Y"));
            _landingStoryboard.Children.Add(_landingAnimation);
            _landingStoryboard.Completed += HandleLandingCompleted;

            ManipulationStarted += HandleManipulationStarted;
            ManipulationDelta += HandleManipulationDelta;
            ManipulationCompleted += HandleManipulationCompleted;
            // The number of neighbours shown follows the height.
            SizeChanged += delegate { UpdateItems(); };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Identifies the DataSource dependency property.
        /// </summary>
        public static readonly DependencyProperty DataSourceProperty =
            DependencyProperty.Register(
                "DataSource",
                typeof(ILoopingSelectorDataSource),
                typeof(LoopingSelector),
                new PropertyMetadata(null, OnDataSourceChanged));

        /// <summary>
        /// Gets or sets the source of the items; the selector follows its SelectionChanged.
        /// </summary>
        public ILoopingSelectorDataSource DataSource
        {
            get { return (ILoopingSelectorDataSource)GetValue(DataSourceProperty); }
            set { SetValue(DataSourceProperty, value); }
        }

        private static void OnDataSourceChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            LoopingSelector selector = (LoopingSelector)o;
            if (e.OldValue != null)
                ((ILoopingSelectorDataSource)e.OldValue).SelectionChanged -= selector.HandleDataSourceSelectionChanged;
            if (e.NewValue != null)
                ((ILoopingSelectorDataSource)e.NewValue).SelectionChanged += selector.HandleDataSourceSelectionChanged;
            selector.UpdateItems();
        }

        /// <summary>
        /// Identifies the ItemTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register(
                "ItemTemplate",
                typeof(DataTemplate),
                typeof(LoopingSelector),
                new PropertyMetadata(null, OnItemTemplateChanged));

        /// <summary>
        /// Gets or sets the template each item is shown with.
        /// </summary>
        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        private static void OnItemTemplateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((LoopingSelector)o).UpdateItems();
        }

        /// <summary>
        /// Identifies the IsExpanded dependency property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty =
            DependencyProperty.Register(
                "IsExpanded",
                typeof(bool),
                typeof(LoopingSelector),
                new PropertyMetadata(false, OnIsExpandedChanged));

        /// <summary>
        /// Gets or sets whether the neighbours of the selected item are shown.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        private static void OnIsExpandedChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            LoopingSelector selector = (LoopingSelector)o;
            selector.UpdateItems();

            var evt = selector.IsExpandedChanged;
            if (evt != null)
                evt(selector, e);
        }

        /// <summary>
        /// Raised when IsExpanded changes.
        /// </summary>
        public event DependencyPropertyChangedEventHandler IsExpandedChanged;

        /// <summary>
        /// Gets or sets the size of one item.
        /// </summary>
        public Size ItemSize { get; set; }

        /// <summary>
        /// Gets or sets the margin around each item.
        /// </summary>
        public Thickness ItemMargin { get; set; }

        /// <summary>
        /// Distance, in pixels, from one item to the next.
        /// </summary>
        private double ItemStep
        {
            get { return ItemSize.Height + ItemMargin.Top + ItemMargin.Bottom; }
        }

        #endregion

        #region Items

        /// <summary>
        /// Rebuilds the shown items around the data source's selected item.
        /// </summary>
        private void UpdateItems()
        {
            _itemsPanel.Children.Clear();
            if (DataSource == null || DataSource.SelectedItem == null || ItemTemplate == null)
                return;

            // Enough neighbours on each side to fill the height, or two before there is one.
            int count = ActualHeight > 0 ? (int)Math.Ceiling(ActualHeight / ItemStep / 2) : 2;
            object item = DataSource.SelectedItem;
            AddItem(item, 0);
            for (int i = 1; i <= count && (item = DataSource.GetPrevious(item)) != null; i++)
                AddItem(item, -i);
            item = DataSource.SelectedItem;
            for (int i = 1; i <= count && (item = DataSource.GetNext(item)) != null; i++)
                AddItem(item, i);
        }

        /// <summary>
        /// Adds a container for an item.
        /// </summary>
        /// <param name="item">Data item.</param>
        /// <param name="position">Items from the selected one, negative above it.</param>
        private void AddItem(object item, int position)
        {
            ContentControl container = new ContentControl()
            {
                Content = item,
                ContentTemplate = ItemTemplate,
                DataContext = item,
                Width = ItemSize.Width,
                Height = ItemSize.Height,
                Margin = ItemMargin,
                Visibility = position == 0 || IsExpanded ? Visibility.Visible : Visibility.Collapsed
            };
            // The selected item sits in the middle of the selector's height.
            Canvas.SetTop(container, position * ItemStep + (ActualHeight - ItemStep) / 2);
            container.MouseLeftButtonUp += HandleItemMouseLeftButtonUp;
            _itemsPanel.Children.Insert(position < 0 ? 0 : _itemsPanel.Children.Count, container);
        }

        /// <summary>
        /// Follows a new selection in the data source.
        /// </summary>
        private void HandleDataSourceSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateItems();
        }

        /// <summary>
        /// A tap expands the selector; once it is expanded, a tap selects the tapped item.
        /// </summary>
        private void HandleItemMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_isPanning)
                return;

            if (!IsExpanded)
                IsExpanded = true;
            else
                DataSource.SelectedItem = ((FrameworkElement)sender).DataContext;
        }

        #endregion

        #region Panning

        private void HandleManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            // Grabbing the items while they still land settles them first.
            HandleLandingCompleted(null, null);
            _isPanning = false;
        }

        private void HandleManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            Point translation = e.CumulativeManipulation.Translation;
            if (!_isPanning)
            {
                // Only a drag that runs more up or down than sideways moves the items.
                double angle = MathHelpers.GetAngle(translation.X, translation.Y) % 180;
                if (angle <= 45 || angle >= 135)
                    return;

                _isPanning = true;
                IsExpanded = true;
            }

            _panningTransform.Y = translation.Y;
            e.Handled = true;
        }

        private void HandleManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            if (!_isPanning || DataSource == null || DataSource.SelectedItem == null)
                return;

            // A flick goes on for the distance its vertical speed carries it through the friction;
            // a plain release adds nothing.
            Point velocity = e.IsInertial ? new Point(0, e.FinalVelocities.LinearVelocity.Y) : new Point();
            double stopTime = PhysicsConstants.GetStopTime(velocity);
            double offset = e.TotalManipulation.Translation.Y + PhysicsConstants.GetStopPoint(velocity).Y;

            // Dragging up brings the following items in. The landing item is the nearest whole one,
            // or the last one there is.
            int steps = (int)Math.Round(-offset / ItemStep);
            int moved = 0;
            object item = DataSource.SelectedItem;
            while (moved != steps)
            {
                object next = steps > 0 ? DataSource.GetNext(item) : DataSource.GetPrevious(item);
                if (next == null)
                    break;
                item = next;
                moved += Math.Sign(steps);
            }

            _landingItem = item;
            _landingAnimation.To = -moved * ItemStep;
            _landingAnimation.Duration = new Duration(TimeSpan.FromSeconds(stopTime > 0 ? stopTime : SnapDuration));
            _landingAnimation.EasingFunction = stopTime > 0 ? PhysicsConstants.GetEasingFunction(stopTime) : null;
            _landingStoryboard.Begin();
            e.Handled = true;
        }

        /// <summary>
        /// Selects the landed item and puts the items back around it.
        /// </summary>
        private void HandleLandingCompleted(object sender, EventArgs e)
        {
            object item = _landingItem;
            if (item == null)
                return;

            _landingItem = null;
            _isPanning = false;
            _landingStoryboard.Stop();
            _panningTransform.Y = 0;
            DataSource.SelectedItem = item;
        }

        #endregion
    }
}
