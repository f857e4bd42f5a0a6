// Stand-in of the Windows Phone platform (Silverlight): value types, enums, styles, resources and templates.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Markup;

namespace System.Windows
{
    public enum Visibility { Visible, Collapsed }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
    public enum FlowDirection { LeftToRight, RightToLeft }
    public enum TextWrapping { Wrap = 2, NoWrap = 1 }
    public enum TextAlignment { Center, Left, Right, Justify }
    public enum TextTrimming { None, WordEllipsis }

    public struct Thickness
    {
        public Thickness(double uniformLength) : this(uniformLength, uniformLength, uniformLength, uniformLength) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public static bool operator ==(Thickness a, Thickness b) { return a.Equals(b); }
        public static bool operator !=(Thickness a, Thickness b) { return !a.Equals(b); }
        public override bool Equals(object o) { return o is Thickness t && t.Left == Left && t.Top == Top && t.Right == Right && t.Bottom == Bottom; }
        public override int GetHashCode() { return Left.GetHashCode() ^ Top.GetHashCode() ^ Right.GetHashCode() ^ Bottom.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", Left, Top, Right, Bottom); }
    }

    public struct CornerRadius
    {
        public CornerRadius(double uniformRadius) : this(uniformRadius, uniformRadius, uniformRadius, uniformRadius) { }
        public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft) { TopLeft = topLeft; TopRight = topRight; BottomRight = bottomRight; BottomLeft = bottomLeft; }
        public double TopLeft { get; set; }
        public double TopRight { get; set; }
        public double BottomRight { get; set; }
        public double BottomLeft { get; set; }
    }

    public struct Size
    {
        public Size(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
        public static Size Empty { get { return new Size(double.NegativeInfinity, double.NegativeInfinity); } }
        public bool IsEmpty { get { return Width < 0; } }
        public static bool operator ==(Size a, Size b) { return a.Width == b.Width && a.Height == b.Height; }
        public static bool operator !=(Size a, Size b) { return !(a == b); }
        public override bool Equals(object o) { return o is Size s && s == this; }
        public override int GetHashCode() { return Width.GetHashCode() ^ Height.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1}", Width, Height); }
    }

    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
        public static bool operator ==(Point a, Point b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Point a, Point b) { return !(a == b); }
        public override bool Equals(object o) { return o is Point p && p == this; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "{0},{1}", X, Y); }
    }

    public struct Rect
    {
        public Rect(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
        public Rect(Point location, Size size) : this(location.X, location.Y, size.Width, size.Height) { }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get { return X; } }
        public double Top { get { return Y; } }
        public double Right { get { return X + Width; } }
        public double Bottom { get { return Y + Height; } }
        public static Rect Empty { get { return new Rect(double.PositiveInfinity, double.PositiveInfinity, double.NegativeInfinity, double.NegativeInfinity); } }
        public bool IsEmpty { get { return Width < 0; } }
        public bool Contains(Point p) { return p.X >= X && p.X <= Right && p.Y >= Y && p.Y <= Bottom; }
    }

    public enum GridUnitType { Auto, Pixel, Star }

    public struct GridLength
    {
        public GridLength(double pixels) : this(pixels, GridUnitType.Pixel) { }
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }
        public double Value { get; private set; }
        public GridUnitType GridUnitType { get; private set; }
        public bool IsAuto { get { return GridUnitType == GridUnitType.Auto; } }
        public bool IsStar { get { return GridUnitType == GridUnitType.Star; } }
        public bool IsAbsolute { get { return GridUnitType == GridUnitType.Pixel; } }
        public static GridLength Auto { get { return new GridLength(1, GridUnitType.Auto); } }
    }

    public struct Duration
    {
        readonly TimeSpan? _time;
        readonly bool _forever;
        public Duration(TimeSpan timeSpan) { _time = timeSpan; _forever = false; }
        Duration(bool forever) { _time = null; _forever = forever; }
        public static Duration Automatic { get { return new Duration(false); } }
        public static Duration Forever { get { return new Duration(true); } }
        public bool HasTimeSpan { get { return _time != null; } }
        public TimeSpan TimeSpan { get { return _time ?? TimeSpan.Zero; } }
        public static implicit operator Duration(TimeSpan t) { return new Duration(t); }
    }

    public struct FontWeight
    {
        internal int Weight;
        public override string ToString() { return Weight.ToString(); }
    }

    public static class FontWeights
    {
        static FontWeight W(int w) { return new FontWeight { Weight = w }; }
        public static FontWeight Thin { get { return W(100); } }
        public static FontWeight Light { get { return W(300); } }
        public static FontWeight Normal { get { return W(400); } }
        public static FontWeight SemiBold { get { return W(600); } }
        public static FontWeight Bold { get { return W(700); } }
        public static FontWeight Black { get { return W(900); } }
    }

    public struct FontStyle
    {
        internal bool Italic;
        public override string ToString() { return Italic ? "Italic" : "Normal"; }
    }

    public static class FontStyles
    {
        public static FontStyle Normal { get { return new FontStyle(); } }
        public static FontStyle Italic { get { return new FontStyle { Italic = true }; } }
    }

    public struct FontStretch { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TemplatePartAttribute : Attribute
    {
        public string Name { get; set; }
        public Type Type { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class TemplateVisualStateAttribute : Attribute
    {
        public string Name { get; set; }
        public string GroupName { get; set; }
    }

    public abstract class SetterBase : DependencyObject { }

    public sealed class Setter : SetterBase
    {
        public Setter() { }
        public Setter(DependencyProperty property, object value) { Property = property; Value = value; }
        public DependencyProperty Property { get; set; }
        public object Value { get; set; }
    }

    public sealed class SetterBaseCollection : Collection<SetterBase> { }

    [ContentProperty("Setters")]
    public sealed class Style : DependencyObject
    {
        public Style() { Setters = new SetterBaseCollection(); }
        public Style(Type targetType) : this() { TargetType = targetType; }
        public Type TargetType { get; set; }
        public Style BasedOn { get; set; }
        public SetterBaseCollection Setters { get; private set; }
    }

    public class ResourceDictionary : DependencyObject, IEnumerable
    {
        readonly Dictionary<object, object> _items = new Dictionary<object, object>();
        readonly List<ResourceDictionary> _merged = new List<ResourceDictionary>();
        public IList<ResourceDictionary> MergedDictionaries { get { return _merged; } }
        public Uri Source { get; set; }
        public int Count { get { return _items.Count; } }
        public ICollection Keys { get { return _items.Keys; } }
        public ICollection Values { get { return _items.Values; } }

        public object this[object key]
        {
            get { object v; return TryGet(key, out v) ? v : null; }
            set { Remove(key); Add(key, value); }
        }

        public void Add(object key, object value)
        {
            _items.Add(key, value);
            if (value is DependencyObject d && d.ParentNode == null) d.ParentNode = this;
        }

        public bool Contains(object key) { object v; return TryGet(key, out v); }
        public bool Remove(object key) { return _items.Remove(key); }
        public void Clear() { _items.Clear(); }

        internal bool TryGet(object key, out object value)
        {
            if (_items.TryGetValue(key, out value)) return true;
            for (int i = _merged.Count - 1; i >= 0; i--)
                if (_merged[i].TryGet(key, out value)) return true;
            return false;
        }

        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
    }

    // XAML kept as XML and built on demand (LoadContent).
    public abstract class FrameworkTemplate : DependencyObject
    {
        internal XamlLoader.TemplateSource Source;

        internal DependencyObject Build(DependencyObject templatedParent)
        {
            return Source == null ? null : XamlLoader.BuildTemplate(Source, templatedParent);
        }
    }

    public class DataTemplate : FrameworkTemplate
    {
        public object DataType { get; set; }
        public DependencyObject LoadContent() { return Build(null); }
    }


    // The names of one XAML load (a component, a template instance, XamlReader.Load).
    internal sealed class NameScope
    {
        readonly Dictionary<string, object> _names = new Dictionary<string, object>();
        internal void Register(string name, object o) { _names[name] = o; }
        internal object Find(string name) { object o; return name != null && _names.TryGetValue(name, out o) ? o : null; }
    }
}
