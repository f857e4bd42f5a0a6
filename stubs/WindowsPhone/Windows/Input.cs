// Stand-in of the Windows Phone platform (Silverlight): input events, focus and the device-input hooks
// (System.Windows.DeviceInput) through which the device taps, types, presses keys and swipes.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        internal override bool IsHandled { get { return Handled; } }
        public Point GetPosition(UIElement relativeTo) { return new Point(); }
    }

    public sealed class MouseButtonEventArgs : MouseEventArgs
    {
        internal bool Down;
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    public enum Key
    {
        None, Back, Tab, Enter, Shift, Ctrl, Alt, CapsLock, Escape, Space, PageUp, PageDown, End, Home, Left, Up, Right, Down, Insert, Delete,
        D0, D1, D2, D3, D4, D5, D6, D7, D8, D9, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        NumPad0, NumPad1, NumPad2, NumPad3, NumPad4, NumPad5, NumPad6, NumPad7, NumPad8, NumPad9, Multiply, Add, Subtract, Decimal, Divide,
        Unknown = 255
    }

    public sealed class KeyEventArgs : RoutedEventArgs
    {
        internal bool Up;
        public Key Key { get; internal set; }
        public int PlatformKeyCode { get; internal set; }
        public bool Handled { get; set; }
        internal override bool IsHandled { get { return Handled; } }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);

    public sealed class GestureEventArgs : RoutedEventArgs
    {
        public bool Handled { get; set; }
        internal override bool IsHandled { get { return Handled; } }
        public Point GetPosition(UIElement relativeTo) { return new Point(); }
    }

    public sealed class ManipulationDelta
    {
        public Point Translation { get; internal set; }
        public Point Scale { get; internal set; } = new Point(1, 1);
    }

    public sealed class ManipulationVelocities
    {
        public Point LinearVelocity { get; internal set; }
        public Point ExpansionVelocity { get; internal set; }
    }

    public abstract class ManipulationEventArgsBase : RoutedEventArgs
    {
        public bool Handled { get; set; }
        internal override bool IsHandled { get { return Handled; } }
        public UIElement ManipulationContainer { get; internal set; }
        public Point ManipulationOrigin { get; internal set; }
        internal bool Completes;
        public void Complete() { Completes = true; }
    }

    public sealed class ManipulationStartedEventArgs : ManipulationEventArgsBase { }

    public sealed class ManipulationDeltaEventArgs : ManipulationEventArgsBase
    {
        public ManipulationDelta CumulativeManipulation { get; internal set; }
        public ManipulationDelta DeltaManipulation { get; internal set; }
        public ManipulationVelocities Velocities { get; internal set; }
        public bool IsInertial { get; internal set; }
    }

    public sealed class ManipulationCompletedEventArgs : ManipulationEventArgsBase
    {
        public ManipulationDelta TotalManipulation { get; internal set; }
        public ManipulationVelocities FinalVelocities { get; internal set; }
        public bool IsInertial { get; internal set; }
    }

    public static class FocusManager
    {
        internal static Control Focused;

        public static object GetFocusedElement() { return Focused; }

        internal static void SetFocus(Control c)
        {
            Control old = Focused;
            if (old == c) return;
            Focused = c;
            if (old != null) { old.OnLostFocus(new RoutedEventArgs { OriginalSource = old }); old.RaiseLostFocus(); }
            if (c != null) { c.OnGotFocus(new RoutedEventArgs { OriginalSource = c }); c.RaiseGotFocus(); }
        }
    }

    public enum InputScopeNameValue
    {
        Default = 0, Url = 1, FullFilePath = 2, FileName = 3, EmailUserName = 4, EmailSmtpAddress = 5, LogOnName = 6, PersonalFullName = 7,
        PersonalNamePrefix = 8, PersonalGivenName = 9, PersonalMiddleName = 10, PersonalSurname = 11, PersonalNameSuffix = 12,
        PostalAddress = 13, PostalCode = 14, AddressStreet = 15, AddressStateOrProvince = 16, AddressCity = 17, AddressCountryName = 18,
        AddressCountryShortName = 19, CurrencyAmountAndSymbol = 20, CurrencyAmount = 21, Date = 22, DateMonth = 23, DateDay = 24,
        DateYear = 25, DateMonthName = 26, DateDayName = 27, Digits = 28, Number = 29, OneChar = 30, Password = 31,
        TelephoneNumber = 32, TelephoneCountryCode = 33, TelephoneAreaCode = 34, TelephoneLocalNumber = 35, Time = 36, TimeHour = 37,
        TimeMinorSec = 38, NumberFullWidth = 39, AlphanumericHalfWidth = 40, AlphanumericFullWidth = 41, Text = 49, Chat = 50,
        Search = 51, NameOrPhoneNumber = 52, EmailNameOrAddress = 53, Maps = 55, NumericPassword = 56
    }

    public sealed class InputScopeName
    {
        public InputScopeName() { }
        public InputScopeName(InputScopeNameValue nameValue) { NameValue = nameValue; }
        public InputScopeNameValue NameValue { get; set; }
    }

    public sealed class InputScope
    {
        public System.Collections.IList Names { get; } = new System.Collections.Generic.List<InputScopeName>();
    }
}

namespace System.Windows
{
    // The device's hands: what the phone's touch screen and keyboard would raise.
    public static class DeviceInput
    {
        public static void Tap(UIElement e)
        {
            e.RaiseMouseDown(new MouseButtonEventArgs { Down = true });
            e.RaiseMouseUp(new MouseButtonEventArgs());
            e.RaiseTap(new GestureEventArgs());
        }

        public static void Type(UIElement field, string text)
        {
            (field as Control)?.Focus();
            if (field is TextBox t) { t.Text = text; t.SelectionStart = text.Length; }
            else if (field is PasswordBox p) p.Password = text;
        }

        public static void KeyDown(UIElement e, Key key)
        {
            e.RaiseKeyDown(new KeyEventArgs { Key = key });
            e.RaiseKeyUp(new KeyEventArgs { Key = key, Up = true });
        }

        // A drag of PIXELS down (negative: up) in four moves; a velocity (pixels/s) makes it a flick.
        public static void Swipe(UIElement e, double pixels, double? velocity)
        {
            var start = new ManipulationStartedEventArgs { ManipulationContainer = e };
            e.RaiseManipulationStarted(start);
            double done = 0;
            for (int i = 1; i <= 4 && !start.Completes; i++)
            {
                double step = pixels / 4;
                done += step;
                var d = new ManipulationDeltaEventArgs
                {
                    ManipulationContainer = e,
                    DeltaManipulation = new ManipulationDelta { Translation = new Point(0, step) },
                    CumulativeManipulation = new ManipulationDelta { Translation = new Point(0, done) },
                    Velocities = new ManipulationVelocities { LinearVelocity = new Point(0, velocity ?? 0) }
                };
                e.RaiseManipulationDelta(d);
                if (d.Completes) break;
            }
            e.RaiseManipulationCompleted(new ManipulationCompletedEventArgs
            {
                ManipulationContainer = e,
                TotalManipulation = new ManipulationDelta { Translation = new Point(0, done) },
                FinalVelocities = new ManipulationVelocities { LinearVelocity = new Point(0, velocity ?? 0) },
                IsInertial = velocity != null
            });
        }

        public static void Load(FrameworkElement root) { if (!root.IsLive) root.GoLive(); }

        public static void Unload(FrameworkElement root) { if (root.IsLive) root.GoDead(); }

        public static void SetSize(FrameworkElement root, double width, double height) { root.SetRootSize(width, height); }
    }
}
