// Stand-in of the Windows Phone platform (Silverlight): data binding (Path with dots, Source, ElementName,
// DataContext, converters, OneWay/TwoWay), listening to INotifyPropertyChanged on every step of the path.
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;

namespace System.Windows
{
    public sealed class PropertyPath
    {
        public PropertyPath(string path, params object[] pathParameters) { Path = path ?? ""; }
        public string Path { get; private set; }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public enum BindingMode { OneWay = 1, OneTime = 2, TwoWay = 3 }

    public enum UpdateSourceTrigger { Default, Explicit }

    public enum RelativeSourceMode { TemplatedParent = 1, Self = 2 }

    public sealed class RelativeSource
    {
        public RelativeSource() { }
        public RelativeSource(RelativeSourceMode mode) { Mode = mode; }
        public RelativeSourceMode Mode { get; set; }
    }

    public class Binding
    {
        public Binding() { Path = new PropertyPath(""); Mode = BindingMode.OneWay; }
        public Binding(string path) : this() { Path = new PropertyPath(path); }
        public PropertyPath Path { get; set; }
        public object Source { get; set; }
        public string ElementName { get; set; }
        public RelativeSource RelativeSource { get; set; }
        public BindingMode Mode { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public CultureInfo ConverterCulture { get; set; }
        public string StringFormat { get; set; }
        public object FallbackValue { get; set; }
        public object TargetNullValue { get; set; }
        public UpdateSourceTrigger UpdateSourceTrigger { get; set; }
        public bool ValidatesOnExceptions { get; set; }
        public bool NotifyOnValidationError { get; set; }
    }

    public class BindingExpressionBase { }

    public sealed class BindingExpression : BindingExpressionBase
    {
        internal DependencyObject Target;
        internal DependencyProperty Property;
        public Binding ParentBinding { get; private set; }
        public object DataItem { get; private set; }

        readonly List<Action> _unhook = new List<Action>();
        bool _busy;

        internal bool UsesDataContext { get { var b = ParentBinding; return b.Source == null && b.ElementName == null && b.RelativeSource == null; } }

        internal static BindingExpression Attach(DependencyObject target, DependencyProperty dp, Binding binding)
        {
            target.ClearBinding(dp);
            var b = new BindingExpression { Target = target, Property = dp, ParentBinding = binding };
            if (target.Bindings == null) target.Bindings = new Dictionary<DependencyProperty, BindingExpression>();
            target.Bindings[dp] = b;
            b.Refresh();
            return b;
        }

        internal void Detach()
        {
            foreach (var u in _unhook) u();
            _unhook.Clear();
        }

        object Root()
        {
            Binding b = ParentBinding;
            if (b.Source != null) return b.Source;
            if (b.ElementName != null)
            {
                for (DependencyObject d = Target; d != null; d = d.ParentNode)
                    if (d.Scope != null && d.Scope.Find(b.ElementName) is object o) return o;
                return null;
            }
            if (b.RelativeSource != null)
            {
                if (b.RelativeSource.Mode == RelativeSourceMode.Self) return Target;
                for (DependencyObject d = Target; d != null; d = d.ParentNode)
                    if (d is Controls.Control c && c.TemplateRoot != null && IsUnder(Target, c.TemplateRoot)) return c;
                return null;
            }
            if (Property == FrameworkElement.DataContextProperty) return Target.ParentNode?.GetValue(FrameworkElement.DataContextProperty);
            return Target.GetValue(FrameworkElement.DataContextProperty);
        }

        static bool IsUnder(DependencyObject d, DependencyObject top)
        {
            for (; d != null; d = d.ParentNode) if (d == top) return true;
            return false;
        }

        string[] Steps { get { return ParentBinding.Path.Path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries); } }

        // Reads the source value again (a step of the path or the DataContext changed) and sets it on the target.
        internal void Refresh()
        {
            Detach();
            object o = DataItem = Root();
            string[] steps = Steps;
            bool ok = o != null || steps.Length == 0;
            for (int i = 0; i < steps.Length && o != null; i++)
            {
                Listen(o, steps[i]);
                try { o = Get(o, steps[i]); }
                catch (Exception) { o = null; ok = false; break; }
                if (o == null && i < steps.Length - 1) ok = false;
            }
            Binding b = ParentBinding;
            object v;
            if (!ok) v = b.FallbackValue;
            else
            {
                v = o;
                if (b.Converter != null) v = b.Converter.Convert(v, Property.PropertyType, b.ConverterParameter, b.ConverterCulture ?? CultureInfo.CurrentCulture);
                if (v == null && b.TargetNullValue != null) v = b.TargetNullValue;
                if (v != null && b.StringFormat != null) v = string.Format(CultureInfo.CurrentCulture, b.StringFormat.Contains("{0") ? b.StringFormat : "{0:" + b.StringFormat + "}", v);
            }
            try { v = v == null ? Property.Default : XamlLoader.ConvertValue(v, Property.PropertyType); }
            catch (Exception) { v = Property.Default; }
            _busy = true;
            try { Target.SetCore(Property, v); }
            finally { _busy = false; }
        }

        void Listen(object o, string step)
        {
            if (ParentBinding.Mode == BindingMode.OneTime) return;
            if (o is INotifyPropertyChanged npc)
            {
                PropertyChangedEventHandler h = (s, e) => { if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == step) Refresh(); };
                npc.PropertyChanged += h;
                _unhook.Add(() => npc.PropertyChanged -= h);
            }
            if (o is DependencyObject d && DependencyProperty.Find(d.GetType(), step) is DependencyProperty dp)
            {
                Action<DependencyObject, DependencyProperty> h = (s, p) => { if (p == dp) Refresh(); };
                d.Changed += h;
                _unhook.Add(() => d.Changed -= h);
            }
        }

        static PropertyInfo Prop(object o, string name)
        {
            return o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Where(p => p.Name == name && p.GetIndexParameters().Length == 0)
                .OrderByDescending(p => Depth(p.DeclaringType)).FirstOrDefault();
        }

        static int Depth(Type t) { int n = 0; for (; t != null; t = t.BaseType) n++; return n; }

        static object Get(object o, string step)
        {
            PropertyInfo p = Prop(o, step);
            if (p != null && p.CanRead)
                try { return p.GetValue(o, null); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            if (o is DependencyObject d && DependencyProperty.Find(d.GetType(), step) is DependencyProperty dp) return d.GetValue(dp);
            throw new MissingMemberException(o.GetType().Name, step);
        }

        // Pushes the target's value back to the source (TwoWay); a failing conversion or setter leaves the source as it was.
        public void UpdateSource()
        {
            if (_busy || ParentBinding.Mode != BindingMode.TwoWay) return;
            string[] steps = Steps;
            if (steps.Length == 0) return;
            object o = Root();
            try
            {
                for (int i = 0; i < steps.Length - 1 && o != null; i++) o = Get(o, steps[i]);
                if (o == null) return;
                string last = steps[steps.Length - 1];
                PropertyInfo p = Prop(o, last);
                DependencyProperty dp = p == null && o is DependencyObject d0 ? DependencyProperty.Find(o.GetType(), last) : null;
                Type type = p != null ? p.PropertyType : dp?.PropertyType ?? typeof(object);
                object v = Target.GetValue(Property);
                Binding b = ParentBinding;
                if (b.Converter != null) v = b.Converter.ConvertBack(v, type, b.ConverterParameter, b.ConverterCulture ?? CultureInfo.CurrentCulture);
                if (v == null && type.IsValueType && Nullable.GetUnderlyingType(type) == null) return;
                v = XamlLoader.ConvertValue(v, type);
                _busy = true;
                if (p != null && p.CanWrite) p.SetValue(o, v, null);
                else if (dp != null) ((DependencyObject)o).SetValue(dp, v);
            }
            catch (Exception) { }
            finally { _busy = false; }
        }
    }
}
