/*
 * Keeps one lazily created instance of each view model in static fields. XAML bindings through the
 * instance properties and code through the Static properties therefore share the same objects.
 * Each view model has a Create method that builds it only when absent, a Static getter that
 * creates it on demand, and a Clear method that calls Cleanup and drops it, so the next access
 * builds a fresh one. Cleanup clears all five.
 */
using EltaVik.Model;

namespace EltaVik.ViewModel
{
    public class ViewModelLocator
    {
        #region Static

        private static MainViewModel _main;
        private static ProfileViewModel _profile;
        private static HelpViewModel _help;
        private static StartupViewModel _startup;
        private static ExerciseViewModel _exercise;

        /// <summary>
        /// Every locator instance creates the main view model right away; the others wait for first
        /// access. A second locator does not replace an existing instance, because CreateMain
        /// checks for null.
        /// </summary>
        public ViewModelLocator()
        {
            CreateMain();
        }

        public static MainViewModel MainStatic
        {
            get
            {
                if (_main == null)
                {
                    CreateMain();
                }
                return _main;
            }
        }

        #endregion

        /// <summary>
        /// Instance wrapper so XAML can bind to the shared static instance; every locator object
        /// returns the same view model.
        /// </summary>
        public MainViewModel Main
        {
            get
            {
                return MainStatic;
            }
        }

        /// <summary>
        /// The field is set to null after Cleanup, so a later Main or MainStatic read builds a new
        /// MainViewModel instead of reusing the cleaned one. When nothing exists, the call does
        /// nothing.
        /// </summary>
        public static void ClearMain()
        {
            if (_main != null)
            {
                _main.Cleanup();
                _main = null;
            }
        }

        /// <summary>
        /// A second call keeps the existing instance.
        /// </summary>
        public static void CreateMain()
        {
            if (_main == null)
            {
                _main = new MainViewModel();
            }
        }

        #region ProfileStatic

        public static ProfileViewModel ProfileStatic
        {
            get
            {
                if (_profile == null)
                {
                    CreateProfile();
                }

                return _profile;
            }
        }

        #endregion

        public ProfileViewModel Profile
        {
            get
            {
                return ProfileStatic;
            }
        }

        /// <summary>
        /// Follows the same clean-then-null pattern as ClearMain. A view that still holds the old
        /// instance keeps it, while new lookups get a fresh one.
        /// </summary>
        public static void ClearProfile()
        {
            if (_profile != null)
            {
                _profile.Cleanup();
                _profile = null;
            }
        }

        public static void CreateProfile()
        {
            if (_profile == null)
            {
                _profile = new ProfileViewModel();
            }
        }

        #region HelpStatic

        public static HelpViewModel HelpStatic
        {
            get
            {
                if (_help == null)
                {
                    CreateHelp();
                }

                return _help;
            }
        }

        #endregion

        public HelpViewModel Help
        {
            get
            {
                return HelpStatic;
            }
        }

        public static void ClearHelp()
        {
            if (_help != null)
            {
                _help.Cleanup();
                _help = null;
            }
        }

        public static void CreateHelp()
        {
            if (_help == null)
            {
                _help = new HelpViewModel();
            }
        }

        #region StartupStatic

        public static StartupViewModel StartupStatic
        {
            get
            {
                if (_startup == null)
                {
                    CreateStartup();
                }

                return _startup;
            }
        }

        #endregion

        public StartupViewModel Startup
        {
            get
            {
                return StartupStatic;
            }
        }

        public static void ClearStartup()
        {
            if (_startup != null)
            {
                _startup.Cleanup();
                _startup = null;
            }
        }

        public static void CreateStartup()
        {
            if (_startup == null)
            {
                _startup = new StartupViewModel();
            }
        }

        #region ExerciseStatic

        public static ExerciseViewModel ExerciseStatic
        {
            get
            {
                if (_exercise == null)
                {
                    CreateExercise();
                }

                return _exercise;
            }
        }

        #endregion

        public ExerciseViewModel Exercise
        {
            get
            {
                return ExerciseStatic;
            }
        }

        public static void ClearExercise()
        {
            if (_exercise != null)
            {
                _exercise.Cleanup();
                _exercise = null;
            }
        }

        public static void CreateExercise()
        {
            if (_exercise == null)
            {
                _exercise = new ExerciseViewModel();
            }
        }
        
        /// <summary>
        /// The five clears are independent of each other. Afterwards every Static getter rebuilds
        /// its view model on next access.
        /// </summary>
        public static void Cleanup()
        {
            ClearMain();
            ClearProfile();
            ClearHelp();
            ClearStartup();
            ClearExercise();
        }
    }
}
