/*
 * Backs the help screen with commands that show the text tutorial, open the phone's email composer
 * for support or suggestions, play one of three videos, or continue to the startup view.
 * IsRequired is true when there is no page to go back to.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Phone.Info;
using Microsoft.Phone.Net.NetworkInformation;
using Microsoft.Phone.Tasks;
using System;
using System.Reflection;

namespace EltaVik.ViewModel
{
    public class HelpViewModel : ViewModelBase
    {
        /// <summary>
        /// Gets the ContactSupport.
        /// </summary>
        public RelayCommand ContactSupport { get; private set; }
        public RelayCommand MakeSuggestion { get; private set; }

        /// <summary>
        /// Gets the ShowTutorial.
        /// </summary>
        public RelayCommand ShowTutorial { get; private set; }

        /// <summary>
        /// Gets the PlayVideo.  video is "warmup", "videotutorial", or (other for Core Activation video)
        /// </summary>
        public RelayCommand<string> PlayVideo { get; private set; }

        /// <summary>
        /// Gets the Continue.
        /// </summary>
        public RelayCommand Continue { get; private set; }

        public bool IsRequired
        {
            get { return !NavigationHelper.CanGoBack; }
        }

        /// <summary>
        /// Initializes a new instance of the HelpViewModel class.
        /// </summary>
        public HelpViewModel()
        {
            ShowTutorial = new RelayCommand(() => NavigationHelper.NavigateTo(PTViews.TextScreen, true));
            // The support body is Email_Body formatted with, in order, the device name, OS
            // version, running assembly version and current network type, so its placeholders must
            // follow that order.
            ContactSupport = new RelayCommand(() => ComposeEmail(Resources.Strings.Email_To, 
                Resources.Strings.Email_Subject, string.Format(Resources.Strings.Email_Body,
                DeviceExtendedProperties.GetValue("DeviceName"),
                Environment.OSVersion.ToString(),
                new AssemblyName(System.Reflection.Assembly.GetExecutingAssembly().FullName).Version.ToString(),
                NetworkInterface.NetworkInterfaceType.ToString())));
            // Suggestions use a fixed recipient and subject with an empty body.
            MakeSuggestion = new RelayCommand(() => ComposeEmail("suggestions@fitnessapp.example", "Suggestions to make EltaVik better", ""));
            PlayVideo = new RelayCommand<string>(video =>
                {
                    // Matching is by case-insensitive prefix and needs a non-null parameter; any
                    // value that starts with neither "warmup" nor "videotutorial" plays the core
                    // activation video.
                    if (video.StartsWith("warmup", StringComparison.InvariantCultureIgnoreCase))
                        Helper.PlayVideoWarmup();
                    else if (video.StartsWith("videotutorial", StringComparison.InvariantCultureIgnoreCase))
                        Helper.PlayVideoTutorial();
                    else
                        Helper.PlayVideoCoreActivation();
                });
            Continue = new RelayCommand(() => NavigationHelper.NavigateTo(PTViews.Startup));
        }

        /// <summary>
        /// Fills an EmailComposeTask and shows it; the user still decides whether to send.
        /// </summary>
        private void ComposeEmail(string toAddress, string messageSubject, string messageBody)
        {
            var message = new EmailComposeTask();
            message.To = toAddress;
            message.Subject = messageSubject;
            message.Body = messageBody;
            message.Show();
        }
    }
}
