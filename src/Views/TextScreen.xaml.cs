/*
 * Reads the bundled tutorial text and renders its small HTML-like markup into wrapped text blocks
 * stacked in spTextBlocks. Each CRLF ends the current block, and paired b, i and h1 tags style the
 * text they enclose.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace EltaVik.Views
{
    public partial class TextScreen : UserControl
    {
        public TextScreen()
        {
            InitializeComponent();
            string content = GetText("Resources/tutorial.html");
            SetText(content);
        }

        private string GetText(string uri)
        {
            using (StreamReader sr = new StreamReader(Application.GetResourceStream(new Uri(uri, UriKind.Relative)).Stream))
            {
                return sr.ReadToEnd();
            }
        }

        private void SetText(string content)
        {
            // At each position the regex tries three alternatives in order: a tag pair with
            // matching names, a CRLF, or plain text up to the next '<' or '\r'. Tagged text cannot
            // cross '\r'. For example, "<b>Go</b> now\r\n" gives a bold "Go", a plain " now", then
            // a newline.
            Regex re = new Regex("<(?<tag>\\w*)>(?<text>[^\\r]*?)</\\k<tag>>|(?<newline>\\r\\n)|(?<text>[^<\\r]*)");
            TextBlock tb = new TextBlock() { TextWrapping = TextWrapping.Wrap };
            foreach (Match m in re.Matches(content))
            {
                try
                {
                    if (m.Groups["text"].Success)
                    {
                        Run r = new Run { Text = m.Groups["text"].Value };
                        if (m.Groups["tag"].Success)
                        {
                            // Tag names are matched case-insensitively. An unknown or empty name
                            // makes Enum.Parse throw, and the catch drops that whole match, text
                            // included.
                            HtmlTags tag = (HtmlTags)Enum.Parse(typeof(HtmlTags), m.Groups["tag"].Value, true);
                            switch (tag)
                            {
                                case HtmlTags.b:
                                    r.FontWeight = FontWeights.Bold;
                                    break;
                                case HtmlTags.i:
                                    r.FontStyle = FontStyles.Italic;
                                    break;
                                case HtmlTags.h1:
                                    r.Foreground = new SolidColorBrush(Color.FromArgb(0xff, 0xf8, 0x80, 0x17));
                                    r.FontWeight = FontWeights.Bold;
                                    break;
                                default:
                                    break;
                            }
                        }
                        tb.Inlines.Add(r);
                    }
                    // A newline closes the current block with a LineBreak and starts a fresh one,
                    // so consecutive CRLFs produce blank blocks.
                    if (m.Groups["newline"].Success)
                    {
                        tb.Inlines.Add(new LineBreak());
                        spTextBlocks.Children.Add(tb);
                        tb = new TextBlock() { TextWrapping = TextWrapping.Wrap };
                    }
                }
                catch
                {
                }
            }
            // Text after the last CRLF is still shown; a block with no inlines is not added.
            if (tb.Inlines.Count > 0)
            {
                spTextBlocks.Children.Add(tb);
            }
        }

        private enum HtmlTags
        {
            b, i, h1
        }
    }
}
