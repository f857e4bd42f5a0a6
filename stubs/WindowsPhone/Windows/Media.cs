// Stand-in of the Windows Phone platform (Silverlight): brushes, colors, transforms, images and VisualTreeHelper
// (values only; nothing is drawn).
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }
        public override string ToString() { return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
    }

    public abstract class Brush : DependencyObject { }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }

    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; private set; }
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public abstract class ImageSource : DependencyObject { }

    public abstract class Transform : DependencyObject { }

    public sealed class TranslateTransform : Transform
    {
        public static readonly DependencyProperty YProperty = DependencyProperty.R<double>("Y", typeof(TranslateTransform));
        public double Y { get { return (double)GetValue(YProperty); } set { SetValue(YProperty, value); } }
    }

    public abstract class Projection : DependencyObject { }

    public sealed class PlaneProjection : Projection
    {
        public static readonly DependencyProperty RotationXProperty = DependencyProperty.R<double>("RotationX", typeof(PlaneProjection));
        public double RotationX { get { return (double)GetValue(RotationXProperty); } set { SetValue(RotationXProperty, value); } }
        /// <summary>
        /// CenterOfRotationY is a plain property here, so bindings, styles and animations can't
        /// target it, unlike Silverlight, where it is a dependency property.
        /// </summary>
        public double CenterOfRotationY { get; set; } = 0.5;
    }

    // The visual children: panels' children, a content control's content (an element, or the tree built from its
    // template), items' containers, Border.Child, Popup.Child, a templated control's template root.
    public static class VisualTreeHelper
    {
        static List<DependencyObject> Children(DependencyObject d) { return d.Nodes().Where(n => n is UIElement && n.ParentNode == d).ToList(); }

        public static int GetChildrenCount(DependencyObject reference) { return Children(reference).Count; }
        public static DependencyObject GetChild(DependencyObject reference, int childIndex) { return Children(reference)[childIndex]; }
        public static DependencyObject GetParent(DependencyObject reference) { return (reference as UIElement)?.VisualParent; }
    }
}

namespace System.Windows.Media.Imaging
{
    public sealed class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get; set; }
    }
}

namespace System.Windows.Media.Effects
{
    public abstract class Effect : DependencyObject { }
}

namespace System.Windows.Ink
{
    public sealed class Stroke : DependencyObject { }
}

namespace System.Windows.Shapes
{
    public sealed class Rectangle : FrameworkElement { }
}
