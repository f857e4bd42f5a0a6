/*
 * Checks that a launch without the paid flag starts on the demo workout's preview, showing its
 * first exercise, and that its menu opens help.
 */
using Xunit;

namespace EltaVik.Tests
{
    [Collection("device")]
    public class LaunchTests
    {
        [Fact]
        public void TrialStartsOnTheDemoWorkoutPreviewAndItsMenuOpensHelp()
        {
            var d = Phone.New();
            string s = d.Launch();
            Assert.Contains("== Today's Workout ==", s);
            Assert.Contains("Demo Workout", s);
            Assert.Contains("Alt. DB Lunge", s);
            Assert.Contains("== Poket Trainer Instructions ==", d.Do("menu Help"));
        }
    }
}
