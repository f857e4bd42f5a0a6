// Stand-in of the Windows Phone platform (Silverlight): Control with templates and default styles, content
// controls and panels.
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

    public class Control : FrameworkElement
    {
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.R<Brush>("Background", typeof(Control));
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.R<Brush>("Foreground", typeof(Control));
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.R<double>("FontSize", typeof(Control), 20.0);
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.R<FontFamily>("FontFamily", typeof(Control));
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.R<bool>("IsEnabled", typeof(Control), true);
        public static readonly DependencyProperty TemplateProperty = DependencyProperty.R<ControlTemplate>("Template", typeof(Control), null, (d, e) => ((Control)d).TemplateChanged());

        public Brush Background { get { return (Brush)GetValue(BackgroundProperty); } set { SetValue(BackgroundProperty, value); } }
        public Brush Foreground { get { return (Brush)GetValue(ForegroundProperty); } set { SetValue(ForegroundProperty, value); } }
        public double FontSize { get { return (double)GetValue(FontSizeProperty); } set { SetValue(FontSizeProperty, value); } }
        public FontFamily FontFamily { get { return (FontFamily)GetValue(FontFamilyProperty); } set { SetValue(FontFamilyProperty, value); } }
        public bool IsEnabled { get { return (bool)GetValue(IsEnabledProperty); } set { SetValue(IsEnabledProperty, value); } }
        public ControlTemplate Template { get { return (ControlTemplate)GetValue(TemplateProperty); } set { SetValue(TemplateProperty, value); } }
        protected object DefaultStyleKey { get; set; }
        // Whether Focus takes (a user control does not, as on the phone).
        internal bool IsTabStop = true;

        internal UIElement TemplateRoot;
        bool _defaultStyled;

        // Builds the template (from the default style of DefaultStyleKey when no Template is set) and calls OnApplyTemplate.
        internal void ApplyTemplate()
        {
            if (!_defaultStyled)
            {
                _defaultStyled = true;
                if (DefaultStyleKey is Type key && XamlLoader.DefaultStyle(key) is Style s)
                    foreach (Setter st in s.Setters)
                        if (!HasLocal(st.Property) && (StyleValues == null || !StyleValues.ContainsKey(st.Property))) SetStyleValue(st.Property, st.Value, true);
            }
            if (TemplateRoot != null || Template == null) return;
            TemplateRoot = Template.Build(this) as UIElement;
            Adopt(TemplateRoot);
            OnApplyTemplate();
        }

        void TemplateChanged()
        {
            if (TemplateRoot == null) return;
            Orphan(TemplateRoot);
            TemplateRoot = null;
            ApplyTemplate();
        }

        protected DependencyObject GetTemplateChild(string childName) { return TemplateRoot?.Scope?.Find(childName) as DependencyObject; }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (TemplateRoot != null) yield return TemplateRoot;
        }

        public bool Focus()
        {
            if (!IsEnabled || !IsTabStop || Visibility != Visibility.Visible) return false;
            FocusManager.Focused = this;
            return true;
        }

        internal override void OnRouted(RoutedEventArgs e)
        {
            if (e is MouseButtonEventArgs m) { if (m.Down) OnMouseLeftButtonDown(m); else OnMouseLeftButtonUp(m); }
        }

        /// <summary>
        /// Internal in this stub; on the platform these are protected virtual methods that derived
        /// controls override.
        /// </summary>
        internal virtual void OnMouseLeftButtonDown(MouseButtonEventArgs e) { }
        internal virtual void OnMouseLeftButtonUp(MouseButtonEventArgs e) { }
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
            else if (template != null && content != null)
            {
                Child = template.Build(null);
                if (Child is FrameworkElement f) f.DataContext = content;
            }
            if (Child != null) owner.Adopt(Child);
        }
    }

    // Without a template, a content that is no element (a string...) has no visual child: the device reads Content.
    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.R<object>("Content", typeof(ContentControl), null, (d, e) => ((ContentControl)d).Rebuild());
        public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.R<DataTemplate>("ContentTemplate", typeof(ContentControl), null, (d, e) => ((ContentControl)d).Rebuild());

        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
        public DataTemplate ContentTemplate { get { return (DataTemplate)GetValue(ContentTemplateProperty); } set { SetValue(ContentTemplateProperty, value); } }

        readonly ContentHost _host = new ContentHost();

        void Rebuild() { if (TemplateRoot == null && Template == null) _host.Update(this, Content, ContentTemplate); }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (TemplateRoot != null) yield return TemplateRoot;
            else if (_host.Child != null) yield return _host.Child;
        }
    }

    [ContentProperty("Content")]
    public class ContentPresenter : FrameworkElement
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.R<object>("Content", typeof(ContentPresenter), null, (d, e) => ((ContentPresenter)d).Rebuild());
        public static readonly DependencyProperty ContentTemplateProperty = DependencyProperty.R<DataTemplate>("ContentTemplate", typeof(ContentPresenter), null, (d, e) => ((ContentPresenter)d).Rebuild());

        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
        public DataTemplate ContentTemplate { get { return (DataTemplate)GetValue(ContentTemplateProperty); } set { SetValue(ContentTemplateProperty, value); } }

        readonly ContentHost _host = new ContentHost();
        /// <summary>
        /// Content that is not an element and has no template leaves the presenter with no child in
        /// this stub, whereas the platform's ContentPresenter shows its text in a TextBlock.
        /// </summary>
        void Rebuild() { _host.Update(this, Content, ContentTemplate); }

        internal override IEnumerable<DependencyObject> Nodes() { if (_host.Child != null) yield return _host.Child; }
    }

    [ContentProperty("Content")]
    public class UserControl : Control
    {
        public static readonly DependencyProperty ContentProperty = DependencyProperty.R<UIElement>("Content", typeof(UserControl), null, (d, e) =>
        {
            d.Orphan((UIElement)e.OldValue);
            d.Adopt((UIElement)e.NewValue);
        });

        public UIElement Content { get { return (UIElement)GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }

        public UserControl() { IsTabStop = false; }

        internal override IEnumerable<DependencyObject> Nodes()
        {
            if (TemplateRoot != null) yield return TemplateRoot;
            else if (Content != null) yield return Content;
        }
    }

    // A collection whose items hang under its owner.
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

    [ContentProperty("Children")]
    public abstract class Panel : FrameworkElement
    {
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.R<Brush>("Background", typeof(Panel));
        public Brush Background { get { return (Brush)GetValue(BackgroundProperty); } set { SetValue(BackgroundProperty, value); } }

        protected Panel() { Children = new UIElementCollection { Owner = this }; }
        public UIElementCollection Children { get; private set; }

        internal override IEnumerable<DependencyObject> Nodes() { return Children; }
    }
}
