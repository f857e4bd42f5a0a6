using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Xunit;

namespace EltaVik.Tests
{
    // Help, tutorial, history, recommendations, leaving and returning, failing service.
    [Collection("device")]
    public class HelpHistoryTests
    {
        /// <summary>
        /// The shared fixture; tests stop it to make the service unreachable and must start it
        /// again before returning.
        /// </summary>
        readonly Service _service;
        public HelpHistoryTests(Service service) { _service = service; }

        static global::Phone.Device Workout()
        {
            // A paid profile on the help view; Continue leads to startup, then the preview and the
            // routine's first exercise.
            var d = Phone.Created();
            d.Do("tap Continue", "tap Preview Workout", "tap I've Got This");
            return d;
        }

        /// <summary>
        /// Counts non-overlapping literal matches; Escape keeps characters such as '*' from being
        /// read as regex syntax, so Count("* a * a", "* a") is 2.
        /// </summary>
        static int Count(string s, string part) { return Regex.Matches(s, Regex.Escape(part)).Count; }

        [Fact]
        public void HelpPlaysTheVideosAndComposesTheEmails()
        {
            var d = Phone.New();
            d.Launch();
            // On a trial launch help is opened from the menu rather than after profile creation,
            // so it has no Continue button.
            string s = d.Do("menu Help");
            Assert.Contains("== Poket Trainer Instructions ==", s);
            Assert.Contains("Today's workout was created specifically for you", s);
            Assert.DoesNotContain("[Continue]", s);
            // One Do call runs all five taps, and its output holds the effects of every one, so
            // each is checked in s.
            s = d.Do("tap Warm-Up Video", "tap Video Tutorial", "tap Core Activation Video", "tap Contact Support", "tap Make A Suggestion");
            Assert.Contains("* video http://eltavik.example/videos/android/PT%20Warmup.mp4", s);
            Assert.Contains("* video http://eltavik.example/videos/android/tutorial.mp4", s);
            Assert.Contains("* video http://eltavik.example/videos/android/Core%20activation.mp4", s);
            Assert.Contains("* e-mail to Email_To, subject \"7 minute workout app\"", s);
            Assert.Contains("* e-mail to suggestions@fitnessapp.example, subject \"Suggestions to make EltaVik better\"", s);
            // Back from help returns to the preview it was opened from.
            Assert.Contains("== Today's Workout ==", d.Do("back"));
        }

        [Fact]
        public void VideoAsksFirstWhileMusicPlays()
        {
            var d = Phone.New();
            d.Launch();
            // Set on the device before the tap so that the video link asks before it plays.
            d.MusicPlaying = true;
            string s = d.Do("menu Help", "tap Core Activation Video");
            Assert.Contains("Watching this video will stop your music. Would you like to continue?", s);
            // Joining both outputs checks that no video started either when asked or after
            // answering No.
            Assert.DoesNotContain("* video", s + d.Do("tap No"));
            Assert.Contains("* video http://eltavik.example/videos/android/Core%20activation.mp4", d.Do("tap Core Activation Video", "tap Yes"));
        }

        [Fact]
        public void HelpAfterProfileCreationContinuesToStartup()
        {
            var d = Phone.Created();
            // Screen shows the current view without acting; Created leaves the device on the help
            // view.
            string help = d.Screen();
            Assert.Contains("== Poket Trainer Instructions ==", help);
            Assert.Contains("[Continue]", help);
            Assert.Contains("[Preview Workout]", d.Do("tap Continue"));
        }

        [Fact]
        public void TutorialRendersItsMarkupOneBlockALine()
        {
            var d = Phone.New();
            d.Launch();
            string s = d.Do("menu Help", "tap Tutorial & FAQ");
            // Removing "\r" makes the comparison independent of line endings; the heading and the
            // first paragraph are expected on separate lines.
            Assert.Contains("== Video Tutorial ==\nGetting started\nCreate your profile first", s.Replace("\r", ""));
            Assert.DoesNotContain("<", s);
            // The heading is the first inline of its TextBlock and is expected bold with an exact
            // ARGB foreground.
            var h = (Run)((TextBlock)d.Find("Getting started")).Inlines[0];
            Assert.Equal(FontWeights.Bold, h.FontWeight);
            Assert.Equal(Color.FromArgb(0xff, 0xf8, 0x80, 0x17), ((SolidColorBrush)h.Foreground).Color);
            // Emphasised phrases become their own runs, so each is found by text and checked,
            // while the paragraph's first run stays normal.
            var runs = ((TextBlock)d.Find("On the start screen")).Inlines.OfType<Run>().ToList();
            Assert.Equal(FontWeights.Bold, runs.Single(r => r.Text == "how much time").FontWeight);
            Assert.Equal(FontStyles.Italic, runs.Single(r => r.Text == "Preview Workout").FontStyle);
            Assert.Equal(FontWeights.Normal, runs[0].FontWeight);
        }

        [Fact]
        public void WorkoutHistoryListsCategoriesAndShowsAnExercisesHistory()
        {
            var d = Workout();
            // Finishing both exercises of the first round and starting the rest uploads the
            // round's history; a null queue means the upload went through.
            d.Do("menu Finish Workout", "menu Finish Workout", "tap Start Rest Period");
            Assert.Null(App.Settings.HistoryQueue);
            // My Progress groups the recorded exercises under their categories, each exercise
            // being a button.
            string s = d.Do("menu My Progress").Replace("\r", "");
            Assert.Contains("- Chest\n  - [Push-Up]\n- Legs\n  - [Bodyweight Squat]", s);
            s = d.Do("tap Bodyweight Squat").Replace("\r", "");
            // The short date format ("d") of the current culture is what the history view is
            // expected to show for today's sets.
            Assert.Contains("Bodyweight Squat\n- " + DateTime.Now.ToString("d") + "\n  Set 1    12 reps", s);
            Assert.Contains("[Bodyweight Squat]", d.Do("back"));
        }

        [Fact]
        public void RecommendationsAlertTheServicesTextThenShowItAgainWithoutACall()
        {
            var d = Phone.Created();
            d.Do("tap Continue");
            const string text = "No workouts are recorded yet.";
            Assert.Contains(text, d.Do("menu Recommendations"));
            d.Do("tap OK");
            // With the service stopped, a failing call would mail support, so no "* e-mail" in the
            // output shows the second view used the text already received.
            _service.Stop();
            try
            {
                string s = d.Do("menu Recommendations");
                Assert.Contains(text, s);
                Assert.DoesNotContain("* e-mail", s);
            }
            finally { _service.Start(); }
        }

        [Fact]
        public void DeactivatingTheDemoTwiceKeepsIt()
        {
            var d = Phone.New();
            d.Launch();
            // The demo's first exercise is finished, so the step-up is current before suspending
            // and resuming twice.
            d.Do("tap I've Got This", "menu Finish Workout");
            string s = d.Do("deactivate", "activate", "deactivate", "activate");
            Assert.DoesNotContain("exception", s);
            Assert.StartsWith("== Dumbbell Cross Box Step-Up ==", d.Screen());
        }

        [Fact]
        public void RelaunchResumesAWorkoutSavedUnderTwoHoursAndStartsFreshAfter()
        {
            var d = Workout();
            // Finishing the first exercise makes Push-Up current, and a suspend and resume keeps
            // it.
            d.Do("menu Finish Workout");
            d.Do("deactivate", "activate");
            Assert.StartsWith("== Push-Up ==", d.Screen());
            d.Do("quit");
            // A new launch on the same data folder; paid so that the saved workout, not the trial
            // demo, decides the start view.
            d = Phone.New(paid: true, folder: d.DataFolder);
            string s = d.Launch();
            Assert.Contains("== Today's Workout ==", s);
            Assert.Contains("[Back To Workout]", s);
            Assert.Contains("== Push-Up ==", d.Do("tap Back To Workout"));
            // An expiry one minute in the past, saved to disk, makes the next launch drop the
            // workout and start on a fresh preview.
            App.Settings.WorkoutState.Expiry = DateTime.Now.AddMinutes(-1);
            App.Settings.Save();
            d.Do("quit");
            d = Phone.New(paid: true, folder: d.DataFolder);
            Assert.Contains("[Preview Workout]", d.Launch());
            Assert.Null(App.Settings.WorkoutState);
        }

        [Fact]
        public void ClosingQueuesTheLastSetWhichIsKeptWhileTheServiceFailsAndUploadedWhenItAnswers()
        {
            var d = Workout();
            // Nine rounds of two exercises end the routine; the first eight start their rest,
            // which uploads each round, and the ninth only shows the screen.
            for (int i = 0; i < 9; i++) d.Do("menu Finish Workout", "menu Finish Workout", i < 8 ? "tap Start Rest Period" : "screen");
            Assert.Contains("== Workout Complete ==", d.Screen());
            // The last round has no rest period, so nothing was queued or uploaded before
            // quitting.
            Assert.Null(App.Settings.HistoryQueue);
            d.Do("quit");
            // Quitting queues the last round: two entries, one per exercise.
            Assert.Equal(2, App.Settings.HistoryQueue.Count);
            _service.Stop();
            try
            {
                // Relaunching with the service down: the upload of the queue fails with an alert
                // and both entries stay queued.
                d = Phone.New(paid: true, folder: d.DataFolder);
                Assert.Contains("Exception thrown while inserting user history array", d.Launch());
                Assert.Equal(2, App.Settings.HistoryQueue.Count);
                d.Do("quit");
            }
            finally { _service.Start(); }
            // With the service back, the launch uploads the kept queue and clears it.
            d = Phone.New(paid: true, folder: d.DataFolder);
            d.Launch();
            Assert.Null(App.Settings.HistoryQueue);
        }

        [Fact]
        public void FailingCallIsTriedThreeTimesThenMailsSupportAndAlerts()
        {
            var d = Phone.Created();
            d.Do("tap Continue");
            _service.Stop();
            // A listener on the stub's port takes its place; ReuseAddress allows binding straight
            // after the stub process is killed.
            var l = new TcpListener(IPAddress.Loopback, 18731);
            try
            {
                // a server that fails every request: counts the attempts
                l.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                l.Start();
                int tries = 0;
                // A background thread, so it cannot keep the test process alive; stopping the
                // listener makes AcceptTcpClient throw, which ends the loop through the empty
                // catch.
                new Thread(() =>
                {
                    try
                    {
                        for (;;)
                            using (TcpClient c = l.AcceptTcpClient())
                            {
                                Interlocked.Increment(ref tries);
                                NetworkStream n = c.GetStream();
                                // One read takes the request, the reply is a 500 with an empty
                                // body, and the loop then drains until the client closes its end.
                                n.Read(new byte[65536], 0, 65536);
                                byte[] r = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 500 Failed\r\nConnection: close\r\nContent-Length: 0\r\n\r\n");
                                n.Write(r, 0, r.Length);
                                while (n.Read(new byte[1024], 0, 1024) > 0) { }
                            }
                    }
                    catch (Exception) { }
                }) { IsBackground = true }.Start();
                string s = d.Do("menu Recommendations");
                // Three connections reached the listener, and only one support mail was composed
                // for the whole failed call.
                Assert.Equal(3, tries);
                Assert.Equal(1, Count(s, "* e-mail to Email_To"));
                Assert.Contains("Exception thrown while getting user recommendations", s);
                Assert.Contains("-- popup msgPopup --", s);
                // With the listener stopped, the next connection is refused rather than answered.
                l.Stop();
                // the same operation again, now refused: the earlier call's handler must neither retry nor mail again
                s = d.Do("tap OK", "menu Recommendations");
                // Exactly one mail line in this call's output; a second one would come from the
                // earlier call's handler.
                Assert.Equal(1, Count(s, "* e-mail to Email_To"));
                Assert.Contains("Unable to connect to EltaVik. Please try again later.", s);
            }
            finally { l.Stop(); _service.Start(); }
        }

        [Fact]
        public void EachJobsFailingCallAlertsItsErrorWithoutAnUnhandledException()
        {
            // The alert expected from every job whose service call fails here.
            const string error = "Unable to connect to EltaVik. Please try again later.";
            int unhandled = 0;
            var d = Phone.Created();
            d.Do("tap Continue");
            // This handler and the one added after Workout() both stay attached, so any unhandled
            // exception in either half makes the count nonzero.
            Application.Current.UnhandledException += (s, e) => unhandled++;
            _service.Stop();
            try
            {
                // A step may hold several commands separated by '\n', which are split before Do;
                // the last step changes the profile's password.
                foreach (string step in new[] { "tap Preview Workout", "menu My Progress", "menu Recommendations",
                                                "tap Edit Your Profile\nmenu Change Password\ntype msgPopupInput newpw\ntap Update" })
                {
                    Assert.Contains(error, d.Do(step.Split('\n')));
                    d.Do("tap OK");
                }
                // logging out asks for the experience levels again, which fail without an alert; logging in alerts
                Assert.Contains(error, d.Do("menu Logout", "type Email x@t.example", "type Pwd pw", "tap Login"));
            }
            finally { _service.Start(); }
            // A new device built while the service runs, at the first exercise, for the jobs of
            // the exercise view.
            d = Workout();
            Application.Current.UnhandledException += (s, e) => unhandled++;
            _service.Stop();
            try
            {
                Assert.Contains(error, d.Do("menu See History"));
                Assert.Contains(error, d.Do("tap OK", "menu Skip This Step"));
            }
            finally { _service.Start(); }
            // Zero means every failing call was handled by an alert and none escaped to the
            // application.
            Assert.Equal(0, unhandled);
        }
    }
}
