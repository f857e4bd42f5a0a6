// Stand-in of the Windows Phone platform (Silverlight): text elements of a TextBlock.
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Documents
{
    public abstract class TextElement : DependencyObject
    {
        public static readonly DependencyProperty FontSizeProperty = DependencyProperty.R<double>("FontSize", typeof(TextElement), 20.0);
        public static readonly DependencyProperty FontFamilyProperty = DependencyProperty.R<FontFamily>("FontFamily", typeof(TextElement));
        public static readonly DependencyProperty FontWeightProperty = DependencyProperty.R<FontWeight>("FontWeight", typeof(TextElement), FontWeights.Normal);
        public static readonly DependencyProperty FontStyleProperty = DependencyProperty.R<FontStyle>("FontStyle", typeof(TextElement));
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.R<Brush>("Foreground", typeof(TextElement));
        public double FontSize { get { return (double)GetValue(FontSizeProperty); } set { SetValue(FontSizeProperty, value); } }
        public FontFamily FontFamily { get { return (FontFamily)GetValue(FontFamilyProperty); } set { SetValue(FontFamilyProperty, value); } }
        public FontWeight FontWeight { get { return (FontWeight)GetValue(FontWeightProperty); } set { SetValue(FontWeightProperty, value); } }
        public FontStyle FontStyle { get { return (FontStyle)GetValue(FontStyleProperty); } set { SetValue(FontStyleProperty, value); } }
        public Brush Foreground { get { return (Brush)GetValue(ForegroundProperty); } set { SetValue(ForegroundProperty, value); } }
    }

    public abstract class Inline : TextElement { }

    [ContentProperty("Text")]
    public sealed class Run : Inline
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.R<string>("Text", typeof(Run), "", (d, e) => (d.ParentNode as TextBlock)?.InlinesChanged());
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
    }

    public sealed class LineBreak : Inline { }

    public sealed class InlineCollection : PresentationFrameworkCollection<Inline> { }
}
