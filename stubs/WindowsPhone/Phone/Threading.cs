// Stand-in of the Windows Phone platform (Silverlight): the UI thread's Dispatcher, its SynchronizationContext and
// DispatcherTimer. The device pumps the queue and moves the clock (PhoneHost.Now) that the timers run on.
using System.Collections.Generic;
using System.Threading;
using Microsoft.Phone;

namespace System.Windows.Threading
{
    public sealed class Dispatcher
    {
        readonly Queue<Action> _queue = new Queue<Action>();
        readonly Thread _thread = Thread.CurrentThread;
        internal readonly UiContext Context;
        internal readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();

        internal Dispatcher() { Context = new UiContext(this); }

        public bool CheckAccess() { return Thread.CurrentThread == _thread; }

        public DispatcherOperation BeginInvoke(Action a) { return Post(a); }

        public DispatcherOperation BeginInvoke(Delegate d, params object[] args) { return Post(() => d.DynamicInvoke(args)); }

        internal DispatcherOperation Post(Action a)
        {
            lock (_queue) { _queue.Enqueue(a); Monitor.PulseAll(_queue); }
            return new DispatcherOperation();
        }

        internal void Wake() { lock (_queue) Monitor.PulseAll(_queue); }

        // Runs the queued operations (and those they queue) until none is left and no service call is pending.
        // An exception that the app does not handle ends the pump (the app has crashed).
        internal void Pump()
        {
            for (;;)
            {
                Action a;
                lock (_queue)
                {
                    while (_queue.Count == 0)
                    {
                        if (Context.Pending <= 0) return;
                        Monitor.Wait(_queue, 100);
                    }
                    a = _queue.Dequeue();
                }
                try { a(); }
                catch (Exception ex) { Application.Unhandled(ex); }
            }
        }

        // The clock moved: queues the Tick of each timer that is due.
        internal void FireTimers()
        {
            foreach (DispatcherTimer t in Timers.ToArray())
                if (t.Due <= PhoneHost.Now)
                {
                    t.Due = PhoneHost.Now + t.Interval;
                    Post(t.RaiseTick);
                }
        }
    }

    public sealed class DispatcherOperation
    {
        internal DispatcherOperation() { }
    }

    // Posts to the UI queue, and counts the asynchronous operations (WCF event-based calls) that have started
    // and not yet posted their completion.
    sealed class UiContext : SynchronizationContext
    {
        readonly Dispatcher _d;
        internal int Pending;

        internal UiContext(Dispatcher d) { _d = d; }

        public override void Post(SendOrPostCallback d, object state) { _d.Post(() => d(state)); }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (_d.CheckAccess()) { d(state); return; }
            using (var done = new ManualResetEvent(false))
            {
                _d.Post(() => { try { d(state); } finally { done.Set(); } });
                done.WaitOne();
            }
        }

        public override void OperationStarted() { Interlocked.Increment(ref Pending); }

        public override void OperationCompleted() { Interlocked.Decrement(ref Pending); _d.Wake(); }

        public override SynchronizationContext CreateCopy() { return this; }
    }

    public class DispatcherTimer
    {
        readonly Dispatcher _d = Deployment.Current.Dispatcher;
        internal DateTime Due;

        public TimeSpan Interval { get; set; }
        public bool IsEnabled { get { return _d.Timers.Contains(this); } }
        public event EventHandler Tick;

        public void Start()
        {
            Due = PhoneHost.Now + Interval;
            if (!IsEnabled) _d.Timers.Add(this);
        }

        public void Stop() { _d.Timers.Remove(this); }

        internal void RaiseTick()
        {
            if (IsEnabled && Tick != null) Tick(this, EventArgs.Empty);
        }
    }
}
