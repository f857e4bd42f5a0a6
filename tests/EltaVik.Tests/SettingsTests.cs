/*
 * Builds a two-circuit routine in memory, advances a tracker into it, saves it as the workout
 * state and checks that a relaunch on the same data folder restores the position, the set round
 * and the chosen alternate. Then it backdates the stored expiry and checks that the next launch
 * yields no tracker.
 */
using System;
using EltaVik.Model;
using EltaVik.PTService;
using Xunit;

namespace EltaVik.Tests
{
    [Collection("device")]
    public class SettingsTests
    {
        /// <summary>
        /// A service exercise with fresh ids, ten reps and no questions.
        /// </summary>
        static PTService.Exercise Ws(string name)
        {
            return new PTService.Exercise { id = Guid.NewGuid(), circuitId = Guid.NewGuid(), name = name, reps = 10, questions = new QA[0] };
        }

        static Routine2 Routine()
        {
            // Two circuits of two exercises, each done twice, with 60 and 45 seconds of rest.
            return new Routine2
            {
                currentLevel = "Phase 1", day = 1, week = 1,
                circuits = new[]
                {
                    new Circuit { sets = 2, restSeconds = 60, exercises = new[] { Ws("Squat"), Ws("Push-Up") } },
                    new Circuit { sets = 2, restSeconds = 45, exercises = new[] { Ws("Row"), Ws("Plank") } }
                }
            };
        }

        [Fact]
        public void SavedWorkoutComesBackAfterRestartAtItsPlaceWithItsAlternateUnlessExpired()
        {
            var d = Phone.New();
            d.Launch();
            var tracker = new ExerciseTracker(Routine(), WorkoutLocation.HomeTravel);
            tracker.SetWorkoutMinutes(40);
            // Five calls pass Squat, Push-Up, Squat, Push-Up and land on Row.
            for (int i = 0; i < 5; i++) tracker.GetNext();           // set 2, round 1, first exercise
            // Alternate index 0 makes Pull-Up stand in for Row.
            tracker.CurrentExercise.SetAlternatesFromStore(new AlternatesStore { Alternates = new[] { Ws("Pull-Up") }, CurrentAlternateIndex = 0 });
            App.Settings.WorkoutState = tracker.ToStore();
            d.Do("quit");

            d = Phone.New(folder: d.DataFolder);
            d.Launch();
            ExerciseTracker back = App.Settings.WorkoutState.ToTracker();
            Assert.Equal("Pull-Up", back.CurrentExercise.Name);
            // Index 1 is the second circuit, and its first round.
            Assert.Equal(1, back.IndexOfSet(back.CurrentSet));
            Assert.Equal(1, back.CurrentSetIteration());
            // Pull-Up replaced Row, so the next exercise is Plank.
            back.GetNext();
            Assert.Equal("Plank", back.CurrentExercise.Name);

            ExerciseTrackerStore expired = App.Settings.WorkoutState;
            // An expiry a minute ago makes ToTracker return null after the relaunch.
            expired.Expiry = DateTime.Now.AddMinutes(-1);
            App.Settings.WorkoutState = expired;
            d.Do("quit");
            d = Phone.New(folder: d.DataFolder);
            d.Launch();
            Assert.Null(App.Settings.WorkoutState.ToTracker());
        }
    }
}
