// Stand-in of the Windows Phone platform (Silverlight): brushes, colors, transforms, images and VisualTreeHelper
// (values only; nothing is drawn).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public static Color FromArgb(byte a, byte r, byte g, byte b) { return new Color { A = a, R = r, G = g, B = b }; }
        public static bool operator ==(Color x, Color y) { return x.A == y.A && x.R == y.R && x.G == y.G && x.B == y.B; }
        public static bool operator !=(Color x, Color y) { return !(x == y); }
        public override bool Equals(object o) { return o is Color c && c == this; }
        public override int GetHashCode() { return (A << 24) | (R << 16) | (G << 8) | B; }
        public override string ToString() { return string.Format("#{0:X2}{1:X2}{2:X2}{3:X2}", A, R, G, B); }
    }

    public static class Colors
    {
        static Color C(uint v) { return Color.FromArgb((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v); }
        public static Color Black { get { return C(0xFF000000); } }
        public static Color Blue { get { return C(0xFF0000FF); } }
        public static Color Brown { get { return C(0xFFA52A2A); } }
        public static Color Cyan { get { return C(0xFF00FFFF); } }
        public static Color DarkGray { get { return C(0xFFA9A9A9); } }
        public static Color Gray { get { return C(0xFF808080); } }
        public static Color Green { get { return C(0xFF008000); } }
        public static Color LightGray { get { return C(0xFFD3D3D3); } }
        public static Color Magenta { get { return C(0xFFFF00FF); } }
        public static Color Orange { get { return C(0xFFFFA500); } }
        public static Color Purple { get { return C(0xFF800080); } }
        public static Color Red { get { return C(0xFFFF0000); } }
        public static Color Transparent { get { return C(0x00FFFFFF); } }
        public static Color White { get { return C(0xFFFFFFFF); } }
        public static Color Yellow { get { return C(0xFFFFFF00); } }
    }

    public abstract class Brush : DependencyObject
    {
        public double Opacity { get; set; } = 1;
    }

    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
        public override string ToString() { return Color.ToString(); }
    }

    public sealed class ImageBrush : Brush
    {
        public ImageSource ImageSource { get; set; }
        public Stretch Stretch { get; set; }
    }

    public sealed class GradientStop : DependencyObject
    {
        public Color Color { get; set; }
        public double Offset { get; set; }
    }

    public sealed class GradientStopCollection : List<GradientStop> { }

    public sealed class LinearGradientBrush : Brush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; } = new Point(1, 1);
        public GradientStopCollection GradientStops { get; } = new GradientStopCollection();
    }

    public class FontFamily
    {
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; private set; }
        public override string ToString() { return Source; }
    }

    public enum Stretch { None, Fill, Uniform, UniformToFill }

    public abstract class ImageSource : DependencyObject { }

    public abstract class GeneralTransform : DependencyObject
    {
        public Point Transform(Point point) { return Apply(point); }
        internal virtual Point Apply(Point p) { return p; }
    }

    public abstract class Transform : GeneralTransform { }

    public sealed class TranslateTransform : Transform
    {
        public static readonly DependencyProperty XProperty = DependencyProperty.R<double>("X", typeof(TranslateTransform));
        public static readonly DependencyProperty YProperty = DependencyProperty.R<double>("Y", typeof(TranslateTransform));
        public double X { get { return (double)GetValue(XProperty); } set { SetValue(XProperty, value); } }
        public double Y { get { return (double)GetValue(YProperty); } set { SetValue(YProperty, value); } }
        internal override Point Apply(Point p) { return new Point(p.X + X, p.Y + Y); }
    }

    public sealed class ScaleTransform : Transform
    {
        public static readonly DependencyProperty ScaleXProperty = DependencyProperty.R<double>("ScaleX", typeof(ScaleTransform), 1.0);
        public static readonly DependencyProperty ScaleYProperty = DependencyProperty.R<double>("ScaleY", typeof(ScaleTransform), 1.0);
        public double ScaleX { get { return (double)GetValue(ScaleXProperty); } set { SetValue(ScaleXProperty, value); } }
        public double ScaleY { get { return (double)GetValue(ScaleYProperty); } set { SetValue(ScaleYProperty, value); } }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public sealed class RotateTransform : Transform
    {
        public static readonly DependencyProperty AngleProperty = DependencyProperty.R<double>("Angle", typeof(RotateTransform));
        public double Angle { get { return (double)GetValue(AngleProperty); } set { SetValue(AngleProperty, value); } }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public sealed class CompositeTransform : Transform
    {
        public static readonly DependencyProperty TranslateXProperty = DependencyProperty.R<double>("TranslateX", typeof(CompositeTransform));
        public static readonly DependencyProperty TranslateYProperty = DependencyProperty.R<double>("TranslateY", typeof(CompositeTransform));
        public static readonly DependencyProperty ScaleXProperty = DependencyProperty.R<double>("ScaleX", typeof(CompositeTransform), 1.0);
        public static readonly DependencyProperty ScaleYProperty = DependencyProperty.R<double>("ScaleY", typeof(CompositeTransform), 1.0);
        public static readonly DependencyProperty RotationProperty = DependencyProperty.R<double>("Rotation", typeof(CompositeTransform));
        public double TranslateX { get { return (double)GetValue(TranslateXProperty); } set { SetValue(TranslateXProperty, value); } }
        public double TranslateY { get { return (double)GetValue(TranslateYProperty); } set { SetValue(TranslateYProperty, value); } }
        public double ScaleX { get { return (double)GetValue(ScaleXProperty); } set { SetValue(ScaleXProperty, value); } }
        public double ScaleY { get { return (double)GetValue(ScaleYProperty); } set { SetValue(ScaleYProperty, value); } }
        public double Rotation { get { return (double)GetValue(RotationProperty); } set { SetValue(RotationProperty, value); } }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
        internal override Point Apply(Point p) { return new Point(p.X * ScaleX + TranslateX, p.Y * ScaleY + TranslateY); }
    }

    public sealed class TransformGroup : Transform
    {
        public List<Transform> Children { get; } = new List<Transform>();
        internal override Point Apply(Point p) { return Children.Aggregate(p, (q, t) => t.Apply(q)); }
    }

    public abstract class Projection : DependencyObject { }

    public sealed class PlaneProjection : Projection
    {
        public static readonly DependencyProperty RotationXProperty = DependencyProperty.R<double>("RotationX", typeof(PlaneProjection));
        public static readonly DependencyProperty RotationYProperty = DependencyProperty.R<double>("RotationY", typeof(PlaneProjection));
        public static readonly DependencyProperty RotationZProperty = DependencyProperty.R<double>("RotationZ", typeof(PlaneProjection));
        public static readonly DependencyProperty GlobalOffsetYProperty = DependencyProperty.R<double>("GlobalOffsetY", typeof(PlaneProjection));
        public double RotationX { get { return (double)GetValue(RotationXProperty); } set { SetValue(RotationXProperty, value); } }
        public double RotationY { get { return (double)GetValue(RotationYProperty); } set { SetValue(RotationYProperty, value); } }
        public double RotationZ { get { return (double)GetValue(RotationZProperty); } set { SetValue(RotationZProperty, value); } }
        public double GlobalOffsetY { get { return (double)GetValue(GlobalOffsetYProperty); } set { SetValue(GlobalOffsetYProperty, value); } }
        public double CenterOfRotationX { get; set; } = 0.5;
        public double CenterOfRotationY { get; set; } = 0.5;
    }

    public abstract class Geometry : DependencyObject { }

    public sealed class RectangleGeometry : Geometry
    {
        public Rect Rect { get; set; }
    }

    public abstract class CacheMode : DependencyObject { }

    public sealed class BitmapCache : CacheMode { }

    public static class VisualTreeHelper
    {
        static List<DependencyObject> Children(DependencyObject d)
        {
            return d.Nodes().Where(n => n is UIElement && n.ParentNode == d).ToList();
        }

        public static int GetChildrenCount(DependencyObject reference) { return Children(reference).Count; }
        public static DependencyObject GetChild(DependencyObject reference, int childIndex) { return Children(reference)[childIndex]; }
        public static DependencyObject GetParent(DependencyObject reference) { return (reference as UIElement)?.VisualParent; }

        public static IEnumerable<UIElement> GetOpenPopups()
        {
            var root = Application.Current?.RootVisual;
            return root == null ? Enumerable.Empty<UIElement>() : All(root).OfType<Popup>().Where(p => p.IsOpen);
        }

        static IEnumerable<DependencyObject> All(DependencyObject d)
        {
            yield return d;
            foreach (var c in Children(d))
                foreach (var x in All(c)) yield return x;
        }
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
        public int PixelWidth { get; protected set; }
        public int PixelHeight { get; protected set; }
    }

    public enum BitmapCreateOptions { None, DelayCreation, IgnoreImageCache, BackgroundCreation }

    public sealed class BitmapImage : BitmapSource
    {
        public BitmapImage() { }
        public BitmapImage(Uri uriSource) { UriSource = uriSource; }
        public Uri UriSource { get; set; }
        public BitmapCreateOptions CreateOptions { get; set; }
        public event EventHandler<RoutedEventArgs> ImageOpened;
        public event EventHandler<ExceptionRoutedEventArgs> ImageFailed;
        public override string ToString() { return UriSource?.OriginalString ?? ""; }

        // The phone would download the picture: here a source "opens" when it names a file (a relative one must
        // exist among the app's content files beside its assembly) and fails otherwise.
        internal bool Open()
        {
            Uri u = UriSource;
            bool ok = u != null && u.OriginalString.Length > 0 && !u.OriginalString.EndsWith("/");
            if (ok && !u.IsAbsoluteUri)
                try { var r = Application.GetResourceStream(u); ok = r != null; r?.Stream.Dispose(); } catch { ok = false; }
            if (ok) ImageOpened?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
            else ImageFailed?.Invoke(this, new ExceptionRoutedEventArgs(new Exception("AG_E_NETWORK_ERROR")) { OriginalSource = this });
            return ok;
        }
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
    using System.Windows.Media;

    public abstract class Shape : FrameworkElement
    {
        public static readonly DependencyProperty FillProperty = DependencyProperty.R<Brush>("Fill", typeof(Shape));
        public static readonly DependencyProperty StrokeProperty = DependencyProperty.R<Brush>("Stroke", typeof(Shape));
        public Brush Fill { get { return (Brush)GetValue(FillProperty); } set { SetValue(FillProperty, value); } }
        public Brush Stroke { get { return (Brush)GetValue(StrokeProperty); } set { SetValue(StrokeProperty, value); } }
        public double StrokeThickness { get; set; } = 1;
        public Stretch Stretch { get; set; }
    }

    public sealed class Rectangle : Shape
    {
        public double RadiusX { get; set; }
        public double RadiusY { get; set; }
    }

    public sealed class Ellipse : Shape { }

    public sealed class Line : Shape
    {
        public double X1 { get; set; }
        public double Y1 { get; set; }
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }
}
