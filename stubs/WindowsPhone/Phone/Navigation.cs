// Stand-in of the Windows Phone platform (Silverlight navigation, Microsoft.Phone.Controls): the frame navigates by URI
// to the page whose XAML sits at that path (its x:Class, built with its parameterless constructor), keeps the back
// stack, and handles the back key; pages get OnNavigatingFrom/OnNavigatedFrom/OnNavigatedTo, then Loaded.
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace System.Windows.Navigation
{
    public enum NavigationMode { New, Back, Forward, Refresh, Reset }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(object content, Uri uri, NavigationMode mode) { Content = content; Uri = uri; NavigationMode = mode; }
        public object Content { get; private set; }
        public Uri Uri { get; private set; }
        public NavigationMode NavigationMode { get; private set; }
    }

    public sealed class NavigatingCancelEventArgs : CancelEventArgs
    {
        internal NavigatingCancelEventArgs(Uri uri, NavigationMode mode, bool cancelable) { Uri = uri; NavigationMode = mode; IsCancelable = cancelable; }
        public Uri Uri { get; private set; }
        public NavigationMode NavigationMode { get; private set; }
        public bool IsCancelable { get; private set; }
    }

    public sealed class NavigationFailedEventArgs : EventArgs
    {
        internal NavigationFailedEventArgs(Uri uri, Exception error) { Uri = uri; Exception = error; }
        public Uri Uri { get; private set; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
        public override string ToString() { return Uri + ": " + Exception.Message; }
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);
    public delegate void NavigatingCancelEventHandler(object sender, NavigatingCancelEventArgs e);
    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);
    public delegate void NavigationStoppedEventHandler(object sender, NavigationEventArgs e);

    public sealed class NavigationService
    {
        readonly System.Windows.Controls.Frame _frame;
        internal NavigationService(System.Windows.Controls.Frame frame) { _frame = frame; }
        public bool Navigate(Uri source) { return _frame.Navigate(source); }
        public void GoBack() { _frame.GoBack(); }
        public bool CanGoBack { get { return _frame.CanGoBack; } }
    }

    public sealed class NavigationContext
    {
        internal NavigationContext(Uri uri)
        {
            QueryString = new Dictionary<string, string>();
            string s = uri.OriginalString;
            int q = s.IndexOf('?');
            if (q < 0) return;
            foreach (string pair in s.Substring(q + 1).Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                QueryString[Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq))] = eq < 0 ? "" : Uri.UnescapeDataString(pair.Substring(eq + 1));
            }
        }

        public IDictionary<string, string> QueryString { get; private set; }
    }
}

namespace System.Windows.Controls
{
    public class Frame : ContentControl
    {
        readonly List<KeyValuePair<Uri, PhoneApplicationPage>> _back = new List<KeyValuePair<Uri, PhoneApplicationPage>>();
        readonly NavigationService _service;
        Uri _pending;
        bool _starting;

        public Frame() { _service = new NavigationService(this); }

        public Uri CurrentSource { get; private set; }
        public bool CanGoBack { get { return _back.Count > 0; } }
        public event NavigatingCancelEventHandler Navigating;
        public event NavigatedEventHandler Navigated;
        public event NavigationFailedEventHandler NavigationFailed;
        public event NavigationStoppedEventHandler NavigationStopped;

        public bool Navigate(Uri source) { return Start(source, NavigationMode.New); }

        public void GoBack()
        {
            if (!CanGoBack) throw new InvalidOperationException("There is no entry in the back stack to navigate to.");
            Start(_back[_back.Count - 1].Key, NavigationMode.Back);
        }

        // Navigating and the page's OnNavigatingFrom run at once (either may cancel); the page changes on the dispatcher.
        // A navigation asked for while they run waits on the dispatcher, as the phone does not start one inside another.
        bool Start(Uri uri, NavigationMode mode)
        {
            if (_starting) { Dispatcher.BeginInvoke(() => Start(uri, mode)); return true; }
            var e = new NavigatingCancelEventArgs(uri, mode, true);
            var old = Content as PhoneApplicationPage;
            _starting = true;
            try
            {
                if (Navigating != null) Navigating(this, e);
                if (!e.Cancel && old != null) old.NavigatingFrom(e);
            }
            finally { _starting = false; }
            if (e.Cancel) return false;
            if (_pending != null && NavigationStopped != null) NavigationStopped(this, new NavigationEventArgs(null, _pending, mode));
            Uri me = _pending = uri;
            Dispatcher.BeginInvoke(() => { if (_pending == me) Complete(uri, mode); });
            return true;
        }

        void Complete(Uri uri, NavigationMode mode)
        {
            _pending = null;
            var old = Content as PhoneApplicationPage;
            PhoneApplicationPage page;
            if (mode == NavigationMode.Back)
            {
                page = _back[_back.Count - 1].Value;
                _back.RemoveAt(_back.Count - 1);
            }
            else
            {
                try { page = CreatePage(uri); }
                catch (Exception ex)
                {
                    if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                    var f = new NavigationFailedEventArgs(uri, ex);
                    if (NavigationFailed != null) NavigationFailed(this, f);
                    if (!f.Handled) throw ex;
                    return;
                }
                page.NavigationContext = new NavigationContext(uri);
                if (old != null) _back.Add(new KeyValuePair<Uri, PhoneApplicationPage>(CurrentSource, old));
            }
            var e = new NavigationEventArgs(page, uri, mode);
            if (old != null)
            {
                old.NavigatedFrom(e);
                DeviceInput.Unload(old);
            }
            page.NavigationService = _service;
            CurrentSource = uri;
            Content = page;
            if (Navigated != null) Navigated(this, e);
            page.NavigatedTo(e);
            Show(page);
        }

        internal virtual void Show(PhoneApplicationPage page) { DeviceInput.Load(page); }

        // The page whose XAML is at the URI's path: its x:Class from the app's assembly.
        static PhoneApplicationPage CreatePage(Uri uri)
        {
            string path = uri.OriginalString;
            int q = path.IndexOf('?');
            if (q >= 0) path = path.Substring(0, q);
            Assembly asm = Application.Current.GetType().Assembly;
            using (Stream s = asm.GetManifestResourceStream(path.TrimStart('/')))
            {
                if (s == null) throw new InvalidOperationException("No XAML file at " + path);
                XAttribute cls = XDocument.Load(s).Root.Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"));
                if (cls == null) throw new InvalidOperationException(path + " has no x:Class");
                return (PhoneApplicationPage)Activator.CreateInstance(asm.GetType(cls.Value, true));
            }
        }

        // The back key: the page may cancel; else back, or false when the back stack is empty (the app ends).
        internal bool BackKey()
        {
            var e = new CancelEventArgs();
            var page = Content as PhoneApplicationPage;
            if (page != null) page.BackKeyPress(e);
            if (e.Cancel) return true;
            if (!CanGoBack) return false;
            GoBack();
            return true;
        }

        // The user leaves the app (Start key, a launcher): the page is told it goes to app://external/.
        internal void Leave()
        {
            var uri = new Uri("app://external/");
            var e = new NavigatingCancelEventArgs(uri, NavigationMode.New, false);
            if (Navigating != null) Navigating(this, e);
            var page = Content as PhoneApplicationPage;
            if (page == null) return;
            page.NavigatingFrom(e);
            page.NavigatedFrom(new NavigationEventArgs(null, uri, NavigationMode.New));
        }

        // The user returns to the app: its page is navigated to again.
        internal void Return()
        {
            var page = Content as PhoneApplicationPage;
            if (page == null) return;
            var e = new NavigationEventArgs(page, CurrentSource, NavigationMode.Back);
            if (Navigated != null) Navigated(this, e);
            page.NavigatedTo(e);
        }
    }
}

namespace Microsoft.Phone.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    [Flags]
    public enum PageOrientation { None = 0, Portrait = 1, Landscape = 2, PortraitUp = 5, PortraitDown = 9, LandscapeLeft = 18, LandscapeRight = 34 }

    public enum SupportedPageOrientation { Portrait = 1, Landscape = 2, PortraitOrLandscape = 3 }

    public class OrientationChangedEventArgs : EventArgs
    {
        public OrientationChangedEventArgs(PageOrientation orientation) { Orientation = orientation; }
        public PageOrientation Orientation { get; private set; }
    }

    public class PhoneApplicationFrame : Frame
    {
        // The app's root frame: the one the device starts and drives.
        internal static PhoneApplicationFrame Root;
        internal bool Landscape;

        public PhoneApplicationFrame() { Root = this; }

        internal override void Show(PhoneApplicationPage page)
        {
            Fit(page);
            base.Show(page);
        }

        // Turns the page to the phone's orientation when it supports it, and gives it the screen's size.
        internal void Fit(PhoneApplicationPage page)
        {
            bool land = Landscape && (page.SupportedOrientations & SupportedPageOrientation.Landscape) != 0;
            if (land != ((page.Orientation & PageOrientation.Landscape) != 0))
            {
                // In this stub landscape is always LandscapeLeft, because the device only gives a
                // yes-or-no for landscape; a real phone reports LandscapeLeft or LandscapeRight
                // depending on which way it is turned.
                page.Orientation = land ? PageOrientation.LandscapeLeft : PageOrientation.PortraitUp;
                page.OrientationChange(new OrientationChangedEventArgs(page.Orientation));
            }
            DeviceInput.SetSize(page, land ? 800 : 480, land ? 480 : 800);
        }
    }

    public class PhoneApplicationPage : UserControl
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(PageOrientation), typeof(PhoneApplicationPage), new PropertyMetadata(PageOrientation.Portrait));
        public static readonly DependencyProperty SupportedOrientationsProperty = DependencyProperty.Register("SupportedOrientations", typeof(SupportedPageOrientation), typeof(PhoneApplicationPage), new PropertyMetadata(SupportedPageOrientation.Portrait));

        public PhoneApplicationPage() { State = new Dictionary<string, object>(); }

        public PageOrientation Orientation { get { return (PageOrientation)GetValue(OrientationProperty); } set { SetValue(OrientationProperty, value); } }
        public SupportedPageOrientation SupportedOrientations { get { return (SupportedPageOrientation)GetValue(SupportedOrientationsProperty); } set { SetValue(SupportedOrientationsProperty, value); } }
        public IApplicationBar ApplicationBar { get; set; }
        public System.Windows.Navigation.NavigationService NavigationService { get; internal set; }
        public System.Windows.Navigation.NavigationContext NavigationContext { get; internal set; }
        public IDictionary<string, object> State { get; private set; }
        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;

        protected virtual void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e) { }
        protected virtual void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e) { }
        protected virtual void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e) { }
        protected virtual void OnBackKeyPress(System.ComponentModel.CancelEventArgs e) { }
        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e) { if (OrientationChanged != null) OrientationChanged(this, e); }

        internal void NavigatedTo(System.Windows.Navigation.NavigationEventArgs e) { OnNavigatedTo(e); }
        internal void NavigatedFrom(System.Windows.Navigation.NavigationEventArgs e) { OnNavigatedFrom(e); }
        internal void NavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e) { OnNavigatingFrom(e); }
        internal void BackKeyPress(System.ComponentModel.CancelEventArgs e) { OnBackKeyPress(e); }
        internal void OrientationChange(OrientationChangedEventArgs e) { OnOrientationChanged(e); }
    }
}
