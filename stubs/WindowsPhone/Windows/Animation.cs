// Stand-in of the Windows Phone platform (Silverlight): storyboards and visual states. Nothing runs over time:
// Begin sets the end values at once and raises Completed (through the dispatcher); a storyboard that repeats
// forever keeps its targets as they are and never completes.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace System.Windows.Media.Animation
{
    public enum FillBehavior { HoldEnd, Stop }
    public enum ClockState { Active, Filling, Stopped }
    public enum EasingMode { EaseOut, EaseIn, EaseInOut }

    public struct RepeatBehavior
    {
        public RepeatBehavior(double count) : this() { Count = count; HasCount = true; }
        public RepeatBehavior(TimeSpan duration) : this() { Duration = duration; HasDuration = true; }
        public static RepeatBehavior Forever { get { return new RepeatBehavior { IsForever = true }; } }
        internal bool IsForever;
        public double Count { get; private set; }
        public TimeSpan Duration { get; private set; }
        public bool HasCount { get; private set; }
        public bool HasDuration { get; private set; }
        public static bool operator ==(RepeatBehavior a, RepeatBehavior b) { return a.Equals(b); }
        public static bool operator !=(RepeatBehavior a, RepeatBehavior b) { return !a.Equals(b); }
        public override bool Equals(object o) { return o is RepeatBehavior r && r.IsForever == IsForever && r.Count == Count && r.Duration == Duration; }
        public override int GetHashCode() { return Count.GetHashCode(); }
    }

    public struct KeyTime
    {
        public TimeSpan TimeSpan { get; private set; }
        public static KeyTime FromTimeSpan(TimeSpan timeSpan) { return new KeyTime { TimeSpan = timeSpan }; }
        public static implicit operator KeyTime(TimeSpan timeSpan) { return FromTimeSpan(timeSpan); }
    }

    public interface IEasingFunction { double Ease(double normalizedTime); }

    public abstract class EasingFunctionBase : DependencyObject, IEasingFunction
    {
        public EasingMode EasingMode { get; set; } = EasingMode.EaseOut;

        public double Ease(double t)
        {
            switch (EasingMode)
            {
                case EasingMode.EaseIn: return EaseInCore(t);
                case EasingMode.EaseOut: return 1 - EaseInCore(1 - t);
                default: return t < 0.5 ? EaseInCore(t * 2) / 2 : (1 - EaseInCore(2 - t * 2)) / 2 + 0.5;
            }
        }

        protected abstract double EaseInCore(double normalizedTime);
    }

    public sealed class ExponentialEase : EasingFunctionBase
    {
        public double Exponent { get; set; } = 2;
        protected override double EaseInCore(double t) { return Exponent == 0 ? t : (Math.Exp(Exponent * t) - 1) / (Math.Exp(Exponent) - 1); }
    }

    public sealed class QuadraticEase : EasingFunctionBase { protected override double EaseInCore(double t) { return t * t; } }
    public sealed class CubicEase : EasingFunctionBase { protected override double EaseInCore(double t) { return t * t * t; } }
    public sealed class SineEase : EasingFunctionBase { protected override double EaseInCore(double t) { return 1 - Math.Sin(Math.PI / 2 * (1 - t)); } }

    public abstract class Timeline : DependencyObject
    {
        public Duration Duration { get; set; } = Duration.Automatic;
        public TimeSpan? BeginTime { get; set; } = TimeSpan.Zero;
        public RepeatBehavior RepeatBehavior { get; set; } = new RepeatBehavior(1);
        public bool AutoReverse { get; set; }
        public FillBehavior FillBehavior { get; set; }
        public double SpeedRatio { get; set; } = 1;
        public event EventHandler Completed;
        internal void RaiseCompleted() { Completed?.Invoke(this, EventArgs.Empty); }
        internal virtual bool Forever { get { return RepeatBehavior.IsForever; } }
        // The value at the end of the animation (NoValue when it sets none).
        internal virtual object EndValue(object current) { return NoValue; }
        internal static readonly object NoValue = new object();
    }

    public sealed class TimelineCollection : PresentationFrameworkCollection<Timeline> { }

    public sealed class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
        public double? To { get; set; }
        public double? By { get; set; }
        public IEasingFunction EasingFunction { get; set; }
        internal override object EndValue(object current)
        {
            if (To != null) return To.Value;
            if (By != null) return (From ?? (current is double d ? d : 0)) + By.Value;
            return From != null ? (object)From.Value : NoValue;
        }
    }

    public sealed class ColorAnimation : Timeline
    {
        public Color? From { get; set; }
        public Color? To { get; set; }
        public IEasingFunction EasingFunction { get; set; }
        internal override object EndValue(object current) { return To ?? From ?? NoValue; }
    }

    public sealed class PointAnimation : Timeline
    {
        public Point? From { get; set; }
        public Point? To { get; set; }
        internal override object EndValue(object current) { return To ?? From ?? NoValue; }
    }

    public abstract class ObjectKeyFrame : DependencyObject
    {
        public object Value { get; set; }
        public KeyTime KeyTime { get; set; }
    }

    public sealed class DiscreteObjectKeyFrame : ObjectKeyFrame { }
    public sealed class ObjectKeyFrameCollection : PresentationFrameworkCollection<ObjectKeyFrame> { }

    [ContentProperty("KeyFrames")]
    public sealed class ObjectAnimationUsingKeyFrames : Timeline
    {
        public ObjectKeyFrameCollection KeyFrames { get; } = new ObjectKeyFrameCollection();
        internal override object EndValue(object current) { return KeyFrames.Count == 0 ? NoValue : KeyFrames.OrderBy(k => k.KeyTime.TimeSpan).Last().Value; }
    }

    public abstract class DoubleKeyFrame : DependencyObject
    {
        public double Value { get; set; }
        public KeyTime KeyTime { get; set; }
    }

    public sealed class DiscreteDoubleKeyFrame : DoubleKeyFrame { }
    public sealed class LinearDoubleKeyFrame : DoubleKeyFrame { }
    public sealed class EasingDoubleKeyFrame : DoubleKeyFrame { public IEasingFunction EasingFunction { get; set; } }
    public sealed class DoubleKeyFrameCollection : PresentationFrameworkCollection<DoubleKeyFrame> { }

    [ContentProperty("KeyFrames")]
    public sealed class DoubleAnimationUsingKeyFrames : Timeline
    {
        public DoubleKeyFrameCollection KeyFrames { get; } = new DoubleKeyFrameCollection();
        internal override object EndValue(object current) { return KeyFrames.Count == 0 ? NoValue : (object)KeyFrames.OrderBy(k => k.KeyTime.TimeSpan).Last().Value; }
    }

    [ContentProperty("Children")]
    public sealed class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty = DependencyProperty.RegisterAttached("TargetName", typeof(string), typeof(Storyboard), null);
        public static readonly DependencyProperty TargetPropertyProperty = DependencyProperty.RegisterAttached("TargetProperty", typeof(PropertyPath), typeof(Storyboard), null);
        static readonly DependencyProperty TargetProperty = DependencyProperty.RegisterAttached("Target", typeof(DependencyObject), typeof(Storyboard), null);

        public Storyboard() { Children = new TimelineCollection { Owner = this }; }
        public TimelineCollection Children { get; private set; }

        public static void SetTargetName(Timeline element, string name) { element.SetValue(TargetNameProperty, name); }
        public static string GetTargetName(Timeline element) { return (string)element.GetValue(TargetNameProperty); }
        public static void SetTargetProperty(Timeline element, PropertyPath path) { element.SetValue(TargetPropertyProperty, path); }
        public static PropertyPath GetTargetProperty(Timeline element) { return (PropertyPath)element.GetValue(TargetPropertyProperty); }
        public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.SetValue(TargetProperty, target); }

        readonly List<Action> _undo = new List<Action>();
        int _run;
        ClockState _state = ClockState.Stopped;

        internal override bool Forever { get { return base.Forever || Children.Any(c => c.Forever); } }

        public void Begin()
        {
            Stop();
            _state = ClockState.Active;
            int run = ++_run;
            if (Forever) return;
            Apply(this, null, null);
            _state = ClockState.Filling;
            Dispatcher.BeginInvoke(new Action(() => { if (run == _run) RaiseCompleted(); }));
        }

        public void Stop()
        {
            _run++;
            _state = ClockState.Stopped;
            for (int i = _undo.Count - 1; i >= 0; i--) _undo[i]();
            _undo.Clear();
        }

        public void Pause() { }
        public void Resume() { }
        public void Seek(TimeSpan offset) { }
        public void SkipToFill() { }
        public ClockState GetCurrentState() { return _state; }

        void Apply(Timeline t, DependencyObject target, PropertyPath path)
        {
            target = t.GetValue(TargetProperty) as DependencyObject ?? Find(t, GetTargetName(t)) ?? target;
            path = GetTargetProperty(t) ?? path;
            if (t is Storyboard sb)
            {
                foreach (Timeline c in sb.Children.ToList()) if (!c.Forever) Apply(c, target, path);
                return;
            }
            if (target == null || path == null) return;
            var steps = Regex.Matches(path.Path, @"\((?:\w+:)?(\w+)\.(\w+)\)|(\w+)").Cast<Match>()
                .Select(m => m.Groups[3].Success ? m.Groups[3].Value : m.Groups[2].Value).ToList();
            object o = target;
            for (int i = 0; i < steps.Count - 1 && o != null; i++) o = Read(o, steps[i]);
            var d = o as DependencyObject;
            if (d == null || steps.Count == 0) return;
            string last = steps[steps.Count - 1];
            DependencyProperty dp = DependencyProperty.Find(d.GetType(), last);
            var p = d.GetType().GetProperty(last);
            object old = dp != null ? d.GetValue(dp) : p?.GetValue(d, null);
            object v = t.EndValue(old);
            if (v == NoValue) return;
            if (dp != null)
            {
                object local = d.ReadLocalValue(dp);
                d.SetCore(dp, v);
                _undo.Add(() => { if (local == DependencyProperty.UnsetValue) d.ClearValue(dp); else d.SetCore(dp, local); });
            }
            else if (p != null && p.CanWrite)
            {
                p.SetValue(d, XamlLoader.ConvertValue(v, p.PropertyType), null);
                _undo.Add(() => p.SetValue(d, old, null));
            }
        }

        static object Read(object o, string name)
        {
            if (o is DependencyObject d && DependencyProperty.Find(d.GetType(), name) is DependencyProperty dp) return d.GetValue(dp);
            return o.GetType().GetProperty(name)?.GetValue(o, null);
        }

        static DependencyObject Find(DependencyObject from, string name)
        {
            if (name == null) return null;
            for (DependencyObject d = from; d != null; d = d.ParentNode)
                if (d.Scope != null && d.Scope.Find(name) is DependencyObject o) return o;
            return null;
        }
    }
}

namespace System.Windows
{
    [ContentProperty("Storyboard")]
    public sealed class VisualState : DependencyObject
    {
        public string Name { get; set; }
        Storyboard _storyboard;
        public Storyboard Storyboard { get { return _storyboard; } set { _storyboard = value; if (value != null) value.ParentNode = this; } }
    }

    public sealed class VisualTransition : DependencyObject
    {
        public string From { get; set; }
        public string To { get; set; }
        public Duration GeneratedDuration { get; set; }
        public Storyboard Storyboard { get; set; }
    }

    public sealed class VisualStateChangedEventArgs : EventArgs
    {
        public VisualState OldState { get; internal set; }
        public VisualState NewState { get; internal set; }
        public Control Control { get; internal set; }
    }

    [ContentProperty("States")]
    public sealed class VisualStateGroup : DependencyObject
    {
        public VisualStateGroup() { States = new PresentationFrameworkCollection<VisualState> { Owner = this }; }
        public string Name { get; set; }
        public System.Collections.IList States { get; private set; }
        public System.Collections.IList Transitions { get; } = new List<VisualTransition>();
        public VisualState CurrentState { get; internal set; }
        public event EventHandler<VisualStateChangedEventArgs> CurrentStateChanging, CurrentStateChanged;

        internal void GoTo(VisualState s, Control c)
        {
            var e = new VisualStateChangedEventArgs { OldState = CurrentState, NewState = s, Control = c };
            CurrentStateChanging?.Invoke(this, e);
            CurrentState?.Storyboard?.Stop();
            CurrentState = s;
            s.Storyboard?.Begin();
            CurrentStateChanged?.Invoke(this, e);
        }
    }

    public class VisualStateManager : DependencyObject
    {
        static readonly DependencyProperty VisualStateGroupsProperty = DependencyProperty.RegisterAttached("VisualStateGroups", typeof(System.Collections.IList), typeof(VisualStateManager), null);

        public static System.Collections.IList GetVisualStateGroups(FrameworkElement obj)
        {
            var l = (System.Collections.IList)obj.GetValue(VisualStateGroupsProperty);
            if (l == null) obj.SetValue(VisualStateGroupsProperty, l = new PresentationFrameworkCollection<VisualStateGroup> { Owner = obj });
            return l;
        }

        // The groups sit on the control itself or on its root element (template root or content).
        public static bool GoToState(Control control, string stateName, bool useTransitions)
        {
            var roots = new List<FrameworkElement> { control };
            if (VisualTreeHelper.GetChildrenCount(control) > 0 && VisualTreeHelper.GetChild(control, 0) is FrameworkElement f) roots.Add(f);
            foreach (var r in roots)
                foreach (VisualStateGroup g in GetVisualStateGroups(r))
                    foreach (VisualState s in g.States)
                        if (s.Name == stateName) { g.GoTo(s, control); return true; }
            return false;
        }
    }
}
