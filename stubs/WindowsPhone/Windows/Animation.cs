// Stand-in of the Windows Phone platform (Silverlight): storyboards and visual states. Nothing runs over time:
// Begin sets the end values at once and raises Completed (through the dispatcher); a storyboard that repeats
// forever leaves its targets as they are and never completes. Stop puts the values back.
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
    public enum EasingMode { EaseOut, EaseIn, EaseInOut }

    public struct RepeatBehavior
    {
        public static RepeatBehavior Forever { get { return new RepeatBehavior { IsForever = true }; } }
        internal bool IsForever;
    }

    public interface IEasingFunction { double Ease(double normalizedTime); }

    public sealed class ExponentialEase : DependencyObject, IEasingFunction
    {
        public double Exponent { get; set; } = 2;
        public EasingMode EasingMode { get; set; } = EasingMode.EaseOut;

        public double Ease(double t)
        {
            Func<double, double> easeIn = x => Exponent == 0 ? x : (Math.Exp(Exponent * x) - 1) / (Math.Exp(Exponent) - 1);
            if (EasingMode == EasingMode.EaseIn) return easeIn(t);
            if (EasingMode == EasingMode.EaseOut) return 1 - easeIn(1 - t);
            return t < 0.5 ? easeIn(t * 2) / 2 : (1 - easeIn(2 - t * 2)) / 2 + 0.5;
        }
    }

    public abstract class Timeline : DependencyObject
    {
        public Duration Duration { get; set; }
        public RepeatBehavior RepeatBehavior { get; set; }
        /// <summary>
        /// AutoReverse is never read: Begin leaves the end value in place, whereas the platform
        /// plays the animation back and holds its start value.
        /// </summary>
        public bool AutoReverse { get; set; }
        public event EventHandler Completed;
        internal void RaiseCompleted() { Completed?.Invoke(this, EventArgs.Empty); }
        internal virtual bool Forever { get { return RepeatBehavior.IsForever; } }
    }

    public sealed class DoubleAnimation : Timeline
    {
        public double? From { get; set; }
        public double? To { get; set; }
        public IEasingFunction EasingFunction { get; set; }
    }

    [ContentProperty("Children")]
    public sealed class Storyboard : Timeline
    {
        public static readonly DependencyProperty TargetNameProperty = DependencyProperty.R<string>("TargetName", typeof(Storyboard));
        public static readonly DependencyProperty TargetPropertyProperty = DependencyProperty.R<PropertyPath>("TargetProperty", typeof(Storyboard));
        static readonly DependencyProperty TargetProperty = DependencyProperty.R<DependencyObject>("Target", typeof(Storyboard));

        public Storyboard() { Children = new Controls.PresentationFrameworkCollection<Timeline> { Owner = this }; }
        public IList<Timeline> Children { get; private set; }

        public static void SetTargetName(Timeline element, string name) { element.SetValue(TargetNameProperty, name); }
        public static void SetTargetProperty(Timeline element, PropertyPath path) { element.SetValue(TargetPropertyProperty, path); }
        public static void SetTarget(Timeline timeline, DependencyObject target) { timeline.SetValue(TargetProperty, target); }

        readonly List<Action> _undo = new List<Action>();
        int _run;

        internal override bool Forever { get { return base.Forever || Children.Any(c => c.Forever); } }

        public void Begin()
        {
            Stop();
            int run = ++_run;
            if (Forever) return;
            // A nested Storyboard among the children gets nothing applied here, since Apply
            // handles only DoubleAnimation; the platform runs the nested storyboard's own
            // children.
            foreach (Timeline c in Children.ToList()) Apply(c);
            Dispatcher.BeginInvoke(new Action(() => { if (run == _run) RaiseCompleted(); }));
        }

        public void Stop()
        {
            _run++;
            for (int i = _undo.Count - 1; i >= 0; i--) _undo[i]();
            _undo.Clear();
        }

        // Sets the animation's end value on its target (SetTarget, or TargetName in the name scope above it).
        void Apply(Timeline t)
        {
            var a = t as DoubleAnimation;
            // A DoubleAnimation with only From ends on From here, whereas the platform animates
            // from From back to the property's base value.
            object end = a?.To ?? a?.From;
            var target = (t.GetValue(TargetProperty) ?? Find(t, (string)t.GetValue(TargetNameProperty))) as DependencyObject;
            var path = (PropertyPath)t.GetValue(TargetPropertyProperty);
            // A target name or property path that does not resolve is skipped without error in
            // this stub; the platform throws on Begin instead.
            if (end == null || target == null || path == null) return;
            var steps = Regex.Matches(path.Path, @"\((?:\w+:)?\w+\.(\w+)\)|(\w+)").Cast<Match>().Select(m => m.Groups[m.Groups[2].Success ? 2 : 1].Value).ToList();
            for (int i = 0; i < steps.Count - 1 && target != null; i++)
                target = target.GetValue(DependencyProperty.Find(target.GetType(), steps[i])) as DependencyObject;
            DependencyProperty dp = target == null ? null : DependencyProperty.Find(target.GetType(), steps.Last());
            if (dp == null) return;
            object local = target.ReadLocalValue(dp);
            target.SetCore(dp, end);
            DependencyObject d = target;
            _undo.Add(() => { if (local == DependencyProperty.UnsetValue) d.ClearValue(dp); else d.SetCore(dp, local); });
        }

        static object Find(DependencyObject from, string name)
        {
            for (DependencyObject d = from; d != null && name != null; d = d.ParentNode)
                if (d.Scope != null && d.Scope.Find(name) is object o) return o;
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

    [ContentProperty("States")]
    public sealed class VisualStateGroup : DependencyObject
    {
        public VisualStateGroup() { States = new Controls.PresentationFrameworkCollection<VisualState> { Owner = this }; }
        public string Name { get; set; }
        public System.Collections.IList States { get; private set; }
        internal VisualState Current;
    }

    public class VisualStateManager : DependencyObject
    {
        static readonly DependencyProperty VisualStateGroupsProperty = DependencyProperty.R<System.Collections.IList>("VisualStateGroups", typeof(VisualStateManager));

        public static System.Collections.IList GetVisualStateGroups(FrameworkElement obj)
        {
            var l = (System.Collections.IList)obj.GetValue(VisualStateGroupsProperty);
            if (l == null) obj.SetValue(VisualStateGroupsProperty, l = new Controls.PresentationFrameworkCollection<VisualStateGroup> { Owner = obj });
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
                        if (s.Name == stateName)
                        {
                            // Going to the state that is already current stops and restarts its
                            // storyboard here, whereas the platform returns true and leaves it
                            // running; useTransitions is ignored.
                            g.Current?.Storyboard?.Stop();
                            g.Current = s;
                            s.Storyboard?.Begin();
                            return true;
                        }
            return false;
        }
    }
}
