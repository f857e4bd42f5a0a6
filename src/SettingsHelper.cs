using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using EltaVik.Model;
using EltaVik.PTService;

namespace EltaVik
{
    /// <summary>
    /// The app's settings in IsolatedStorageSettings.ApplicationSettings. Each setter stores and saves at once; the objects
    /// that the getters return (Account, WorkoutState, HistoryQueue) are the stored ones, so after changing them call Save.
    /// </summary>
    public class SettingsHelper
    {
        public enum UnitsFormats { FromRegion, Metric, English }

        private IsolatedStorageSettings Store { get { return IsolatedStorageSettings.ApplicationSettings; } }

        private T Get<T>(string key, T defaultValue)
        {
            T value;
            return Store.TryGetValue(key, out value) ? value : defaultValue;
        }

        private void Set(string key, object value)
        {
            Store[key] = value;
            Save();
        }

        /// <summary>
        /// Null until App sets one.
        /// </summary>
        public ProfileInfo Account { get { return Get<ProfileInfo>("Account", null); } set { Set("Account", value); } }

        public bool HasAccount { get { ProfileInfo account = Account; return account != null && account.Id.HasValue; } }

        public bool CreatedAccount { get { return Get("CreatedAccount", false); } set { Set("CreatedAccount", value); } }

        public bool AgreedToDisclaimer { get { return Get("AgreedToDisclaimer", false); } set { Set("AgreedToDisclaimer", value); } }

        public ExerciseTrackerStore WorkoutState { get { return Get<ExerciseTrackerStore>("WorkoutState", null); } set { Set("WorkoutState", value); } }

        public void ClearWorkoutState()
        {
            if (Store.Remove("WorkoutState"))
                Save();
        }

        public HowMuchTime WorkoutLength { get { return Get("WorkoutLength", HowMuchTime.Min40); } set { Set("WorkoutLength", value); } }

        public WorkoutLocation WorkoutLocation { get { return Get("WorkoutLocation", WorkoutLocation.HomeTravel); } set { Set("WorkoutLocation", value); } }

        /// <summary>
        /// A change is broadcast through MainViewModel.IsMetric, whose message makes every picker show its value in the new units.
        /// </summary>
        public UnitsFormats UnitsFormat { get { return Get("UnitsFormat", UnitsFormats.FromRegion); } set { Set("UnitsFormat", value); ViewModel.ViewModelLocator.MainStatic.IsMetric = Helper.IsMetric; } }

        public DateTime LastWorkoutCompleted { get { return Get("LastWorkoutCompleted", DateTime.MinValue); } set { Set("LastWorkoutCompleted", value); } }

        /// <summary>
        /// History not yet uploaded; null when nothing was queued.
        /// </summary>
        public List<ExerciseHistoryInfo> HistoryQueue { get { return Get<List<ExerciseHistoryInfo>>("HistoryQueue", null); } }

        public void AddHistoryItem(ExerciseHistoryInfo item)
        {
            List<ExerciseHistoryInfo> queue = HistoryQueue;
            if (queue == null)
                Store["HistoryQueue"] = queue = new List<ExerciseHistoryInfo>();
            queue.Add(item);
            Save();
        }

        public void ClearHistoryQueue()
        {
            if (Store.Remove("HistoryQueue"))
                Save();
        }

        /// <summary>
        /// Logging out leaves an empty profile (callers read Account without a null check) and drops the saved workout.
        /// </summary>
        public void ClearAccount()
        {
            Store["Account"] = new ProfileInfo();
            Store.Remove("WorkoutState");
            Save();
        }

        public void Save()
        {
            Store.Save();
        }
    }
}
