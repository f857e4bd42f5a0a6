// Stand-in of the Windows Phone platform (Silverlight): UIElement and FrameworkElement (no layout or rendering:
// an element of the live tree gets the size of its parent unless it has its own Width/Height).
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace System.Windows
{
    public class UIElement : DependencyObject
    {
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.R<Visibility>("Visibility", typeof(UIElement));
        public static readonly DependencyProperty OpacityProperty = DependencyProperty.R<double>("Opacity", typeof(UIElement), 1.0);
        public static readonly DependencyProperty IsHitTestVisibleProperty = DependencyProperty.R<bool>("IsHitTestVisible", typeof(UIElement), true);
        public static readonly DependencyProperty RenderTransformProperty = DependencyProperty.R<Transform>("RenderTransform", typeof(UIElement));
        public static readonly DependencyProperty RenderTransformOriginProperty = DependencyProperty.R<Point>("RenderTransformOrigin", typeof(UIElement));
        public static readonly DependencyProperty ProjectionProperty = DependencyProperty.R<Projection>("Projection", typeof(UIElement));
        public static readonly DependencyProperty ClipProperty = DependencyProperty.R<Geometry>("Clip", typeof(UIElement));
        public static readonly DependencyProperty EffectProperty = DependencyProperty.R<Effect>("Effect", typeof(UIElement));
        public static readonly DependencyProperty CacheModeProperty = DependencyProperty.R<CacheMode>("CacheMode", typeof(UIElement));

        public Visibility Visibility { get { return (Visibility)GetValue(VisibilityProperty); } set { SetValue(VisibilityProperty, value); } }
        public double Opacity { get { return (double)GetValue(OpacityProperty); } set { SetValue(OpacityProperty, value); } }
        public bool IsHitTestVisible { get { return (bool)GetValue(IsHitTestVisibleProperty); } set { SetValue(IsHitTestVisibleProperty, value); } }
        public Transform RenderTransform { get { return (Transform)GetValue(RenderTransformProperty); } set { SetValue(RenderTransformProperty, value); } }
        public Point RenderTransformOrigin { get { return (Point)GetValue(RenderTransformOriginProperty); } set { SetValue(RenderTransformOriginProperty, value); } }
        public Projection Projection { get { return (Projection)GetValue(ProjectionProperty); } set { SetValue(ProjectionProperty, value); } }
        public Geometry Clip { get { return (Geometry)GetValue(ClipProperty); } set { SetValue(ClipProperty, value); } }
        public Effect Effect { get { return (Effect)GetValue(EffectProperty); } set { SetValue(EffectProperty, value); } }
        public CacheMode CacheMode { get { return (CacheMode)GetValue(CacheModeProperty); } set { SetValue(CacheModeProperty, value); } }

        public Size DesiredSize { get { return RenderSize; } }
        public Size RenderSize { get { var f = this as FrameworkElement; return f == null ? new Size() : new Size(f.ActualWidth, f.ActualHeight); } }

        public event MouseButtonEventHandler MouseLeftButtonDown, MouseLeftButtonUp;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown, KeyUp;
        public event RoutedEventHandler GotFocus, LostFocus;
        public event EventHandler<ManipulationStartedEventArgs> ManipulationStarted;
        public event EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;
        public event EventHandler<ManipulationCompletedEventArgs> ManipulationCompleted;
        public event EventHandler<GestureEventArgs> Tap;

        public bool CaptureMouse() { return true; }
        public void ReleaseMouseCapture() { }
        public void UpdateLayout() { }
        public void InvalidateMeasure() { }
        public void InvalidateArrange() { }
        public void Measure(Size availableSize) { }
        public void Arrange(Rect finalRect) { }
        public GeneralTransform TransformToVisual(UIElement visual) { return new TranslateTransform(); }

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

        // Raises a routed event here and on each parent until handled; on Loaded trees events also reach
        // the template owners because templates hang under their control.
        internal void Route<T>(T e, Action<UIElement, T> raise) where T : RoutedEventArgs
        {
            if (e.OriginalSource == null) e.OriginalSource = this;
            for (UIElement u = this; u != null && !e.IsHandled; u = u.VisualParent)
            {
                u.OnRouted(e);
                if (!e.IsHandled) raise(u, e);
            }
        }

        internal virtual void OnRouted(RoutedEventArgs e) { }

        internal void RaiseMouseDown(MouseButtonEventArgs e) { Route(e, (u, a) => u.MouseLeftButtonDown?.Invoke(u, a)); }
        internal void RaiseMouseUp(MouseButtonEventArgs e) { Route(e, (u, a) => u.MouseLeftButtonUp?.Invoke(u, a)); }
        internal void RaiseMouseMove(MouseEventArgs e) { Route(e, (u, a) => u.MouseMove?.Invoke(u, a)); }
        internal void RaiseKeyDown(KeyEventArgs e) { Route(e, (u, a) => u.KeyDown?.Invoke(u, a)); }
        internal void RaiseKeyUp(KeyEventArgs e) { Route(e, (u, a) => u.KeyUp?.Invoke(u, a)); }
        internal void RaiseTap(GestureEventArgs e) { Route(e, (u, a) => u.Tap?.Invoke(u, a)); }
        internal void RaiseManipulationStarted(ManipulationStartedEventArgs e) { Route(e, (u, a) => u.ManipulationStarted?.Invoke(u, a)); }
        internal void RaiseManipulationDelta(ManipulationDeltaEventArgs e) { Route(e, (u, a) => u.ManipulationDelta?.Invoke(u, a)); }
        internal void RaiseManipulationCompleted(ManipulationCompletedEventArgs e) { Route(e, (u, a) => u.ManipulationCompleted?.Invoke(u, a)); }
        internal void RaiseGotFocus() { Route(new RoutedEventArgs(), (u, a) => u.GotFocus?.Invoke(u, a)); }
        internal void RaiseLostFocus() { Route(new RoutedEventArgs(), (u, a) => u.LostFocus?.Invoke(u, a)); }
    }

    public class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.R<object>("DataContext", typeof(FrameworkElement), null, null, true);
        public static readonly DependencyProperty NameProperty = DependencyProperty.R<string>("Name", typeof(FrameworkElement), "");
        public static readonly DependencyProperty TagProperty = DependencyProperty.R<object>("Tag", typeof(FrameworkElement));
        public static readonly DependencyProperty StyleProperty = DependencyProperty.R<Style>("Style", typeof(FrameworkElement), null, (d, e) => ((FrameworkElement)d).ApplyStyle((Style)e.OldValue, (Style)e.NewValue));
        public static readonly DependencyProperty WidthProperty = DependencyProperty.R<double>("Width", typeof(FrameworkElement), double.NaN, SizeCb);
        public static readonly DependencyProperty HeightProperty = DependencyProperty.R<double>("Height", typeof(FrameworkElement), double.NaN, SizeCb);
        public static readonly DependencyProperty MinWidthProperty = DependencyProperty.R<double>("MinWidth", typeof(FrameworkElement), 0.0);
        public static readonly DependencyProperty MinHeightProperty = DependencyProperty.R<double>("MinHeight", typeof(FrameworkElement), 0.0);
        public static readonly DependencyProperty MaxWidthProperty = DependencyProperty.R<double>("MaxWidth", typeof(FrameworkElement), double.PositiveInfinity);
        public static readonly DependencyProperty MaxHeightProperty = DependencyProperty.R<double>("MaxHeight", typeof(FrameworkElement), double.PositiveInfinity);
        public static readonly DependencyProperty ActualWidthProperty = DependencyProperty.R<double>("ActualWidth", typeof(FrameworkElement));
        public static readonly DependencyProperty ActualHeightProperty = DependencyProperty.R<double>("ActualHeight", typeof(FrameworkElement));
        public static readonly DependencyProperty MarginProperty = DependencyProperty.R<Thickness>("Margin", typeof(FrameworkElement));
        public static readonly DependencyProperty HorizontalAlignmentProperty = DependencyProperty.R<HorizontalAlignment>("HorizontalAlignment", typeof(FrameworkElement), HorizontalAlignment.Stretch);
        public static readonly DependencyProperty VerticalAlignmentProperty = DependencyProperty.R<VerticalAlignment>("VerticalAlignment", typeof(FrameworkElement), VerticalAlignment.Stretch);
        public static readonly DependencyProperty FlowDirectionProperty = DependencyProperty.R<FlowDirection>("FlowDirection", typeof(FrameworkElement));

        static void SizeCb(DependencyObject d, DependencyPropertyChangedEventArgs e) { ((FrameworkElement)d).UpdateSize(); }

        public object DataContext { get { return GetValue(DataContextProperty); } set { SetValue(DataContextProperty, value); } }
        public string Name { get { return (string)GetValue(NameProperty); } set { SetValue(NameProperty, value); } }
        public object Tag { get { return GetValue(TagProperty); } set { SetValue(TagProperty, value); } }
        public Style Style { get { return (Style)GetValue(StyleProperty); } set { SetValue(StyleProperty, value); } }
        public double Width { get { return (double)GetValue(WidthProperty); } set { SetValue(WidthProperty, value); } }
        public double Height { get { return (double)GetValue(HeightProperty); } set { SetValue(HeightProperty, value); } }
        public double MinWidth { get { return (double)GetValue(MinWidthProperty); } set { SetValue(MinWidthProperty, value); } }
        public double MinHeight { get { return (double)GetValue(MinHeightProperty); } set { SetValue(MinHeightProperty, value); } }
        public double MaxWidth { get { return (double)GetValue(MaxWidthProperty); } set { SetValue(MaxWidthProperty, value); } }
        public double MaxHeight { get { return (double)GetValue(MaxHeightProperty); } set { SetValue(MaxHeightProperty, value); } }
        public double ActualWidth { get { return (double)GetValue(ActualWidthProperty); } }
        public double ActualHeight { get { return (double)GetValue(ActualHeightProperty); } }
        public Thickness Margin { get { return (Thickness)GetValue(MarginProperty); } set { SetValue(MarginProperty, value); } }
        public HorizontalAlignment HorizontalAlignment { get { return (HorizontalAlignment)GetValue(HorizontalAlignmentProperty); } set { SetValue(HorizontalAlignmentProperty, value); } }
        public VerticalAlignment VerticalAlignment { get { return (VerticalAlignment)GetValue(VerticalAlignmentProperty); } set { SetValue(VerticalAlignmentProperty, value); } }
        public FlowDirection FlowDirection { get { return (FlowDirection)GetValue(FlowDirectionProperty); } set { SetValue(FlowDirectionProperty, value); } }
        public DependencyObject Parent { get { return ParentNode is ResourceDictionary ? null : ParentNode; } }

        ResourceDictionary _resources;
        public ResourceDictionary Resources
        {
            get { if (_resources == null) Resources = new ResourceDictionary(); return _resources; }
            set { _resources = value; if (value != null) value.ParentNode = this; }
        }
        internal bool HasResources { get { return _resources != null; } }

        public event RoutedEventHandler Loaded, Unloaded;
        public event SizeChangedEventHandler SizeChanged;
        public event EventHandler LayoutUpdated;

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

        void ApplyStyle(Style old, Style style)
        {
            var setters = new Dictionary<DependencyProperty, object>();
            for (Style s = style; s != null; s = s.BasedOn)
                foreach (SetterBase sb in s.Setters)
                    if (sb is Setter st && st.Property != null && !setters.ContainsKey(st.Property)) setters[st.Property] = st.Value;
            if (StyleValues != null)
                foreach (var dp in new List<DependencyProperty>(StyleValues.Keys))
                    if (!setters.ContainsKey(dp)) SetStyleValue(dp, null, false);
            foreach (var kv in setters) SetStyleValue(kv.Key, kv.Value, true);
        }

        // ---- the live tree: Loaded, Unloaded, sizes ----
        internal bool IsLive;
        Size? _rootSize;

        internal override void Reparented()
        {
            bool live = ParentNode is FrameworkElement p && p.IsLive;
            if (live && !IsLive) GoLive();
            else if (!live && IsLive) GoDead();
        }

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
            IsLive = false;
            foreach (DependencyObject n in Nodes())
                if (n is FrameworkElement f && f.ParentNode == this && f.IsLive) f.GoDead();
            if (FocusManager.Focused == this) FocusManager.Focused = null;
            Unloaded?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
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
                s = new Size();
                for (UIElement u = VisualParent; u != null; u = u.VisualParent)
                    if (u is FrameworkElement f) { s = new Size(f.ActualWidth, f.ActualHeight); break; }
                if (!double.IsNaN(Width)) s.Width = Width;
                if (!double.IsNaN(Height)) s.Height = Height;
            }
            var old = new Size(ActualWidth, ActualHeight);
            if (old == s) return;
            SetCore(ActualWidthProperty, s.Width);
            SetCore(ActualHeightProperty, s.Height);
            SizeChanged?.Invoke(this, new SizeChangedEventArgs(old, s) { OriginalSource = this });
            foreach (DependencyObject n in new List<DependencyObject>(Nodes()))
                if (n is FrameworkElement f && f.ParentNode == this) f.UpdateSize();
            LayoutUpdated?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RoutedEventArgs : EventArgs
    {
        public object OriginalSource { get; internal set; }
        internal virtual bool IsHandled { get { return false; } }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ExceptionRoutedEventArgs : RoutedEventArgs
    {
        public ExceptionRoutedEventArgs(Exception error) { ErrorException = error; }
        public Exception ErrorException { get; private set; }
    }

    public class SizeChangedEventArgs : RoutedEventArgs
    {
        internal SizeChangedEventArgs(Size previous, Size now) { PreviousSize = previous; NewSize = now; }
        public Size PreviousSize { get; private set; }
        public Size NewSize { get; private set; }
    }

    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);
}
