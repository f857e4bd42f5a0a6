// Stand-in of the Windows Phone platform (Silverlight): Control, templates, content controls, panels.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public sealed class ControlTemplate : FrameworkTemplate
    {
        public Type TargetType { get; set; }
    }

    public sealed class ItemsPanelTemplate : FrameworkTemplate { }

    public class Control : FrameworkElement
    {
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.R<Brush>("Background", typeof(Control));
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.R<Brush>("Foreground", typeof(Control));
        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.R<Brush>("BorderBrush", typeof(Control));
        public static readonly DependencyProperty BorderThicknessProperty = DependencyProperty.R<Thickness>("BorderThickness", typeof(Control));
        public static readonly DependencyProperty PaddingProperty = DependencyProperty.R<Thickness>("Padding", typeof(Control));
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.R<double>("FontSize", typeof(Control), 20.0);
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.R<FontFamily>("FontFamily", typeof(Control));
        public static readonly DependencyProperty FontWeightProperty = DependencyProperty.R<FontWeight>("FontWeight", typeof(Control), FontWeights.Normal);
        public static readonly DependencyProperty FontStyleProperty = DependencyProperty.R<FontStyle>("FontStyle", typeof(Control));
        public static readonly DependencyProperty HorizontalContentAlignmentProperty = DependencyProperty.R<HorizontalAlignment>("HorizontalContentAlignment", typeof(Control));
        public static readonly DependencyProperty VerticalContentAlignmentProperty = DependencyProperty.R<VerticalAlignment>("VerticalContentAlignment", typeof(Control));
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.R<bool>("IsEnabled", typeof(Control), true, (d, e) => ((Control)d).IsEnabledChanged?.Invoke(d, e));
        public static readonly DependencyProperty IsTabStopProperty = DependencyProperty.R<bool>("IsTabStop", typeof(Control), true);
        public static readonly DependencyProperty TabIndexProperty = DependencyProperty.R<int>("TabIndex", typeof(Control), int.MaxValue);
        public static readonly DependencyProperty TemplateProperty = DependencyProperty.R<ControlTemplate>("Template", typeof(Control), null, (d, e) => ((Control)d).TemplateChanged());
        internal static readonly DependencyProperty DefaultStyleKeyProperty = DependencyProperty.R<object>("DefaultStyleKey", typeof(Control));

        public Brush Background { get { return (Brush)GetValue(BackgroundProperty); } set { SetValue(BackgroundProperty, value); } }
        public Brush Foreground { get { return (Brush)GetValue(ForegroundProperty); } set { SetValue(ForegroundProperty, value); } }
        public Brush BorderBrush { get { return (Brush)GetValue(BorderBrushProperty); } set { SetValue(BorderBrushProperty, value); } }
        public Thickness BorderThickness { get { return (Thickness)GetValue(BorderThicknessProperty); } set { SetValue(BorderThicknessProperty, value); } }
        public Thickness Padding { get { return (Thickness)GetValue(PaddingProperty); } set { SetValue(PaddingProperty, value); } }
        public double FontSize { get { return (double)GetValue(FontSizeProperty); } set { SetValue(FontSizeProperty, value); } }
        public FontFamily FontFamily { get { return (FontFamily)GetValue(FontFamilyProperty); } set { SetValue(FontFamilyProperty, value); } }
        public FontWeight FontWeight { get { return (FontWeight)GetValue(FontWeightProperty); } set { SetValue(FontWeightProperty, value); } }
        public FontStyle FontStyle { get { return (FontStyle)GetValue(FontStyleProperty); } set { SetValue(FontStyleProperty, value); } }
        public HorizontalAlignment HorizontalContentAlignment { get { return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty); } set { SetValue(HorizontalContentAlignmentProperty, value); } }
        public VerticalAlignment VerticalContentAlignment { get { return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty); } set { SetValue(VerticalContentAlignmentProperty, value); } }
        public bool IsEnabled { get { return (bool)GetValue(IsEnabledProperty); } set { SetValue(IsEnabledProperty, value); } }
        public bool IsTabStop { get { return (bool)GetValue(IsTabStopProperty); } set { SetValue(IsTabStopProperty, value); } }
        public int TabIndex { get { return (int)GetValue(TabIndexProperty); } set { SetValue(TabIndexProperty, value); } }
        public ControlTemplate Template { get { return (ControlTemplate)GetValue(TemplateProperty); } set { SetValue(TemplateProperty, value); } }
        protected object DefaultStyleKey { get { return GetValue(DefaultStyleKeyProperty); } set { SetValue(DefaultStyleKeyProperty, value); } }

        public event DependencyPropertyChangedEventHandler IsEnabledChanged;

        internal UIElement TemplateRoot;
        bool _defaultStyled;

        // Builds the template (from the default style of DefaultStyleKey if no Template is set) and calls OnApplyTemplate.
        public bool ApplyTemplate()
        {
            if (!_defaultStyled)
            {
                _defaultStyled = true;
                if (DefaultStyleKey is Type key && XamlLoader.DefaultStyle(key) is Style s)
                    for (; s != null; s = s.BasedOn)
                        foreach (SetterBase sb in s.Setters)
                            if (sb is Setter st && st.Property != null && !HasLocal(st.Property) && (StyleValues == null || !StyleValues.ContainsKey(st.Property)))
                                SetStyleValue(st.Property, st.Value, true);
            }
            if (TemplateRoot != null || Template == null) return false;
            TemplateRoot = Template.Build(this) as UIElement;
            Adopt(TemplateRoot);
            OnApplyTemplate();
            return true;
        }

        void TemplateChanged()
        {
            if (TemplateRoot == null) return;
            Orphan(TemplateRoot);
            TemplateRoot = null;
            ApplyTemplate();
        }

        protected DependencyObject GetTemplateChild(string childName)
        {
            return TemplateRoot?.Scope?.Find(childName) as DependencyObject;
        }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (TemplateRoot != null) yield return TemplateRoot;
        }

        public bool Focus()
        {
            if (!IsEnabled || !IsTabStop || Visibility != Visibility.Visible) return false;
            FocusManager.SetFocus(this);
            return true;
        }

        internal override void OnRouted(RoutedEventArgs e)
        {
            if (e is MouseButtonEventArgs m) { if (m.Down) OnMouseLeftButtonDown(m); else OnMouseLeftButtonUp(m); }
            else if (e is KeyEventArgs k) { if (k.Up) OnKeyUp(k); else OnKeyDown(k); }
            else if (e is ManipulationStartedEventArgs ms) OnManipulationStarted(ms);
            else if (e is ManipulationDeltaEventArgs md) OnManipulationDelta(md);
            else if (e is ManipulationCompletedEventArgs mc) OnManipulationCompleted(mc);
            else if (e is GestureEventArgs g) OnTap(g);
        }

        protected virtual void OnMouseLeftButtonDown(MouseButtonEventArgs e) { }
        protected virtual void OnMouseLeftButtonUp(MouseButtonEventArgs e) { }
        protected virtual void OnKeyDown(KeyEventArgs e) { }
        protected virtual void OnKeyUp(KeyEventArgs e) { }
        protected virtual void OnManipulationStarted(ManipulationStartedEventArgs e) { }
        protected virtual void OnManipulationDelta(ManipulationDeltaEventArgs e) { }
        protected virtual void OnManipulationCompleted(ManipulationCompletedEventArgs e) { }
        protected virtual void OnTap(GestureEventArgs e) { }
        protected internal virtual void OnGotFocus(RoutedEventArgs e) { }
        protected internal virtual void OnLostFocus(RoutedEventArgs e) { }
    }

    // Shows a content object: an element itself, or the template built for it (with the content as DataContext).
    internal sealed class ContentHost
    {
        internal DependencyObject Child;

        internal void Update(DependencyObject owner, object content, DataTemplate template)
        {
            if (Child != null) owner.Orphan(Child);
            Child = null;
            if (content is UIElement u) Child = u;
            else if (template != null)
            {
                Child = template.Build(null);
                if (Child is FrameworkElement f) f.DataContext = content;
            }
            if (Child != null) owner.Adopt(Child);
        }
    }

    public class ContentControl : Control
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.R<object>("Content", typeof(ContentControl), null, (d, e) => ((ContentControl)d).ContentChanged(e));
        public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.R<DataTemplate>("ContentTemplate", typeof(ContentControl), null, (d, e) => ((ContentControl)d).Rebuild());

        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
        public DataTemplate ContentTemplate { get { return (DataTemplate)GetValue(ContentTemplateProperty); } set { SetValue(ContentTemplateProperty, value); } }

        readonly ContentHost _host = new ContentHost();

        void ContentChanged(DependencyPropertyChangedEventArgs e)
        {
            Rebuild();
            OnContentChanged(e.OldValue, e.NewValue);
        }

        void Rebuild()
        {
            if (TemplateRoot == null && Template == null) _host.Update(this, Content, ContentTemplate);
        }

        protected virtual void OnContentChanged(object oldContent, object newContent) { }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (TemplateRoot != null) yield return TemplateRoot;
            else if (_host.Child != null) yield return _host.Child;
        }
    }

    public class ContentPresenter : FrameworkElement
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.R<object>("Content", typeof(ContentPresenter), null, (d, e) => ((ContentPresenter)d).Rebuild());
        public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.R<DataTemplate>("ContentTemplate", typeof(ContentPresenter), null, (d, e) => ((ContentPresenter)d).Rebuild());

        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
        public DataTemplate ContentTemplate { get { return (DataTemplate)GetValue(ContentTemplateProperty); } set { SetValue(ContentTemplateProperty, value); } }

        readonly ContentHost _host = new ContentHost();
        void Rebuild() { _host.Update(this, Content, ContentTemplate); }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (_host.Child != null) yield return _host.Child;
        }
    }

    public class UserControl : Control
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.R<UIElement>("Content", typeof(UserControl), null, (d, e) =>
        {
            ((UserControl)d).Orphan((UIElement)e.OldValue);
            ((UserControl)d).Adopt((UIElement)e.NewValue);
        });

        public UIElement Content { get { return (UIElement)GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }

        public UserControl() { SetCore(IsTabStopProperty, false); }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (TemplateRoot != null) yield return TemplateRoot;
            else if (Content != null) yield return Content;
        }
    }

    public class PresentationFrameworkCollection<T> : Collection<T>
    {
        internal DependencyObject Owner;
        internal Action Changed;

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (item is DependencyObject d) Owner?.Adopt(d);
            Changed?.Invoke();
        }

        protected override void SetItem(int index, T item)
        {
            if (this[index] is DependencyObject old) Owner?.Orphan(old);
            base.SetItem(index, item);
            if (item is DependencyObject d) Owner?.Adopt(d);
            Changed?.Invoke();
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            if (item is DependencyObject d) Owner?.Orphan(d);
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            var items = new List<T>(this);
            base.ClearItems();
            foreach (T item in items)
                if (item is DependencyObject d) Owner?.Orphan(d);
            Changed?.Invoke();
        }
    }

    public sealed class UIElementCollection : PresentationFrameworkCollection<UIElement> { }

    public abstract class Panel : FrameworkElement
    {
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.R<Brush>("Background", typeof(Panel));
        public Brush Background { get { return (Brush)GetValue(BackgroundProperty); } set { SetValue(BackgroundProperty, value); } }

        protected Panel() { Children = new UIElementCollection { Owner = this }; }
        public UIElementCollection Children { get; private set; }

        internal override IEnumerable<DependencyObject> Nodes() { return Children; }
    }
}
