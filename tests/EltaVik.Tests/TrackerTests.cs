/*
 * Walks the demo tracker from its first exercise to finished, recording each exercise's name and
 * the rest that follows it, and checks that an ExerciseSet can take an exercise built without
 * questions, a tracker or stored alternates, and can replace it.
 */
using System.Collections.Generic;
using EltaVik.Model;
using Xunit;

namespace EltaVik.Tests
{
    public class TrackerTests
    {
        [Fact]
        public void DemoTrackerWalksEverySetToFinishedWithEachSetsRest()
        {
            var tracker = new ExerciseTracker(true);
            tracker.SetWorkoutMinutes(0);
            var names = new List<string>();
            var rests = new List<int>();
            // GetNext returns null once the tracker has finished, which ends the loop.
            for (Exercise ex = tracker.GetNext(); ex != null; ex = tracker.GetNext())
            {
                names.Add(ex.Name);
                rests.Add(tracker.SecondsToWaitAfterCurrent());
            }
            Assert.True(tracker.IsFinished);
            // the demo has 9 exercises in 5 sets; 60 minutes gives each set 3 rounds
            Assert.Equal(27, names.Count);
            Assert.Equal("Alt. DB Lunge", names[0]);
            Assert.Equal("Swiss Ball Hands to Feet Crunch", names[26]);
            // a rest follows the last exercise of each round, 90 s (60 s for the last set), none after the very last
            Assert.Equal(new[] { 0, 90 }, rests.GetRange(0, 2));
            Assert.Equal(new[] { 60, 60, 0 }, rests.GetRange(24, 3));
            // Five sets of three rounds give 15 round ends; the last has no rest, leaving 14.
            Assert.Equal(14, rests.FindAll(r => r > 0).Count);
        }

        [Fact]
        public void AnExerciseWithoutQuestionsTrackerOrStoredAlternatesIsBuiltReplacedAndRemoved()
        {
            // A set of one round with 90 s of rest.
            var set = new ExerciseSet(90, 1);
            var squat = new Exercise(new PTService.Exercise { name = "Squat" }, set, null);
            var lunge = new Exercise(new PTService.Exercise { name = "Lunge" }, set, null);
            var press = new Exercise(new PTService.Exercise { name = "Press" }, (ExerciseSet)null, null);
            Assert.Empty(squat.Questions);
            // A null store is accepted and leaves the exercise as it is.
            squat.SetAlternatesFromStore(null);
            Assert.True(set.TryReplace(squat, press));
            // Replacing with null returns false; afterwards the set holds only press.
            Assert.False(set.TryReplace(lunge, null));
            Assert.Equal(new[] { press }, set.Exercises);
        }
    }
}
