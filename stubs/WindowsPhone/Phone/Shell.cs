// Stand-in of the Windows Phone platform (Microsoft.Phone.Shell): the application service and its lifetime events,
// the application bar, the system tray.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public sealed class LaunchingEventArgs : EventArgs { }
    public sealed class ClosingEventArgs : EventArgs { }
    public sealed class DeactivatedEventArgs : EventArgs { }

    public sealed class ActivatedEventArgs : EventArgs { }

    // Declared in App.xaml's ApplicationLifetimeObjects; the device raises its events.
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
            State = new Dictionary<string, object>();
        }

        public static PhoneApplicationService Current { get; private set; }
        // Kept while the app is in the background, dropped when it closes.
        public IDictionary<string, object> State { get; private set; }
        public IdleDetectionMode ApplicationIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        internal void Launch() { if (Launching != null) Launching(this, new LaunchingEventArgs()); }
        internal void Activate() { if (Activated != null) Activated(this, new ActivatedEventArgs()); }
        internal void Deactivate() { if (Deactivated != null) Deactivated(this, new DeactivatedEventArgs()); }

        internal void Close()
        {
            if (Closing != null) Closing(this, new ClosingEventArgs());
            State.Clear();
        }
    }

    public interface IApplicationBarMenuItem
    {
        bool IsEnabled { get; set; }
        string Text { get; set; }
        event EventHandler Click;
    }

    public interface IApplicationBarIconButton : IApplicationBarMenuItem
    {
        Uri IconUri { get; set; }
    }

    public interface IApplicationBar
    {
        bool IsVisible { get; set; }
        bool IsMenuEnabled { get; set; }
        IList Buttons { get; }
        IList MenuItems { get; }
    }

    [ContentProperty("Buttons")]
    public class ApplicationBar : IApplicationBar
    {
        public ApplicationBar()
        {
            IsVisible = IsMenuEnabled = true;
            Buttons = new List<object>();
            MenuItems = new List<object>();
        }

        public bool IsVisible { get; set; }
        public bool IsMenuEnabled { get; set; }
        /// <summary>
        /// Buttons takes any object, in any number, in this stub, while the platform's application
        /// bar accepts at most four icon buttons and throws when more are added.
        /// </summary>
        public IList Buttons { get; private set; }
        public IList MenuItems { get; private set; }
    }

    public class ApplicationBarMenuItem : IApplicationBarMenuItem
    {
        public ApplicationBarMenuItem() { IsEnabled = true; }
        public ApplicationBarMenuItem(string text) : this() { Text = text; }

        public bool IsEnabled { get; set; }
        public string Text { get; set; }
        public event EventHandler Click;

        // The user taps it (nothing happens while it is disabled).
        internal bool PerformClick()
        {
            if (!IsEnabled) return false;
            if (Click != null) Click(this, EventArgs.Empty);
            return true;
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem, IApplicationBarIconButton
    {
        public ApplicationBarIconButton() { }
        public ApplicationBarIconButton(Uri iconUri) { IconUri = iconUri; }

        public Uri IconUri { get; set; }
    }

    public static class SystemTray
    {
        /// <summary>
        /// Only the attached property field is here; the platform also offers static GetIsVisible
        /// and SetIsVisible accessors for it, which this stub lacks.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(SystemTray), new PropertyMetadata(true));
    }
}
