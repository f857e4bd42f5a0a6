// Stand-in of the Windows Phone platform (Silverlight): data binding (Path with dots, Source or the inherited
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
        public PropertyPath(string path) { Path = path ?? ""; }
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

    public enum BindingMode { OneWay, TwoWay }

    public class Binding
    {
        public Binding() { Path = new PropertyPath(""); }
        public Binding(string path) { Path = new PropertyPath(path); }
        public PropertyPath Path { get; set; }
        public object Source { get; set; }
        public BindingMode Mode { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
    }

    public class BindingExpressionBase { }

    // A binding at work: a local value set on the target replaces a OneWay binding and goes back to the source
    // through a TwoWay one.
    public sealed class BindingExpression : BindingExpressionBase
    {
        internal DependencyObject Target;
        internal DependencyProperty Property;
        internal Binding Binding;
        readonly List<Action> _unhook = new List<Action>();
        bool _busy;

        internal bool UsesDataContext { get { return Binding.Source == null; } }

        internal static BindingExpression Attach(DependencyObject target, DependencyProperty dp, Binding binding)
        {
            target.ClearBinding(dp);
            var b = new BindingExpression { Target = target, Property = dp, Binding = binding };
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

        // The source: Source, else the DataContext (the parent's, for a binding of DataContext itself).
        object Root()
        {
            if (Binding.Source != null) return Binding.Source;
            DependencyObject d = Property == FrameworkElement.DataContextProperty ? Target.ParentNode : Target;
            return d?.GetValue(FrameworkElement.DataContextProperty);
        }

        string[] Steps { get { return Binding.Path.Path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries); } }

        // Reads the source value again (a step of the path or the DataContext changed) and sets it on the target.
        // When the path cannot be followed (no source yet, e.g. in a template not yet given its item), the target gets
        // its default value and the converter is not asked.
        internal void Refresh()
        {
            Detach();
            object o = Root();
            string[] steps = Steps;
            bool ok = o != null;
            for (int i = 0; i < steps.Length && ok; i++)
            {
                Listen(o, steps[i]);
                try { o = Get(o, steps[i]); }
                catch (Exception) { ok = false; }
                if (o == null && i < steps.Length - 1) ok = false;
            }
            object v = ok && Binding.Converter != null ? Binding.Converter.Convert(o, Property.PropertyType, Binding.ConverterParameter, CultureInfo.CurrentCulture) : ok ? o : null;
            try { v = v == null ? Property.Default : XamlLoader.ConvertValue(v, Property.PropertyType); }
            catch (Exception) { v = Property.Default; }
            _busy = true;
            try { Target.SetCore(Property, v); }
            finally { _busy = false; }
        }

        void Listen(object o, string step)
        {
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

        // The public property (instance or static) of that name, the most derived one.
        static PropertyInfo Prop(object o, string name)
        {
            return o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(p => p.Name == name && p.GetIndexParameters().Length == 0).OrderByDescending(p => Depth(p.DeclaringType)).FirstOrDefault();
        }

        static int Depth(Type t) { int n = 0; for (; t != null; t = t.BaseType) n++; return n; }

        static object Get(object o, string step)
        {
            PropertyInfo p = Prop(o, step);
            if (p != null && p.CanRead) return p.GetValue(o, null);
            if (o is DependencyObject d && DependencyProperty.Find(d.GetType(), step) is DependencyProperty dp) return d.GetValue(dp);
            throw new MissingMemberException(o.GetType().Name, step);
        }

        // Pushes the target's value to the source (TwoWay); a failing conversion or setter leaves the source as it was.
        public void UpdateSource()
        {
            if (_busy || Binding.Mode != BindingMode.TwoWay) return;
            string[] steps = Steps;
            object o = Root();
            try
            {
                for (int i = 0; i < steps.Length - 1 && o != null; i++) o = Get(o, steps[i]);
                if (o == null || steps.Length == 0) return;
                PropertyInfo p = Prop(o, steps.Last());
                if (p == null || !p.CanWrite) return;
                object v = Target.GetValue(Property);
                if (Binding.Converter != null) v = Binding.Converter.ConvertBack(v, p.PropertyType, Binding.ConverterParameter, CultureInfo.CurrentCulture);
                if (v == null && p.PropertyType.IsValueType && Nullable.GetUnderlyingType(p.PropertyType) == null) return;
                v = XamlLoader.ConvertValue(v, p.PropertyType);
                _busy = true;
                p.SetValue(o, v, null);
            }
            catch (Exception) { }
            finally { _busy = false; }
        }
    }
}
