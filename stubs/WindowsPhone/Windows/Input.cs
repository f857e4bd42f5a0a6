// Stand-in of the Windows Phone platform (Silverlight): input events, focus and the device-input hooks
// (System.Windows.DeviceInput) through which the device taps, types, presses keys and swipes.
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace System.Windows.Input
{
    public sealed class MouseButtonEventArgs : RoutedEventArgs
    {
        internal bool Down;
        public bool Handled { get { return IsHandled; } set { IsHandled = value; } }
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public enum Key { None, Back, Tab, Enter, Escape, Space, Unknown = 255 }

    public sealed class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
        public bool Handled { get { return IsHandled; } set { IsHandled = value; } }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public sealed class ManipulationDelta
    {
        public Point Translation { get; internal set; }
    }

    public sealed class ManipulationVelocities
    {
        public Point LinearVelocity { get; internal set; }
    }

    public sealed class ManipulationStartedEventArgs : RoutedEventArgs
    {
        public bool Handled { get { return IsHandled; } set { IsHandled = value; } }
    }

    public sealed class ManipulationDeltaEventArgs : RoutedEventArgs
    {
        public ManipulationDelta CumulativeManipulation { get; internal set; }
        public bool Handled { get { return IsHandled; } set { IsHandled = value; } }
    }

    public sealed class ManipulationCompletedEventArgs : RoutedEventArgs
    {
        public ManipulationDelta TotalManipulation { get; internal set; }
        public ManipulationVelocities FinalVelocities { get; internal set; }
        public bool IsInertial { get; internal set; }
        public bool Handled { get { return IsHandled; } set { IsHandled = value; } }
    }

    public static class FocusManager
    {
        internal static Control Focused;

        public static object GetFocusedElement() { return Focused; }
    }
}

namespace System.Windows
{
    // The device's hands: what the phone's touch screen and keyboard raise.
    public static class DeviceInput
    {
        // A touch on the element (a presenter only wraps what it shows: the finger lands on its content).
        public static void Tap(UIElement e)
        {
            while (e is ContentPresenter && VisualTreeHelper.GetChildrenCount(e) > 0) e = (UIElement)VisualTreeHelper.GetChild(e, 0);
            e.Route(new MouseButtonEventArgs { Down = true }, (u, a) => u.RaiseMouseLeftButtonDown(a));
            e.Route(new MouseButtonEventArgs(), (u, a) => u.RaiseMouseLeftButtonUp(a));
        }

        // Focuses a text field and gives it TEXT as typing does.
        public static void Type(UIElement field, string text)
        {
            (field as Control)?.Focus();
            if (field is TextBox t) t.Text = text;
            else if (field is PasswordBox p) p.Password = text;
        }

        public static void KeyDown(UIElement e, Key key)
        {
            e.Route(new KeyEventArgs { Key = key }, (u, a) => u.RaiseKeyDown(a));
        }

        // A drag of PIXELS down (negative: up) in four moves; a velocity (pixels/s, down when positive) makes it a
        // flick. The events go to the elements under the finger when it touched, even if the element leaves the tree.
        public static void Swipe(UIElement e, double pixels, double? velocity)
        {
            var chain = e.Chain();
            e.Route(new ManipulationStartedEventArgs(), (u, a) => u.RaiseManipulationStarted(a), chain);
            for (int i = 1; i <= 4; i++)
                e.Route(new ManipulationDeltaEventArgs { CumulativeManipulation = new ManipulationDelta { Translation = new Point(0, pixels * i / 4) } },
                    (u, a) => u.RaiseManipulationDelta(a), chain);
            e.Route(new ManipulationCompletedEventArgs
            {
                TotalManipulation = new ManipulationDelta { Translation = new Point(0, pixels) },
                FinalVelocities = new ManipulationVelocities { LinearVelocity = new Point(0, velocity ?? 0) },
                IsInertial = velocity != null
            }, (u, a) => u.RaiseManipulationCompleted(a), chain);
        }

        public static void Load(FrameworkElement root) { if (!root.IsLive) root.GoLive(); }

        public static void Unload(FrameworkElement root) { if (root.IsLive) root.GoDead(); }

        public static void SetSize(FrameworkElement root, double width, double height) { root.SetRootSize(width, height); }
    }
}
