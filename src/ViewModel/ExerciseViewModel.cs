/*
 * Drives the exercise, rest and history screens of a running workout, mostly through commands
 * bound from the views. Nearly all state lives in the shared App.Tracker (current exercise and
 * set, seconds remaining, demo and finished flags) and App.Settings (saved workout state, history
 * queue); this class itself keeps only the rest timer, the timer text and the history on display.
 * Finishing an exercise goes through ShowNextExerciseWithRest, which advances the tracker, saves
 * or clears the stored workout and, at the end of a set, starts a one-second rest countdown. When
 * the countdown reaches zero, or ProceedToExercise is invoked directly, the last completed set is
 * queued as history and uploaded. Records stay queued in settings until an upload succeeds, so a
 * failed upload is retried on later calls, including at construction.
 */
using System;
using System.Linq;
using System.Windows;
using GalaSoft.MvvmLight;
using EltaVik.Model;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Ioc;
using Microsoft.Phone.Tasks;
using System.Windows.Threading;
using EltaVik.Resources;

namespace EltaVik.ViewModel
{
    public class ExerciseViewModel : ViewModelBase
    {
        public RelayCommand ShowInfo
        {
            get;
            private set;
        }

        public RelayCommand PlayVideo
        {
            get;
            private set;
        }

        public RelayCommand GetAlternateExercise
        {
            get;
            private set;
        }

        public RelayCommand ShowNextExercise
        {
            get;
            private set;
        }

        /// <summary>
        /// A true parameter forces the rest screen even in the middle of a set; null or false rests
        /// only at the end of a set or when the workout is finished.
        /// </summary>
        public RelayCommand<Boolean?> ShowNextExerciseWithRest
        {
            get;
            private set;
        }

        public RelayCommand ProceedToExercise
        {
            get;
            private set;
        }

        public RelayCommand ShowCommonProblems
        {
            get;
            private set;
        }

        public RelayCommand ShowUserHistory
        {
            get;
            private set;
        }

        public RelayCommand ShowExerciseHistory
        {
            get;
            private set;
        }

        public RelayCommand<EltaVik.PTService.ExerciseHistory> PreviewExerciseHistory
        {
            get;
            private set;
        }

        public RelayCommand ReviewWorkout
        {
            get;
            private set;
        }

        /// <summary>
        /// Set to false when a rest countdown starts and to true when it reaches zero, just before
        /// ProceedToExercise runs.
        /// </summary>
        public bool RestComplete
        {
            get;
            set;
        }

        /// <summary>
        /// Builds every command and then tries to upload any history still queued. In design mode
        /// it also fills in sample history so the designer has data to show.
        /// </summary>
        public ExerciseViewModel()
        {
            if (IsInDesignMode)
            {
                CurrentExerciseHistory = new EltaVik.PTService.ExerciseHistory();
                CurrentExerciseHistory.exercise = "Test Exercise";
                CurrentExerciseHistory.info = new EltaVik.PTService.ExerciseInfo[3];
                CurrentExerciseHistory.info[0] = new EltaVik.PTService.ExerciseInfo();
                CurrentExerciseHistory.info[0].date = 1199910221983;
                CurrentExerciseHistory.info[0].sets = 1;
                CurrentExerciseHistory.info[0].reps = 2;
                CurrentExerciseHistory.info[0].weightUsed = 100;
                CurrentExerciseHistory.info[1] = new EltaVik.PTService.ExerciseInfo();
                CurrentExerciseHistory.info[1].date = 0;
                CurrentExerciseHistory.info[1].sets = 2;
                CurrentExerciseHistory.info[1].reps = 20;
                // The sample weight of -1 matches the value QueueUserHistory sends for exercises
                // without a weight.
                CurrentExerciseHistory.info[1].weightUsed = -1;
                CurrentExerciseHistory.info[2] = new EltaVik.PTService.ExerciseInfo();
                CurrentExerciseHistory.info[2].date = 1199950221983;
                CurrentExerciseHistory.info[2].reps = 30;
                CurrentExerciseHistory.info[2].sets = 1;
                CurrentExerciseHistory.info[2].weightUsed = 44;

                UserHistory = new EltaVik.PTService.CategoryHistory[1];
                UserHistory[0] = new EltaVik.PTService.CategoryHistory();
                UserHistory[0].category = "Two Leg Hip Press";
                UserHistory[0].history = new PTService.ExerciseHistory[1];
                // The single sample category reuses the exercise history built above.
                UserHistory[0].history[0] = this.CurrentExerciseHistory;
                
            }

            // These commands read CurrentExercise only when they run, so they act on whatever
            // exercise the tracker holds at that moment.
            PlayVideo = new RelayCommand(() => Helper.PlayVideo(this.CurrentExercise.VideoName, false));

            ShowInfo = new RelayCommand(() =>
                Helper.Alert(this.CurrentExercise.Description, true));


            // Offers the user either a replacement for the current exercise or a skip of it; demo
            // workouts get an alert instead.
            GetAlternateExercise = new RelayCommand(() =>
                {
                    if (App.Tracker.IsDemo)
                    {
                        Helper.Alert(EltaVik.Resources.Strings.FeatureNotInDemo);
                        return;
                    }

                    // Captured before the lookup, because the skip path removes the current
                    // exercise from its set, after which it can no longer be asked whether it was
                    // last.
                    var isLastInSet = CurrentExercise.IsLastInSet();

                    // The callback receives null when no alternate exists, an exercise without
                    // AlternateFor when the category is optional and may be skipped, and otherwise
                    // a real alternate.
                    this.CurrentExercise.GetNextAlternate(null, altExercise =>
                    {
                        // Shared by both skip prompts: it marks the exercise so QueueUserHistory
                        // ignores it, removes it from its set, then advances.
                        Action skip = () =>
                        {
                            //set the time completed for the current exercise to be -1
                            //so that the skipped exercise is omitted from the history queue.
                            this.CurrentExercise.SetTimeCompleted(-1);

                            //Then remove the current exercise, so it isn't included again.
                            ExerciseSet parentSet = this.CurrentExercise.ParentSet;
                            parentSet.TryReplace(this.CurrentExercise, null);

                            // Forces rest only if the removed exercise ended its set and the set
                            // still has exercises. For example, skipping the last of three leaves
                            // two, so rest is shown; skipping a set's only exercise leaves zero,
                            // and the normal end-of-set checks decide instead.
                            this.ShowNextExerciseWithRest.Execute(isLastInSet && parentSet.CountExercises() > 0);
                        };

                        if (altExercise == null)
                        {
                            Helper.Prompt(EltaVik.Resources.Strings.NoAlternatesFoundQuestion, skip, null);
                        }
                        else if(altExercise.AlternateFor == null)
                        {
                            //we're skipping an optional exercise category
                            Helper.Prompt(EltaVik.Resources.Strings.Exercise_SkipCategory, skip, null);
                        }
                        else
                        {
                            string skipExerciseConfirm = string.Format(
                                EltaVik.Resources.Strings.Exercise_AlternateConfirm,
                                 altExercise.Name);

                            Helper.Prompt(skipExerciseConfirm,
                                () =>
                                {
                                    // Puts the alternate in the current exercise's place.
                                    // CurrentExercise is then raised because the tracker changed
                                    // underneath the binding.
                                    this.CurrentExercise.ParentSet.TryReplace(
                                        this.CurrentExercise, altExercise);
                                    this.RaisePropertyChanged("CurrentExercise");
                                }, null);
                        }
                    });
                });

            // Advances without forcing rest; rest still happens at the end of a set or of the
            // workout.
            ShowNextExercise = new RelayCommand(() =>
                ShowNextExerciseWithRest.Execute(null));


            ShowNextExerciseWithRest = new RelayCommand<Boolean?>((showRest) =>
            {
                var currentEx = this.CurrentExercise;
                var isLastInSet = false;

                if (currentEx != null)
                {
                    // The completion time must be stamped and isLastInSet read before
                    // Tracker.GetNext moves the tracker to the next exercise.
                    currentEx.SetTimeCompleted(Helper.ToJavaDate(DateTime.Now));
                    isLastInSet = currentEx.IsLastInSet();
                }

                //increment counters and whatnot
                App.Tracker.GetNext();

                //if we're tracking a real workout, not a preview, save in
                //isolated storage
                if (!App.Tracker.IsDemo)
                {
                    // An unfinished workout is written to settings after every step, and a
                    // finished one clears the stored state. Demo workouts never touch storage.
                    if (!App.Tracker.IsFinished)
                    {
                        App.Settings.WorkoutState = App.Tracker.ToStore();
                    }
                    else
                    {
                        App.Settings.ClearWorkoutState();
                    }
                }

                // The rest view is shown when rest is forced, at the end of a set, or once the
                // workout is finished; otherwise only the CurrentExercise binding is refreshed.
                if ((showRest.HasValue && showRest.Value)
                    || isLastInSet
                    || App.Tracker.IsFinished)
                {
                    if (App.Tracker.IsFinished)
                    {
                        //mark that the person completed a workout
                        App.Settings.LastWorkoutCompleted = DateTime.Now;
                    }
                    else
                    {
                        RestComplete = false;
                        // The countdown starts at the rest length the tracker gives for the step
                        // just finished.
                        App.Tracker.Seconds = App.Tracker.SecondsToWaitAfterPrevious();

                        // Any earlier timer is stopped so that only one countdown decrements
                        // Tracker.Seconds.
                        if (_restTimer != null)
                            _restTimer.Stop();
                        _restTimer = new DispatcherTimer();
                        _restTimer.Tick += new EventHandler((object sender, EventArgs args) =>
                        {
                            // Each one-second tick takes one from the shared counter and beeps at
                            // 15 seconds left and again at zero, where rest ends. For example, a
                            // 60-second rest beeps after 45 ticks and again after 60.
                            App.Tracker.Seconds--;
                            if (App.Tracker.Seconds == 15)
                            {
                                Helper.PlayBeep();
                            }
                            else if (App.Tracker.Seconds <= 0)
                            {
                                Helper.PlayBeep();
                                RestComplete = true;
                                // ProceedToExercise stops and clears the timer, so this is the
                                // countdown's last tick.
                                ProceedToExercise.Execute(null);
                            }

                            // This line comes after the checks, so the final tick also refreshes
                            // the text for zero.
                            this.RestTimerString = Helper.GetMinutesSeconds(App.Tracker.Seconds);

                        });

                        _restTimer.Interval = TimeSpan.FromSeconds(1);
                        _restTimer.Start();

                        // Set at once so the full time appears before the first tick arrives.
                        RestTimerString = Helper.GetMinutesSeconds(App.Tracker.Seconds);
                    }


                    // A finished workout also lands on the rest view, but with no new timer
                    // started.
                    NavigationHelper.NavigateTo(PTViews.Rest);

                    // prompted after the navigation, whose OnNavigatingFrom would take the prompt's buttons away
                    if (App.Tracker.IsFinished && Helper.IsTrial)
                    {
                        // At the end of a finished workout, trial users get a purchase prompt;
                        // accepting it opens the marketplace detail page.
                        Helper.Prompt("Thank you for trying out EltaVik. Buy the full version to start tracking your progress and improving your life.",
                           new Action(() =>
                           {
                               MarketplaceDetailTask market = new MarketplaceDetailTask();
                               market.Show();
                           }), null);
                    }
                }
                else
                {
                    // In the middle of a set with no rest, bindings only need to learn that the
                    // tracker now points at the next exercise.
                    RaisePropertyChanged("CurrentExercise");
                }
            });

            // Runs when the countdown reaches zero or when invoked from a view. It queues and
            // uploads the set just completed, stops the timer, and leaves the rest view.
            ProceedToExercise = new RelayCommand(() =>
            {
                QueueUserHistory(LastCompletedSet.Exercises, false);

                if (_restTimer != null)
                {
                    _restTimer.Stop();
                    _restTimer = null;
                    // Resetting Seconds makes RestTimerStringWithContinue fall back to its
                    // continue text.
                    App.Tracker.Seconds = 0;
                }
                // Navigates only from the rest view, so finishing a rest while the user is on
                // another screen does not move them.
                if (NavigationHelper.CurrentView == PTViews.Rest)
                {
                    NavigationHelper.NavigateTo(PTViews.Exercise);
                }
            });


            ShowUserHistory = new RelayCommand(() =>
            {
                // Requires a signed-in account, because Account.Id must have a value. The result
                // is stored before navigating so the history view binds to fresh data.
                App.Services.GetUserHistory(App.Settings.Account.Id.Value, new EventHandler<EltaVik.PTService.GetUserHistory2CompletedEventArgs>((sender, e) =>
                {
                    if (e.Error != null)
                    {
                        Helper.ShowError(e.Error, "Error"); return;
                    }
                    if (e.Result.Length == 0)
                    {
                        Helper.Alert("No history found."); return;
                    }

                    this.UserHistory = e.Result;
                    NavigationHelper.NavigateTo(PTViews.History, true);
                }));
            });

            ShowExerciseHistory = new RelayCommand(() =>
                {
                    if (App.Tracker.IsDemo)
                    {
                        Helper.Alert(EltaVik.Resources.Strings.FeatureNotInDemo);
                        return;
                    }

                    // Uses the current exercise's Id. Demo workouts are stopped above before any
                    // call is made.
                    App.Services.GetExerciseHistory(App.Settings.Account.Id.Value,
                        CurrentExercise.Id,
                        new EventHandler<EltaVik.PTService.GetExerciseHistory2CompletedEventArgs>((sender, e) =>
                        {
                            if (e.Error != null)
                            {
                                Helper.ShowError(e.Error, "Error"); return;
                            }
                            if (e.Result.Length == 0)
                            {
                                Helper.Alert("No history found for this exercise."); return;
                            }

                            CurrentExercise.SetHistory(e.Result);
                            // Displays the first entry of the first category of the history just
                            // stored.
                            this.CurrentExerciseHistory = CurrentExercise.History[0].history[0];
                            NavigationHelper.NavigateTo(PTViews.ExerciseHistory, true);
                        }));
                });

            ShowCommonProblems = new RelayCommand(() =>
            {
                NavigationHelper.NavigateTo(PTViews.Questions, true);
            });

            // Shows the given history entry directly, without fetching anything.
            PreviewExerciseHistory = new RelayCommand<PTService.ExerciseHistory>((EltaVik.PTService.ExerciseHistory history) =>
            {
                this.CurrentExerciseHistory = history;
                NavigationHelper.NavigateTo(PTViews.ExerciseHistory, true);
            });

            ReviewWorkout = new RelayCommand(() =>
            {
                NavigationHelper.NavigateTo(PTViews.WorkoutPreview, true);
            });

            // Running this at construction retries any history left queued after a failed upload.
            this.UploadQueuedHistory();
        }

        /// <summary>
        /// Turns each completed exercise into a one-set history record in the settings queue. With
        /// queueOnly false, it then uploads the whole queue. Demo workouts record nothing.
        /// </summary>
        public void QueueUserHistory(List<Exercise> exercises, bool queueOnly)
        {
            if (App.Tracker.IsDemo) return;

            foreach (Exercise exercise in exercises)
            {
                // A negative completion time marks a skipped exercise (the skip action sets -1),
                // so it is left out of history.
                if (exercise.GetTimeCompleted() < 0)
                {
                    continue;
                }

                var info = new EltaVik.PTService.ExerciseHistoryInfo();
                // Account.Id, CircuitID and ExerciseID must all have values here.
                info.userid = App.Settings.Account.Id.Value;
                info.circuitid = exercise.CircuitID.Value;
                info.exerciseid = exercise.ExerciseID.Value;
                var completed = exercise.GetTimeCompleted();
                // Zero means no completion time was stamped, so the current time is used instead.
                info.date = completed > 0 ? completed : Helper.ToJavaDate(DateTime.Now);

                //store historic reps and historic weight, if there is any, 
                //otherwise the current reps and weight
                info.reps = exercise.HistoricReps.HasValue ? exercise.HistoricReps.Value : exercise.Reps;
                // A weight of -1 means none: it is sent when the exercise uses no weight or has no
                // historic weight.
                info.weightUsed = exercise.UsesWeight && exercise.HistoricWeight.HasValue ? exercise.HistoricWeight.Value : (short)-1;

                //each exercise = 1 set here
                info.sets = 1;
                // Seconds are not tracked for these records and are sent as -1.
                info.seconds = -1;
                App.Settings.AddHistoryItem(info);
            }

            if (!queueOnly)
            {
                UploadQueuedHistory();
                
            }
        }

        /// <summary>
        /// Sends the entire queue in one call and clears it only after a reply that was neither
        /// cancelled nor failed. Otherwise the queue stays for the next attempt.
        /// </summary>
        public void UploadQueuedHistory()
        {
            if (App.Settings.HistoryQueue != null && App.Settings.HistoryQueue.Count > 0)
            {
                App.Services.InsertUserHistoryArray(App.Settings.HistoryQueue.ToArray(), (sender, e) =>
                    {
                        if (!e.Cancelled && e.Error == null)
                        {
                            App.Settings.ClearHistoryQueue();
                        }
                    });
            }
        }


        /// <summary>
        /// Created when a rest countdown starts and set to null by ProceedToExercise; IsResting is
        /// true whenever this is set.
        /// </summary>
        private DispatcherTimer _restTimer;

        /// <summary>
        /// True when the tracker's current set equals the last completed set, meaning the same set
        /// comes up again.
        /// </summary>
        public bool UpcomingSetIsRepeat
        {
            get
            {
                return App.Tracker.CurrentSet == App.Tracker.LastCompletedSet;
            }
        }

        /// <summary>
        /// Null when there is no tracker. The value is read live, so after the tracker moves,
        /// CurrentExercise must be raised for bindings to update.
        /// </summary>
        public Exercise CurrentExercise
        {
            get
            {
                if (App.Tracker != null)
                {
                    return App.Tracker.CurrentExercise;
                }
                return null;
            }
        }


        /// <summary>
        /// In design mode this reads Sets[1], so the design data needs at least two sets.
        /// </summary>
        public ExerciseSet LastCompletedSet
        {
            get
            {
                if (!IsInDesignMode)
                {
                    return App.Tracker.LastCompletedSet;
                }
                else
                {
                    return App.Tracker.Sets[1];
                }
            }
        }

        public ExerciseSet CurrentSet
        {
            get
            {
                return App.Tracker.CurrentSet;
            }
        }


        /// <summary>
        /// False while a single exercise is being previewed, that is, while the tracker has a
        /// PreviewExerciseId.
        /// </summary>
        public bool IsNotPreview
        {
            get
            {
                return !App.Tracker.PreviewExerciseId.HasValue;
            }
        }

        /// <summary>
        /// True only in an unfinished workout whose last completed set has a circuit marking rest
        /// as a guideline; each null step short-circuits to false.
        /// </summary>
        public bool IsGuideline
        {
            get
            {
                return !App.Tracker.IsFinished &&
                   App.Tracker.LastCompletedSet != null &&
                   App.Tracker.LastCompletedSet.GetWsCircuit() != null &&
                   App.Tracker.LastCompletedSet.GetWsCircuit().restIsGuideline;
            }
        }

        public bool IsDemo
        {
            get
            {
                return App.Tracker.IsDemo;
            }
        }

        public bool IsFinished
        {
            get
            {
                return App.Tracker.IsFinished;
            }
        }

        /// <summary>
        /// True when a countdown is running but the rest view is not showing. This is not raised
        /// automatically; callers use RaiseRestingChanged after navigating.
        /// </summary>
        public bool IsRestingOutside
        {
            get
            {
                return
                    this.IsResting &&
                    NavigationHelper.CurrentView != PTViews.Rest;
            }
        }

        public void RaiseRestingChanged()
        {
            this.RaisePropertyChanged("IsRestingOutside");
        }


        public bool IsResting
        {
            get
            {
                return _restTimer != null;
            }
        }

        /// <summary>
        /// These plain properties raise no change notification, so they are set before navigating
        /// and the new view reads them when it loads.
        /// </summary>
        public PTService.CategoryHistory[] UserHistory
        {
            get;
            set;
        }

        public PTService.ExerciseHistory CurrentExerciseHistory
        {
            get;
            set;
        }

        /// <summary>
        /// Shows the countdown while seconds remain and the continue text otherwise; it is raised
        /// whenever RestTimerString changes.
        /// </summary>
        public string RestTimerStringWithContinue
        {
            get
            {
                return App.Tracker != null && App.Tracker.Seconds > 0 ?
                    this.RestTimerString : "Continue workout";
            }
        }

        /// <summary>
        /// The <see cref="RestTimerString" /> property's name.
        /// </summary>
        public const string RestTimerStringPropertyName = "RestTimerString";

        private string _restTimerString;
        public string RestTimerString
        {
            get
            {
                if (IsInDesignMode)
                {
                    // Design-mode placeholder so the designer shows a countdown.
                    return "0:59";
                }
                else
                {
                    return _restTimerString;
                }
            }

            set
            {
                // Unchanged values return early, so ticks that produce the same text raise no
                // notifications.
                if (_restTimerString == value) return;

                _restTimerString = value;
                RaisePropertyChanged(RestTimerStringPropertyName);
                // RestTimerStringWithContinue is derived from this value, so it is raised
                // alongside it.
                this.RaisePropertyChanged("RestTimerStringWithContinue");
            }
        }

    }
}
