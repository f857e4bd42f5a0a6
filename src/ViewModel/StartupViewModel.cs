/*
 * Backs the startup screen. The time and location properties read and write App.Settings directly,
 * so one assignment both stores the choice and raises it for bindings. The preview command reuses
 * App.Tracker when it was built for the current location; otherwise it requests a routine from the
 * service and builds a tracker in the callback. The demo command builds a tracker without the
 * service. Both paths set App.Tracker, apply the chosen minutes, then navigate to the workout
 * preview.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using EltaVik.Model;

namespace EltaVik.ViewModel
{
    /// <summary>
    /// This Class binds startup view to .
    /// See http://www.galasoft.ch/mvvm
    /// </summary>
    public class StartupViewModel : ViewModelBase
    {
        /// <summary>
        /// Returns an empty string when no account is stored. At design time it returns a fixed
        /// sample address so the designer shows text.
        /// </summary>
        public string LoggedInEmail
        {
            get
            {
                if (!IsInDesignMode)
                {
                    if (App.Settings.HasAccount)
                    {
                        return App.Settings.Account.Email;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "test@test.example";
                }
            }
        }

        public RelayCommand EditProfile { get; private set; }

        public RelayCommand PreviewWorkout { get; private set; }

        public RelayCommand DemoWorkout { get; private set; }

        public StartupViewModel()
        {
            EditProfile = new RelayCommand(() =>
            {
                NavigationHelper.NavigateTo(PTViews.Profile);
            });

            PreviewWorkout = new RelayCommand(() =>
            {
                // A tracker is rebuilt when none exists or the saved location differs from the one
                // it was built for. A change of length alone only updates the minutes on the
                // existing tracker.
                if (App.Tracker == null || App.Tracker.WorkoutLocation != App.Settings.WorkoutLocation)
                {
                    // The flag is true only for HomeTravel. No navigation happens until the
                    // service call completes and the callback runs.
                    App.Services.GetWorkout(
                        App.Settings.WorkoutLocation == WorkoutLocation.HomeTravel,
                        delegate(object sender, PTService.GetWorkoutRoutine3CompletedEventArgs e)
                        {
                            if (e.Error != null)
                            {
                                Helper.ShowError(e.Error, "Error");
                                return;
                            }
                            StartWorkout(new ExerciseTracker(e.Result, App.Settings.WorkoutLocation));
                        });
                }
                else
                {
                    // The enum's underlying value is what SetWorkoutMinutes receives.
                    App.Tracker.SetWorkoutMinutes((int)App.Settings.WorkoutLength);
                    NavigationHelper.NavigateTo(PTViews.WorkoutPreview);
                }
            });

            DemoWorkout = new RelayCommand(() =>
            {
                StartDemoWorkout();
            });
        }

        private void StartDemoWorkout()
        {
            StartWorkout(new ExerciseTracker(true));
        }

        /// <summary>
        /// The tracker is stored and given the chosen minutes before navigation starts.
        /// </summary>
        private void StartWorkout(ExerciseTracker tracker)
        {
            App.Tracker = tracker;
            App.Tracker.SetWorkoutMinutes((int)App.Settings.WorkoutLength);
            NavigationHelper.NavigateTo(PTViews.WorkoutPreview);
        }

        /// <summary>
        /// The <see cref="HowMuchTime" /> property's name.
        /// </summary>
        public const string HowMuchTimePropertyName = "HowMuchTime";

        /// <summary>
        /// Sets and gets the HowMuchTime property.
        /// </summary>
        public HowMuchTime HowMuchTime
        {
            get
            {
                return App.Settings.WorkoutLength;
            }

            set
            {
                // Equal values return early, so neither settings nor bindings see a redundant
                // change notification.
                if (App.Settings.WorkoutLength == value)
                {
                    return;
                }

                App.Settings.WorkoutLength = value;

                RaisePropertyChanged(HowMuchTimePropertyName);
            }
        }
        
        /// <summary>
        /// The <see cref="WorkoutLocation" /> property's name.
        /// </summary>
        public const string WorkoutLocationPropertyName = "WorkoutLocation";

        /// <summary>
        /// Sets and gets the WorkoutLocation property.
        /// </summary>
        public WorkoutLocation WorkoutLocation
        {
            get
            {
                return App.Settings.WorkoutLocation;
            }

            set
            {
                if (App.Settings.WorkoutLocation == value)
                {
                    return;
                }

                App.Settings.WorkoutLocation = value;

                RaisePropertyChanged(WorkoutLocationPropertyName);
            }
        }

    }
}
