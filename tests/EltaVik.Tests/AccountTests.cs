/*
 * Drives the app end to end through a simulated paid phone. Each test gets a Device from Phone,
 * sends it text commands through Do (tap, type, swipe, menu, back, enter, quit) and asserts on the
 * screen text Do returns, on Title, or on the focused control. A fresh random email per test keeps
 * the accounts apart, and Relaunch restarts on the same data folder so saved progress carries
 * over. The tests share the "device" xUnit collection, so xUnit runs them one at a time instead of
 * in parallel; this matters because focus is read from the static FocusManager.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Xunit;
using Device = Phone.Device;

namespace EltaVik.Tests
{
    /// <summary>Account jobs through the paid device: launch, disclaimer, profile, login, password, logout, pickers, Enter.</summary>
    [Collection("device")]
    public class AccountTests
    {
        /// <summary>
        /// Takes the first ten of the Guid's 32 hex digits and adds a fixed domain, giving an
        /// address that is new on each call, so accounts made by different tests don't collide.
        /// </summary>
        static string Mail() { return Guid.NewGuid().ToString("N").Substring(0, 10) + "@t6.example"; }

        // From the disclaimer at first launch to the startup view, with a new account.
        static Device Created(string email, string password = "secret")
        {
            // The account gets the default password "secret" unless another is given, and the
            // tests that log back in with "secret" rely on that default.
            var d = Phone.Created(email, password);
            d.Do("tap Continue");
            return d;
        }

        /// <summary>
        /// Quits the old device and starts a new one on its DataFolder, so saved data carries over;
        /// callers must keep the returned Device and not use the old one again.
        /// </summary>
        static Device Relaunch(Device d)
        {
            d.Do("quit");
            d = Phone.New(paid: true, folder: d.DataFolder);
            d.Launch();
            return d;
        }

        static string Focused()
        {
            // Gives null when nothing has focus or the focused element is not a FrameworkElement;
            // otherwise it gives that element's Name.
            var f = FocusManager.GetFocusedElement() as FrameworkElement;
            return f == null ? null : f.Name;
        }

        [Fact]
        public void PaidLaunchGoesFromDisclaimerToProfileThenStartupAndResumesASavedWorkout()
        {
            // After the profile is saved, a relaunch opens straight on the startup view.
            // Relaunching again after a workout has started reopens that workout as Today's
            // Workout, with a way back into it.
            var d = Phone.New(paid: true);
            Assert.Contains("[I Accept]", d.Launch());
            string s = d.Do("tap I Accept");
            Assert.Contains("== Create Profile ==", s);
            Assert.Contains("Create and Use Local Profile", s);
            d.Do("tap OK", "type Email " + Mail(), "type Pwd pw", "tap Female", "tap Beginner", "tap Create Profile", "tap OK", "tap Continue");
            d = Relaunch(d);
            Assert.Contains("[Preview Workout]", d.Screen());
            Assert.Contains("== Bodyweight Squat ==", d.Do("tap Preview Workout", "tap I've Got This!"));
            d = Relaunch(d);
            Assert.Equal("Today's Workout", d.Title);
            Assert.Contains("[Back To Workout]", d.Screen());
        }

        [Fact]
        public void CreateProfileWithPickersWelcomesAndGoesToHelp()
        {
            var d = Phone.New(paid: true);
            d.Launch();
            d.Do("tap I Accept", "tap OK", "type Email " + Mail(), "type Pwd secret", "tap Male", "tap Intermediate", "tap Dumbbells",
                 "tap pckHeight", "swipe 5 -160", "menu Done", "tap pckWeight", "swipe 150 -100 -3000", "menu Done", "tap pckBirthdate", "swipe " + (DateTime.Today.Year - 18) + " 160", "menu Done");
            string s = d.Do("tap Create Profile");
            Assert.Contains("== Poket Trainer Instructions ==", s);
            Assert.Contains("Welcome to EltaVik! Your intermediate program", s);
            s = d.Do("tap OK", "tap Continue", "tap Edit Your Profile");
            // Read with the other tests, a swipe of -160 moves a picker one item up (5 to 6 feet,
            // 150 to 151 lbs). The +160 swipe on the birth year therefore moves it one year back,
            // which is why Today.Year - 19 is expected.
            foreach (string x in new[] { "(o) Male", "[6 feet, 5 inches]", "[162 lbs]", (DateTime.Today.Year - 19) + "]", "(o) Intermediate", "[x] Dumbbells" })
                Assert.Contains(x, s);
        }

        [Fact]
        public void CreateProfileNamesWhatIsMissing()
        {
            var d = Phone.New(paid: true);
            d.Launch();
            d.Do("tap I Accept", "tap OK");
            string year = (DateTime.Today.Year - 18).ToString();
            // Each step builds on what the earlier steps filled in, so every Create Profile tap
            // finds the next missing field. At one item per 160, the swipe of 24000 moves the
            // weight from 150 to 0 (150 × 160), and the next step starts from 0. The swipe of
            // -3040 moves the birth year from Today - 18 to Today + 1 (19 × 160), which is a
            // future date.
            foreach (var step in new[] {
                new[] { "screen", "Enter Email" }, new[] { "type Email " + Mail(), "Enter Pwd" }, new[] { "type Pwd pw", "Please select your gender." },
                new[] { "tap Female", "Choose Exp" }, new[] { "tap Beginner\ntap pckWeight\nswipe 150 24000\nmenu Done", "Enter Weight" },
                new[] { "tap pckWeight\nswipe 0 -160\nmenu Done\ntap pckBirthdate\nswipe " + year + " -3040\nmenu Done", "Birthdate can not be in the future" } })
            {
                // Splitting on '\n' turns one step into several commands, and every step ends with
                // a Create Profile tap.
                string s = d.Do((step[0] + "\ntap Create Profile").Split('\n'));
                // Carriage returns are removed so the popup text matches however its lines end.
                // The OK tap after it closes the popup before the next step runs.
                Assert.Contains("-- popup msgPopup --\n  " + step[1], s.Replace("\r", ""));
                d.Do("tap OK");
            }
        }

        [Fact]
        public void AnEmailInUseAsksToLogInOrClearsTheEmail()
        {
            string email = Mail();
            // The first account is made on its own device, which then quits. The second device is
            // new and gets no data folder, yet it still reports the email as taken.
            Created(email).Do("quit");
            var d = Phone.New(paid: true);
            d.Launch();
            string s = d.Do("tap I Accept", "tap OK", "type Email " + email, "type Pwd other", "tap Female", "tap Beginner", "tap Create Profile");
            Assert.Contains("is already associated with this PhoneID", s);
            // No empties the email field. Yes then opens the login form, where the first account's
            // default password "secret" logs in.
            Assert.Contains("field txtEmail: \"\"", d.Do("tap No"));
            s = d.Do("type Email " + email, "tap Create Profile", "tap Yes");
            Assert.Contains("== Email / Password ==", s);
            Assert.Contains("== Poket Trainer Instructions ==", d.Do("type Pwd secret", "tap Login"));
        }

        [Fact]
        public void LoggedOutLaunchShowsLoginWhichAlertsOnAWrongPasswordAndGoesToHelpOnTheRightOne()
        {
            string email = Mail();
            // This password holds a quote and a backslash; the test checks that it still logs in
            // exactly as typed after a wrong try, and that the later change to newpw replaces it.
            var d = Created(email, "se\"c\\1");
            Assert.Contains("== Email / Password ==", d.Do("tap Edit Your Profile", "menu Logout"));
            d = Relaunch(d);
            Assert.Equal("Email / Password", d.Title);
            Assert.Contains("Could not log user in", d.Do("type Email " + email, "type Pwd wrong", "tap Login"));
            Assert.Contains("== Poket Trainer Instructions ==", d.Do("tap OK", "type Pwd se\"c\\1", "tap Login"));
            Assert.Contains(email, d.Do("tap Continue"));
            Assert.Contains("Password changed successfully", d.Do("tap Edit Your Profile", "menu Change Password", "type msgPopupInput newpw", "tap Update"));
            d.Do("tap OK", "tap Update Profile", "tap Edit Your Profile", "menu Logout", "type Email " + email, "type Pwd newpw");
            Assert.Contains("== Poket Trainer Instructions ==", d.Do("tap Login"));
        }

        [Fact]
        public void UpdatingTheProfileSavesTheChangedWeightAndReturns()
        {
            var d = Created(Mail());
            string s = d.Do("tap Edit Your Profile");
            Assert.Contains("== Update Profile ==", s);
            Assert.Contains("[150 lbs]", s);
            // Swiping -160 from 150 moves the weight to 151. The saved change returns to the
            // startup view with no popup, and it is still there after a relaunch.
            s = d.Do("tap 150 lbs", "swipe 150 -160", "menu Done", "tap Update Profile");
            Assert.Contains("[Preview Workout]", s);
            Assert.DoesNotContain("popup", s);
            Assert.Contains("[151 lbs]", Relaunch(d).Do("tap Edit Your Profile"));
        }

        [Fact]
        public void ChangedPasswordStaysWhenTheProfileIsSavedAfterIt()
        {
            string email = Mail();
            var d = Created(email);
            Assert.Contains("Password changed successfully", d.Do("tap Edit Your Profile", "menu Change Password", "type msgPopupInput newpw", "tap Update"));
            d.Do("tap OK", "tap Update Profile", "tap Edit Your Profile", "menu Logout", "type Email " + email);
            // The old password must now fail, which shows that saving the profile after the change
            // did not restore it.
            Assert.Contains("Could not log user in", d.Do("type Pwd secret", "tap Login"));
            Assert.Contains("== Poket Trainer Instructions ==", d.Do("tap OK", "type Pwd newpw", "tap Login"));
        }

        [Fact]
        public void LogoutDuringAWorkoutAsksFirst()
        {
            var d = Created(Mail());
            // Logout is reached from the profile page opened during a running workout, so the app
            // asks first. No stays on Update Profile, Yes logs out, and the logout still holds
            // after a relaunch.
            string s = d.Do("tap Preview Workout", "tap I've Got This!", "menu My Profile", "menu Logout");
            Assert.Contains("Logging out will end your current workout. Do you want to proceed?", s);
            Assert.Contains("== Update Profile ==", d.Do("tap No"));
            Assert.Contains("== Email / Password ==", d.Do("menu Logout", "tap Yes"));
            Assert.Equal("Email / Password", Relaunch(d).Title);
        }

        [Fact]
        public void PickersKeepTheValueOnCancelAndBackAndSwitchUnits()
        {
            var d = Phone.New(paid: true);
            d.Launch();
            d.Do("tap I Accept", "tap OK");
            // Cancel and the back key both drop the swiped value, leaving the defaults of 5 feet,
            // 5 inches and 150 lbs.
            Assert.Contains("[5 feet, 5 inches]", d.Do("tap 5 feet", "swipe 5 -160", "menu Cancel"));
            Assert.Contains("[150 lbs]", d.Do("tap 150 lbs", "swipe 150 -160", "back"));
            Assert.Contains("== Weight ==", d.Do("tap 150 lbs"));
            // Metric units show 150 lbs as 68 kg (150 × 0.4536 ≈ 68.04) and 5 feet 5 inches as 165
            // cm (65 × 2.54 = 165.1).
            Assert.Contains("68\nkg", d.Do("menu Use Metric Units").Replace("\r", ""));
            string s = d.Do("menu Done");
            Assert.Contains("[68 kg]", s);
            Assert.Contains("[165 cm]", s);
        }

        [Fact]
        public void EnterMovesToTheNextFieldOnTheProfileAndLoginForms()
        {
            var d = Phone.New(paid: true);
            d.Launch();
            d.Do("tap I Accept", "tap OK", "enter txtEmail");
            Assert.Equal("txtPassword", Focused());
            d.Do("enter txtPassword");
            // Enter on the last field leaves no TextBox or PasswordBox focused. The same Enter
            // move from email to password is then checked on the login form, reached through the
            // Login menu item.
            Assert.False(FocusManager.GetFocusedElement() is System.Windows.Controls.TextBox || FocusManager.GetFocusedElement() is System.Windows.Controls.PasswordBox);
            Assert.Contains("== Email / Password ==", d.Do("menu Login", "enter txtEmail"));
            Assert.Equal("txtPassword", Focused());
        }
    }
}
