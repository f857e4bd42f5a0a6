// Stand-in of the Windows Phone platform (Silverlight): UIElement and FrameworkElement. There is no layout or
// rendering: an element of the live tree gets the size of its parent unless it has its own Width/Height.
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows
{
    public class UIElement : DependencyObject
    {
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.R<Visibility>("Visibility", typeof(UIElement));
        public static readonly DependencyProperty OpacityProperty = DependencyProperty.R<double>("Opacity", typeof(UIElement), 1.0);
        public static readonly DependencyProperty RenderTransformProperty = DependencyProperty.R<Transform>("RenderTransform", typeof(UIElement));
        public static readonly DependencyProperty ProjectionProperty = DependencyProperty.R<Projection>("Projection", typeof(UIElement));

        public Visibility Visibility { get { return (Visibility)GetValue(VisibilityProperty); } set { SetValue(VisibilityProperty, value); } }
        public double Opacity { get { return (double)GetValue(OpacityProperty); } set { SetValue(OpacityProperty, value); } }
        public Transform RenderTransform { get { return (Transform)GetValue(RenderTransformProperty); } set { SetValue(RenderTransformProperty, value); } }
        public Projection Projection { get { return (Projection)GetValue(ProjectionProperty); } set { SetValue(ProjectionProperty, value); } }

        public event MouseButtonEventHandler MouseLeftButtonDown, MouseLeftButtonUp;
        public event KeyEventHandler KeyDown;
        public event EventHandler<ManipulationStartedEventArgs> ManipulationStarted;
        public event EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;
        public event EventHandler<ManipulationCompletedEventArgs> ManipulationCompleted;

        // The element above this one in the tree, if it is an element.
        internal UIElement VisualParent
        {
            get
            {
                for (DependencyObject p = ParentNode; p != null; p = p.ParentNode)
                    if (p is UIElement u) return u;
                return null;
            }
        }

        // This element and the elements above it: the route of a bubbling event.
        internal List<UIElement> Chain()
        {
            var l = new List<UIElement>();
            for (UIElement u = this; u != null; u = u.VisualParent) l.Add(u);
            return l;
        }

        // Raises a routed event on each element of the chain (this one and its parents) until it is handled.
        internal void Route<T>(T e, Action<UIElement, T> raise, List<UIElement> chain = null) where T : RoutedEventArgs
        {
            if (e.OriginalSource == null) e.OriginalSource = this;
            foreach (UIElement u in chain ?? Chain())
            {
                if (e.IsHandled) break;
                u.OnRouted(e);
                if (!e.IsHandled) raise(u, e);
            }
        }

        internal virtual void OnRouted(RoutedEventArgs e) { }

        internal void RaiseMouseLeftButtonDown(MouseButtonEventArgs e) { MouseLeftButtonDown?.Invoke(this, e); }
        internal void RaiseMouseLeftButtonUp(MouseButtonEventArgs e) { MouseLeftButtonUp?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseManipulationStarted(ManipulationStartedEventArgs e) { ManipulationStarted?.Invoke(this, e); }
        internal void RaiseManipulationDelta(ManipulationDeltaEventArgs e) { ManipulationDelta?.Invoke(this, e); }
        internal void RaiseManipulationCompleted(ManipulationCompletedEventArgs e) { ManipulationCompleted?.Invoke(this, e); }
    }

    public class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.R<object>("DataContext", typeof(FrameworkElement), null, null, true);
        public static readonly DependencyProperty NameProperty = DependencyProperty.R<string>("Name", typeof(FrameworkElement), "");
        public static readonly DependencyProperty TagProperty = DependencyProperty.R<object>("Tag", typeof(FrameworkElement));
        public static readonly DependencyProperty StyleProperty = DependencyProperty.R<Style>("Style", typeof(FrameworkElement), null, (d, e) => ((FrameworkElement)d).ApplyStyle((Style)e.NewValue));
        public static readonly DependencyProperty WidthProperty = DependencyProperty.R<double>("Width", typeof(FrameworkElement), double.NaN, SizeCb);
        public static readonly DependencyProperty HeightProperty = DependencyProperty.R<double>("Height", typeof(FrameworkElement), double.NaN, SizeCb);
        public static readonly DependencyProperty MaxHeightProperty = DependencyProperty.R<double>("MaxHeight", typeof(FrameworkElement), double.PositiveInfinity);
        public static readonly DependencyProperty ActualWidthProperty = DependencyProperty.R<double>("ActualWidth", typeof(FrameworkElement));
        public static readonly DependencyProperty ActualHeightProperty = DependencyProperty.R<double>("ActualHeight", typeof(FrameworkElement));
        public static readonly DependencyProperty MarginProperty = DependencyProperty.R<Thickness>("Margin", typeof(FrameworkElement));
        public static readonly DependencyProperty HorizontalAlignmentProperty = DependencyProperty.R<HorizontalAlignment>("HorizontalAlignment", typeof(FrameworkElement), HorizontalAlignment.Stretch);
        public static readonly DependencyProperty VerticalAlignmentProperty = DependencyProperty.R<VerticalAlignment>("VerticalAlignment", typeof(FrameworkElement), VerticalAlignment.Stretch);

        static void SizeCb(DependencyObject d, DependencyPropertyChangedEventArgs e) { ((FrameworkElement)d).UpdateSize(); }

        public object DataContext { get { return GetValue(DataContextProperty); } set { SetValue(DataContextProperty, value); } }
        public string Name { get { return (string)GetValue(NameProperty); } set { SetValue(NameProperty, value); } }
        public object Tag { get { return GetValue(TagProperty); } set { SetValue(TagProperty, value); } }
        public Style Style { get { return (Style)GetValue(StyleProperty); } set { SetValue(StyleProperty, value); } }
        public double Width { get { return (double)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }
        public double Height { get { return (double)GetValue(HeightProperty); } set { SetValue(HeightProperty, value); } }
        public double MaxHeight { get { return (double)GetValue(MaxHeightProperty); } set { SetValue(MaxHeightProperty, value); } }
        public double ActualWidth { get { return (double)GetValue(ActualWidthProperty); } }
        public double ActualHeight { get { return (double)GetValue(ActualHeightProperty); } }
        public Thickness Margin { get { return (Thickness)GetValue(MarginProperty); } set { SetValue(MarginProperty, value); } }
        public HorizontalAlignment HorizontalAlignment { get { return (HorizontalAlignment)GetValue(HorizontalAlignmentProperty); } set { SetValue(HorizontalAlignmentProperty, value); } }
        public VerticalAlignment VerticalAlignment { get { return (VerticalAlignment)GetValue(VerticalAlignmentProperty); } set { SetValue(VerticalAlignmentProperty, value); } }

        ResourceDictionary _resources;
        public ResourceDictionary Resources
        {
            get { if (_resources == null) Resources = new ResourceDictionary(); return _resources; }
            set { _resources = value; if (value != null) value.ParentNode = this; }
        }
        internal bool HasResources { get { return _resources != null; } }

        public event RoutedEventHandler Loaded;
        public event SizeChangedEventHandler SizeChanged;

        // Looks in the name scope this element belongs to (the XAML it came from, or the nearest one above).
        public object FindName(string name)
        {
            for (DependencyObject d = this; d != null; d = d.ParentNode)
                if (d.Scope != null) return d.Scope.Find(name);
            return null;
        }

        public BindingExpressionBase SetBinding(DependencyProperty dp, Binding binding) { return BindingExpression.Attach(this, dp, binding); }

        public BindingExpression GetBindingExpression(DependencyProperty dp)
        {
            BindingExpression b = null;
            if (Bindings != null) Bindings.TryGetValue(dp, out b);
            return b;
        }

        public virtual void OnApplyTemplate() { }

        // Style values sit below local values (a local FontSize beats the style's).
        internal void ApplyStyle(Style style)
        {
            if (StyleValues != null)
                foreach (var dp in new List<DependencyProperty>(StyleValues.Keys)) SetStyleValue(dp, null, false);
            if (style != null)
                foreach (Setter s in style.Setters) SetStyleValue(s.Property, s.Value, true);
        }

        // ---- the live tree: Loaded and sizes ----
        internal bool IsLive;
        Size? _rootSize;

        internal override void Reparented()
        {
            bool live = ParentNode is FrameworkElement p && p.IsLive;
            if (live && !IsLive) GoLive();
            else if (!live && IsLive) GoDead();
        }

        // Entering the live tree: the template is applied, the size given, and Loaded raised (through the dispatcher).
        internal void GoLive()
        {
            IsLive = true;
            if (this is Control c) c.ApplyTemplate();
            UpdateSize();
            Dispatcher.BeginInvoke(new Action(() => { if (IsLive) Loaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this }); }));
            foreach (DependencyObject n in new List<DependencyObject>(Nodes()))
                if (n is FrameworkElement f && f.ParentNode == this && !f.IsLive) f.GoLive();
            OnLive();
        }

        internal void GoDead()
        {
            // Leaving the live tree raises no Unloaded event here, unlike Silverlight.
            IsLive = false;
            foreach (DependencyObject n in Nodes())
                if (n is FrameworkElement f && f.ParentNode == this && f.IsLive) f.GoDead();
            if (FocusManager.Focused == this) FocusManager.Focused = null;
        }

        internal virtual void OnLive() { }

        internal void SetRootSize(double w, double h)
        {
            _rootSize = new Size(w, h);
            UpdateSize();
        }

        internal void UpdateSize()
        {
            if (!IsLive) return;
            Size s;
            if (_rootSize != null) s = _rootSize.Value;
            else
            {
                // The size comes straight from the nearest FrameworkElement above, with Margin,
                // alignment and MaxHeight ignored. A child with Margin 10 inside a 480×800 parent
                // gets 480×800 here, where Silverlight's stretch layout would give it 460×780.
                s = new Size();
                for (UIElement u = VisualParent; u != null; u = u.VisualParent)
                    if (u is FrameworkElement f) { s = new Size(f.ActualWidth, f.ActualHeight); break; }
                if (!double.IsNaN(Width)) s.Width = Width;
                if (!double.IsNaN(Height)) s.Height = Height;
            }
            var old = new Size(ActualWidth, ActualHeight);
            if (old.Width == s.Width && old.Height == s.Height) return;
            SetCore(ActualWidthProperty, s.Width);
            SetCore(ActualHeightProperty, s.Height);
            // SizeChanged fires at once, inside this call, unlike Silverlight, which raises it
            // after a layout pass.
            SizeChanged?.Invoke(this, new SizeChangedEventArgs { NewSize = s, OriginalSource = this });
            foreach (DependencyObject n in new List<DependencyObject>(Nodes()))
                if (n is FrameworkElement f && f.ParentNode == this) f.UpdateSize();
        }
    }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; internal set; }
        internal bool IsHandled;
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public sealed class ExceptionRoutedEventArgs : RoutedEventArgs { }

    public sealed class SizeChangedEventArgs : RoutedEventArgs
    {
        public Size NewSize { get; internal set; }
    }

    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);
}
