/*
 * Drives a paid beginner profile with dumbbells, at 20 minutes at home, through the preview, the
 * exercise view, its help, the rest period, skipping, history uploads, the timer bar and
 * completion, plus a trial run that ends on the purchase prompt. Every Do output is written to the
 * test output, so a failing test shows the screens it passed through. Tests that stop the service
 * start it again in a finally block, because the fixture is shared by the whole collection.
 */
using System;
using Xunit;
using Xunit.Abstractions;

namespace EltaVik.Tests
{
    // Jobs 9-13, the upload after each set (16) and the rest-timer bar (20), through the device.
    [Collection("device")]
    public class WorkoutTests
    {
        readonly Service _svc;
        readonly ITestOutputHelper _log;
        /// <summary>
        /// The log is xUnit's per-test output.
        /// </summary>
        public WorkoutTests(Service svc, ITestOutputHelper log) { _svc = svc; _log = log; }

        // A paid phone with a new beginner profile (dumbbells) on the startup view, 20 minutes at home chosen.
        global::Phone.Device Startup()
        {
            var d = Phone.Created(null, "pw", "tap Dumbbells");
            d.Do("tap Continue", "tap 20 Minute", "tap Home");
            return d;
        }

        string Do(global::Phone.Device d, params string[] lines)
        {
            // The output of all the given commands, written to the log before it is returned.
            string s = d.Do(lines);
            _log.WriteLine(s);
            return s;
        }

        // From startup: the routine's first exercise started.
        string Start(global::Phone.Device d) { return Do(d, "tap Preview Workout", "tap I've Got This!"); }

        [Fact]
        public void StartupPreviewsTheServiceRoutineAndOneExercise()
        {
            var d = Startup();
            // "screen" prints the current view after the tap, so the selected options can be read.
            string s = Do(d, "tap 40 Minute", "screen");
            Assert.Contains("(o) 40 Minute Workout", s);
            Assert.Contains("(o) Home / Travel", s);
            Assert.Contains("menu: Demo Workout", s);
            s = Do(d, "tap Preview Workout");
            Assert.Equal("Today's Workout", d.Title);
            // The first set is done three times and lists each exercise with its rep range.
            Assert.Contains("Beginner - Phase 1\nWeek\nDay\n- 3x\n  - [Bodyweight Squat 12-15]\n  - [Push-Up As many as you can]\n- 3x", s);
            Assert.Contains("[I've Got This!]", s);
            // a preview shows the set count, no start blink, and a history button instead of finishing
            s = Do(d, "tap Push-Up");
            Assert.Equal("Push-Up", d.Title);
            // A preview has no "Let's Start" and shows the plain set count.
            Assert.Contains("sets\n3\nreps\nAs many as you can\napp bar: [Info] [Video] [Help] [History]\n", s);
            Assert.Contains("[I've Got This!]", Do(d, "back"));
        }

        [Fact]
        public void ExerciseShowsItsTextsInfoVideoAndLandscapeLayout()
        {
            var d = Startup();
            string s = Start(d);
            Assert.Equal("Bodyweight Squat", d.Title);
            Assert.Contains("image http://eltavik.example/exercise-images/10a/Bodyweight%20Squat%20beginning.jpg\n", s);
            // The exercise view shows the current set out of the total and its reps before it
            // starts.
            Assert.Contains("sets\n1 of 1\nreps\n12-15\nLet's Start\napp bar: [Info] [Video] [Help] [Finish Workout]\nmenu: See History | Skip This Step |", s);
            Assert.Contains("Push your hips back", Do(d, "menu Info"));
            Assert.Contains("* video http://eltavik.example/videos/android/Bodyweight%20Squat.mp4", Do(d, "tap OK", "menu Video"));
            // The elements are taken before rotating, so the checks show that the same elements
            // are resized and moved between containers.
            var sets = (System.Windows.Controls.TextBlock)d.Find("txtSetsInfo");
            var startNow = (System.Windows.FrameworkElement)d.Find("startNow");
            Assert.Contains("(landscape)", Do(d, "rotate"));
            // Landscape uses a 28-point set text and puts startNow in bottomContainer; portrait
            // uses 32 and sideContainer.
            Assert.Equal(28, sets.FontSize);
            Assert.Contains(startNow, ((System.Windows.Controls.Panel)d.Find("bottomContainer")).Children);
            Do(d, "rotate");
            Assert.Equal(32, sets.FontSize);
            Assert.Contains(startNow, ((System.Windows.Controls.Panel)d.Find("sideContainer")).Children);
            // finished: the next exercise of the set
            Assert.Contains("sets\n1 of 1\nreps\nAs many as you can", Do(d, "menu Finish Workout"));
            Assert.Equal("Push-Up", d.Title);
        }

        [Fact]
        public void CommonProblemsListTheQuestionsAndTapShowsTheAnswer()
        {
            var d = Startup();
            Start(d);
            // On an exercise, help lists its common problems and the title stays the exercise's.
            string s = Do(d, "menu Help");
            Assert.Equal("Bodyweight Squat", d.Title);
            Assert.Contains("- My heels come off the floor", s);
            Assert.Contains("-- popup msgPopup --\n  Push your hips back as if sitting in a chair", Do(d, "tap My heels come off the floor"));
            Assert.Contains("Let's Start", Do(d, "tap OK", "back"));
        }

        [Fact]
        public void RestTakesRepsAndWeightBeepsAt15And0ThenTheExerciseReturns()
        {
            var d = Phone.New();
            d.Launch(); // trial: the demo workout, whose exercises use weight
            string s = Do(d, "tap I've Got This!", "menu Finish Workout", "menu Finish Workout");
            Assert.Equal("Rest Period", d.Title);
            // The demo's first rest is 90 s and lists each exercise with its reps and weight
            // entries.
            Assert.Contains("01:30\n- Alt. DB Lunge\n  I Completed\n  [8]\n  Weight Used (lbs)\n  [0 lbs]\n- Dumbbell Cross Box Step-Up", s);
            Assert.Contains("to repeat.\n[Start Rest Period]", s);
            // Each value opens a picker that a swipe moves, and Done closes it; reps go from 8 to
            // 9.
            Do(d, "tap 8", "swipe 8 -200", "menu Done", "tap 0 lbs", "swipe 0 -300", "menu Done");
            Assert.Equal((short)9, App.Tracker.Sets[0].Exercises[0].HistoricReps);
            Assert.True(App.Tracker.Sets[0].Exercises[0].HistoricWeight > 0);
            // After 74 of 90 s, 16 remain; the first beep comes at 15 s.
            s = Do(d, "wait 74");
            Assert.Contains("00:16", s);
            Assert.DoesNotContain("beep", s);
            // One more second gives 00:15 and a beep; 14 more stay silent.
            s = Do(d, "wait 1");
            Assert.Contains("* sound beep.wav", s);
            Assert.Contains("00:15", s);
            Assert.DoesNotContain("beep", Do(d, "wait 14"));
            // At zero the rest ends with a beep and the first exercise returns for round 2 of 3.
            s = Do(d, "wait 1");
            Assert.Contains("* sound beep.wav", s);
            Assert.Equal("Alt. DB Lunge", d.Title);
            Assert.Contains("sets\n2 of 3", s);
        }

        [Fact]
        public void SkipSwapsInTheAlternateThenSkipsWhenNoneIsLeft()
        {
            var d = Startup();
            Start(d);
            string s = Do(d, "menu Skip This Step");
            // Skipping asks whether to skip the step in future workouts.
            Assert.Contains("Do you want this step to be skipped in future workouts?\n  [Yes]\n  [No]", s);
            Do(d, "tap Yes");
            // The squat's only alternate replaces it.
            Assert.Equal("Alternating Dumbbell Lunge", d.Title);
            // the only alternate used up: skipping now leaves the step out
            Do(d, "menu Skip This Step", "tap Yes");
            // With no alternate left, Yes removes the step and the next exercise comes up.
            Assert.Equal("Push-Up", d.Title);
            // none at all for this one
            Assert.Contains("Could not find any alternate exercises to swap with.", Do(d, "menu Skip This Step"));
            Do(d, "tap Yes");
            // Yes after the alert still skips Push-Up.
            Assert.Equal("Superman Hold", d.Title);
        }

        [Fact]
        public void ExerciseHistoryShowsTheUploadedSetAndClearsTheQueue()
        {
            var d = Startup();
            Do(d, "tap Preview Workout", "tap Bodyweight Squat");
            // Before any workout the exercise has no history.
            Assert.Contains("No history found for this exercise.", Do(d, "menu History"));
            Do(d, "tap OK", "back", "tap I've Got This!", "menu Finish Workout", "menu Finish Workout");
            // Finishing alone uploads nothing; the history goes up when the rest starts.
            Assert.Null(App.Settings.HistoryQueue);
            // The swipe takes the reps from 12 to 13, the value the history later shows.
            Do(d, "tap 12", "swipe 12 -200", "menu Done", "tap Start Rest Period");
            // the set went to the service and the queue was emptied
            Assert.Null(App.Settings.HistoryQueue);
            Assert.Equal("Superman Hold", d.Title);
            string s = Do(d, "back", "tap Bodyweight Squat", "menu History");
            // The uploaded set appears under today's short date with the changed reps.
            Assert.Contains("Bodyweight Squat\n- " + DateTime.Now.ToString("d") + "\n  Set 1    13 reps\n", s);
            // Back To Workout returns to the exercise that was current.
            Assert.Contains("Superman Hold", Do(d, "back", "back", "tap Back To Workout"));
        }

        [Fact]
        public void HistoryQueuedWhileTheServiceIsDownGoesUpWithTheNextSet()
        {
            var d = Startup();
            Start(d);
            Do(d, "menu Finish Workout", "menu Finish Workout");
            _svc.Stop();
            try
            {
                // With the service stopped, starting the rest fails the upload, mails support and
                // keeps both entries queued.
                Assert.Contains("* e-mail", Do(d, "tap Start Rest Period"));
                Assert.Equal(2, App.Settings.HistoryQueue.Count);
            }
            finally { _svc.Start(); }
            // The next round's rest uploads the queued entries with its own, leaving the queue
            // empty.
            Do(d, "menu Finish Workout", "menu Finish Workout", "tap Start Rest Period");
            Assert.Null(App.Settings.HistoryQueue);
        }

        [Fact]
        public void TimerBarOutsideRestCountsAndReturnsToRest()
        {
            var d = Startup();
            Start(d);
            Do(d, "menu Finish Workout", "menu Finish Workout");
            string s = Do(d, "menu Help", "wait 5");
            Assert.Equal("Poket Trainer Instructions", d.Title);
            // Five seconds into the 90 s rest, viewed from help, the bar shows 01:25.
            Assert.Contains("-- popup timerPopup --\n  01:25", s);
            // Tapping the bar returns to the rest view and hides it.
            s = Do(d, "tap timerPopup");
            Assert.Equal("Rest Period", d.Title);
            Assert.DoesNotContain("popup timerPopup", s);
            // the rest ends outside: the bar offers to continue, and its tap brings the next exercise
            s = Do(d, "menu Help", "wait 85");
            Assert.Contains("-- popup timerPopup --\n  Continue workout", s);
            Do(d, "tap timerPopup");
            Assert.Equal("Superman Hold", d.Title);
        }

        [Fact]
        public void FinishingTheLastSetCompletesTheWorkoutForReview()
        {
            var d = Startup();
            Start(d);
            // Three rounds of two; the last round's finish shows Workout Complete instead of a
            // rest.
            string s = Do(d, "menu Finish Workout", "menu Finish Workout", "tap Start Rest Period", "menu Finish Workout", "menu Finish Workout",
                "tap Start Rest Period", "menu Finish Workout", "menu Finish Workout");
            Assert.Equal("Workout Complete", d.Title);
            // Only the last screen, from its final "==" heading on, is checked.
            s = s.Substring(s.LastIndexOf("=="));
            Assert.Contains("- Glute Bridge\n  I Completed\n  [12]\nSee you next time!\n[Review Workout]", s);
            // A paid profile gets no purchase prompt, and the last round has no rest to start.
            Assert.DoesNotContain("Buy the full version", s);
            Assert.DoesNotContain("[Start Rest Period]", s);
            s = Do(d, "tap Review Workout");
            Assert.Equal("Review Workout", d.Title);
            Assert.Contains("[Back To Workout]", s);
        }

        [Fact]
        public void StartingWithin12HoursOfTheLastWorkoutAlerts()
        {
            var d = Startup();
            // 11.9 hours ago is inside the 12-hour window, so starting alerts and stays on the
            // preview.
            App.Settings.LastWorkoutCompleted = DateTime.Now.AddHours(-11.9);
            string s = Start(d);
            Assert.Equal("Today's Workout", d.Title);
            Assert.Contains("It has been less than 12 hours since your last workout.", s);
            // 12.1 hours ago is outside the window, so the workout starts.
            App.Settings.LastWorkoutCompleted = DateTime.Now.AddHours(-12.1);
            Do(d, "tap OK", "tap I've Got This!");
            Assert.Equal("Bodyweight Squat", d.Title);
        }

        [Fact]
        public void DemoWorkoutRunsWithoutTheServiceAndAlertsOnSkipAndHistory()
        {
            var d = Startup();
            _svc.Stop();
            try
            {
                // Without the service, the demo's exercise history is unavailable.
                Assert.Contains("This feature is not available", Do(d, "menu Demo Workout", "tap Alt. DB Lunge", "menu History"));
                string s = Do(d, "tap OK", "back", "tap I've Got This!");
                Assert.Equal("Alt. DB Lunge", d.Title);
                Assert.Contains("menu: See History | Skip This Step |", s);
                Assert.Contains("This feature is not available", Do(d, "menu See History"));
                Assert.Contains("This feature is not available", Do(d, "tap OK", "menu Skip This Step"));
                Do(d, "tap OK", "menu Finish Workout", "menu Finish Workout", "tap Start Rest Period");
                // The demo's rounds are not queued for upload while the service is down.
                Assert.Null(App.Settings.HistoryQueue);
                Assert.Equal("Alt. DB Lunge", d.Title);
            }
            finally { _svc.Start(); }
        }

        [Fact]
        public void TrialFinishPromptsToBuyWithItsButtons()
        {
            var d = Phone.New();
            d.Launch();
            Do(d, "tap I've Got This!");
            string s = null;
            while (d.Title != "Workout Complete") s = d.Do(d.Title == "Rest Period" ? "tap Start Rest Period" : "menu Finish Workout");
            _log.WriteLine(s);
            Assert.Contains("-- popup msgPopup --\n  Thank you for trying out EltaVik. Buy the full version", s);
            Assert.Contains("  [Yes]\n  [No]", s);
            // Yes opens the marketplace.
            Assert.Contains("* marketplace", Do(d, "tap Yes"));
        }
    }
}
