using Xunit;
using Xunit.Abstractions;

namespace EltaVik.Tests
{
    [Collection("device")]
    public class AccountTests
    {
        readonly ITestOutputHelper _log;
        public AccountTests(ITestOutputHelper log) { _log = log; }

        [Fact]
        public void PaidFirstLaunchShowsDisclaimerThenProfileCreation()
        {
            var d = Phone.New(paid: true);
            string s = d.Launch();
            _log.WriteLine(s);
            Assert.Contains("Disclaimer", d.Title);
            s = d.Do("tap I Accept");
            _log.WriteLine(s);
            s = d.Do("tap OK", "type Email a@b.example", "type Password pw", "tap Male", "tap Beginner", "screen");
            _log.WriteLine(s);
        }
    }
}
