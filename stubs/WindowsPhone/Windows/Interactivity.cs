// Stand-in of the Blend SDK's System.Windows.Interactivity for Windows Phone: behaviors, and an event trigger
// that runs a command (Interaction.Behaviors / Interaction.Triggers attached collections).
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace System.Windows.Interactivity
{
    public interface IAttachedObject
    {
        DependencyObject AssociatedObject { get; }
        void Attach(DependencyObject dependencyObject);
        void Detach();
    }

    public abstract class Behavior : DependencyObject, IAttachedObject
    {
        public DependencyObject AssociatedObject { get; private set; }
        public void Attach(DependencyObject dependencyObject) { AssociatedObject = dependencyObject; OnAttached(); }
        public void Detach() { OnDetaching(); AssociatedObject = null; }
        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected new T AssociatedObject { get { return (T)base.AssociatedObject; } }
    }

    public abstract class TriggerAction : DependencyObject
    {
        protected abstract void Invoke(object parameter);
        internal void Run(object parameter) { Invoke(parameter); }
    }

    public abstract class TriggerAction<T> : TriggerAction where T : DependencyObject { }

    public sealed class InvokeCommandAction : TriggerAction<DependencyObject>
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.R<ICommand>("Command", typeof(InvokeCommandAction));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.R<object>("CommandParameter", typeof(InvokeCommandAction));
        public ICommand Command { get { return (ICommand)GetValue(CommandProperty); } set { SetValue(CommandProperty, value); } }
        public object CommandParameter { get { return GetValue(CommandParameterProperty); } set { SetValue(CommandParameterProperty, value); } }

        protected override void Invoke(object parameter)
        {
            ICommand c = Command;
            if (c != null && c.CanExecute(CommandParameter)) c.Execute(CommandParameter);
        }
    }

    public abstract class TriggerBase : DependencyObject, IAttachedObject
    {
        protected TriggerBase() { Actions = new TriggerActionCollection { Owner = this }; }
        public TriggerActionCollection Actions { get; private set; }
        public DependencyObject AssociatedObject { get; private set; }
        public void Attach(DependencyObject dependencyObject) { AssociatedObject = dependencyObject; OnAttached(); }
        public void Detach() { OnDetaching(); AssociatedObject = null; }
        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }
        protected void InvokeActions(object parameter) { foreach (TriggerAction a in Actions) a.Run(parameter); }
        internal override System.Collections.Generic.IEnumerable<DependencyObject> Nodes() { return Actions; }
    }

    // Runs its actions when the associated object raises the event EventName (Loaded unless told).
    [ContentProperty("Actions")]
    public class EventTrigger : TriggerBase
    {
        public string EventName { get; set; } = "Loaded";
        Delegate _handler;
        EventInfo _event;

        protected override void OnAttached()
        {
            _event = AssociatedObject.GetType().GetEvent(EventName);
            if (_event == null) throw new ArgumentException("No event " + EventName + " on " + AssociatedObject.GetType().Name);
            MethodInfo fire = typeof(EventTrigger).GetMethod("Fire", BindingFlags.NonPublic | BindingFlags.Instance);
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this, fire);
            _event.AddEventHandler(AssociatedObject, _handler);
        }

        protected override void OnDetaching() { _event?.RemoveEventHandler(AssociatedObject, _handler); }

        void Fire(object sender, EventArgs e) { InvokeActions(e); }
    }

    public sealed class TriggerActionCollection : PresentationFrameworkCollection<TriggerAction> { }

    public class AttachableCollection<T> : PresentationFrameworkCollection<T> where T : DependencyObject, IAttachedObject
    {
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Owner.Attached.Add(item);
            item.Attach(Owner);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            item.Detach();
            Owner.Attached.Remove(item);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }
    }

    public sealed class BehaviorCollection : AttachableCollection<Behavior> { }
    public sealed class TriggerCollection : AttachableCollection<TriggerBase> { }

    public static class Interaction
    {
        static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), null);
        static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), null);

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            var c = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (c == null) obj.SetValue(BehaviorsProperty, c = new BehaviorCollection { Owner = obj });
            return c;
        }

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var c = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (c == null) obj.SetValue(TriggersProperty, c = new TriggerCollection { Owner = obj });
            return c;
        }
    }
}
