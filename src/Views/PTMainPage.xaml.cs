/*
 * Runs many screens inside one phone page by swapping user controls in ContentGrid instead of
 * navigating between pages. SetView(string) maps a view name to a control field and a title, and
 * SetView<T> builds a fresh control, restyles the title and calls UpdateMenu. UpdateMenu syncs
 * NavigationHelper.CurrentView, shows or hides the rest-timer popup and rebuilds the application
 * bar for that control. OnNavigatingFrom cancels forward navigations whose URI carries a "v=" view
 * and switches the view in place, while OnBackKeyPress applies workout-aware rules before letting
 * a back press leave. One shared popup serves alerts, progress, yes/no prompts and password input,
 * and _yesAction/_noAction hold its callbacks until a button closes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Navigation;
using System.Windows.Media.Animation;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Phone.Controls;
using EltaVik.ViewModel;
using EltaVik.Resources;
using Microsoft.Phone.Shell;
using System;

namespace EltaVik.Views
{
    public partial class PTMainPage : PhoneApplicationPage
    {
        /// <summary>
        /// The control now in ContentGrid; it stays null until the first Loaded, which lets
        /// PTPage_Loaded tell a first load from a return to the page.
        /// </summary>
        private UIElement _currentControl;
        /// <summary>
        /// Each view field is overwritten with a new instance on every visit; _rest is compared by
        /// reference in UpdateMenu, and a non-null _startup tells OnBackKeyPress that Startup has
        /// been shown.
        /// </summary>
        private Disclaimer _disclaimer;
        private Profile _profile;
        private Login _login;
        private Help _help;
        private Startup _startup;
        private TextScreen _textScreen;
        private Questions _questions;
        private WorkoutPreview _workoutPreview;
        private Exercise _exercise;
        private Rest _rest;
        private History _history;
        private ExerciseHistory _exerciseHistory;
        /// <summary>
        /// Callbacks for the prompt's Yes and No buttons; CloseAlert resets both to null, so each
        /// prompt must set its own.
        /// </summary>
        private Action _yesAction;
        private Action _noAction;

        public PTMainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loaded fires on the first show and on each return to the page; only the first picks the
        /// view from the "v" query value, later ones just rebuild the menu for the control already
        /// shown.
        /// </summary>
        private void PTPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (_currentControl == null)
            {
                SetView(NavigationContext.QueryString["v"]);
            }
            else
            {
                UpdateMenu();
            }
        }
        
        protected override void OnNavigatingFrom(System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            // The timer popup is closed whenever the page is left; UpdateMenu reopens it when a
            // rest is running.
            timerPopup.IsOpen = false;

            if (e.NavigationMode != NavigationMode.Back)
            {
                CloseProgressAlert();

                var uri = e.Uri.OriginalString;

                // Make sure we're not navigating to the url with a new querystring
                if (!String.IsNullOrEmpty(uri) && !uri.Contains("new")) 
                {
                    // Lazily skips to the first "v=", captures the view up to the next '&', then
                    // an optional "&new"; "/Views/PTMainPage.xaml?v=Rest" gives view "Rest" with
                    // no "new", so the navigation is cancelled and Rest is shown in place. URIs
                    // without "v=" don't match and proceed.
                    var regex = new System.Text.RegularExpressions.Regex(".*?v=(?<view>[^&]*)(?<new>&new)?");
                    var match = regex.Match(uri);

                    if (match.Success && !match.Groups["new"].Success)
                    {
                        e.Cancel = true;
                        SetView(match.Groups["view"].Value);
                    }
                }
            }
            else // Check for exercise auto-preview
            {
                if (e.NavigationMode == NavigationMode.Back && App.Tracker != null)
                {
                    // Leaving an exercise preview by Back only clears the preview id and returns,
                    // skipping the Disclaimer check below.
                    if (App.Tracker.PreviewExerciseId != null && NavigationHelper.CurrentView == PTViews.Exercise)
                    {
                        App.Tracker.PreviewExerciseId = null;
                        return;
                    }
                }

                // When the back target contains "Disclaimer" and the disclaimer is agreed with no
                // account yet, the page shows Login if an account was created before, otherwise
                // Profile.
                if (e.Uri.OriginalString.Contains("Disclaimer"))
                {
                    if (App.Settings.AgreedToDisclaimer && !App.Settings.HasAccount)
                    {
                        if (App.Settings.CreatedAccount)
                        {
                            SetView(PTViews.Login.ToString());
                        }
                        else
                        {
                            SetView(PTViews.Profile.ToString());
                        }
                    }
                }
            }
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Re-registered on each arrival so NavigationHelper always drives this page's current
            // NavigationService.
            NavigationHelper.NavigationService = NavigationService;

            // While "GoBackToRoot" is in the phone state, arriving here closes the timer and goes
            // straight back.
            if (PhoneApplicationService.Current.State.ContainsKey("GoBackToRoot"))
            {
                timerPopup.IsOpen = false;
                NavigationHelper.GoBack();
            }
            else if (_currentControl is Rest && (EltaVik.ViewModel.ViewModelLocator.ExerciseStatic.RestComplete) && !EltaVik.ViewModel.ViewModelLocator.ExerciseStatic.IsFinished)
            {
                NavigationHelper.NavigateTo(PTViews.Exercise);
                return;
            }
            else
            {
                // Reset current view if it's null (happens when user relaunches app)
                if (_currentControl != null) NavigationHelper.CurrentView = ControlToEnum(_currentControl);
            }
        }

        /// <summary>
        /// Rules are checked in order and the first that cancels wins: an open popup, first-time
        /// Login, an unfinished workout with no in-page history, then Profile with an account;
        /// anything else reaches the default back behaviour.
        /// </summary>
        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // Close any open alert dialogs
            if (msgPopup.IsOpen)
            {
                CloseAlert();
                e.Cancel = true;
                return;
            }

            // If a new user is going through first-time profile setup, prevent the app from going back to login
            if (_currentControl is Login && !App.Settings.CreatedAccount)
            {
                e.Cancel = true;
                SetView(PTViews.Profile.ToString());
                return;
            }

            // Going back from preview, upon exiting an exercise, or ending a workout
            if (App.Tracker != null && !App.Tracker.IsFinished && !NavigationHelper.CanGoBack)
            {
                // If on the preview page or startup, exit the app
                if (!(_currentControl is WorkoutPreview) && !(_currentControl is Startup))
                {
                    e.Cancel = true;
                    NavigationHelper.NavigateTo(PTViews.WorkoutPreview);
                    return;
                }

                // On a started or demo workout the user must confirm; Cancel keeps them, OK on a
                // demo discards the tracker and, for a full account outside trial, returns to
                // Startup, while other OK cases let the back press proceed.
                if (App.Tracker.HasStarted || App.Tracker.IsDemo)
                {
                    var result = MessageBox.Show("Are you sure you want to leave your workout?", "", MessageBoxButton.OKCancel);

                    if (result == MessageBoxResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else if (App.Tracker.IsDemo)
                    {
                        App.Tracker = null;

                        if (App.Settings.HasAccount && !Helper.IsTrial)
                        {
                            e.Cancel = true;
                            NavigationHelper.NavigateTo(PTViews.Startup);
                            return;
                        }
                    }
                }
                else if (!(_currentControl is Startup))
                {
                    e.Cancel = true;
                    NavigationHelper.NavigateTo(PTViews.Startup);
                    return;
                }
            }
            else
            {
                // If on the profile screen with an account, revert to the current workout
                if (_currentControl is Profile && _startup != null && App.Settings.HasAccount)
                {
                    e.Cancel = true;
                    SetView(PTViews.Startup.ToString());
                    return;
                }

                base.OnBackKeyPress(e);
            }
        }

        /// <summary>
        /// The title is looked up as "&lt;viewName&gt;_Title" in Strings; a name matching no branch
        /// changes nothing.
        /// </summary>
        public void SetView(string viewName)
        {
            var viewTitle = Strings.ResourceManager.GetString(viewName + "_Title");

            if (viewName == PTViews.Disclaimer.ToString())
            {
                SetView(ref _disclaimer, viewTitle);
            }
            else if (viewName == PTViews.Profile.ToString())
            {
                // Profile takes its title from the profile view model rather than the resource
                // lookup.
                ViewModelLocator.ProfileStatic.LoadProfile.Execute(null); // Load the user's profile for number of workouts stat

                SetView(ref _profile, ViewModelLocator.ProfileStatic.ProfileTitle);
            }
            else if (viewName == PTViews.Login.ToString())
            {
                ViewModelLocator.ProfileStatic.LoadProfile.Execute(null); // Load the user's profile for number of workouts stat

                SetView(ref _login, viewTitle);
            }
            else if (viewName == PTViews.Help.ToString())
            {
                SetView(ref _help, viewTitle);
            }
            else if (viewName == PTViews.TextScreen.ToString())
            {
                SetView(ref _textScreen, Strings.Tutorial_Title);
            }
            else if (viewName == PTViews.Questions.ToString())
            {
                // The binding is set before SetView<T> runs, so passing a null title there keeps
                // it and selects the compact single-line title style.
                var binding = new Binding("CurrentExercise.Name") { Mode = BindingMode.OneWay, Source = ViewModelLocator.ExerciseStatic };
                PageTitle.SetBinding(TextBlock.TextProperty, binding);

                SetView(ref _questions, null);
            }
            else if (viewName == PTViews.Startup.ToString())
            {
                SetView(ref _startup, viewTitle);
            }
            else if (viewName == PTViews.WorkoutPreview.ToString())
            {
                // A finished workout reuses the preview screen under a "Review Workout" title.
                SetView(ref _workoutPreview, (App.Tracker != null && App.Tracker.IsFinished ? "Review Workout" : viewTitle));
            }
            else if (viewName == PTViews.Exercise.ToString())
            {
                var binding = new Binding("CurrentExercise.Name") { Mode = BindingMode.OneWay, Source = ViewModelLocator.ExerciseStatic };
                PageTitle.SetBinding(TextBlock.TextProperty, binding);

                SetView(ref _exercise, null);
            }
            else if (viewName == PTViews.Rest.ToString())
            {
                // Assumes App.Tracker is set; a finished workout shows the Finished title on the
                // rest screen.
                SetView(ref _rest, (App.Tracker.IsFinished ? Strings.Finished_Title : viewTitle));
            }
            else if (viewName == PTViews.History.ToString())
            {
                SetView(ref _history, viewTitle);
            }
            else if (viewName == PTViews.ExerciseHistory.ToString())
            {
                SetView(ref _exerciseHistory, viewTitle);
            }
        }

        /// <summary>
        /// Clears the grid and creates a new T, so no control state survives between visits. A
        /// given title shows wrapped at 61pt with automatic height; a null title hides the title
        /// unless it is bound, in which case it becomes one line at 32pt and 80 high. Each style
        /// switch only runs when the current wrapping differs.
        /// </summary>
        public void SetView<T>(ref T view, string title) where T : UserControl, new()
        {
            ContentGrid.Children.Clear();

            view = new T();

            if (title != null)
            {
                PageTitle.Visibility = System.Windows.Visibility.Visible;
                // Assigning Text replaces any exercise-name binding left from an earlier Exercise
                // or Questions view.
                PageTitle.Text = title;

                if (PageTitle.TextWrapping == TextWrapping.NoWrap)
                {
                    svTitle.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                    PageTitle.FontSize = 61;
                    PageTitle.TextWrapping = TextWrapping.Wrap;
                    PageTitle.Height = double.NaN;
                }
            }
            else if (PageTitle.GetBindingExpression(TextBlock.TextProperty) == null)
            {
                PageTitle.Visibility = System.Windows.Visibility.Collapsed;
            }
            else if (PageTitle.TextWrapping == TextWrapping.Wrap) 
            {
                svTitle.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
                PageTitle.FontSize = 32;
                PageTitle.TextWrapping = TextWrapping.NoWrap;
                PageTitle.Height = 80;
            }

            ContentGrid.Children.Add(view);
            // _currentControl must be set before UpdateMenu, which reads it for the current view
            // and the bar.
            _currentControl = view;

            UpdateMenu();            
        }

        /// <summary>
        /// Relies on the control's default ToString being its full type name:
        /// "EltaVik.Views.WorkoutPreview" becomes PTViews.WorkoutPreview, matched
        /// case-insensitively; any failure, including a null control, keeps
        /// NavigationHelper.CurrentView.
        /// </summary>
        private PTViews ControlToEnum(UIElement control)
        {
            try { return (PTViews)Enum.Parse(typeof(PTViews), control.ToString().Replace("EltaVik.Views.", ""), true); }
            catch { return NavigationHelper.CurrentView; }
        }

        public void UpdateMenu()
        {
            // Update the current control
            NavigationHelper.CurrentView = ControlToEnum(_currentControl);

            // Don't show timer popup if we're skipping the rest control
            if (PhoneApplicationService.Current.State.ContainsKey("NoLoad"))
            {
                // "NoLoad" is a one-shot flag: it suppresses the timer popup for this call only
                // and is removed so the next call shows it again.
                PhoneApplicationService.Current.State.Remove("NoLoad");
            }
            else
            {
                // Show timer box if exercise is resting 
                timerPopup.IsOpen = (EltaVik.ViewModel.ViewModelLocator.ExerciseStatic.IsResting && !(_currentControl == _rest));
            }

            // A completed rest on the rest screen leaves preview mode and moves on to the exercise
            // before any bar is built.
            if (_currentControl is Rest && (EltaVik.ViewModel.ViewModelLocator.ExerciseStatic.RestComplete) && !EltaVik.ViewModel.ViewModelLocator.ExerciseStatic.IsFinished)
            {
                App.Tracker.PreviewExerciseId = null;
                NavigationHelper.NavigateTo(PTViews.Exercise);
                return;
            }

            // Init the page's AppBar
            if (ApplicationBar == null) ApplicationBar = new ApplicationBar();
            var bar = ApplicationBar;
            // The bar is rebuilt from scratch on each call so items from the previous view never
            // linger.
            bar.Buttons.Clear();
            bar.MenuItems.Clear();

            // Determine what menus should be shown based on the current control
            if (!(_currentControl is Disclaimer) && !(_currentControl is Help) && !(_currentControl is TextScreen) &&
                !(_currentControl is Questions) && !(_currentControl is ExerciseHistory) && !(_currentControl is History))
            {
                if (_currentControl is Exercise)
                {
                    bar.Buttons.Add(GetIconButton("/images/ApplicationBar.Description.png", Strings.Exercise_IconInfo, ViewModelLocator.ExerciseStatic.ShowInfo));
                    bar.Buttons.Add(GetIconButton("/images/ApplicationBar.Video.png", Strings.Exercise_IconVideo, ViewModelLocator.ExerciseStatic.PlayVideo));
                    bar.Buttons.Add(GetIconButton("/images/ApplicationBar.Exclamation.png", Strings.Exercise_IconProblems, ViewModelLocator.ExerciseStatic.ShowCommonProblems));

                    // In preview mode the exercise offers history only; otherwise it offers the
                    // finished button, and the two Insert(0) calls put the history item first and
                    // the alternate second, ahead of items added later.
                    if (App.Tracker.PreviewExerciseId != null)
                    {                        
                        bar.Buttons.Add(GetIconButton("/images/ApplicationBar.History.png", Strings.Exercise_IconHistory, ViewModelLocator.ExerciseStatic.ShowExerciseHistory));                    
                    }
                    else
                    {
                        bar.Buttons.Add(GetIconButton("/images/ApplicationBar.ThumbsUp.png", Strings.Exercise_IconFinished, ViewModelLocator.ExerciseStatic.ShowNextExercise));
                        bar.MenuItems.Insert(0, GetMenuItem(Strings.Exercise_IconAlternate, ViewModelLocator.ExerciseStatic.GetAlternateExercise));
                        bar.MenuItems.Insert(0, GetMenuItem(Strings.Exercise_IconHistory_Long, ViewModelLocator.ExerciseStatic.ShowExerciseHistory));
                    }
                }

                if (_currentControl is Profile)
                {
                    if (App.Settings.HasAccount)
                    {
                        bar.MenuItems.Add(GetMenuItem(Strings.Menu_Logout, ViewModelLocator.ProfileStatic.Logout));
                        bar.MenuItems.Add(GetMenuItem(Strings.Menu_ChangePassword, () =>
                            PromptForInput("Enter your new password", "Update", "Cancel", () =>
                            {
                                // Read inside the Yes callback because btnYes_Click runs it before
                                // CloseAlert clears the password box.
                                var newPassword = msgPopupInput.Password;

                                App.Services.ChangeUserPassword(newPassword, (s, e) =>
                                {
                                    if (e.Error != null)
                                    {
                                        Helper.ShowError(e.Error, "Error");
                                    }
                                    else if (e.Result)
                                    {
                                        // Account returns the stored profile object, so changing
                                        // it and calling Save persists the new password.
                                        App.Settings.Account.Password = newPassword; // Save the new password
                                        ViewModelLocator.ProfileStatic.Password = newPassword; // and show it in the form, which Update Profile sends
                                        App.Settings.Save();

                                        Helper.Alert("Password changed successfully");
                                    }
                                    else
                                    {
                                        Helper.Alert("Error changing password");
                                    }
                                });
                            })
                        ));
                    }
                    else
                    {
                        bar.MenuItems.Add(GetMenuItem(Strings.Menu_Login, () => NavigationHelper.NavigateTo(PTViews.Login)));
                    }
                }

                if (_currentControl is Startup || _currentControl is Profile || _currentControl is Login)
                {
                    // The demo item shows on Startup only when no workout is loaded, and on
                    // Profile or Login only without an account.
                    if ((_currentControl is Startup && App.Tracker == null) || (!(_currentControl is Startup) && !App.Settings.HasAccount))
                    {
                        bar.MenuItems.Add(GetMenuItem(Strings.Menu_DemoWorkout, ViewModelLocator.StartupStatic.DemoWorkout));
                    }
                }

                if (App.Settings.HasAccount)
                {
                    if (!(_currentControl is History) && !(_currentControl is ExerciseHistory))
                    {
                        bar.MenuItems.Add(GetMenuItem(Strings.Menu_WorkoutHistory, ViewModelLocator.ExerciseStatic.ShowUserHistory));
                    }

                    bar.MenuItems.Add(GetMenuItem(Strings.Menu_ProgramRecommendations, ViewModelLocator.MainStatic.GetProgramRecommendations));

                    if (!(_currentControl is Startup) && !(_currentControl is Login) && !(_currentControl is Profile))
                    {
                        bar.MenuItems.Add(GetMenuItem(Strings.Menu_Profile, () => NavigationHelper.NavigateTo(PTViews.Profile, true)));
                    }
                }

                bar.MenuItems.Add(GetMenuItem(Strings.Menu_Help, () => NavigationHelper.NavigateTo(PTViews.Help, true)));
            }

            // The menu is enabled only when it has items, and the bar is hidden when it has
            // neither items nor buttons.
            bar.IsMenuEnabled = bar.MenuItems.Count > 0;
            bar.IsVisible = bar.IsMenuEnabled || bar.Buttons.Count > 0;
        }

        /// <summary>
        /// The command is executed with a null parameter on each click.
        /// </summary>
        public static ApplicationBarMenuItem GetMenuItem(string text, RelayCommand cmd)
        {
            var item = new ApplicationBarMenuItem(text);

            item.Click += (sender, args) =>
            {
                cmd.Execute(null);
            };

            return item;
        }

        public static ApplicationBarMenuItem GetMenuItem(string text, Action action)
        {
            var item = new ApplicationBarMenuItem(text);

            item.Click += (sender, args) =>
            {
                action();
            };

            return item;
        }

        public static ApplicationBarIconButton GetIconButton(string path, string text, RelayCommand cmd)
        {
            var button = new ApplicationBarIconButton(new Uri(path, UriKind.Relative));

            button.Text = text;

            button.Click += (sender, args) =>
            {
                cmd.Execute(null);
            };

            return button;
        }

        public static ApplicationBarIconButton GetIconButton(string path, string text, Action action)
        {
            var button = new ApplicationBarIconButton(new Uri(path, UriKind.Relative));

            button.Text = text;

            button.Click += (sender, args) =>
            {
                action();
            };

            return button;
        }

        #region Public Popup

        /// <summary>
        /// With showButton false the popup becomes a progress dialog: no OK button and an
        /// indeterminate bar. The bar's menu is disabled while any popup is open.
        /// </summary>
        public void Alert(string text, bool showButton)
        {
            msgPopup.IsOpen = true;
            msgPopupText.Text = text;

            promptButtons.Visibility = msgPopupInput.Visibility = System.Windows.Visibility.Collapsed;
            btnOK.Visibility = showButton ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            if (showButton == false)
            {
                progressBar.IsIndeterminate = true;
                progressBar.Visibility = System.Windows.Visibility.Visible;
            }

            if (ApplicationBar != null) ApplicationBar.IsMenuEnabled = false;
        }

        /// <summary>
        /// Builds on Alert, then swaps the OK button for Yes/No; null button texts fall back to the
        /// Strings defaults.
        /// </summary>
        public void Prompt(string text, string yesText, string noText, Action yesAction, Action noAction)
        {
            Alert(text, true);

            btnOK.Visibility = System.Windows.Visibility.Collapsed;
            promptButtons.Visibility = System.Windows.Visibility.Visible;

            _yesAction = yesAction;
            _noAction = noAction;

            btnYes.Content = yesText == null ? Strings.Prompt_Yes : yesText;
            btnNo.Content = noText == null ? Strings.Prompt_No : noText;
        }

        public void PromptForInput(string text, string yesText, string noText, Action callback)
        {
            // No action is passed for No, so No just closes the popup.
            Prompt(text, yesText, noText, callback, null);

            msgPopupInput.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Leaves the popup open and the OK button as is; it hides progress, input and prompt
        /// buttons and scrolls the text to the top.
        /// </summary>
        public void ResetPopup()
        {
            progressBar.IsIndeterminate = false;
            progressBar.Visibility = msgPopupInput.Visibility = promptButtons.Visibility = System.Windows.Visibility.Collapsed;

            sclPopupText.ScrollToVerticalOffset(0);
        }

        /// <summary>
        /// Closes any open progress or alert dialog window.
        /// </summary>
        public void CloseProgressAlert()
        {
            // With neither OK nor prompt buttons visible the popup is a progress dialog and is
            // closed; otherwise it stays open and is only reset.
            if (btnOK.Visibility == System.Windows.Visibility.Collapsed && promptButtons.Visibility == System.Windows.Visibility.Collapsed)
            {
                CloseAlert();
            }
            else
            {
                ResetPopup();
            }
        }

        public void CloseAlert()
        {
            msgPopup.IsOpen = false;
            _yesAction = _noAction = null;
            // Cleared so a typed password doesn't carry into the next prompt.
            msgPopupInput.Password = string.Empty;
            ResetPopup();

            if (ApplicationBar != null) ApplicationBar.IsMenuEnabled = true;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            CloseAlert();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // The action runs before CloseAlert because CloseAlert empties the input box the
            // action may read.
            if (_yesAction != null) _yesAction();
            CloseAlert();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            if (_noAction != null) _noAction();
            CloseAlert();
        }

        #endregion

        private void PhoneApplicationPage_OrientationChanged(object sender, OrientationChangedEventArgs e)
        {
            // Appbar is visible
            bool isAppBarVisible = ApplicationBar != null && ApplicationBar.IsVisible;

            // Portrait keeps 72 pixels for a visible app bar in height (696 versus 768) and
            // landscape keeps it in width (656 versus 728); popup text is 40 narrower than the
            // popup, 440 in portrait.
            if ((e.Orientation & PageOrientation.Portrait) == PageOrientation.Portrait)
            {
                // Resize message popup box
                msgPopup.Height = msgPopupGrid.Height = isAppBarVisible ? 696 : 768;
                msgPopup.Width = timerPopup.Width = timerPopupGrid.Width = 480;
                msgPopupText.Width = msgPopup.Width - 40;
                grdPopupText.MaxHeight = 550;

                // Only the wrapped title style changes size with orientation, 61pt in portrait and
                // 52pt in landscape.
                if (PageTitle.TextWrapping == TextWrapping.Wrap)
                {
                    PageTitle.FontSize = 61;
                }
            }
            else // Landscape
            {
                msgPopup.Height = msgPopupGrid.Height = 480;
                msgPopup.Width = timerPopup.Width = timerPopupGrid.Width = isAppBarVisible ? 656 : 728;
                msgPopupText.Width = msgPopup.Width - 40;
                grdPopupText.MaxHeight = 350;

                if (PageTitle.TextWrapping == TextWrapping.Wrap)
                {
                    PageTitle.FontSize = 52;
                }
            }
        }

        private void timerPopup_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // With in-page history the tap goes back; otherwise it opens the running rest or, when
            // not resting, leaves preview mode and returns to the exercise.
            if (NavigationHelper.CanGoBack)
            {
                NavigationHelper.GoBack(true);
                return;
            }

            // Navigate to the rest timer if we're resting
            if (EltaVik.ViewModel.ViewModelLocator.ExerciseStatic.IsResting)
            {
                NavigationHelper.NavigateTo(PTViews.Rest, false);
            }
            else // Otherwise restart the exercise
            {
                App.Tracker.PreviewExerciseId = null;
                NavigationHelper.NavigateTo(PTViews.Exercise);
            }
        }
    }
}
