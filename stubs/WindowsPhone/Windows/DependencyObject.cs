// Stand-in of the Windows Phone platform (Silverlight): dependency properties and the base of every element.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;

namespace System.Windows
{
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);
    public delegate void DependencyPropertyChangedEventHandler(object sender, DependencyPropertyChangedEventArgs e);

    public class PropertyMetadata
    {
        public PropertyMetadata(object defaultValue) : this(defaultValue, null) { }
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }
        public object DefaultValue { get; private set; }
        public PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    public struct DependencyPropertyChangedEventArgs
    {
        internal DependencyPropertyChangedEventArgs(DependencyProperty property, object oldValue, object newValue) : this()
        {
            Property = property; OldValue = oldValue; NewValue = newValue;
        }
        public DependencyProperty Property { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public sealed class DependencyProperty
    {
        internal static readonly object UnsetValue = new object();
        internal readonly Type PropertyType;
        internal readonly PropertyMetadata Metadata;
        internal readonly object Default;
        internal readonly bool Inherits;

        DependencyProperty(Type type, PropertyMetadata metadata, bool inherits = false)
        {
            PropertyType = type; Metadata = metadata; Inherits = inherits;
            Default = metadata?.DefaultValue;
            if (Default == null && type.IsValueType && Nullable.GetUnderlyingType(type) == null) Default = Activator.CreateInstance(type);
        }

        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            // The name and owner type are ignored and nothing is recorded, so Find reaches the
            // property only through a static field named after it plus "Property"; the platform
            // records each property under its name and owner.
            return new DependencyProperty(propertyType, typeMetadata);
        }

        public static DependencyProperty RegisterAttached(string name, Type propertyType, Type ownerType, PropertyMetadata defaultMetadata)
        {
            return new DependencyProperty(propertyType, defaultMetadata);
        }

        // Shorthand for the stand-in's own properties.
        internal static DependencyProperty R<T>(string name, Type owner, object def = null, PropertyChangedCallback cb = null, bool inherits = false)
        {
            return new DependencyProperty(typeof(T), new PropertyMetadata(def, cb), inherits);
        }

        // The property NAME of type t or its bases, found by its static NameProperty field (this also runs the type's static init).
        internal static DependencyProperty Find(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name + "Property", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null && f.GetValue(null) is DependencyProperty dp) return dp;
            }
            return null;
        }
    }

    public abstract class DependencyObject
    {
        readonly Dictionary<DependencyProperty, object> _values = new Dictionary<DependencyProperty, object>();
        internal Dictionary<DependencyProperty, object> StyleValues;
        internal Dictionary<DependencyProperty, BindingExpression> Bindings;
        // The element (or resource owner, template owner) this object hangs under: used for DataContext and
        // inherited values, resources, name scopes and routed events.
        internal DependencyObject ParentNode;
        internal NameScope Scope;
        // Behaviors and triggers attached here: they inherit DataContext too.
        internal readonly List<DependencyObject> Attached = new List<DependencyObject>();
        // Raised after any property of this object changes (bindings listen to it).
        internal event Action<DependencyObject, DependencyProperty> Changed;

        public Dispatcher Dispatcher { get { return Deployment.Current.Dispatcher; } }

        public object GetValue(DependencyProperty dp)
        {
            object v;
            if (_values.TryGetValue(dp, out v)) return v;
            if (StyleValues != null && StyleValues.TryGetValue(dp, out v)) return v;
            if (dp.Inherits)
                for (DependencyObject p = ParentNode; p != null; p = p.ParentNode)
                {
                    if (p._values.TryGetValue(dp, out v)) return v;
                    if (p.StyleValues != null && p.StyleValues.TryGetValue(dp, out v)) return v;
                }
            return dp.Default;
        }

        internal object ReadLocalValue(DependencyProperty dp)
        {
            object v;
            return _values.TryGetValue(dp, out v) ? v : DependencyProperty.UnsetValue;
        }

        internal bool HasLocal(DependencyProperty dp) { return _values.ContainsKey(dp) || Bindings != null && Bindings.ContainsKey(dp); }

        public void SetValue(DependencyProperty dp, object value)
        {
            BindingExpression b = null;
            if (Bindings != null && Bindings.TryGetValue(dp, out b) && b.Binding.Mode != BindingMode.TwoWay)
            {
                ClearBinding(dp);
                b = null;
            }
            // A value of another type is converted by SetCore through the XAML loader, whereas the
            // platform's SetValue throws an ArgumentException for it.
            SetCore(dp, value);
            if (b != null) b.UpdateSource();
        }

        internal void ClearValue(DependencyProperty dp)
        {
            ClearBinding(dp);
            Update(dp, () => _values.Remove(dp));
        }

        internal void ClearBinding(DependencyProperty dp)
        {
            BindingExpression b;
            if (Bindings != null && Bindings.TryGetValue(dp, out b)) { Bindings.Remove(dp); b.Detach(); }
        }

        // Sets the local value without touching a binding of that property.
        internal void SetCore(DependencyProperty dp, object value)
        {
            if (value != null && !dp.PropertyType.IsInstanceOfType(value)) value = XamlLoader.ConvertValue(value, dp.PropertyType);
            Update(dp, () => _values[dp] = value);
        }

        internal void SetStyleValue(DependencyProperty dp, object value, bool set)
        {
            if (value != null && !dp.PropertyType.IsInstanceOfType(value)) value = XamlLoader.ConvertValue(value, dp.PropertyType);
            if (StyleValues == null) StyleValues = new Dictionary<DependencyProperty, object>();
            Update(dp, () => { if (set) StyleValues[dp] = value; else StyleValues.Remove(dp); });
        }

        void Update(DependencyProperty dp, Action change)
        {
            object old = GetValue(dp);
            change();
            object now = GetValue(dp);
            if (!Equals(old, now)) Notify(dp, old, now);
        }

        internal void Notify(DependencyProperty dp, object old, object now)
        {
            var e = new DependencyPropertyChangedEventArgs(dp, old, now);
            if (dp.Inherits) InheritedChanged(dp, old);
            dp.Metadata?.PropertyChangedCallback?.Invoke(this, e);
            Changed?.Invoke(this, dp);
        }

        // An inherited value (DataContext) changed here: re-read the bindings that use it, then tell the objects below
        // that have no value of their own.
        void InheritedChanged(DependencyProperty dp, object old)
        {
            if (Bindings != null)
                foreach (var b in new List<BindingExpression>(Bindings.Values))
                    if (b.UsesDataContext && b.Property != dp) b.Refresh();
            foreach (DependencyObject c in new List<DependencyObject>(Nodes().Concat(Attached)))
            {
                if (c == null || c.ParentNode != this) continue;
                BindingExpression b = null;
                if (c.Bindings != null && c.Bindings.TryGetValue(dp, out b) && b.UsesDataContext) b.Refresh();
                else if (!c._values.ContainsKey(dp) && (c.StyleValues == null || !c.StyleValues.ContainsKey(dp)))
                {
                    object now = c.GetValue(dp);
                    if (!Equals(old, now)) c.Notify(dp, old, now);
                }
            }
        }

        // The objects right below this one (children, content, template root, items, inlines, behaviors...).
        internal virtual IEnumerable<DependencyObject> Nodes() { yield break; }

        // Hangs o under this object: it inherits DataContext from here (and becomes live if this is).
        internal void Adopt(DependencyObject o)
        {
            if (o == null) return;
            Move(o, this);
        }

        internal void Orphan(DependencyObject o)
        {
            if (o != null && o.ParentNode == this) Move(o, null);
        }

        static void Move(DependencyObject o, DependencyObject parent)
        {
            object old = o.GetValue(FrameworkElement.DataContextProperty);
            o.ParentNode = parent;
            BindingExpression b = null;
            if (o.Bindings != null && o.Bindings.TryGetValue(FrameworkElement.DataContextProperty, out b) && b.UsesDataContext) b.Refresh();
            else
            {
                object now = o.GetValue(FrameworkElement.DataContextProperty);
                if (!Equals(old, now)) o.Notify(FrameworkElement.DataContextProperty, old, now);
            }
            o.Reparented();
        }

        internal virtual void Reparented() { }
    }
}
