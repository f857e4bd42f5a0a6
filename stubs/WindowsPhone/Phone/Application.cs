// Stand-in of the Windows Phone platform (Silverlight): Application, Deployment, MessageBox, StreamResourceInfo.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Windows.Threading;
using Microsoft.Phone;

namespace System.Windows
{
    public class Application
    {
        ResourceDictionary _resources = new ResourceDictionary();

        public Application()
        {
            Current = this;
            ApplicationLifetimeObjects = new List<object>();
        }

        public static Application Current { get; private set; }
        public ResourceDictionary Resources { get { return _resources; } set { _resources = value ?? new ResourceDictionary(); } }
        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get; private set; }
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // The folder of the app's assembly: content files (Build Action Content) sit there.
        internal static string AppFolder
        {
            get { return Path.GetDirectoryName((Current != null ? Current.GetType() : typeof(Application)).Assembly.Location); }
        }

        // An exception the app's code threw on the UI thread: the app may handle it, else it ends the app.
        internal static void Unhandled(Exception ex)
        {
            if (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
            var e = new ApplicationUnhandledExceptionEventArgs(ex, false);
            Application app = Current;
            if (app != null && app.UnhandledException != null) app.UnhandledException(app, e);
            if (!e.Handled) ExceptionDispatchInfo.Capture(ex).Throw();
        }

        // "/Assembly;component/path" gives the assembly's resource "path".
        static Stream ComponentStream(Assembly fallback, string uri)
        {
            int i = uri.IndexOf(";component/", StringComparison.Ordinal);
            if (i < 0) return null;
            string name = uri.Substring(0, i).TrimStart('/');
            Assembly asm = fallback;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if (a.GetName().Name == name) asm = a;
            return asm.GetManifestResourceStream(uri.Substring(i + 11));
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            using (Stream s = ComponentStream(component.GetType().Assembly, resourceLocator.OriginalString))
            {
                if (s == null) throw new ArgumentException("No XAML resource at " + resourceLocator.OriginalString);
                XamlLoader.LoadComponent(component, new StreamReader(s).ReadToEnd());
            }
        }

        // Null when there is no such resource, as on the phone.
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string uri = uriResource.OriginalString;
            Stream s = ComponentStream((Current != null ? Current.GetType() : typeof(Application)).Assembly, uri);
            if (s == null && uri.IndexOf(";component/", StringComparison.Ordinal) < 0)
            {
                string file = Path.Combine(AppFolder, uri.TrimStart('/'));
                if (File.Exists(file)) s = File.OpenRead(file);
            }
            return s == null ? null : new StreamResourceInfo(s, null);
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) { ExceptionObject = ex; Handled = handled; }
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public sealed class Deployment
    {
        static Deployment _current;
        Deployment() { Dispatcher = new Dispatcher(); }

        // The UI dispatcher belongs to the thread that first asks for it (the device's thread).
        public static Deployment Current { get { return _current ?? (_current = new Deployment()); } }
        public Dispatcher Dispatcher { get; private set; }

        // A new UI thread state for a new run of the app (the device calls this on its thread).
        internal static void Reset() { _current = new Deployment(); }
    }

    public enum MessageBoxButton { OK = 0, OKCancel = 1 }
    public enum MessageBoxResult { None = 0, OK = 1, Cancel = 2 }

    public sealed class MessageBox
    {
        MessageBox() { }

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        // The device shows the box and answers with the user's ok or cancel.
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Func<string, string, bool> ask = PhoneHost.AskMessageBox;
            bool ok = ask == null || ask(messageBoxText, caption);
            return ok ? MessageBoxResult.OK : MessageBoxResult.Cancel;
        }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream, string contentType) { Stream = stream; }
        public Stream Stream { get; private set; }
    }
}
