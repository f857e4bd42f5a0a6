using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Xunit;
using Xunit.Abstractions;

namespace EltaVik.Tests
{
    [Collection("device")]
    public class T6Dbg
    {
        readonly ITestOutputHelper _log;
        public T6Dbg(ITestOutputHelper log) { _log = log; }
        [Fact]
        public void Dbg()
        {
            var d = Phone.New(paid: true);
            d.Launch(); d.Do("tap I Accept", "tap OK");
            var e = d.Find("txtEmail") as Control;
            _log.WriteLine("found " + e + " enabled " + e.IsEnabled + " vis " + e.Visibility);
            _log.WriteLine("focus " + e.Focus() + " " + FocusManager.GetFocusedElement());
            d.Do("enter txtEmail");
            _log.WriteLine("after enter " + FocusManager.GetFocusedElement());
        }
    }
}
