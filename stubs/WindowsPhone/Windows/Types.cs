// Stand-in of the Windows Phone platform (Silverlight): value types, enums, styles, resources and templates.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Markup;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
    public enum TextWrapping { Wrap = 2, NoWrap = 1 }

    public struct Thickness
    {
        public Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength) { }
        public Thickness(double left, double top, double right, double bottom) : this() { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public struct Size
    {
        public Size(double width, double height) : this() { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public struct Point
    {
        public Point(double x, double y) : this() { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public enum GridUnitType { Auto, Pixel, Star }

    public struct GridLength
    {
        public GridLength(double value, GridUnitType type) : this() { Value = value; GridUnitType = type; }
        public double Value { get; private set; }
        public GridUnitType GridUnitType { get; private set; }
    }

    public struct Duration
    {
        public Duration(TimeSpan timeSpan) : this() { TimeSpan = timeSpan; }
        public TimeSpan TimeSpan { get; private set; }
    }

    public struct FontWeight { internal int Weight; }

    public static class FontWeights
    {
        public static FontWeight Normal { get { return new FontWeight { Weight = 400 }; } }
        public static FontWeight Bold { get { return new FontWeight { Weight = 700 }; } }
    }

    public struct FontStyle { internal bool Italic; }

    public static class FontStyles
    {
        public static FontStyle Normal { get { return new FontStyle(); } }
        public static FontStyle Italic { get { return new FontStyle { Italic = true }; } }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TemplatePartAttribute : Attribute
    {
        public string Name { get; set; }
        public Type Type { get; set; }
    }

    public sealed class Setter : DependencyObject
    {
        /// <summary>
        /// Both constructors are internal here, so code outside this assembly can't create a
        /// Setter, unlike Silverlight, where they are public.
        /// </summary>
        internal Setter() { }
        internal Setter(DependencyProperty property, object value) { Property = property; Value = value; }
        public DependencyProperty Property { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty("Setters")]
    public sealed class Style : DependencyObject
    {
        public Type TargetType { get; set; }
        /// <summary>
        /// Setters is a plain list of Setter here, unlike Silverlight's SetterBaseCollection.
        /// </summary>
        public IList<Setter> Setters { get; } = new Collection<Setter>();
    }

    public class ResourceDictionary : DependencyObject
    {
        readonly Dictionary<object, object> _items = new Dictionary<object, object>();

        public object this[object key]
        {
            get { object v; return _items.TryGetValue(key, out v) ? v : null; }
            set { Remove(key); Add(key, value); }
        }

        public void Add(object key, object value)
        {
            _items.Add(key, value);
            if (value is DependencyObject d && d.ParentNode == null) d.ParentNode = this;
        }

        public bool Contains(object key) { return _items.ContainsKey(key); }
        public bool Remove(object key) { return _items.Remove(key); }
    }

    // XAML kept as XML and built on demand.
    public abstract class FrameworkTemplate : DependencyObject
    {
        internal XamlLoader.TemplateSource Source;
        internal DependencyObject Build(DependencyObject templatedParent) { return Source == null ? null : XamlLoader.BuildTemplate(Source, templatedParent); }
    }

    public class DataTemplate : FrameworkTemplate { }

    // The names of one XAML load (a component, a template instance, XamlReader.Load).
    internal sealed class NameScope
    {
        readonly Dictionary<string, object> _names = new Dictionary<string, object>();
        internal void Register(string name, object o) { _names[name] = o; }
        internal object Find(string name) { object o; return name != null && _names.TryGetValue(name, out o) ? o : null; }
    }
}
