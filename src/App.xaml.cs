/*
 * Starts the application and keeps the settings, the service helper and the current
 * ExerciseTracker in statics. Launching picks a start view from the trial, disclaimer and account
 * state, and RootFrame_Navigating redirects the initial navigation to it. Deactivation saves the
 * tracker, or only an IsDemo flag in transient state for a demo, and activation rebuilds it. Both
 * deactivation and closing queue history for the last finished set.
 */
using System;
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Resources;
using EltaVik.Resources;
using EltaVik.Model;
using System.Windows.Threading;
using EltaVik.ViewModel;

namespace EltaVik
{
    public partial class App : Application
    {
		private static ExerciseTracker _tracker;
		public static ExerciseTracker Tracker {
			get {
				// At design time each read builds a fresh ExerciseTracker(true), the construction
				// the trial demo uses, so bindings have a tracker without saved state.
				if (GalaSoft.MvvmLight.ViewModelBase.IsInDesignModeStatic)
					return new ExerciseTracker(true);
				return _tracker;
			}
			set {
				// Assigning the same instance is a no-op; otherwise the reference is simply
				// replaced.
				if (_tracker == value)
					return;
				if (_tracker != null)
					_tracker = null;
				_tracker = value;
			}
		}
        private static SettingsHelper _settings;
        public static SettingsHelper Settings { get { return _settings; } }
        private static WebServiceHelper _services;
        public static WebServiceHelper Services { get { return _services; } }
        public PhoneApplicationFrame RootFrame { get; private set; }
        PTViews _startupView;

        public App()
        {
            // Global handler for uncaught exceptions. 
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();
            // Disabled idle detection keeps the app running under the lock screen.
            PhoneApplicationService.Current.ApplicationIdleDetectionMode = IdleDetectionMode.Disabled;
            _settings = new SettingsHelper();
            // Account is never null after this, which the service calls reading
            // App.Settings.Account depend on.
            if (_settings.Account == null)
                _settings.Account = new ProfileInfo();
            _services = new WebServiceHelper();
            // Registered here so it sees the very first navigation, which it may redirect.
            RootFrame.Navigating += new NavigatingCancelEventHandler(RootFrame_Navigating);
        }

        // determine navigation based on login/disclaimer state
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // if this is a trial app, fire off the demo workout
			if (Helper.IsTrial)
			{
				// Trial users skip the disclaimer and account checks entirely.
				Tracker = new ExerciseTracker(true);
                Tracker.SetWorkoutMinutes(0);
				_startupView = PTViews.WorkoutPreview;
			}
            // else the app is normal
			else 
			{
	            // Checks run in order: disclaimer, then account, then saved workout. Startup is
	            // the only choice that leaves the initial navigation untouched.
	            if (!_settings.AgreedToDisclaimer)
	                _startupView = PTViews.Disclaimer;
	            // else, if the user hasn't created an account, send them to login/create account page
	            else if (!_settings.HasAccount) 
	            {
	            	if (Settings.CreatedAccount) {
						_startupView = PTViews.Login;
	            	}
	            	// go to the login/create account selection page by default
	            	else
	            		_startupView = PTViews.Profile;
					// No account means no workout to resume, so any tracker is dropped.
					_tracker = null;
				}
	            else {
					_startupView = PTViews.Startup;
					ExerciseTrackerStore savedState = _settings.WorkoutState;
					ExerciseTracker restoredTracker;
					// if WorkoutState was saved, go straight to the workout preview page and start from there
					if (savedState != null && ((restoredTracker = savedState.ToTracker()) != null)) {
						Tracker = restoredTracker;
						_startupView = PTViews.WorkoutPreview;
					}
					else 
						_settings.ClearWorkoutState();
				}
			}
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // fire off workout preview or saved workout automatically on return
            // WorkoutState is saved whenever the app is deactivated or the final set of a workout is showing
            if (_settings.HasAccount) {
				// A demo tracker still in memory is kept as it is; otherwise saved state replaces
				// the tracker. Saved state is cleared only when none could be restored while a
				// tracker still exists.
				if (Tracker == null || !Tracker.IsDemo) {
					ExerciseTrackerStore savedState = _settings.WorkoutState;
					ExerciseTracker restoredTracker;
					if (savedState != null && ((restoredTracker = savedState.ToTracker()) != null))
						Tracker = restoredTracker;
					else if (Tracker != null)
						_settings.ClearWorkoutState();
				}
			}
            // this is a patch to fix an error where the demo exercise tracker is null
            if (Tracker == null && PhoneApplicationService.Current.State.ContainsKey("IsDemo"))
            {
                PhoneApplicationService.Current.State.Remove("IsDemo");
                Tracker = new ExerciseTracker(true);
                Tracker.SetWorkoutMinutes((int)Settings.WorkoutLength);
            }
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
			if (Tracker != null) {
				// A demo keeps only a flag in transient state; a real workout is persisted to
				// settings.
				if (Tracker.IsDemo)
					PhoneApplicationService.Current.State["IsDemo"] = true;
	            else
	                Settings.WorkoutState = Tracker.ToStore();
			}
            SaveLastHistory();
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            SaveLastHistory();
            ViewModelLocator.Cleanup();
        }

        private void SaveLastHistory()
        {
            // Only a finished workout with a last completed set queues that set's exercises.
            if (Tracker != null && Tracker.IsFinished && Tracker.LastCompletedSet != null)
                ViewModelLocator.ExerciseStatic.QueueUserHistory(Tracker.LastCompletedSet.Exercises, true);
        }

        // Code to execute if a navigation fails
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            if (Debugger.IsAttached)
                // A navigation has failed; break into the debugger
                Debugger.Break();
            Helper.Alert("Navigation failed: " + e.ToString());
        }

        // Code to execute on Unhandled Exceptions
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            if (Debugger.IsAttached)
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            Helper.ShowError(e.ExceptionObject, "Unhandled exception");
            // Marking the exception handled after showing it keeps the app running.
            e.Handled = true;
        }

        #region Phone application initialization

        // Avoid double-initialization
        private bool phoneApplicationInitialized = false;

        // Do not add any additional code to this method
        private void InitializePhoneApplication()
        {
            if (phoneApplicationInitialized)
                return;

            // Create the frame but don't set it as RootVisual yet; this allows the splash
            // screen to remain active until the application is ready to render.
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // Handle navigation failures
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Ensure we don't initialize again
            phoneApplicationInitialized = true;
        }

        // intercept navigation to the "initial" URL and go to the appropriate start page
        private void RootFrame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // Any URI containing initial is cancelled and replayed toward _startupView, unless
            // that is Startup, in which case the default page loads. BeginInvoke queues the new
            // navigation so it runs after this handler returns.
            if (e.Uri.ToString().Contains("initial") && _startupView != PTViews.Startup) {
                e.Cancel = true;
                RootFrame.Dispatcher.BeginInvoke(() => NavigationHelper.NavigateTo(_startupView, RootFrame, true));
            }
        }
        
        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
