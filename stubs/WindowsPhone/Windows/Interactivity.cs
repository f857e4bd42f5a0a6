// Stand-in of the Blend SDK's System.Windows.Interactivity for Windows Phone: behaviors, and an event trigger
// that runs a command (the Interaction.Behaviors and Interaction.Triggers attached collections).
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace System.Windows.Interactivity
{
    public abstract class Behavior : DependencyObject
    {
        protected DependencyObject AssociatedObject { get; private set; }
        /// <summary>
        /// No checks here, unlike Blend's Attach, which throws InvalidOperationException for a
        /// behavior already attached to another object or for an object that is not of its
        /// associated type.
        /// </summary>
        internal virtual void Attach(DependencyObject d) { AssociatedObject = d; OnAttached(); }
        internal virtual void Detach() { OnDetaching(); AssociatedObject = null; }
        protected virtual void OnAttached() { }
        protected virtual void OnDetaching() { }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected new T AssociatedObject { get { return (T)base.AssociatedObject; } }
    }

    public sealed class InvokeCommandAction : DependencyObject
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.R<ICommand>("Command", typeof(InvokeCommandAction));
        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.R<object>("CommandParameter", typeof(InvokeCommandAction));
        public ICommand Command { get { return (ICommand)GetValue(CommandProperty); } set { SetValue(CommandProperty, value); } }
        public object CommandParameter { get { return GetValue(CommandParameterProperty); } set { SetValue(CommandParameterProperty, value); } }

        internal void Invoke()
        {
            ICommand c = Command;
            if (c != null && c.CanExecute(CommandParameter)) c.Execute(CommandParameter);
        }
    }

    // Runs its actions when the element it is attached to raises the event EventName.
    [ContentProperty("Actions")]
    public sealed class EventTrigger : Behavior
    {
        public EventTrigger() { Actions = new PresentationFrameworkCollection<InvokeCommandAction> { Owner = this }; }
        public string EventName { get; set; } = "Loaded";
        /// <summary>
        /// Takes only InvokeCommandAction here, where Blend's EventTrigger takes any TriggerAction
        /// in a TriggerActionCollection.
        /// </summary>
        public IList<InvokeCommandAction> Actions { get; private set; }
        Delegate _handler;
        EventInfo _event;

        protected override void OnAttached()
        {
            _event = AssociatedObject.GetType().GetEvent(EventName);
            _handler = Delegate.CreateDelegate(_event.EventHandlerType, this, typeof(EventTrigger).GetMethod("Fire", BindingFlags.NonPublic | BindingFlags.Instance));
            _event.AddEventHandler(AssociatedObject, _handler);
        }

        protected override void OnDetaching() { _event.RemoveEventHandler(AssociatedObject, _handler); }

        void Fire(object sender, EventArgs e) { foreach (var a in Actions) a.Invoke(); }

        internal override IEnumerable<DependencyObject> Nodes() { return Actions; }
    }

    // Behaviors (or triggers) attached to an element: they hang under it and inherit its DataContext.
    public sealed class AttachedCollection<T> : PresentationFrameworkCollection<T> where T : Behavior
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

        protected override void ClearItems() { while (Count > 0) RemoveItem(Count - 1); }
    }

    public static class Interaction
    {
        static readonly DependencyProperty BehaviorsProperty = DependencyProperty.R<AttachedCollection<Behavior>>("Behaviors", typeof(Interaction));
        static readonly DependencyProperty TriggersProperty = DependencyProperty.R<AttachedCollection<EventTrigger>>("Triggers", typeof(Interaction));

        public static AttachedCollection<Behavior> GetBehaviors(DependencyObject obj) { return Get<Behavior>(obj, BehaviorsProperty); }
        public static AttachedCollection<EventTrigger> GetTriggers(DependencyObject obj) { return Get<EventTrigger>(obj, TriggersProperty); }

        static AttachedCollection<T> Get<T>(DependencyObject obj, DependencyProperty dp) where T : Behavior
        {
            var c = (AttachedCollection<T>)obj.GetValue(dp);
            if (c == null) obj.SetValue(dp, c = new AttachedCollection<T> { Owner = obj });
            return c;
        }
    }
}
