/*
 * Shared static utilities: unit conversions and conversions to and from Java epoch milliseconds,
 * image and video URLs under one web root, video playback through the phone's media launcher, a
 * beep or vibration, a cached trial-license check, and alerts and prompts routed to the main page
 * when it is showing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using EltaVik.Resources;
using Microsoft.Devices;
using Microsoft.Phone.Marketplace;
using Microsoft.Xna.Framework.Media;
using EltaVik.ViewModel;
using EltaVik.Views;
using System.ServiceModel;
using EltaVik.PTService;
using Microsoft.Phone;

namespace EltaVik
{
    public static class Helper
    {
        public static void SendSupportMail(string body)
        {
            new EmailComposeTask { To = Strings.Email_To, Subject = Strings.Email_Subject, Body = body }.Show();
        }


        /// <summary>
        /// Holds the cached license result; null means the license has not been checked yet.
        /// </summary>
        private static bool? _isTrial;

        public static string CultureName
        {
            get { return CultureInfo.CurrentCulture.Name; }
        }

        /// <summary>
        /// Adds the milliseconds to JavaMinDate; for example, 86,400,000 gives one day after it. No
        /// time-zone conversion is done.
        /// </summary>
        public static DateTime ConvertJavaDate(long milliseconds)
        {
            return JavaMinDate.AddMilliseconds(milliseconds);
        }

        public static long ToJavaDate(DateTime date)
        {
            // The cast truncates fractional milliseconds, and dates before JavaMinDate give
            // negative values.
            return (long)date.Subtract(JavaMinDate).TotalMilliseconds;
        }

        public static DateTime JavaMinDate
        {
            get
            {
                return new DateTime(1970, 1, 1, 0, 0, 0);
            }
        }

        /// <summary>
        /// Any setting other than FromRegion decides, and it counts as metric only when it is
        /// Metric. With FromRegion or no settings loaded, the phone's region decides.
        /// </summary>
        public static bool IsMetric
        {
            get
            {
                if (App.Settings != null && App.Settings.UnitsFormat != SettingsHelper.UnitsFormats.FromRegion)
                {
                    return App.Settings.UnitsFormat == SettingsHelper.UnitsFormats.Metric;
                }
                else
                {
                    return RegionInfo.CurrentRegion.IsMetric;
                }
            }
        }

        /// <summary>
        /// Rounds to the nearest whole pound: 70 kg gives 154.32, so 154. Math.Round sends exact
        /// halves to the even number.
        /// </summary>
        public static int ConvertKilogramsToPounds(double kilograms)
        {
            return (int) Math.Round(kilograms * 2.20462262);
        }

        public static double ConvertPoundsToKilograms(double pounds)
        {
            return pounds * 0.45359237;
        }

        /// <summary>
        /// Example: 150 lb gives 68.04, so 68.
        /// </summary>
        public static int ConvertPoundsToKilogramsWithRounding(double pounds)
        {
            return (int)Math.Round(pounds * 0.45359237);
        }

        public static double ConvertCentimetersToInches(double centimeters)
        {
            return centimeters * 0.393700787;
        }

        public static double ConvertInchesToCentimeters(double inches)
        {
            return inches * 2.54;
        }

        public static int ConvertInchesToCentimetersWithRounding(double inches)
        {
            return (int)Math.Round(inches * 2.54);
        }

        private static string WEBROOT = "http://eltavik.example";



        public static string GetEquipmentImageUrl(string filename)
        {
            if (!string.IsNullOrEmpty(filename))
            {
                return string.Format("{0}/equipment/{1}", WEBROOT, filename);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only spaces are escaped as %20; a null name throws, whereas GetEquipmentImageUrl returns
        /// null for one.
        /// </summary>
        public static string GetBitmapPath(string imgName)
        {
            return string.Format("{0}/exercise-images/10a/{1}", WEBROOT, imgName.Replace(" ", "%20"));
        }

        public static string GetVideoPath(string videoName)
        {
            return string.Format("{0}/videos/android/{1}", WEBROOT, videoName.Replace(" ", "%20"));
        }

        /// <summary>
        /// The launcher sits in a deferred action so it can run at once or from the prompt's yes
        /// branch. When music is playing, the user is asked first, and choosing no does nothing.
        /// </summary>
        public static void PlayVideo(string filename, bool showControls)
        {
            System.Action playAction = new System.Action(() =>
                {
                    new MediaPlayerLauncher
                    {
                        Controls = showControls ? MediaPlaybackControls.All : MediaPlaybackControls.None,
                        Media = new Uri(GetVideoPath(filename))
                    }.Show();
                });
            if (MediaPlayer.State == MediaState.Playing)
            {
                Helper.Prompt(
                    "Watching this video will stop your music. Would you like to continue?",
                    playAction,
                    null
                );
            }
            else
            {
                playAction.Invoke();
            }
        }
        
        public static void PlayVideoCoreActivation()
        {
            PlayVideo("Core activation.mp4", true);
        }

        public static void PlayVideoWarmup()
        {
            PlayVideo("PT Warmup.mp4", true);
        }

        public static void PlayVideoTutorial()
        {
            PlayVideo("tutorial.mp4", true);
        }
        
        /// <summary>
        /// Gives two-digit minutes and seconds: 125 becomes "02:05" and 3600 becomes "60:00". Past
        /// 99 minutes the minutes field simply widens.
        /// </summary>
        public static string GetMinutesSeconds(int seconds)
        {
            StringBuilder sb = new StringBuilder();
            int minutes = seconds/60;
            seconds %= 60;
            if (minutes < 10)
            {
                sb.Append("0");
            }
            sb.Append(minutes);
            sb.Append(":");
            if (seconds < 10)
            {
                sb.Append("0");
            }
            sb.Append(seconds);
            return sb.ToString();
        }

        public static void Alert(string msg)
        {
            Alert(msg, true);
        }

        /// <summary>
        /// Uses the main page's alert when that page is current; otherwise it falls back to
        /// MessageBox, which ignores showButton.
        /// </summary>
        public static void Alert(string msg, bool showButton)
        {
            PTMainPage page = GetPage();
            if (page != null)
            {
                page.Alert(msg, showButton);
            }
            else
            {
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// Off the main page nothing is shown and neither action runs. The shorter overload passes
        /// null button texts.
        /// </summary>
        public static void Prompt(string msg, string yesText, string noText, Action yesAction, Action noAction)
        {
            PTMainPage page = GetPage();
            if (page != null)
            {
                page.Prompt(msg, yesText, noText, yesAction, noAction);
            }
        }

        public static void Prompt(string msg, Action yesAction, Action noAction)
        {
            Prompt(msg, null, null, yesAction, noAction);
        }

        public static void CloseProgressAlert()
        {
            PTMainPage page = GetPage();
            if (page != null)
            {
                page.CloseProgressAlert();
            }
        }

        /// <summary>
        /// The root visual must be a PhoneApplicationFrame or the cast throws. Returns null
        /// whenever another page is showing.
        /// </summary>
        private static PTMainPage GetPage()
        {
            var frame = (PhoneApplicationFrame)Application.Current.RootVisual;
            if (!(frame.Content is PTMainPage))
            {
                return null;
            }
            return (PTMainPage) frame.Content;
        }

        /// <summary>
        /// When the player is muted, the phone vibrates for 750 ms instead.
        /// FrameworkDispatcher.Update runs before Play because XNA audio needs it pumped in a
        /// Silverlight app.
        /// </summary>
        public static void PlayBeep()
        {
            if (MediaPlayer.IsMuted)
            {
                VibrateController.Default.Start(TimeSpan.FromMilliseconds(750));
                return;
            }
            SoundEffect sound;
            using (Stream stream = TitleContainer.OpenStream("Resources/beep.wav"))
                sound = SoundEffect.FromStream(stream);
            FrameworkDispatcher.Update();
            sound.Play();

        }
        
        /// <summary>
        /// The first successful check is cached. If the license query throws, false is returned and
        /// nothing is cached, so the next read tries again.
        /// </summary>
        public static bool IsTrial
        {
            get
            {
                try
                {
                    if (_isTrial == null)
                    {
                        _isTrial = new LicenseInformation().IsTrial();
                    }
                    return _isTrial.Value;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// An unreachable endpoint gets a fixed connection message; any other exception is shown
        /// with its full ToString text.
        /// </summary>
        public static void ShowError(Exception e, string title)
        {
            if (e is EndpointNotFoundException)
            {
                Helper.Alert("Unable to connect to EltaVik. Please try again later.");
                return;
            }

            Helper.Alert(title + ": " + e.ToString());
        }
    }
}
