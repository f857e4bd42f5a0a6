// Stand-in of the Windows Phone platform (Silverlight): the concrete controls the app and its XAML use.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace System.Windows.Controls
{
    public enum Orientation { Vertical, Horizontal }
    public enum ScrollBarVisibility { Disabled, Auto, Hidden, Visible }
    public enum SelectionMode { Single, Multiple, Extended }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList AddedItems { get; private set; }
        public IList RemovedItems { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public sealed class TextChangedEventArgs : RoutedEventArgs { }
    public delegate void TextChangedEventHandler(object sender, TextChangedEventArgs e);

    public sealed class RowDefinition : DependencyObject
    {
        public GridLength Height { get; set; } = new GridLength(1, GridUnitType.Star);
        public double MinHeight { get; set; }
        public double MaxHeight { get; set; } = double.PositiveInfinity;
        public double ActualHeight { get { return 0; } }
    }

    public sealed class ColumnDefinition : DependencyObject
    {
        public GridLength Width { get; set; } = new GridLength(1, GridUnitType.Star);
        public double MinWidth { get; set; }
        public double MaxWidth { get; set; } = double.PositiveInfinity;
        public double ActualWidth { get { return 0; } }
    }

    public sealed class RowDefinitionCollection : Collection<RowDefinition> { }
    public sealed class ColumnDefinitionCollection : Collection<ColumnDefinition> { }

    [ContentProperty("Children")]
    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), null);
        public static readonly DependencyProperty ColumnProperty = DependencyProperty.RegisterAttached("Column", typeof(int), typeof(Grid), null);
        public static readonly DependencyProperty RowSpanProperty = DependencyProperty.RegisterAttached("RowSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));
        public static readonly DependencyProperty ColumnSpanProperty = DependencyProperty.RegisterAttached("ColumnSpan", typeof(int), typeof(Grid), new PropertyMetadata(1));

        public RowDefinitionCollection RowDefinitions { get; } = new RowDefinitionCollection();
        public ColumnDefinitionCollection ColumnDefinitions { get; } = new ColumnDefinitionCollection();
        public bool ShowGridLines { get; set; }

        public static int GetRow(FrameworkElement element) { return (int)element.GetValue(RowProperty); }
        public static void SetRow(FrameworkElement element, int value) { element.SetValue(RowProperty, value); }
        public static int GetColumn(FrameworkElement element) { return (int)element.GetValue(ColumnProperty); }
        public static void SetColumn(FrameworkElement element, int value) { element.SetValue(ColumnProperty, value); }
        public static int GetRowSpan(FrameworkElement element) { return (int)element.GetValue(RowSpanProperty); }
        public static void SetRowSpan(FrameworkElement element, int value) { element.SetValue(RowSpanProperty, value); }
        public static int GetColumnSpan(FrameworkElement element) { return (int)element.GetValue(ColumnSpanProperty); }
        public static void SetColumnSpan(FrameworkElement element, int value) { element.SetValue(ColumnSpanProperty, value); }
    }

    [ContentProperty("Children")]
    public class StackPanel : Panel
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.R<Orientation>("Orientation", typeof(StackPanel));
        public Orientation Orientation { get { return (Orientation)GetValue(OrientationProperty); } set { SetValue(OrientationProperty, value); } }
    }

    [ContentProperty("Children")]
    public class Canvas : Panel
    {
        public static readonly DependencyProperty LeftProperty = DependencyProperty.RegisterAttached("Left", typeof(double), typeof(Canvas), null);
        public static readonly DependencyProperty TopProperty = DependencyProperty.RegisterAttached("Top", typeof(double), typeof(Canvas), null);
        public static readonly DependencyProperty ZIndexProperty = DependencyProperty.RegisterAttached("ZIndex", typeof(int), typeof(Canvas), null);
        public static double GetLeft(UIElement element) { return (double)element.GetValue(LeftProperty); }
        public static void SetLeft(UIElement element, double length) { element.SetValue(LeftProperty, length); }
        public static double GetTop(UIElement element) { return (double)element.GetValue(TopProperty); }
        public static void SetTop(UIElement element, double length) { element.SetValue(TopProperty, length); }
        public static int GetZIndex(UIElement element) { return (int)element.GetValue(ZIndexProperty); }
        public static void SetZIndex(UIElement element, int value) { element.SetValue(ZIndexProperty, value); }
    }

    [ContentProperty("Child")]
    public sealed class Border : FrameworkElement
    {
        public static readonly DependencyProperty ChildProperty = DependencyProperty.R<UIElement>("Child", typeof(Border), null, (d, e) => { d.Orphan((UIElement)e.OldValue); d.Adopt((UIElement)e.NewValue); });
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.R<Brush>("Background", typeof(Border));
        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.R<Brush>("BorderBrush", typeof(Border));
        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.R<Thickness>("BorderThickness", typeof(Border));
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.R<CornerRadius>("CornerRadius", typeof(Border));
        public static readonly DependencyProperty PaddingProperty = DependencyProperty.R<Thickness>("Padding", typeof(Border));
        public UIElement Child { get { return (UIElement)GetValue(ChildProperty); } set { SetValue(ChildProperty, value); } }
        public Brush Background { get { return (Brush)GetValue(BackgroundProperty); } set { SetValue(BackgroundProperty, value); } }
        public Brush BorderBrush { get { return (Brush)GetValue(BorderBrushProperty); } set { SetValue(BorderBrushProperty, value); } }
        public Thickness BorderThickness { get { return (Thickness)GetValue(BorderThicknessProperty); } set { SetValue(BorderThicknessProperty, value); } }
        public CornerRadius CornerRadius { get { return (CornerRadius)GetValue(CornerRadiusProperty); } set { SetValue(CornerRadiusProperty, value); } }
        public Thickness Padding { get { return (Thickness)GetValue(PaddingProperty); } set { SetValue(PaddingProperty, value); } }
        internal override IEnumerable<DependencyObject> Nodes() { if (Child != null) yield return Child; }
    }

    [ContentProperty("Inlines")]
    public sealed class TextBlock : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.R<string>("Text", typeof(TextBlock), "", (d, e) => ((TextBlock)d).TextChanged());
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.R<double>("FontSize", typeof(TextBlock), 20.0);
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.R<FontFamily>("FontFamily", typeof(TextBlock));
        public static readonly DependencyProperty FontWeightProperty = DependencyProperty.R<FontWeight>("FontWeight", typeof(TextBlock), FontWeights.Normal);
        public static readonly DependencyProperty FontStyleProperty = DependencyProperty.R<FontStyle>("FontStyle", typeof(TextBlock));
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.R<Brush>("Foreground", typeof(TextBlock));
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.R<TextWrapping>("TextWrapping", typeof(TextBlock), TextWrapping.NoWrap);
        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.R<TextAlignment>("TextAlignment", typeof(TextBlock), TextAlignment.Left);
        public static readonly DependencyProperty TextTrimmingProperty = DependencyProperty.R<TextTrimming>("TextTrimming", typeof(TextBlock));
        public static readonly DependencyProperty PaddingProperty = DependencyProperty.R<Thickness>("Padding", typeof(TextBlock));
        public static readonly DependencyProperty LineHeightProperty = DependencyProperty.R<double>("LineHeight", typeof(TextBlock));

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        public double FontSize { get { return (double)GetValue(FontSizeProperty); } set { SetValue(FontSizeProperty, value); } }
        public FontFamily FontFamily { get { return (FontFamily)GetValue(FontFamilyProperty); } set { SetValue(FontFamilyProperty, value); } }
        public FontWeight FontWeight { get { return (FontWeight)GetValue(FontWeightProperty); } set { SetValue(FontWeightProperty, value); } }
        public FontStyle FontStyle { get { return (FontStyle)GetValue(FontStyleProperty); } set { SetValue(FontStyleProperty, value); } }
        public Brush Foreground { get { return (Brush)GetValue(ForegroundProperty); } set { SetValue(ForegroundProperty, value); } }
        public TextWrapping TextWrapping { get { return (TextWrapping)GetValue(TextWrappingProperty); } set { SetValue(TextWrappingProperty, value); } }
        public TextAlignment TextAlignment { get { return (TextAlignment)GetValue(TextAlignmentProperty); } set { SetValue(TextAlignmentProperty, value); } }
        public TextTrimming TextTrimming { get { return (TextTrimming)GetValue(TextTrimmingProperty); } set { SetValue(TextTrimmingProperty, value); } }
        public Thickness Padding { get { return (Thickness)GetValue(PaddingProperty); } set { SetValue(PaddingProperty, value); } }
        public double LineHeight { get { return (double)GetValue(LineHeightProperty); } set { SetValue(LineHeightProperty, value); } }

        public TextBlock() { Inlines = new InlineCollection { Owner = this, Changed = InlinesChanged }; }
        public InlineCollection Inlines { get; private set; }

        bool _sync;

        // Text set directly replaces the inlines by one Run; inlines changed set Text to their text.
        void TextChanged()
        {
            if (_sync) return;
            _sync = true;
            Inlines.Clear();
            if (!string.IsNullOrEmpty(Text)) Inlines.Add(new Run { Text = Text });
            _sync = false;
        }

        internal void InlinesChanged()
        {
            if (_sync) return;
            _sync = true;
            SetCore(TextProperty, string.Concat(Inlines.Select(i => i is Run r ? r.Text : i is LineBreak ? "\n" : "")));
            _sync = false;
        }

        internal override IEnumerable<DependencyObject> Nodes() { return Inlines; }
    }

    public class TextBox : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.R<string>("Text", typeof(TextBox), "", (d, e) => ((TextBox)d).OnTextChanged());
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.R<TextWrapping>("TextWrapping", typeof(TextBox), TextWrapping.NoWrap);
        public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.R<TextAlignment>("TextAlignment", typeof(TextBox), TextAlignment.Left);
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.R<int>("MaxLength", typeof(TextBox));
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.R<bool>("IsReadOnly", typeof(TextBox));
        public static readonly DependencyProperty AcceptsReturnProperty = DependencyProperty.R<bool>("AcceptsReturn", typeof(TextBox));
        public static readonly DependencyProperty InputScopeProperty = DependencyProperty.R<InputScope>("InputScope", typeof(TextBox));

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value ?? ""); } }
        public TextWrapping TextWrapping { get { return (TextWrapping)GetValue(TextWrappingProperty); } set { SetValue(TextWrappingProperty, value); } }
        public TextAlignment TextAlignment { get { return (TextAlignment)GetValue(TextAlignmentProperty); } set { SetValue(TextAlignmentProperty, value); } }
        public int MaxLength { get { return (int)GetValue(MaxLengthProperty); } set { SetValue(MaxLengthProperty, value); } }
        public bool IsReadOnly { get { return (bool)GetValue(IsReadOnlyProperty); } set { SetValue(IsReadOnlyProperty, value); } }
        public bool AcceptsReturn { get { return (bool)GetValue(AcceptsReturnProperty); } set { SetValue(AcceptsReturnProperty, value); } }
        public InputScope InputScope { get { return (InputScope)GetValue(InputScopeProperty); } set { SetValue(InputScopeProperty, value); } }
        public int SelectionStart { get; set; }
        public int SelectionLength { get; set; }
        public string SelectedText { get { return Text.Substring(Math.Min(SelectionStart, Text.Length), Math.Min(SelectionLength, Math.Max(0, Text.Length - SelectionStart))); } }
        public event TextChangedEventHandler TextChanged;

        public void Select(int start, int length) { SelectionStart = Math.Min(start, Text.Length); SelectionLength = Math.Min(length, Text.Length - SelectionStart); }
        public void SelectAll() { Select(0, Text.Length); }

        void OnTextChanged()
        {
            if (SelectionStart > (Text ?? "").Length) SelectionStart = (Text ?? "").Length;
            TextChanged?.Invoke(this, new TextChangedEventArgs { OriginalSource = this });
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) { Focus(); e.Handled = true; }
    }

    public sealed class PasswordBox : Control
    {
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.R<string>("Password", typeof(PasswordBox), "", (d, e) => ((PasswordBox)d).PasswordChanged?.Invoke(d, new RoutedEventArgs { OriginalSource = d }));
        public static readonly DependencyProperty MaxLengthProperty = DependencyProperty.R<int>("MaxLength", typeof(PasswordBox));
        public string Password { get { return (string)GetValue(PasswordProperty); } set { SetValue(PasswordProperty, value ?? ""); } }
        public int MaxLength { get { return (int)GetValue(MaxLengthProperty); } set { SetValue(MaxLengthProperty, value); } }
        public char PasswordChar { get; set; } = '●';
        public event RoutedEventHandler PasswordChanged;
        public void SelectAll() { }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) { Focus(); e.Handled = true; }
    }

    public class Button : ButtonBase { }

    public class HyperlinkButton : ButtonBase
    {
        public Uri NavigateUri { get; set; }
        public string TargetName { get; set; }
    }

    public class CheckBox : ToggleButton { }

    public class RadioButton : ToggleButton
    {
        public static readonly DependencyProperty GroupNameProperty = DependencyProperty.R<string>("GroupName", typeof(RadioButton));
        public string GroupName { get { return (string)GetValue(GroupNameProperty); } set { SetValue(GroupNameProperty, value); } }

        protected override void OnToggle() { IsChecked = true; }

        // A checked radio button unchecks the others of its group (same GroupName in the tree, or same parent without one).
        internal override void OnCheckedChanged(bool? now)
        {
            if (now != true) return;
            IEnumerable<DependencyObject> peers;
            if (string.IsNullOrEmpty(GroupName)) peers = ParentNode?.Nodes() ?? Enumerable.Empty<DependencyObject>();
            else
            {
                DependencyObject top = this;
                while (top.ParentNode != null) top = top.ParentNode;
                peers = All(top);
            }
            foreach (var r in peers.OfType<RadioButton>().ToList())
                if (r != this && r.GroupName == GroupName && r.IsChecked == true) r.IsChecked = false;
        }

        static IEnumerable<DependencyObject> All(DependencyObject d)
        {
            yield return d;
            foreach (var c in d.Nodes().ToList())
                if (c != null && c.ParentNode == d)
                    foreach (var x in All(c)) yield return x;
        }
    }

    public sealed class Image : FrameworkElement
    {
        public static readonly DependencyProperty SourceProperty = DependencyProperty.R<ImageSource>("Source", typeof(Image), null, (d, e) => ((Image)d).Open());
        public static readonly DependencyProperty StretchProperty = DependencyProperty.R<Stretch>("Stretch", typeof(Image), Stretch.Uniform);
        public ImageSource Source { get { return (ImageSource)GetValue(SourceProperty); } set { SetValue(SourceProperty, value); } }
        public Stretch Stretch { get { return (Stretch)GetValue(StretchProperty); } set { SetValue(StretchProperty, value); } }
        public event EventHandler<RoutedEventArgs> ImageOpened;
        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;

        // A live image "downloads" its source after the current work, like the phone.
        void Open()
        {
            ImageSource s = Source;
            if (!IsLive || s == null) return;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Source != s || !IsLive) return;
                if (s is BitmapImage b && !b.Open()) ImageFailed?.Invoke(this, new ExceptionRoutedEventArgs(new Exception("AG_E_NETWORK_ERROR")) { OriginalSource = this });
                else ImageOpened?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
            }));
        }

        internal override void OnLive() { Open(); }
    }

    public class ProgressBar : RangeBase
    {
        public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.R<bool>("IsIndeterminate", typeof(ProgressBar));
        public bool IsIndeterminate { get { return (bool)GetValue(IsIndeterminateProperty); } set { SetValue(IsIndeterminateProperty, value); } }
    }

    public class Slider : RangeBase
    {
        public Orientation Orientation { get; set; } = Orientation.Horizontal;
    }

    public class ScrollViewer : ContentControl
    {
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.RegisterAttached("HorizontalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(ScrollViewer), new PropertyMetadata(ScrollBarVisibility.Disabled));
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.RegisterAttached("VerticalScrollBarVisibility", typeof(ScrollBarVisibility), typeof(ScrollViewer), new PropertyMetadata(ScrollBarVisibility.Visible));
        public ScrollBarVisibility HorizontalScrollBarVisibility { get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); } set { SetValue(HorizontalScrollBarVisibilityProperty, value); } }
        public ScrollBarVisibility VerticalScrollBarVisibility { get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); } set { SetValue(VerticalScrollBarVisibilityProperty, value); } }
        public double HorizontalOffset { get; private set; }
        public double VerticalOffset { get; private set; }
        public double ScrollableHeight { get { return 0; } }
        public double ScrollableWidth { get { return 0; } }
        public double ViewportHeight { get { return ActualHeight; } }
        public double ViewportWidth { get { return ActualWidth; } }
        public void ScrollToVerticalOffset(double offset) { VerticalOffset = Math.Max(0, offset); }
        public void ScrollToHorizontalOffset(double offset) { HorizontalOffset = Math.Max(0, offset); }
    }

    public sealed class ItemCollection : ObservableCollection<object> { }

    // Generates one container per item (a ContentPresenter, or the control's own container type) with the item as
    // DataContext and ItemTemplate as template; the containers are the control's visual children.
    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.R<IEnumerable>("ItemsSource", typeof(ItemsControl), null, (d, e) => ((ItemsControl)d).SourceChanged((IEnumerable)e.OldValue));
        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.R<DataTemplate>("ItemTemplate", typeof(ItemsControl), null, (d, e) => ((ItemsControl)d).Regenerate());
        public static readonly DependencyProperty ItemsPanelProperty = DependencyProperty.R<ItemsPanelTemplate>("ItemsPanel", typeof(ItemsControl));
        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyProperty.R<string>("DisplayMemberPath", typeof(ItemsControl));

        public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public DataTemplate ItemTemplate { get { return (DataTemplate)GetValue(ItemTemplateProperty); } set { SetValue(ItemTemplateProperty, value); } }
        public ItemsPanelTemplate ItemsPanel { get { return (ItemsPanelTemplate)GetValue(ItemsPanelProperty); } set { SetValue(ItemsPanelProperty, value); } }
        public string DisplayMemberPath { get { return (string)GetValue(DisplayMemberPathProperty); } set { SetValue(DisplayMemberPathProperty, value); } }

        public ItemsControl()
        {
            Items = new ItemCollection();
            Items.CollectionChanged += (s, e) => { if (ItemsSource == null) Regenerate(); };
        }

        public ItemCollection Items { get; private set; }
        internal readonly List<DependencyObject> Containers = new List<DependencyObject>();

        void SourceChanged(IEnumerable old)
        {
            if (old is INotifyCollectionChanged o) o.CollectionChanged -= SourceCollectionChanged;
            if (ItemsSource is INotifyCollectionChanged n) n.CollectionChanged += SourceCollectionChanged;
            Regenerate();
        }

        void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) { Regenerate(); }

        internal IList<object> CurrentItems { get { return ItemsSource != null ? ItemsSource.Cast<object>().ToList() : Items.ToList(); } }

        internal void Regenerate()
        {
            var items = CurrentItems;
            var old = Containers.ToList();
            Containers.Clear();
            foreach (object item in items)
            {
                DependencyObject c = old.FirstOrDefault(x => ItemOf(x) == item && !Containers.Contains(x));
                if (c == null)
                {
                    if (IsItemItsOwnContainerOverride(item)) c = (DependencyObject)item;
                    else
                    {
                        c = GetContainerForItemOverride();
                        PrepareContainerForItemOverride(c, item);
                    }
                }
                Containers.Add(c);
            }
            foreach (var c in old) if (!Containers.Contains(c)) Orphan(c);
            foreach (var c in Containers) Adopt(c);
            OnItemsChanged();
        }

        internal virtual void OnItemsChanged() { }

        static object ItemOf(DependencyObject c)
        {
            return c is ContentPresenter p ? p.Content : c is ContentControl cc && cc.ReadLocalValue(FrameworkElement.DataContextProperty) != DependencyProperty.UnsetValue ? cc.Content : c;
        }

        protected virtual bool IsItemItsOwnContainerOverride(object item) { return item is UIElement; }
        protected virtual DependencyObject GetContainerForItemOverride() { return new ContentPresenter(); }

        protected virtual void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            object shown = DisplayMemberPath != null && item != null ? item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item, null) : item;
            if (element is FrameworkElement f) f.DataContext = item;
            if (element is ContentPresenter p) { p.Content = shown; p.ContentTemplate = ItemTemplate; }
            else if (element is ContentControl c) { c.Content = shown; c.ContentTemplate = ItemTemplate; }
        }

        public DependencyObject ContainerFromIndex(int index) { return index >= 0 && index < Containers.Count ? Containers[index] : null; }
        public object ItemFromContainer(DependencyObject container) { int i = Containers.IndexOf(container); return i < 0 ? null : CurrentItems[i]; }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (TemplateRoot != null) yield return TemplateRoot;
            foreach (var c in Containers) yield return c;
        }
    }

    public class ListBoxItem : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.R<bool>("IsSelected", typeof(ListBoxItem));
        public bool IsSelected { get { return (bool)GetValue(IsSelectedProperty); } set { SetValue(IsSelectedProperty, value); } }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            for (DependencyObject p = ParentNode; p != null; p = p.ParentNode)
                if (p is Selector s) { s.SelectedIndex = s.Containers.IndexOf(this); break; }
        }
    }

    public class ListBox : Selector
    {
        public SelectionMode SelectionMode { get; set; }
        protected override bool IsItemItsOwnContainerOverride(object item) { return item is ListBoxItem; }
        protected override DependencyObject GetContainerForItemOverride() { return new ListBoxItem(); }
        public void ScrollIntoView(object item) { }
    }
}

namespace System.Windows.Controls.Primitives
{
    public enum ClickMode { Release, Press, Hover }

    public abstract class ButtonBase : ContentControl
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.R<ICommand>("Command", typeof(ButtonBase));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.R<object>("CommandParameter", typeof(ButtonBase));
        public ICommand Command { get { return (ICommand)GetValue(CommandProperty); } set { SetValue(CommandProperty, value); } }
        public object CommandParameter { get { return GetValue(CommandParameterProperty); } set { SetValue(CommandParameterProperty, value); } }
        public ClickMode ClickMode { get; set; }
        public bool IsPressed { get; private set; }
        public event RoutedEventHandler Click;

        protected virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
            ICommand c = Command;
            if (c != null && c.CanExecute(CommandParameter)) c.Execute(CommandParameter);
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
            if (!IsEnabled) return;
            IsPressed = true;
            if (ClickMode == ClickMode.Press) OnClick();
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            e.Handled = true;
            bool pressed = IsPressed;
            IsPressed = false;
            if (pressed && IsEnabled && ClickMode == ClickMode.Release) OnClick();
        }
    }

    public class ToggleButton : ButtonBase
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.R<bool?>("IsChecked", typeof(ToggleButton), false, (d, e) => ((ToggleButton)d).CheckedChanged((bool?)e.NewValue));
        public static readonly DependencyProperty IsThreeStateProperty = DependencyProperty.R<bool>("IsThreeState", typeof(ToggleButton));
        public bool? IsChecked { get { return (bool?)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }
        public bool IsThreeState { get { return (bool)GetValue(IsThreeStateProperty); } set { SetValue(IsThreeStateProperty, value); } }
        public event RoutedEventHandler Checked, Unchecked, Indeterminate;

        protected override void OnClick()
        {
            OnToggle();
            base.OnClick();
        }

        protected virtual void OnToggle()
        {
            IsChecked = IsChecked == true ? (IsThreeState ? (bool?)null : false) : IsChecked == null ? false : true;
        }

        void CheckedChanged(bool? now)
        {
            OnCheckedChanged(now);
            var e = new RoutedEventArgs { OriginalSource = this };
            if (now == true) Checked?.Invoke(this, e);
            else if (now == false) Unchecked?.Invoke(this, e);
            else Indeterminate?.Invoke(this, e);
        }

        internal virtual void OnCheckedChanged(bool? now) { }
    }

    public abstract class RangeBase : Control
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.R<double>("Minimum", typeof(RangeBase));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.R<double>("Maximum", typeof(RangeBase), 1.0);
        public static readonly DependencyProperty ValueProperty = DependencyProperty.R<double>("Value", typeof(RangeBase), 0.0, (d, e) =>
            ((RangeBase)d).ValueChanged?.Invoke(d, new RoutedPropertyChangedEventArgs<double>((double)e.OldValue, (double)e.NewValue)));
        public double Minimum { get { return (double)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public double Maximum { get { return (double)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public double SmallChange { get; set; } = 0.1;
        public double LargeChange { get; set; } = 1;
        public event RoutedPropertyChangedEventHandler<double> ValueChanged;
    }

    public abstract class Selector : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.R<object>("SelectedItem", typeof(Selector), null, (d, e) => ((Selector)d).Select(e.OldValue, e.NewValue));
        public static readonly DependencyProperty SelectedIndexProperty = DependencyProperty.R<int>("SelectedIndex", typeof(Selector), -1, (d, e) =>
        {
            var s = (Selector)d;
            var items = s.CurrentItems;
            int i = (int)e.NewValue;
            s.SelectedItem = i >= 0 && i < items.Count ? items[i] : null;
        });
        public object SelectedItem { get { return GetValue(SelectedItemProperty); } set { SetValue(SelectedItemProperty, value); } }
        public int SelectedIndex { get { return (int)GetValue(SelectedIndexProperty); } set { SetValue(SelectedIndexProperty, value); } }
        public event SelectionChangedEventHandler SelectionChanged;

        void Select(object old, object now)
        {
            int i = CurrentItems.IndexOf(now);
            SetCore(SelectedIndexProperty, i);
            for (int k = 0; k < Containers.Count; k++)
                if (Containers[k] is ListBoxItem li) li.IsSelected = k == i;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(old == null ? new object[0] : new[] { old }, now == null ? new object[0] : new[] { now }) { OriginalSource = this });
        }

        internal override void OnItemsChanged()
        {
            if (SelectedItem != null && !CurrentItems.Contains(SelectedItem)) SelectedItem = null;
        }
    }

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }
        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
    }

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    // Its child is part of the element tree (DataContext flows in); the device shows it while IsOpen.
    [ContentProperty("Child")]
    public sealed class Popup : FrameworkElement
    {
        public static readonly DependencyProperty ChildProperty = DependencyProperty.R<UIElement>("Child", typeof(Popup), null, (d, e) => { d.Orphan((UIElement)e.OldValue); d.Adopt((UIElement)e.NewValue); });
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.R<bool>("IsOpen", typeof(Popup), false, (d, e) =>
        {
            var p = (Popup)d;
            ((bool)e.NewValue ? p.Opened : p.Closed)?.Invoke(p, EventArgs.Empty);
        });
        public UIElement Child { get { return (UIElement)GetValue(ChildProperty); } set { SetValue(ChildProperty, value); } }
        public bool IsOpen { get { return (bool)GetValue(IsOpenProperty); } set { SetValue(IsOpenProperty, value); } }
        public double HorizontalOffset { get; set; }
        public double VerticalOffset { get; set; }
        public event EventHandler Opened, Closed;
        internal override IEnumerable<DependencyObject> Nodes() { if (Child != null) yield return Child; }
    }
}

