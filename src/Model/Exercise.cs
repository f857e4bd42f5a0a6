/*
 * Describes one workout exercise built either from local values or from a service exercise object,
 * which it keeps and reads for its id, circuit, weight use and history. The original exercise in a
 * set fetches its alternatives from the service once, caches them, and hands them out one at a
 * time through a callback. Each alternative points back to that original, so the whole group
 * shares one list and one cursor. Other members build the display text for reps, seconds and sets,
 * and save or restore the alternative list together with the current position.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EltaVik.Controls;
using EltaVik.PTService;
using EltaVik.Controls.Primitives;
using WsExercise = EltaVik.PTService.Exercise;

namespace EltaVik.Model
{
    /**
     * Exercise model
     */
    public class Exercise
    {
        #region Properties
        public string Name { get; set; }
        public string Description { get; set; }
        public string Tempo { get; set; }
        public sbyte Reps { get; set; }
        public short UpperReps { get; set; }
        public short Seconds { get; set; }
        public string RepsPer { get; set; }
        public List<QA> Questions { get; private set; }
        public ExerciseSet ParentSet { get; set; }

        /// <summary>
        /// Service object behind this exercise; a fresh one with a new id is created when no
        /// service object is given.
        /// </summary>
        private WsExercise _wsExercise;
        public Exercise AlternateFor { get; private set; }

        private CategoryHistory[] _wsHistory;

        /// <summary>
        /// Builds a new absolute Uri on every read, while Bitmap2 returns the plain path string.
        /// </summary>
        public Uri Bitmap1 { get { return new Uri(Helper.GetBitmapPath(BitmapName1), UriKind.Absolute); } }
        public string Bitmap2 { get { return Helper.GetBitmapPath(BitmapName2); } }
        public string BitmapName1 { get; set; }
        public string BitmapName2 { get; set; }

        public string VideoName { get; set; }
        #endregion
        /// <summary>
        /// Milliseconds, with the local base UTC offset added when SetTimeCompleted is given
        /// useOffset = true.
        /// </summary>
        private long _timeCompleted = 0;
        /// <summary>
        /// Filled only on the original exercise, never on an alternative; null means not fetched or
        /// restored yet, and an empty array means there are none.
        /// </summary>
        private Exercise[] _alternates;
        /// <summary>
        /// Position in _alternates of the next alternative to return.
        /// </summary>
        private int _altIndex = 0;
        private ExerciseTracker _tracker = null;
        #region Constructors
        /// <summary>
        /// Uses an upper rep count of 0 and no RepsPer, then derives the picture and video names
        /// from filenamebase as the next constructor does.
        /// </summary>
        public Exercise(string name, string tempo, short reps, string filenamebase,
            ExerciseSet pSet, string description, ExerciseTracker tracker)
            : this(name, tempo, reps, 0, null, filenamebase, pSet, description, tracker)
        {
            // Runs after the chained constructor's body, so it replaces the service object that
            // body created; either way, a locally made exercise has an id and UsesWeight is true.
            _wsExercise = new WsExercise { id = Guid.NewGuid(), usesWeight = true};
        }
        /// <summary>
        /// Derives the file names from filenamebase, e.g. "Squat" gives "Squat beginning.jpg",
        /// "Squat end.jpg" and "Squat.mp4".
        /// </summary>
        public Exercise(string name, string tempo, short reps, short upperReps, string repsPer,
            string filenamebase, ExerciseSet pSet, string description, ExerciseTracker tracker)
            : this(name, tempo, reps, upperReps, repsPer, filenamebase + " beginning.jpg",
            filenamebase + " end.jpg", filenamebase + ".mp4", pSet, description, tracker)
        {
            _wsExercise = new WsExercise { id = Guid.NewGuid(), usesWeight = true };
        }

        public Exercise(string name, string tempo, short reps, short upperReps, string repsPer,
            ExerciseSet pSet, string description, ExerciseTracker tracker)
            : this(name, tempo, reps, upperReps, repsPer, name + " beginning.jpg",
            name + " end.jpg", name + ".mp4", pSet, description, tracker)
        {
            _wsExercise = new WsExercise { id = Guid.NewGuid(), usesWeight = true };
        }

        /// <summary>
        /// Passes a null set to the chained constructor, so the alternative is never added to the
        /// set's exercise list; it only borrows the original's set.
        /// </summary>
        public Exercise(WsExercise ex, Exercise alternateFor, ExerciseTracker tracker)
            : this(ex, null, alternateFor, tracker)
        {
            this.ParentSet = alternateFor.ParentSet;
        }

        public Exercise(WsExercise ex, ExerciseSet pSet, ExerciseTracker tracker)
            : this(ex, pSet, null, tracker)
        {
        }

        public Exercise(WsExercise ex, ExerciseSet pSet, Exercise alternateFor, ExerciseTracker tracker)
            : this(ex.name, ex.tempo, ex.reps, ex.upperReps, ex.repsPer, ex.fileNameBase,
                    pSet, ex.description, tracker) 
        {
            // An alternative with no circuit of its own takes the original's circuit; this writes
            // into the service object that was passed in.
            if (alternateFor != null && ex.circuitId == Guid.Empty)
            {
                ex.circuitId = alternateFor._wsExercise.circuitId;
            }
            // Replaces the placeholder service object made by the chained constructor, so Id and
            // the historic values come from the service data.
            _wsExercise = ex;
            this.Seconds = ex.seconds;
            QA[] answers = ex.questions;
            if (answers != null)
            {
                int answerCount = answers.Length;
                for (int i = 0; i < answerCount; i++)
                {
                    this.AddQA(answers[i].question, answers[i].answer);
                }
            }
            this.AlternateFor = alternateFor;
        }

        /// <summary>
        /// Every public constructor ends here; it runs before the calling constructor's body, so
        /// when AddExercise receives this object, _wsExercise and Seconds are not set yet.
        /// </summary>
        private Exercise(string name, string tempo, short reps, short upperReps, string repsPer, string bitmapName1,
            string bitmapName2, string videoName, ExerciseSet pSet, string description, ExerciseTracker tracker)
        {
            Name = name;
            Description = description;
            Tempo = tempo;
            Reps = (sbyte)reps;
            // UpperReps and Reps accept 0 to mean no range; negative Reps values choose the
            // special texts in RepsParentheticString.
            UpperReps = (byte)upperReps;
            RepsPer = repsPer;
            VideoName = videoName;
            BitmapName1 = bitmapName1;
            BitmapName2 = bitmapName2;
            _tracker = tracker;
            Questions = new List<QA>();

            if (pSet != null)
            {
                ParentSet = pSet;
                pSet.AddExercise(this);
            }
        }
        #endregion

        public ExerciseTracker GetTracker()
        {
            return _tracker;
        }

        /// <summary>
        /// An alternative forwards the call to its original, so every member of the group moves the
        /// same cursor. On the first call the service is asked for alternatives, and the callback
        /// runs when the reply comes back; later calls use the cached list and call back right
        /// away. The callback receives null when there is no parent set or the list is empty. A
        /// failed call shows its error and caches nothing, so the next call asks again.
        /// </summary>
        public void GetNextAlternate(ExerciseSet parentSet, Action<Exercise> callback)
        {
            if (parentSet == null)
              parentSet = ParentSet;
            if (AlternateFor != null) {
              AlternateFor.GetNextAlternate(parentSet, callback);
            } else {
              if (_alternates == null) {
                // A null result is cached as an empty array, so a service that has no alternatives
                // is not asked again.
                App.Services.GetAlternateExercises(App.Settings.Account.Id.Value, this, true, 3, (object sender, GetAlternateExercises2CompletedEventArgs e) =>
                {
                  if (e.Error != null)
                  {
                    Helper.ShowError(e.Error, "Error");
                    return;
                  }
                  WsExercise[] response = e.Result;
                  if (response == null)
                  {
                    _alternates = new Exercise[0];
                  }
                  else
                  {
                    _alternates = new Exercise[response.Length];
                    for (int i = response.Length - 1; i >= 0; i--)
                    {
                      // Each alternative is linked back to this exercise and takes its parent set
                      // and tracker.
                      _alternates[i] = new Exercise(response[i], this, this.GetTracker());
                    }
                  }
                  callback(this.PreTryReplace());
                });
              } else {
                callback(this.PreTryReplace());
              }
            }
        }

        /// <summary>
        /// Cycles through the alternatives and then back to the exercise itself. With three
        /// alternatives, calls return alt[0], alt[1], alt[2] and then the original, and the cursor
        /// goes back to 0. It reads _alternates directly, so it must only run after that list is
        /// set.
        /// </summary>
        private Exercise PreTryReplace()
        {
          Exercise result = null;
            if (this.ParentSet != null && this._alternates.Length > 0)
            {
                if (_altIndex >= _alternates.Length)
                {
                    result = this.AlternateFor == null ? this : this.AlternateFor;
                    _altIndex = 0;
                }
                else
                {
                    result = _alternates[_altIndex++];
                }
            }
            return result;
        }

        public void SetTimeCompleted(long time)
        {
            this.SetTimeCompleted(time, true);
        }

        public void SetTimeCompleted(long time, bool useOffset) {
          // BaseUtcOffset leaves out daylight saving. In a zone at UTC−5, −18,000,000 ms is added.
          long offset = useOffset ? (long)TimeZoneInfo.Local.BaseUtcOffset.TotalMilliseconds : 0;
          this._timeCompleted = time + offset;
        }

        public long GetTimeCompleted()
        {
            return _timeCompleted;
        }

        public WsExercise GetWsExercise()
        {
            return _wsExercise;
        }

        public bool UsesWeight
        {
            get { return _wsExercise == null || _wsExercise.usesWeight; }
        }

        /// <summary>
        /// Falls back to the planned Reps when there is no history and clamps negative values to 0,
        /// so special values such as −1 show as 0. The setter goes through App.Tracker by Id rather
        /// than writing the service object directly.
        /// </summary>
        public RepsWrapper HistoricRepsNonNull
        {
            get {
              short reps = HistoricReps == null ? Reps : (short) HistoricReps;
              if (reps < 0) reps = 0;
              return new RepsWrapper(reps);
            }
            set { App.Tracker.SetHistoricReps(this.Id, (short) value.NumValue); }
        }
        public short? HistoricReps
        {
          get
          {
            // A stored value of zero or less counts as no history.
            if (this._wsExercise == null || this._wsExercise.historicReps <= 0)
            {
              return null;
            }
            return new short?(this._wsExercise.historicReps);
          }
          set
          {
            if (this._wsExercise != null && value.HasValue)
            {
              this._wsExercise.historicReps = (byte)((short)value);
            }
          }
        }
        /// <summary>
        /// A missing or non-positive weight becomes 0.
        /// </summary>
        public WeightWrapper HistoricWeightNonNull
        {
            get {
              short? historicWeight = HistoricWeight;
              int weight = (historicWeight.HasValue && HistoricWeight > 0) ? HistoricWeight.Value : 0;
              return new WeightWrapper(weight);
            }
            set { App.Tracker.SetHistoricWeight(this.Id, (short) value.Lbs); }
        }
        public short? HistoricWeight
        {
            get { 
                if (this._wsExercise == null)
                {
                    return null;
                }
                return new short?(this._wsExercise.historicWeight);
            }
            set
            {
                if (this._wsExercise != null && value.HasValue)
                {
                    this._wsExercise.historicWeight = (short)value;
                }
            }
        }
        public Guid? CircuitID
        {
            get
            {
                if (this._wsExercise == null)
                {
                    return null;
                }
                return new Guid?(this._wsExercise.circuitId);
            }
        }
        /// <summary>
        /// Reads the service object directly; ExerciseID below returns null when there is none.
        /// </summary>
        public Guid Id { get { return _wsExercise.id; } }
        public Guid? ExerciseID
        {
            get
            {
                if (this._wsExercise == null)
                {
                    return null;
                }
                return new Guid?(this._wsExercise.id);
            }
        }

        #region Attributes
        /// <summary>
        /// The comparison ignores case, and any other tempo, null included, gives an empty string.
        /// </summary>
        public string GetAbbreviatedTempo()
        {
            if ("Explosive".Equals(Tempo, StringComparison.InvariantCultureIgnoreCase))
                return "expl";
            if ("Fast".Equals(Tempo, StringComparison.InvariantCultureIgnoreCase))
                return "fast";
            if ("Medium".Equals(Tempo, StringComparison.InvariantCultureIgnoreCase))
                return "med";
            return "";
        }

        /// <summary>
        /// Reps 8 with UpperReps 12 gives "8-12 reps"; Reps of 0 or less gives "- - -".
        /// </summary>
        public string RepsAbbreviation
        {
          get
          {
            if (Reps > 0)
            {
              StringBuilder sb = new StringBuilder(Reps.ToString());
              if (UpperReps > 0)
              {
                sb.Append("-");
                sb.Append(UpperReps);
              }
              sb.Append(" reps");
              return sb.ToString();
            }
            else
            {
              return "- - -";
            }
          }
        }

        /// <summary>
        /// Produces the second line of the reps text. With RepsPer "side", Reps 10 and Seconds 30,
        /// the result is "per side\n30 sec each". Reps −1 and values below −1 choose the two fixed
        /// phrases. When none of these apply, only the RepsPer line remains, and its trailing
        /// newline is removed. With nothing at all, the result is null.
        /// </summary>
        public string RepsParentheticString()
        {
          StringBuilder sb = new StringBuilder();
          if (RepsPer != null && RepsPer.Length > 0)
          {
            sb.Append("per ");
            sb.Append(RepsPer);
            sb.Append('\n');
          }
          if (Reps > 0 && Seconds > 0)
          {
            sb.Append(Seconds);
            sb.Append(" sec each");
            return sb.ToString();
          }
          if (Reps == -1)
          {
            sb.Append("Until speed drops");
            return sb.ToString();
          }
          if (Reps < -1)
          {
            sb.Append("As many as you can");
            return sb.ToString();
          }
          if (sb.Length > 1)
          {
            sb.Length = sb.Length - 1;
            return sb.ToString();
          }
          return null;
        }

        /// <summary>
        /// Reps 10 gives "10"; with Reps of 0 or less and Seconds 45 it gives "45 sec."; it is null
        /// when there are neither reps nor seconds.
        /// </summary>
        public string RepsString1()
        {
          if (Reps > 0)
          {
            StringBuilder sb = new StringBuilder();
            sb.Append(Reps);
            if (UpperReps > 0)
            {
              sb.Append('-');
              sb.Append(UpperReps);
            }
            return sb.ToString();
          }
          if (Seconds > 0)
          {
            StringBuilder sb = new StringBuilder();
            sb.Append(Seconds);
            sb.Append(" sec.");
            return sb.ToString();
          }
          return null;
        }

        public string RepString1
        {
          get
          {
            String r = RepsString1();
            if (r == null)
            {
              return RepsParentheticString();
            }
            return r;
          }
        }

        /// <summary>
        /// Null whenever RepString1 already shows the parenthetic text, so a two-line display never
        /// repeats it.
        /// </summary>
        public string RepString2
        {
          get
          {
            return RepsString1() == null ? null : RepsParentheticString();
          }
        }

        /// <summary>
        /// Joins both parts with a newline, e.g. "10\nper side"; if only one part exists, that part
        /// is returned alone.
        /// </summary>
        public string RepsString
        {
          get
          {
            String paren = RepsParentheticString();
            String reps1 = RepsString1();
            if (reps1 == null)
            {
              reps1 = paren;
            }
            else if (paren != null)
            {
              reps1 = reps1 + "\n" + paren;
            }
            return reps1;
          }
        }

        public string SetsString
        {
            get {
                // Shows only the set count while a preview is active; otherwise the text is like
                // "2 of 3".
                if (_tracker.PreviewExerciseId != null) // Means no set iteration
                    return ParentSet.NumTimes.ToString();
                return string.Format("{0} of {1}", _tracker.CurrentSetIteration(), ParentSet.NumTimes);
            }
        }
        #endregion

        public void AddQA(string question, string answer)
        {
            Questions.Add(new QA { question = question, answer = answer });
        }

        public bool IsLastInSet()
        {
            // IndexOf compares references, so an alternative that is not in the list gives −1. The
            // Count check stops an empty list from matching −1 == −1.
            return ParentSet.Exercises.Count > 0 && ParentSet.Exercises.IndexOf(this) == ParentSet.Exercises.Count-1;
        }

        /// <summary>
        /// Builds a message from the service date, the historic reps and the weight. With 10 reps
        /// and 50 pounds the end of the message is " (You did 10 reps and used 50 pounds of
        /// weight.)". Reps without weight close it with ".)". The method returns false.
        /// </summary>
        public bool ShowHistoric(bool showExerciseButton, bool launchExercise)
        {
            DateTime date = Helper.ConvertJavaDate(_wsExercise.date);
            short? outputReps = HistoricReps;
            short? outputWeight = HistoricWeight;
            StringBuilder message = new StringBuilder("The last date you completed this exercise was ");
            message.Append(date.ToShortDateString());
            message.Append('.');
            bool hasReps = false;
            bool hasWeight = false;
            if (outputReps != null && outputReps > 0)
            {
              hasReps = true;
              message.Append(" (You did ");
              message.Append(outputReps.ToString());
              message.Append(" reps");
            }
            if (outputWeight != null && outputWeight > 0)
            {
              hasWeight = true;
              if (!hasReps)
              {
                message.Append(" (You ");
              }
              else
              {
                message.Append(" and ");
              }
              message.Append("used ");
              message.Append(outputWeight.ToString());
              message.Append(" pounds of weight.)");
            }
            if (hasReps && !hasWeight)
            {
              message.Append(".)");
            }

            return false;
        }
        
        public void ShowExerciseScreen(bool isMerelyInfoScreen)
        {
        }

        public void ShowHistory()
        {
        }

        public void SetHistory(CategoryHistory[] history)
        {
            this._wsHistory = history;
        }

        public CategoryHistory[] History
        {
            get { return this._wsHistory; }
        }

        /// <summary>
        /// Returns null when the alternatives were never fetched and this is not an alternative.
        /// Otherwise it saves the original's list, and CurrentAlternateIndex is this exercise's
        /// position in it, found by reference; it stays −1 when this is the original.
        /// </summary>
        public AlternatesStore GetAlternatesForStore() {
          if (_alternates == null && AlternateFor == null)
          {
            return null;
          }

          Exercise[] alternates = AlternateFor == null ? _alternates : AlternateFor._alternates;

          AlternatesStore result = new AlternatesStore();
          result.CurrentAlternateIndex = -1;
          result.Alternates = new WsExercise[alternates.Length];
          for (int i = 0; i < alternates.Length; i++) {
            result.Alternates[i] = alternates[i]._wsExercise;
            if (this == alternates[i]) {
              result.CurrentAlternateIndex = i;
            }
          }

          return result;
        }

        /// <summary>
        /// Must run on the original exercise with ParentSet already set, or the replacement and the
        /// cursor step are skipped. A null or empty store leaves _alternates unchanged, so the next
        /// GetNextAlternate fetches again.
        /// </summary>
        public void SetAlternatesFromStore(AlternatesStore altStore)
        {
          if (altStore != null && altStore.Alternates != null && altStore.Alternates.Length > 0) {
            _alternates = new Exercise[altStore.Alternates.Length];
            for (int i = 0; i < altStore.Alternates.Length; i++) {
              _alternates[i] = new Exercise(altStore.Alternates[i], this, GetTracker());
            }
            if (altStore.CurrentAlternateIndex >= 0 && ParentSet != null) {
              // Moves the cursor past the restored alternative, so the next request continues
              // where the saved session stopped.
              _altIndex = altStore.CurrentAlternateIndex + 1;
              ParentSet.TryReplace(this, _alternates[altStore.CurrentAlternateIndex]);
            }
          }
        }
    }
}
