// The device (stand-in of the phone): runs the app on the phone stand-in (stubs/WindowsPhone), takes the user's
// commands, and prints the screen and whatever a launcher, sound or message box did. Tests drive it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.Phone;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Xna.Framework.Media;

namespace Phone
{
    public class Device
    {
        const string Commands = "screen, tap TEXT, type FIELD TEXT, enter FIELD, menu TEXT, back, swipe TEXT PIXELS [VELOCITY], rotate, wait SECONDS, ok, cancel, deactivate, activate, quit";
        readonly Queue<string> _lines = new Queue<string>();
        readonly Dispatcher _ui;
        TextReader _input;
        StringWriter _w = new StringWriter();
        int _flushed;

        // Starts the phone (not yet the app): its data folder (isolated storage) and culture.
        public Device(string dataFolder = null, string culture = "en-US")
        {
            // Isolated storage is a plain disk folder here, by default under the user's profile,
            // so its data stays from one run to the next unless another folder is given. On a
            // phone, each app has its own sandboxed store.
            DataFolder = dataFolder ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".eltavik-phone");
            Directory.CreateDirectory(DataFolder);
            var c = new CultureInfo(culture);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = c;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = c;
            Deployment.Reset();
            _ui = Deployment.Current.Dispatcher;
            PhoneHost.DataFolder = DataFolder;
            System.IO.IsolatedStorage.IsolatedStorageSettings.Reset();
            PhoneHost.Now = DateTime.Now;
            PhoneHost.Reporter = line => _w.WriteLine("* " + line.Replace("\n", "\n  "));
            PhoneHost.AskMessageBox = Ask;
            MediaPlayer.State = MediaState.Stopped;
            MediaPlayer.IsMuted = false;
        }

        public string DataFolder { get; private set; }
        // Also gets all output as it comes (the console); Launch and Do return theirs.
        public TextWriter Out { get; set; }
        public Application App { get { return Application.Current; } }
        public PhoneApplicationFrame Frame { get { return PhoneApplicationFrame.Root; } }
        public PhoneApplicationPage Page { get { return Frame == null ? null : Frame.Content as PhoneApplicationPage; } }
        public bool IsClosed { get; private set; }
        public bool IsInBackground { get; private set; }
        public bool Landscape { get { return Frame != null && Frame.Landscape; } }
        public string Title { get { var t = TitleBlock(Page); return t == null ? null : t.Text; } }
        // The phone's music player: playing or not, muted or not.
        public bool MusicPlaying { get { return MediaPlayer.State == MediaState.Playing; } set { MediaPlayer.State = value ? MediaState.Playing : MediaState.Stopped; } }
        public bool Muted { get { return MediaPlayer.IsMuted; } set { MediaPlayer.IsMuted = value; } }

        // The user starts the app: App from App.xaml's x:Class, Launching, then the manifest's start page.
        public string Launch()
        {
            return Capture(() =>
            {
                _w.WriteLine("(the phone starts the app)");
                Assembly app = Assembly.Load("EltaVik");
                Ui(() => Activator.CreateInstance(app.GetType(ClassOf(app, "App.xaml"), true)));
                if (!IsClosed) Ui(() => PhoneApplicationService.Current.Launch());
                if (!IsClosed) Ui(() => Frame.Navigate(new Uri(StartPage(Path.GetDirectoryName(app.Location)), UriKind.Relative)));
                if (!IsClosed) _w.Write(Screen());
            });
        }

        // Runs command lines (a message box takes its answer from the lines that follow) and returns the output.
        public string Do(params string[] commands)
        {
            foreach (string c in commands) _lines.Enqueue(c);
            return Capture(() => { while (_lines.Count > 0) Execute(_lines.Dequeue()); });
        }

        // The console: launches, then runs the input's lines until quit or its end (which quits).
        public void Run(TextReader input)
        {
            _input = input;
            Launch();
            string line;
            while (!IsClosed && (line = NextLine()) != null) Do(line);
            if (!IsClosed) Do("quit");
        }

        string NextLine() { return _lines.Count > 0 ? _lines.Dequeue() : _input == null ? null : _input.ReadLine(); }

        string Capture(Action a)
        {
            var old = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_ui.Context);
            int start = _w.GetStringBuilder().Length;
            try { a(); }
            finally { SynchronizationContext.SetSynchronizationContext(old); Flush(); }
            return _w.ToString().Substring(start);
        }

        void Flush()
        {
            string s = _w.ToString();
            if (Out != null) { Out.Write(s.Substring(_flushed)); Out.Flush(); }
            _flushed = s.Length;
        }

        // Runs an action on the UI thread as the user's input would, then lets the app settle.
        void Ui(Action a)
        {
            _ui.Post(a);
            Settle();
        }

        // Pumps the UI thread until it is idle and no service call is pending.
        void Settle()
        {
            try { _ui.Pump(); }
            catch (Exception ex)
            {
                _w.WriteLine("(the app crashed: " + ex + ")");
                IsClosed = true;
            }
        }

        static string ClassOf(Assembly asm, string xaml)
        {
            using (Stream s = asm.GetManifestResourceStream(xaml))
                return XDocument.Load(s).Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml")).Value;
        }

        // The DefaultTask's NavigationPage of WMAppManifest.xml, installed beside the app.
        static string StartPage(string folder)
        {
            string f = Path.Combine(folder, "Properties", "WMAppManifest.xml");
            if (!File.Exists(f)) f = Path.Combine(folder, "WMAppManifest.xml");
            string page = XDocument.Load(f).Descendants().First(e => e.Name.LocalName == "DefaultTask").Attribute("NavigationPage").Value;
            return page.StartsWith("/") ? page : "/" + page;
        }

        /// <summary>
        /// A message box here prints its text and takes its answer from the command lines that
        /// follow, not from a tap. It keeps asking until a line says ok or cancel, and it counts
        /// running out of lines as cancel.
        /// </summary>
        bool Ask(string text, string caption)
        {
            _w.WriteLine("MESSAGE BOX" + (string.IsNullOrEmpty(caption) ? "" : " \"" + caption + "\"") + ": " + text);
            _w.WriteLine("  [ok] [cancel]");
            Flush();
            for (;;)
            {
                string l = NextLine();
                if (l == null) { _w.WriteLine("(no answer: cancel)"); return false; }
                l = l.Trim().ToLowerInvariant();
                _w.WriteLine("> " + l);
                if (l == "ok" || l == "cancel") return l == "ok";
                _w.WriteLine("(the message box waits for ok or cancel)");
            }
        }

        void Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return;
            _w.WriteLine("> " + line);
            Flush();
            int sp = line.IndexOf(' ');
            string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant(), arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            if (IsClosed) { _w.WriteLine("(the app is closed)"); return; }
            if (IsInBackground && cmd != "activate" && cmd != "quit" && cmd != "screen") { _w.WriteLine("(the app is in the background: activate it)"); return; }
            switch (cmd)
            {
                case "screen": break;
                case "tap":
                    UIElement e = Find(Unquote(arg));
                    if (e == null) { _w.WriteLine("(nothing shows \"" + Unquote(arg) + "\")"); return; }
                    Ui(() => DeviceInput.Tap(TapTarget(e)));
                    break;
                case "type":
                case "enter":
                    string field = arg, text = "";
                    if (cmd == "type")
                    {
                        int end = arg.StartsWith("\"") ? arg.IndexOf('"', 1) + 1 : arg.IndexOf(' ');
                        if (end <= 0) end = arg.Length;
                        field = arg.Substring(0, end);
                        text = Unquote(arg.Substring(end).Trim());
                    }
                    UIElement f = Field(Unquote(field));
                    if (f == null) { _w.WriteLine("(no field \"" + Unquote(field) + "\")"); return; }
                    if (cmd == "type") Ui(() => DeviceInput.Type(f, text));
                    else Ui(() => { (f as Control)?.Focus(); DeviceInput.KeyDown(f, Key.Enter); });
                    break;
                case "menu":
                    if (!Menu(Unquote(arg))) return;
                    break;
                case "back":
                    bool stays = true;
                    Ui(() => stays = Frame.BackKey());
                    if (stays || IsClosed) break;
                    Ui(() => PhoneApplicationService.Current.Close());
                    Close("(back leaves the app's first page: the app closes)");
                    break;
                case "swipe":
                    string[] t = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    double px, v = 0;
                    int n = t.Length >= 3 && double.TryParse(t[t.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out px) && double.TryParse(t[t.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? 2 : 1;
                    if (t.Length < 2 || !double.TryParse(t[t.Length - n], NumberStyles.Float, CultureInfo.InvariantCulture, out px)) { _w.WriteLine("(swipe TEXT PIXELS [VELOCITY])"); return; }
                    UIElement s = Find(Unquote(string.Join(" ", t, 0, t.Length - n)));
                    if (s == null) { _w.WriteLine("(nothing shows \"" + string.Join(" ", t, 0, t.Length - n) + "\")"); return; }
                    Ui(() => DeviceInput.Swipe(s, px, n == 2 ? v : (double?)null));
                    break;
                case "rotate":
                    Frame.Landscape = !Frame.Landscape;
                    _w.WriteLine("(the phone turns to " + (Landscape ? "landscape" : "portrait") + ")");
                    if (Page != null) Ui(() => Frame.Fit(Page));
                    break;
                case "wait":
                    double secs;
                    if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out secs)) { _w.WriteLine("(wait SECONDS)"); return; }
                    // The clock moves only here, one second per step, and timers fire after each
                    // step. A fractional count rounds up, so "wait 1.5" steps twice. On a real
                    // phone, time passes on its own.
                    for (int i = 0; i < secs && !IsClosed; i++)
                    {
                        PhoneHost.Now = PhoneHost.Now.AddSeconds(1);
                        _ui.FireTimers();
                        Settle();
                    }
                    break;
                case "ok":
                case "cancel":
                    _w.WriteLine("(no message box is open)");
                    return;
                case "deactivate":
                    IsInBackground = true;
                    Ui(() => { Frame.Leave(); PhoneApplicationService.Current.Deactivate(); });
                    _w.WriteLine("(the app is in the background)");
                    return;
                case "activate":
                    if (!IsInBackground) { _w.WriteLine("(the app is not in the background)"); return; }
                    IsInBackground = false;
                    Ui(() => { PhoneApplicationService.Current.Activate(); Frame.Return(); });
                    break;
                case "quit":
                    if (IsInBackground) Close("(the phone ends the app in the background)");
                    else
                    {
                        Ui(() => PhoneApplicationService.Current.Close());
                        Close("(the app closes)");
                    }
                    return;
                default:
                    _w.WriteLine("(unknown command; commands: " + Commands + ")");
                    return;
            }
            if (!IsClosed) _w.Write(Screen());
        }

        void Close(string why)
        {
            if (!IsClosed) _w.WriteLine(why);
            IsClosed = true;
        }

        static string Unquote(string s)
        {
            return s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;
        }

        // An app bar button or menu item by its text.
        bool Menu(string text)
        {
            IApplicationBar bar = Page == null ? null : Page.ApplicationBar;
            if (bar == null || !bar.IsVisible) { _w.WriteLine("(there is no app bar)"); return false; }
            var all = bar.Buttons.OfType<IApplicationBarMenuItem>().Concat(bar.MenuItems.OfType<IApplicationBarMenuItem>()).ToList();
            IApplicationBarMenuItem item = Best(all, x => x.Text, text);
            if (item == null) { _w.WriteLine("(the app bar has no \"" + text + "\")"); return false; }
            if (!(item is IApplicationBarIconButton) && !bar.IsMenuEnabled) { _w.WriteLine("(the menu is disabled)"); return false; }
            Ui(() => { if (!((ApplicationBarMenuItem)item).PerformClick()) _w.WriteLine("(\"" + item.Text + "\" is disabled)"); });
            return true;
        }

        // The first item whose text is TEXT, else starts with it, else contains it (case ignored).
        static T Best<T>(IEnumerable<T> items, Func<T, string> textOf, string text) where T : class
        {
            int score;
            return Best(items, textOf, text, out score);
        }

        static T Best<T>(IEnumerable<T> items, Func<T, string> textOf, string text, out int score) where T : class
        {
            T best = null;
            score = 0;
            foreach (T x in items)
            {
                string s = (textOf(x) ?? "").Trim();
                int sc = s.Length == 0 ? 0 : string.Equals(s, text, StringComparison.OrdinalIgnoreCase) ? 3
                    : s.StartsWith(text, StringComparison.OrdinalIgnoreCase) ? 2 : s.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 ? 1 : 0;
                if (sc > score) { best = x; score = sc; }
            }
            return best;
        }

        // ---- what the screen shows ----

        static TextBlock TitleBlock(PhoneApplicationPage page)
        {
            if (page == null) return null;
            var t = page.FindName("PageTitle") as TextBlock;
            if (t != null) return t.Visibility == Visibility.Visible ? t : null;
            return Visible(page, new List<Popup>()).OfType<TextBlock>().FirstOrDefault();
        }

        // The visible elements under d in tree order; open popups are collected, not entered.
        static IEnumerable<UIElement> Visible(DependencyObject d, List<Popup> popups)
        {
            var u = d as UIElement;
            if (u == null || u.Visibility != Visibility.Visible) yield break;
            yield return u;
            var p = d as Popup;
            if (p != null)
            {
                if (p.IsOpen && p.Child != null && !popups.Contains(p)) popups.Add(p);
                yield break;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(d); i++)
                foreach (UIElement c in Visible(VisualTreeHelper.GetChild(d, i), popups)) yield return c;
        }

        public string Screen()
        {
            if (IsClosed) return "(the app is closed)\n";
            if (IsInBackground) return "(the app is in the background)\n";
            PhoneApplicationPage page = Page;
            if (page == null) return "(no page)\n";
            var sb = new StringBuilder();
            TextBlock title = TitleBlock(page);
            sb.AppendLine("== " + (title == null ? "" : title.Text.Trim()) + " ==" + ((page.Orientation & PageOrientation.Landscape) != 0 ? " (landscape)" : ""));
            var popups = new List<Popup>();
            foreach (string l in Lines(page, title, popups)) sb.AppendLine(l);
            for (int i = 0; i < popups.Count; i++)
            {
                sb.AppendLine("-- popup" + (string.IsNullOrEmpty(popups[i].Name) ? "" : " " + popups[i].Name) + " --");
                foreach (string l in Lines(popups[i].Child, title, popups)) sb.AppendLine("  " + l);
            }
            IApplicationBar bar = page.ApplicationBar;
            if (bar != null && bar.IsVisible)
            {
                var b = bar.Buttons.OfType<IApplicationBarMenuItem>().Select(x => "[" + x.Text + "]" + (x.IsEnabled ? "" : " (disabled)")).ToList();
                if (b.Count > 0) sb.AppendLine("app bar: " + string.Join(" ", b));
                var m = bar.MenuItems.OfType<IApplicationBarMenuItem>().Select(x => x.Text + (x.IsEnabled ? "" : " (disabled)")).ToList();
                if (m.Count > 0) sb.AppendLine("menu" + (bar.IsMenuEnabled ? "" : " (disabled)") + ": " + string.Join(" | ", m));
            }
            return sb.ToString();
        }

        static List<string> Lines(DependencyObject d, TextBlock skip, List<Popup> popups)
        {
            var o = new List<string>();
            Walk(d, skip, popups, o);
            return o;
        }

        static void Walk(DependencyObject d, TextBlock skip, List<Popup> popups, List<string> o)
        {
            var u = d as UIElement;
            if (u == null || u.Visibility != Visibility.Visible) return;
            var p = d as Popup;
            if (p != null)
            {
                if (p.IsOpen && p.Child != null && !popups.Contains(p)) popups.Add(p);
                return;
            }
            string s = Describe(d);
            if (s != null)
            {
                string[] lines = s.Replace("\r", "").Split('\n');
                if (d != skip && s.Length > 0)
                    for (int i = 0; i < lines.Length; i++) o.Add(i == 0 ? lines[i] : ("  " + lines[i]).TrimEnd());
                return;
            }
            var ic = d as ItemsControl;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(d); i++)
            {
                DependencyObject c = VisualTreeHelper.GetChild(d, i);
                if (ic != null && ic.Containers.Contains(c))
                {
                    List<string> item = Lines(c, skip, popups);
                    for (int k = 0; k < item.Count; k++)
                        o.Add((k == 0 ? "- " : "  ") + item[k] + (k == 0 && c is ListBoxItem && ((ListBoxItem)c).IsSelected ? " (selected)" : ""));
                }
                else Walk(c, skip, popups, o);
            }
        }

        // The line of an element that shows itself as a whole; null: its children show.
        static string Describe(DependencyObject d)
        {
            string s = null;
            if (d is TextBlock) s = (((TextBlock)d).Text ?? "").Trim();
            else if (d is TextBox) s = "field " + NameOf(d) + ": \"" + ((TextBox)d).Text + "\"";
            else if (d is PasswordBox) s = "field " + NameOf(d) + ": \"" + new string('*', ((PasswordBox)d).Password.Length) + "\"";
            else if (d is CheckBox) s = (((CheckBox)d).IsChecked == true ? "[x] " : "[ ] ") + Label((ContentControl)d);
            else if (d is RadioButton) s = (((RadioButton)d).IsChecked == true ? "(o) " : "( ) ") + Label((ContentControl)d);
            else if (d is ToggleButton) s = "[" + Label((ContentControl)d) + "] " + (((ToggleButton)d).IsChecked == true ? "on" : "off");
            else if (d is ButtonBase) s = "[" + Label((ContentControl)d) + "]";
            else if (d is Image) s = ((Image)d).Source is BitmapImage && ((BitmapImage)((Image)d).Source).UriSource != null ? "image " + ((BitmapImage)((Image)d).Source).UriSource.OriginalString : "";
            else if (d is ProgressBar) s = ((ProgressBar)d).IsIndeterminate ? "(working...)" : "";
            else if ((d is ContentControl || d is ContentPresenter) && VisualTreeHelper.GetChildrenCount(d) == 0)
            {
                object c = d is ContentPresenter ? ((ContentPresenter)d).Content : ((ContentControl)d).Content;
                if (c != null && !(c is DependencyObject)) s = c.ToString().Trim();
            }
            if (s != null && d is Control && !((Control)d).IsEnabled) s += " (disabled)";
            return s;
        }

        static string NameOf(DependencyObject d)
        {
            string n = ((FrameworkElement)d).Name;
            return string.IsNullOrEmpty(n) ? "(unnamed)" : n;
        }

        // A button's text: its string content, else the texts it shows, else its name.
        static string Label(ContentControl c)
        {
            return string.Join(" ", RawLabel(c).Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }

        static string RawLabel(ContentControl c)
        {
            object content = c.Content;
            if (content != null && !(content is DependencyObject) && !(content is string && ((string)content).Trim().Length == 0) && (content is string || content.GetType().IsPrimitive))
                return content.ToString().Trim();
            string s = string.Join(" ", Visible(c, new List<Popup>()).OfType<TextBlock>().Select(t => (t.Text ?? "").Trim()).Where(t => t.Length > 0));
            return s.Length > 0 ? s : content != null && !(content is DependencyObject) ? content.ToString() : NameOf(c);
        }

        // The text by which the user finds an element (null: none).
        static string TextOf(UIElement e)
        {
            if (e is TextBlock) return ((TextBlock)e).Text;
            if (e is ButtonBase) return Label((ContentControl)e);
            var parent = VisualTreeHelper.GetParent(e) as ItemsControl;
            if (parent != null && parent.Containers.Contains(e)) return string.Join(" ", Lines(e, null, new List<Popup>()));
            return null;
        }

        // The visible elements of the open popups (first) and of the page.
        List<List<UIElement>> Layers()
        {
            var popups = new List<Popup>();
            var page = Visible(Page, popups).ToList();
            var layers = new List<List<UIElement>>();
            for (int i = 0; i < popups.Count; i++) layers.Add(Visible(popups[i].Child, popups).ToList());
            layers.Reverse();
            layers.Add(page);
            return layers;
        }

        // The visible element named TEXT, else the one showing it best (on a tie, an open popup's, then a button's).
        public UIElement Find(string text)
        {
            UIElement found = null;
            int best = 0;
            foreach (List<UIElement> layer in Layers())
            {
                int score = 4;
                UIElement e = layer.FirstOrDefault(x => x is FrameworkElement && string.Equals(((FrameworkElement)x).Name, text, StringComparison.OrdinalIgnoreCase))
                    ?? Best(layer.OrderBy(x => x is ButtonBase ? 0 : 1), TextOf, text, out score);
                if (e != null && score > best) { found = e; best = score; }
            }
            return found;
        }

        // A templated control is tapped on its button (e.g. a picker's).
        static UIElement TapTarget(UIElement e)
        {
            if (!(e is Control) || e is ButtonBase || e is TextBox || e is PasswordBox || e is ListBoxItem || e is ItemsControl) return e;
            return Visible(e, new List<Popup>()).OfType<ButtonBase>().FirstOrDefault() ?? e;
        }

        // A text field by its name, else the first one after the text FIELD.
        UIElement Field(string field)
        {
            foreach (List<UIElement> layer in Layers())
            {
                UIElement f = layer.FirstOrDefault(x => (x is TextBox || x is PasswordBox) && string.Equals(((FrameworkElement)x).Name, field, StringComparison.OrdinalIgnoreCase));
                if (f != null) return f;
                TextBlock label = Best(layer.OfType<TextBlock>(), t => t.Text, field);
                if (label != null)
                {
                    f = layer.Skip(layer.IndexOf(label)).FirstOrDefault(x => x is TextBox || x is PasswordBox);
                    if (f != null) return f;
                }
            }
            return null;
        }
    }

    static class Program
    {
        // Phone.exe [--data FOLDER] [--culture NAME]: commands on stdin, one a line.
        static int Main(string[] args)
        {
            string data = null, culture = "en-US";
            for (int i = 0; i < args.Length; i += 2)
            {
                if (i + 1 >= args.Length || (args[i] != "--data" && args[i] != "--culture"))
                {
                    Console.Error.WriteLine("usage: Phone.exe [--data FOLDER] [--culture NAME]  (commands on stdin)");
                    return 2;
                }
                if (args[i] == "--data") data = args[i + 1]; else culture = args[i + 1];
            }
            new Device(data, culture) { Out = Console.Out }.Run(Console.In);
            return 0;
        }
    }
}
