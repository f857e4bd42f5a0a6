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

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) { RemovedItems = removedItems; AddedItems = addedItems; }
        public IList AddedItems { get; private set; }
        public IList RemovedItems { get; private set; }
    }

    public sealed class RowDefinition : DependencyObject
    {
        public GridLength Height { get; set; }
    }

    public sealed class ColumnDefinition : DependencyObject
    {
        public GridLength Width { get; set; }
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty = DependencyProperty.R<int>("Row", typeof(Grid));
        public static readonly DependencyProperty ColumnProperty = DependencyProperty.R<int>("Column", typeof(Grid));
        public static readonly DependencyProperty RowSpanProperty = DependencyProperty.R<int>("RowSpan", typeof(Grid), 1);

        public IList<RowDefinition> RowDefinitions { get; } = new Collection<RowDefinition>();
        public IList<ColumnDefinition> ColumnDefinitions { get; } = new Collection<ColumnDefinition>();

        public static void SetRow(FrameworkElement element, int value) { element.SetValue(RowProperty, value); }
        public static void SetColumn(FrameworkElement element, int value) { element.SetValue(ColumnProperty, value); }
        public static void SetRowSpan(FrameworkElement element, int value) { element.SetValue(RowSpanProperty, value); }
    }

    public class StackPanel : Panel
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.R<Orientation>("Orientation", typeof(StackPanel));
        public Orientation Orientation { get { return (Orientation)GetValue(OrientationProperty); } set { SetValue(OrientationProperty, value); } }
    }

    public class Canvas : Panel
    {
        public static readonly DependencyProperty TopProperty = DependencyProperty.R<double>("Top", typeof(Canvas));
        public static void SetTop(UIElement element, double length) { element.SetValue(TopProperty, length); }
    }

    [ContentProperty("Child")]
    public sealed class Border : FrameworkElement
    {
        public static readonly DependencyProperty ChildProperty = DependencyProperty.R<UIElement>("Child", typeof(Border), null, (d, e) => { d.Orphan((UIElement)e.OldValue); d.Adopt((UIElement)e.NewValue); });
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.R<Brush>("Background", typeof(Border));
        public UIElement Child { get { return (UIElement)GetValue(ChildProperty); } set { SetValue(ChildProperty, value); } }
        public Brush Background { get { return (Brush)GetValue(BackgroundProperty); } set { SetValue(BackgroundProperty, value); } }
        internal override IEnumerable<DependencyObject> Nodes() { if (Child != null) yield return Child; }
    }

    // Text reflects the inlines (Runs, LineBreaks as "\n"); Text set directly replaces them by one Run.
    [ContentProperty("Inlines")]
    public sealed class TextBlock : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.R<string>("Text", typeof(TextBlock), "", (d, e) => ((TextBlock)d).TextChanged());
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.R<double>("FontSize", typeof(TextBlock), 20.0);
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.R<FontFamily>("FontFamily", typeof(TextBlock));
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.R<Brush>("Foreground", typeof(TextBlock));
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.R<TextWrapping>("TextWrapping", typeof(TextBlock), TextWrapping.NoWrap);

        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
        public double FontSize { get { return (double)GetValue(FontSizeProperty); } set { SetValue(FontSizeProperty, value); } }
        public FontFamily FontFamily { get { return (FontFamily)GetValue(FontFamilyProperty); } set { SetValue(FontFamilyProperty, value); } }
        public Brush Foreground { get { return (Brush)GetValue(ForegroundProperty); } set { SetValue(ForegroundProperty, value); } }
        public TextWrapping TextWrapping { get { return (TextWrapping)GetValue(TextWrappingProperty); } set { SetValue(TextWrappingProperty, value); } }

        public TextBlock() { Inlines = new InlineCollection { Owner = this, Changed = InlinesChanged }; }
        public InlineCollection Inlines { get; private set; }

        bool _sync;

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
            SetCore(TextProperty, string.Concat(Inlines.Select(i => i is Run r ? r.Text : "\n")));
            _sync = false;
        }

        internal override IEnumerable<DependencyObject> Nodes() { return Inlines; }
    }

    public class TextBox : Control
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.R<string>("Text", typeof(TextBox), "");
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value ?? ""); } }
        internal override void OnMouseLeftButtonDown(MouseButtonEventArgs e) { Focus(); e.Handled = true; }
    }

    public sealed class PasswordBox : Control
    {
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.R<string>("Password", typeof(PasswordBox), "");
        public string Password { get { return (string)GetValue(PasswordProperty); } set { SetValue(PasswordProperty, value ?? ""); } }
        internal override void OnMouseLeftButtonDown(MouseButtonEventArgs e) { Focus(); e.Handled = true; }
    }

    public class Button : ButtonBase { }

    public class CheckBox : ToggleButton { }

    public class RadioButton : ToggleButton
    {
        public static readonly DependencyProperty GroupNameProperty = DependencyProperty.R<string>("GroupName", typeof(RadioButton));
        public string GroupName { get { return (string)GetValue(GroupNameProperty); } set { SetValue(GroupNameProperty, value); } }

        internal override void OnToggle() { IsChecked = true; }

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

        // A live image "downloads" its source after the current work, as the phone does: a source that names a file
        // opens (a relative one must be among the app's content files), any other fails.
        void Open()
        {
            var s = Source as BitmapImage;
            if (!IsLive || s == null) return;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Source != s || !IsLive) return;
                Uri u = s.UriSource;
                // An absolute URI counts as opened without anything being fetched, and a relative
                // one only has to be found among the content files; the platform downloads and
                // decodes the image and raises ImageFailed when either step fails.
                bool ok = u != null && u.OriginalString.Length > 0 && !u.OriginalString.EndsWith("/");
                if (ok && !u.IsAbsoluteUri)
                    try { var r = Application.GetResourceStream(u); ok = r != null; r?.Stream.Dispose(); } catch { ok = false; }
                if (ok) ImageOpened?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
                else ImageFailed?.Invoke(this, new ExceptionRoutedEventArgs { OriginalSource = this });
            }));
        }

        internal override void OnLive() { Open(); }
    }

    // (The device marks a selected one; the app has no list box.)
    public class ListBoxItem : ContentControl
    {
        /// <summary>
        /// A plain property: setting it raises no change notification and selects nothing, unlike
        /// the platform's IsSelected, which is a dependency property.
        /// </summary>
        public bool IsSelected { get; set; }
    }

    public class ProgressBar : Control
    {
        public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.R<bool>("IsIndeterminate", typeof(ProgressBar));
        public bool IsIndeterminate { get { return (bool)GetValue(IsIndeterminateProperty); } set { SetValue(IsIndeterminateProperty, value); } }
    }

    public class ScrollViewer : ContentControl
    {
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.R<ScrollBarVisibility>("HorizontalScrollBarVisibility", typeof(ScrollViewer), ScrollBarVisibility.Disabled);
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.R<ScrollBarVisibility>("VerticalScrollBarVisibility", typeof(ScrollViewer), ScrollBarVisibility.Visible);
        public ScrollBarVisibility HorizontalScrollBarVisibility { get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); } set { SetValue(HorizontalScrollBarVisibilityProperty, value); } }
        public ScrollBarVisibility VerticalScrollBarVisibility { get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); } set { SetValue(VerticalScrollBarVisibilityProperty, value); } }
        public double VerticalOffset { get; private set; }
        /// <summary>
        /// The offset takes effect at once and is only kept from going below zero; the platform's
        /// ScrollViewer also limits it to ScrollableHeight.
        /// </summary>
        public void ScrollToVerticalOffset(double offset) { VerticalOffset = Math.Max(0, offset); }
    }

    // One ContentPresenter per item of ItemsSource, with the item as DataContext and ItemTemplate as template; the
    // containers are the control's visual children.
    public class ItemsControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.R<IEnumerable>("ItemsSource", typeof(ItemsControl), null, (d, e) => ((ItemsControl)d).SourceChanged((IEnumerable)e.OldValue));
        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.R<DataTemplate>("ItemTemplate", typeof(ItemsControl), null, (d, e) => ((ItemsControl)d).Regenerate());

        public IEnumerable ItemsSource { get { return (IEnumerable)GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public DataTemplate ItemTemplate { get { return (DataTemplate)GetValue(ItemTemplateProperty); } set { SetValue(ItemTemplateProperty, value); } }

        internal readonly List<DependencyObject> Containers = new List<DependencyObject>();

        void SourceChanged(IEnumerable old)
        {
            if (old is INotifyCollectionChanged o) o.CollectionChanged -= SourceCollectionChanged;
            if (ItemsSource is INotifyCollectionChanged n) n.CollectionChanged += SourceCollectionChanged;
            Regenerate();
        }

        void SourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) { Regenerate(); }

        // Keeps the container of each item still there, makes one for each new item.
        void Regenerate()
        {
            var old = Containers.ToList();
            Containers.Clear();
            foreach (object item in ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                var c = old.OfType<ContentPresenter>().FirstOrDefault(x => x.Content == item && x.ContentTemplate == ItemTemplate && !Containers.Contains(x));
                if (c == null)
                {
                    c = new ContentPresenter { DataContext = item, Content = item };
                    c.ContentTemplate = ItemTemplate;
                }
                Containers.Add(c);
            }
            foreach (var c in old) if (!Containers.Contains(c)) Orphan(c);
            foreach (var c in Containers) Adopt(c);
        }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (TemplateRoot != null) yield return TemplateRoot;
            foreach (var c in Containers) yield return c;
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    // A tap clicks: Click, then Command.Execute(CommandParameter) when it can execute.
    public abstract class ButtonBase : ContentControl
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.R<ICommand>("Command", typeof(ButtonBase));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.R<object>("CommandParameter", typeof(ButtonBase));
        public ICommand Command { get { return (ICommand)GetValue(CommandProperty); } set { SetValue(CommandProperty, value); } }
        public object CommandParameter { get { return GetValue(CommandParameterProperty); } set { SetValue(CommandParameterProperty, value); } }
        public event RoutedEventHandler Click;
        bool _pressed;

        internal virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
            ICommand c = Command;
            if (c != null && c.CanExecute(CommandParameter)) c.Execute(CommandParameter);
        }

        internal override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            e.Handled = true;
            _pressed = IsEnabled;
        }

        internal override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            e.Handled = true;
            if (_pressed && IsEnabled) OnClick();
            _pressed = false;
        }
    }

    public class ToggleButton : ButtonBase
    {
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.R<bool?>("IsChecked", typeof(ToggleButton), false, (d, e) => ((ToggleButton)d).CheckedChanged((bool?)e.NewValue));
        public bool? IsChecked { get { return (bool?)GetValue(IsCheckedProperty); } set { SetValue(IsCheckedProperty, value); } }
        public event RoutedEventHandler Checked, Unchecked;

        internal override void OnClick()
        {
            OnToggle();
            base.OnClick();
        }

        /// <summary>
        /// Toggling only alternates between true and false, as if IsThreeState were always false;
        /// the platform's ToggleButton also steps through null when IsThreeState is set.
        /// </summary>
        internal virtual void OnToggle() { IsChecked = IsChecked != true; }

        void CheckedChanged(bool? now)
        {
            OnCheckedChanged(now);
            var e = new RoutedEventArgs { OriginalSource = this };
            // A null IsChecked raises Unchecked here, whereas the platform raises Indeterminate
            // for null.
            if (now == true) Checked?.Invoke(this, e);
            else Unchecked?.Invoke(this, e);
        }

        internal virtual void OnCheckedChanged(bool? now) { }
    }

    // Its child is part of the element tree (DataContext flows in); the device shows it while IsOpen.
    [ContentProperty("Child")]
    public sealed class Popup : FrameworkElement
    {
        public static readonly DependencyProperty ChildProperty = DependencyProperty.R<UIElement>("Child", typeof(Popup), null, (d, e) => { d.Orphan((UIElement)e.OldValue); d.Adopt((UIElement)e.NewValue); });
        public static readonly DependencyProperty IsOpenProperty = DependencyProperty.R<bool>("IsOpen", typeof(Popup));
        public UIElement Child { get { return (UIElement)GetValue(ChildProperty); } set { SetValue(ChildProperty, value); } }
        public bool IsOpen { get { return (bool)GetValue(IsOpenProperty); } set { SetValue(IsOpenProperty, value); } }
        internal override IEnumerable<DependencyObject> Nodes() { if (Child != null) yield return Child; }
    }
}
