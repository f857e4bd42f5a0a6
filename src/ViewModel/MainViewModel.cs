/*
 * Exposes the workout preview screen's state and commands to the main view. The phase, week, day,
 * sets and start-button text are read from the shared App.Tracker on every get, so they show its
 * state at the moment a binding reads them. The constructor builds four commands: preview an
 * exercise, start or resume a workout, accept the disclaimer, and fetch program recommendations
 * through App.Services. Navigation goes through NavigationHelper, and rest state is read from
 * ViewModelLocator.ExerciseStatic.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows.Media;
using System.Windows.Navigation;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using EltaVik.Model;
using EltaVik.PTService;
using EltaVik.Resources;

namespace EltaVik.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// <para>
    /// Use the <strong>mvvmlight</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class MainViewModel : ViewModelBase
    {

        public const string IsMetricPropertyName = "IsMetric";
        /// <summary>
        /// The starting value is copied from Helper.IsMetric when the view model is created.
        /// </summary>
        private bool _isMetric = Helper.IsMetric;
        public bool IsMetric
        {
            get
            {
                return _isMetric;
            }
            set
            {
                if (_isMetric == value)
                {
                    return;
                }

                var oldValue = _isMetric;
                _isMetric = value;
                // Passing true as the broadcast flag makes MvvmLight also send a property-changed
                // message carrying the old and new values through the messenger, so listeners
                // outside the binding can react to a unit change.
                RaisePropertyChanged(IsMetricPropertyName, oldValue, value, true);
            }
        }

        public string Phase
        {
            get
            {
                return App.Tracker.CurrentLevel;
            }
        }

        /// <summary>
        /// The resource format string receives the tracker's week text; like Phase and Day, this
        /// getter raises no change notification, so a view only shows a new value when it reads the
        /// property again.
        /// </summary>
        public string Week
        {
            get
            {
                return string.Format(Strings.WorkoutPreview_Week, App.Tracker.GetWeekNumString());
            }
        }

        public string Day
        {
            get
            {
                return string.Format(Strings.WorkoutPreview_Day, App.Tracker.GetDayNumString());
            }
        }

        public List<ExerciseSet> Sets
        {
            get
            {
                return App.Tracker.Sets;
            }
        }

        public System.Windows.Navigation.NavigationService NavigationService { get; set; }

        public const string CurrentViewPropertyName = "CurrentView";


        private PTViews _currentView;
        public PTViews CurrentView
        {
            get
            {
                return _currentView;
            }
            set
            {
                if (_currentView == value)
                {
                    return;
                }

                _currentView = value;
                RaisePropertyChanged(CurrentViewPropertyName);
            }
        }

        public Brush ControlBG
        {
            get
            {
                // A dark grey brush is returned only inside the designer; at runtime the binding
                // gets null.
                if (IsInDesignMode)
                {
                    return new SolidColorBrush(Color.FromArgb(255,89, 89, 89));
                }
                else
                {
                    return null;
                }

            }
        }

        public RelayCommand AcceptDisclaimer { get; private set; }
        public RelayCommand<Guid> PreviewExercise { get; private set; }
        public RelayCommand StartWorkout { get; private set; }
        public RelayCommand GetProgramRecommendations { get; private set; }

        public string StartWorkoutText
        {
            get
            {
                // A null tracker falls through to the start text rather than throwing.
                if (App.Tracker != null && App.Tracker.HasStarted)
                {
                    return Strings.WorkoutPreview_BackToWorkout;
                }
                else
                {
                    return Strings.WorkoutPreview_LetsDoIt;
                }
            }
        }

        public string ProgramRecommendations { get; set; }
        public bool CanGoBack
        {
            get
            {
                return NavigationHelper.CanGoBack;
            }
        }

        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel()
        {
            PreviewExercise = new RelayCommand<Guid>((exerciseId) =>
                {
                    // The preview id is set only when no exercise is current, the user is resting,
                    // or the tapped id differs from the current exercise; tapping the exercise
                    // already in progress leaves PreviewExerciseId as it was. Navigation happens
                    // in every case.
                    if (App.Tracker.CurrentExercise == null || ViewModelLocator.ExerciseStatic.IsResting || App.Tracker.CurrentExercise.Id.Equals(exerciseId) == false)
                    {
                        App.Tracker.PreviewExerciseId = exerciseId;
                    }
                    NavigationHelper.NavigateTo(PTViews.Exercise, true);
                }
            );

            StartWorkout = new RelayCommand(() =>
            {
                if (App.Settings != null)
                {
                    // Starting is refused when under 12 hours have passed since
                    // LastWorkoutCompleted: a workout finished at 20:00 and a press at 07:00 the
                    // next day gives 11 hours, so the alert shows and nothing else runs. With null
                    // settings the check is skipped.
                    if (DateTime.Now.Subtract(App.Settings.LastWorkoutCompleted).TotalHours < 12)
                    {
                        Helper.Alert("It has been less than 12 hours since your last workout. Please continue to let your body recover before working out again");
                        return;
                    }
                }
                // Resting takes priority: the user goes back to the rest view and the preview id
                // is left untouched.
                if (ViewModelLocator.ExerciseStatic.IsResting)
                {
                    NavigationHelper.NavigateTo(PTViews.Rest,false);
                    return;
                }
                // Any preview selection is cleared first; when no exercise is current,
                // ShowNextExercise runs to choose one before the exercise view opens.
                App.Tracker.PreviewExerciseId = null;
                if (App.Tracker.CurrentExercise == null)
                {
                    ViewModelLocator.ExerciseStatic.ShowNextExercise.Execute(null);
                }
                NavigationHelper.NavigateTo(PTViews.Exercise);
            });

            AcceptDisclaimer = new RelayCommand(() =>
                {
                    App.Settings.AgreedToDisclaimer = true;
                    NavigationHelper.NavigateTo(PTViews.Profile);
                }
            );

            GetProgramRecommendations = new RelayCommand(() =>
            {
                // The text is fetched once and kept in ProgramRecommendations; later presses show
                // the kept text. On error nothing is stored, so the next press asks again. The
                // account id must have a value, since .Value on an empty nullable throws.
                if (string.IsNullOrEmpty(ProgramRecommendations))
                {
                    App.Services.GetUserRecommendations(App.Settings.Account.Id.Value, (sender, e) =>
                        {
                            if (e.Error != null)
                            {
                                Helper.ShowError(e.Error, "Error");
                                return;
                            }
                            // The property raises no change notification, so the result reaches
                            // the user only through the alert.
                            ProgramRecommendations = e.Result;
                            Helper.Alert(ProgramRecommendations);
                        }
                    );
                }
                else
                {
                    Helper.Alert(ProgramRecommendations);
                }
            }
            );
        }
    }
}
