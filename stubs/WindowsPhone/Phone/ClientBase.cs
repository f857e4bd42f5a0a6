// Stand-in of the phone's WCF client base: on the phone, an event-based async call's completion comes back
// through the calling thread's SynchronizationContext (the UI thread). Mono's ClientBase runs it on an I/O
// thread instead, so the generated proxy derives from this class, which posts it back as the phone does.
using System;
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

        protected new void InvokeAsync(BeginOperationDelegate beginOperationDelegate, object[] inValues, EndOperationDelegate endOperationDelegate, SendOrPostCallback operationCompletedCallback, object userState)
        {
            AsyncOperation op = AsyncOperationManager.CreateOperation(userState);
            try
            {
                base.InvokeAsync(beginOperationDelegate, inValues, endOperationDelegate, s => op.PostOperationCompleted(operationCompletedCallback, s), userState);
            }
            catch
            {
                op.OperationCompleted();
                throw;
            }
        }
    }
}
