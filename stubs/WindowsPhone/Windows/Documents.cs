// Stand-in of the Windows Phone platform (Silverlight): the text elements of a TextBlock.
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows.Documents
{
    public abstract class Inline : DependencyObject
    {
        /// <summary>
        /// Plain properties here, unlike Silverlight's TextElement dependency properties, so
        /// bindings and styles cannot target them.
        /// </summary>
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;
        public FontStyle FontStyle { get; set; }
        public Brush Foreground { get; set; }
    }

    [ContentProperty("Text")]
    public sealed class Run : Inline
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.R<string>("Text", typeof(Run), "", (d, e) => (d.ParentNode as TextBlock)?.InlinesChanged());
        public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
    }

    public sealed class LineBreak : Inline { }

    public sealed class InlineCollection : PresentationFrameworkCollection<Inline> { }
}
