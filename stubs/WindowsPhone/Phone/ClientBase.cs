// Stand-in of the phone's WCF client base: on the phone, an event-based async call's completion comes back
// through the calling thread's SynchronizationContext (the UI thread). Mono's ClientBase runs it on an I/O
// thread instead, so the generated proxy derives from this class, which posts it back as the phone does.
// Mono's client is not safe for overlapping calls (channel opening, its serializer cache), so one proxy's
// calls run one at a time here: a call made while another is in flight starts after that one completes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace Microsoft.Phone
{
    public class PhoneClientBase<TChannel> : ClientBase<TChannel> where TChannel : class
    {
        public PhoneClientBase() { }
        public PhoneClientBase(string endpointConfigurationName) : base(endpointConfigurationName) { }
        public PhoneClientBase(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public PhoneClientBase(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress) { }
        public PhoneClientBase(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        readonly Queue<Action> _waiting = new Queue<Action>();
        bool _busy;

        protected new void InvokeAsync(BeginOperationDelegate beginOperationDelegate, object[] inValues, EndOperationDelegate endOperationDelegate, SendOrPostCallback operationCompletedCallback, object userState)
        {
            AsyncOperation op = AsyncOperationManager.CreateOperation(userState);
            Action start = () =>
            {
                try
                {
                    base.InvokeAsync(beginOperationDelegate, inValues, endOperationDelegate, s => op.PostOperationCompleted(r =>
                    {
                        try { operationCompletedCallback(r); }
                        finally { StartNext(); }
                    }, s), userState);
                }
                catch
                {
                    op.OperationCompleted();
                    StartNext();
                    throw;
                }
            };
            lock (_waiting)
            {
                if (_busy) { _waiting.Enqueue(start); return; }
                _busy = true;
            }
            start();
        }

        void StartNext()
        {
            Action start;
            lock (_waiting)
            {
                if (_waiting.Count == 0) { _busy = false; return; }
                start = _waiting.Dequeue();
            }
            start();
        }
    }
}
