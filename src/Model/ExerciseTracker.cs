/*
 * Models one workout session as an ordered list of exercise sets, each repeated for a number of
 * rounds, and moves a cursor (set index, exercise index, completed rounds) through them. A tracker
 * is built either as a hard-coded demo routine or from a service Routine2, and SetWorkoutMinutes
 * then fixes how many rounds every set runs. GetNext advances the cursor and records the rest owed
 * after the exercise it left, which SecondsToWaitAfterPrevious hands out once. GetCurrent and
 * GetCurrentSet resolve the cursor lazily into cached objects, and those caches are cleared
 * whenever the cursor moves. ToStore copies the cursor, remaining rest and chosen alternates into
 * a serializable ExerciseTrackerStore, and ToTracker rebuilds a tracker from it if two hours have
 * not yet passed.
 */
using EltaVik.PTService;
using EltaVik.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;

namespace EltaVik.Model
{
    /// <summary>
    /// Tracks the progression through the entire routine for a workout,
    /// and handles alternates.
    /// </summary>
    public class ExerciseTracker
    {
        /// <summary>
        /// True for the demo routine; SetWorkoutMinutes then ignores the requested length.
        /// </summary>
        public bool IsDemo { get; private set; }
        
        /// <summary>
        /// An index of -1 marks that the cursor has not entered any set or exercise yet; HasStarted
        /// tests for these initial values.
        /// </summary>
        private int _currentSetIndex = -1;
        private int _currentExerciseIndex = -1;
        /// <summary>
        /// Rounds of the current set already finished; reset to 0 on moving to another set, and
        /// reported one-based by CurrentSetIteration.
        /// </summary>
        private int _completeSets;
        /// <summary>
        /// _currentExercise and _currentSet cache what the indices resolve to; code that moves an
        /// index clears the matching cache so the next Get call resolves it again.
        /// </summary>
        private Exercise _currentExercise;
        private ExerciseSet _currentSet;
        /// <summary>
        /// Fixed program length in weeks, used only for the "week/total" label.
        /// </summary>
        private int _numWeeks = 4;
        private bool _isFinished;
        private WorkoutLocation _workoutLocation;
        /// <summary>
        /// Rest owed after the exercise GetNext just left; SecondsToWaitAfterPrevious reads it and
        /// sets it back to zero.
        /// </summary>
        private int _secondsToWaitAfterPrevious;
        public bool IsFinished { get { return _isFinished; } }
        public WorkoutLocation WorkoutLocation { get { return _workoutLocation; } }

        private string _messageWhenFinished;
        /// <summary>
        /// Maps a workout length in minutes to a round count for SetWorkoutMinutes; null when no
        /// routine supplied it, and then a formula is used instead.
        /// </summary>
        private PTService.WorkoutSets[] _setsInfo;
        /// <summary>
        /// Kept so ToStore can serialize the same routine and ToTracker can rebuild the same sets
        /// in the same order.
        /// </summary>
        private PTService.Routine2 _wsRoutine;

        public List<ExerciseSet> Sets { get; private set; }
        public string Activity { get; private set; }
        public string CurrentLevel { get; private set; }
        public int DayNum { get; private set; }
        public int WeekNum { get; private set; }
        public int DaysPerWeek { get; private set; }

        ////////////
        // GLOBAL //
        ////////////

        /// <summary>
        /// Seconds elapsed
        /// </summary>
        public int Seconds { get; set; }

        /// <summary>
        /// Not the current exercise is we're 'previewing' the video during the rest interval
        /// </summary>
        public Guid? PreviewExerciseId { get; set; }

        /// <summary>
        /// Every other constructor chains here, so Sets is never null; Activity stays "Tennis" only
        /// when the routine constructor gets a null routine.
        /// </summary>
        public ExerciseTracker()
        {
            Sets = new List<ExerciseSet>();
            Activity = "Tennis";
        }

        /// <summary>
        /// Default demo workout
        /// </summary>
        public ExerciseTracker(bool isDemo) : this()
        {
            // DaysPerWeek is left at 0 here, so GetDayNumString shows the day with no "/total"
            // suffix.
            IsDemo = true;
            CurrentLevel = "Demo Workout";
            DayNum = 1;
            WeekNum = 1;
            Activity = "General";

            ExerciseSet set;
            // Set 1
            //     Alt DB Lunge
            //     Dumbbell Cross Box Step-Up
            set = new ExerciseSet(90, 3);
            // The set is added to the tracker before its exercises are built, and every Exercise
            // constructor receives both the set and this tracker.
            AddSet(set);
            Exercise ex = new Exercise("Alt. DB Lunge", "Medium", 8, 12, "leg", set, 
                "Standing with feet hip width apart and a dumbbell in each hand at your sides, " +
                "step forward with one leg.\nAfter the step, drop the front and back knees straight " +
                "down at 90 degree angles.  On the way back up, push off the front heel\nand bring the " +
                "front leg back to the start position and repeat with opposite leg.  " +
                "Continue alternating sides.", this);
            // AddQA attaches question and answer pairs to the exercise just built, before ex is
            // reused for the next one.
            ex.AddQA("My knee(s) hurt", "If your knee(s) hurt, make sure you are " +
                "pushing your butt back and down as if sitting in a chair.  Also, try not " +
                "going as low.  Stop and skip the exercise if they continue to hurt.");
            ex.AddQA("When I push off my body collapses.", "If your body collapses, focus " +
                "on pushing off with the front heel and keeping the knees in line with the hips.  " +
                "Head and chest upright.");
            ex.AddQA("My knee(s) fall inward", "If your knees fall inward, make sure " +
                "your knees stay open and you push thru your heels.");

            ex = new Exercise("Dumbbell Cross Box Step-Up", "Medium", 8, 12, "leg", set,
                "Stand facing your step or block.  Hold a dumbbell in each hand hanging at your sides. Keep your body " +
                "square to the step and take your outside leg and place it on the step at a 30 degree angle.  Pushing " +
                "thru the foot on the step, stand up and place your other foot on the opposite side of the step.  Bring " +
                "the first leg down to the floor keeping the other foot on the block.  When you bring that first leg down, " +
                "make sure your you have stepped down behind the leg on the step so you will still be at a 30 degree angle " +
                "with the foot on the step.  Continue this back and forth for designated amount of reps.", this);
            ex.AddQA("I can't get up smoothly", "If you can't get up smoothly, focus " +
                "on pushing thru your entire foot to get you up.  If you still can't get up " +
                "smoothly, lower the step and/or weight.");
            ex.AddQA("My knee(s) fall inward", "If your knee(s) fall inward, make sure you " +
                "focus on pushing thru the outside edge and heel of your foot.");

            // Set 2
            //     Cable Wood Chop
            //     Side Plank with Cross Body press
            set = new ExerciseSet(90, 3);
            AddSet(set);
            ex = new Exercise("Wood Chop", "Medium", 8, 12, "side", "Woodchop", set, 
                "Stand parallel to the cable column.  Cable is set to the highest setting. Grab the " +
                "handle with the outside hand first and place your other hand over it. Stand with " +
                "feet shoulder width apart.  Shift side to side while simultaneously pulling the cable " +
                "handle out in front of you and down towards your outside hip.  Return to start position and " +
                "repeat for designated amount of reps then switch sides.", this);
            ex.AddQA("My back hurts", "If your back hurts make sure you are not twisting at any part of the " +
                "movement.  As you extend and pull back you will not twist, just go as far as you can without " +
                "twisting.");
            ex.AddQA("I can't get my hips to shift side to side", "If you can't get your hips to shift side to " +
                "side you may stay stationary until your hips become more flexible. Try stretching your hips first.");

            ex = new Exercise("Side Plank with Cross Body Press", "Medium", 8, 12, "side", set,
                "Lay on your side on the floor.  Lean on the forearm of the arm closest to the floor and have your feet on top of each other.  From this " +
                "position, raise your body up.  Keep the hips up and stay in a straight line while in this position.  Hold a weight in your top hand with " +
                "your palm facing your body.  Keeping this form, lower the weight down in front of your torso towards the floor.  Lower the weight as " +
                "low as you can without losing the straight line.  Raise the weight up by bringing it close to the body and once you have cleared the " +
                "body turn your palm/weight facing away from your body and continue to extend the arm towards the ceiling.  Lower and repeat.", this);
            ex.AddQA("My back hurts", "If your back hurts your hips may not be strong enough yet.  " +
                "First, check your form and make sure your core is activated.  If it still hurts, do the exercise with your hips on the floor until you get stronger.");
            ex.AddQA("I can't keep my form as I lower and/or raise the weight.", "If you can't keep your form, lighten the weight.");
            ex.AddQA("My shoulder hurts", "If your shoulder hurts it may be from the weight of lifting the body.  Try doing a couple at a time until you become " +
                "stronger.  If it continues to hurt, skip this exercise.");
            
            // Set 3
            //     Alternating Kettlebell Hip Swing
            //     SB Kneeling Triceps Pressdown
            set = new ExerciseSet(90, 3);
            AddSet(set);
            ex = new Exercise("Alternating Kettlebell Hip Swing", "Fast", 8, 12, "side", set,
                "Stand with feet wider than shoulder width apart.  Hold a kettlebell with one hand and with your head and chest up, swing the dumbbell like a pendulum " +
                "thru your legs and pull it back and raise it about shoulder height.  As you bring the weight up, quickly switch hands. Make sure to bend " +
                "your knees, push your butt backwards and do not round your back as you do this exercise.  Inhale while bring the weight up.", this);
            ex.AddQA("My back hurts", "If your back hurts, make sure that the kettlebell is not too heavy and that you are not rounding your back at any time.  " +
                "You may also adjust how high you are swinging the kettlebell.");

            ex = new Exercise("SB Kneeling Triceps Pressdown", "Medium", 8, 12, null, set,
                "Kneel on top of a swiss ball.  Set the cable on the highest setting.  Use a straight bar, v-bar or something similar. Using the palms of " +
                "your hands press the bar down until your arms are fully extended, then slowly raise the bar up.  Keep your elbows at your sides for the " +
                "entire exercise.  Keep your head and chest upright.", this);
            ex.AddQA("I struggle to get the weight all the way down", "If you struggle, lighten the weight.");
            ex.AddQA("My elbow(s) hurt", "If your elbows hurt, make sure your grip is not too narrow. You may also need to lighten the weight.");
            ex.AddQA("I can't keep my balance on the ball", "Make sure you have proper form on the ball, watch the video.");

            // Set 4
            //     BOSU DB Single Arm Curl
            //     Swiss Ball Alternating Chest-Press
            set = new ExerciseSet(90, 3);
            AddSet(set);
            ex = new Exercise("BOSU DB Single Arm Curl", "Medium", 8, 12, "arm", set,
                "Stand on the blue side of the bosu.  Keep your head and chest upright.  Hold a dumbbell in one hand down at your side, almost fully extended.  Keep a slight bend in the elbow.  Keep your elbow tucked " +
                "at your side while you raise the dumbbell with palms facing the body.  Come up as far as you can without allowing the elbow to come away from your side, then lower the weight. Inhale as you raise the weight.", this);
            ex.AddQA("My elbow(s) hurt", "If your elbow(s) hurt, check your elbows and make sure they stay against your sides.  If it still hurts, lighten the weight.");
            ex.AddQA("My back hurts", "If your back hurts, make sure you are not tucking your butt as you lift the weight.  Keep your butt slightly pushed back and knees slightly bent.  Lighten the weight if it " +
                "continues to hurt.");
            ex.AddQA("I can't keep my balance", "If you can't keep your balance, move close to a stationary object for support.  If you still can't balance remove the bosu for now.");

            ex = new Exercise("Swiss Ball Alternating Chest-Press", "Medium", 8, 12, "side", set,
                "Sit on a swiss ball and slowly walk your feet out as you simultaneously lay back on the ball.  Continue walking out until the back of your head reaches the top of the ball. Keep your hips up the entire exercise. " +
                "Hold a dumbbell in one hand just outside your chest with elbow dropped down.  Your palm will be facing your feet.  Exhale and press one dumbbell straight up towards the ceiling until your arm is " +
                "fully extended.  As you lower the weight, the other side will start to raise up.  Continue alternating. Maintain a normal breathing pattern.", this);
            ex.AddQA("My back hurts", "If your back hurts you may have your hips too high.  Lower your hips slightly.");
            ex.AddQA("I struggle to get the weight up", "If you struggle to get the weight up with one or both sides, lower your weight.");
            ex.AddQA("My wrist(s) hurt", "If you wrist(s) hurt, be sure you hold your hand and wrist vertical.  Don't allow your hand to hang back over your wrist.");
            ex.AddQA("My shoulder(s) hurt", "If your shoulder(s) hurt, make sure your arms are not back by your ears and that they remain at chest level when raising and lowering the weight.  " +
                "You may also need to lower the weight.");

            // Set 5
            //      Swiss Ball Hands to Feet
            set = new ExerciseSet(60, 3);
            AddSet(set);
            ex = new Exercise("Swiss Ball Hands to Feet Crunch", "Medium", 8, 12, null, set, "Lay on your back on the floor.  Place a swiss ball between your feet.  Keeping your head down raise your feet with the ball up towards your head and " +
                "grab the swiss ball with your hands.  Lower your feet back to the floor simultaneously extending your arms overhead bringing the swiss ball to the floor behind your head.  " +
                "Exhale and bring the ball back up towards your feet as you lift your legs and grab the ball out of your hands with your feet and lower to the floor.  Repeat.", this);
            ex.AddQA("My back hurts", "If your back hurts make sure you are not raising your body up to far when you are meeting your feet.  If it continues to hurt, do not lower your " +
                "legs all the way to the floor only go 1/2 way or 1/4 of the way down to where your back does not hurt.");

            // Finished Demo Routine
        }

        public ExerciseTracker(PTService.Routine2 routine, WorkoutLocation workoutLocation) : this()
        {
            // A null routine leaves an empty tracker: no sets, Activity still "Tennis", and DayNum
            // and WeekNum at 0.
            if (routine == null)
                return;

            _workoutLocation = workoutLocation;

            _wsRoutine = routine;
            // setsInfo is captured even when circuits is null, so SetWorkoutMinutes can still look
            // up a round count.
            _setsInfo = routine.setsInfo;

            Activity = "";
            CurrentLevel = routine.currentLevel;
            _messageWhenFinished = routine.messageWhenFinished;

            Circuit[] circuits = routine.circuits;
            // Day, week and DaysPerWeek are filled in only when the routine has circuits;
            // DaysPerWeek comes from the account settings, not from the routine.
            if (circuits != null)
            {
                DayNum = routine.day;
                WeekNum = routine.week;
                DaysPerWeek = App.Settings.Account.DaysPerWeek;
                int nSets = circuits.Length;

                // One ExerciseSet per circuit, in circuit order; stored set and exercise indices
                // refer to this order after a restore.
                for (int i = 0; i < nSets; i++)
                    Sets.Add(new ExerciseSet(circuits[i], this));
            }
        }

        /// <summary>
        /// Restores a saved cursor on top of the rebuilt routine. The indices are copied as given
        /// with no range check, and every set gets the same round count, which matches ToStore
        /// saving only the first set's NumTimes.
        /// </summary>
        public ExerciseTracker(PTService.Routine2 routine, int currentSetIndex, int currentExerciseIndex, Guid? previewExerciseId, int completeSets, int setCount, WorkoutLocation workoutLocation) : this(routine, workoutLocation)
        {
            _currentSetIndex = currentSetIndex;
            _currentExerciseIndex = currentExerciseIndex;
            PreviewExerciseId = previewExerciseId;
            _completeSets = completeSets;
            foreach (ExerciseSet set in Sets)
                set.NumTimes = setCount;
        }

        public ExerciseTrackerStore ToStore()
        {
            List<AlternatesStore> alts = new List<AlternatesStore>();
            // Only exercises whose GetAlternatesForStore returns non-null are recorded, each
            // tagged with its set and exercise position; walking in reverse only changes the order
            // of the array.
            for (int i=Sets.Count-1; i>=0; i--)
            {
                ExerciseSet s = Sets[i];
                for (int j=s.Exercises.Count-1; j>=0; j--)
                {
                    Exercise e = s.Exercises[j];
                    AlternatesStore a = e.GetAlternatesForStore();
                    if (a != null)
                    {
                        a.SetIndex = i;
                        a.ExerciseIndex = j;
                        alts.Add(a);
                    }
                }
            }
            // SetCount is read from the first set alone (0 with no sets) because SetWorkoutMinutes
            // and the restore constructor give all sets one NumTimes. Expiry is now plus two
            // hours, and RestEnd turns the Seconds counter into an absolute time: 45 seconds saved
            // at time t becomes t + 45 s. WorkoutLocation goes in through the initializer because
            // the constructor has no parameter for it.
            return new ExerciseTrackerStore(_wsRoutine, _currentSetIndex, _currentExerciseIndex, PreviewExerciseId, _completeSets, Sets.Count > 0 ? Sets[0].NumTimes : 0,
                DateTime.Now + TimeSpan.FromHours(2), DateTime.Now.AddSeconds(Seconds), alts.ToArray()) { WorkoutLocation = _workoutLocation };
        }

        public void AddSet(ExerciseSet set)
        {
            Sets.Add(set);
        }

        public ExerciseSet GetCurrentSet()
        {
            // Resolves and caches the set at _currentSetIndex. An out-of-range index, such as the
            // -1 of an unstarted tracker or one past the last set, is caught and replaced by a new
            // empty ExerciseSet, which stays cached until something sets _currentSet back to null.
            if (_currentSet == null)
            {
                try
                {
                    _currentSet = Sets[_currentSetIndex];
                }
                catch (Exception)
                {
                    _currentSet = new ExerciseSet();
                }

            }
            return _currentSet;
        }

        /// <summary>
        /// Returns null if at the end
        /// </summary>
        public Exercise GetCurrent()
        {
            // Once finished, this returns null whatever the cache holds.
            if (_isFinished) return null;

            if (_currentExercise == null)
            {
                // A failed lookup from a bad index is swallowed, which leaves _currentExercise
                // null so the caller gets null.
                try
                {
                    _currentExercise = GetCurrentSet().Exercises[_currentExerciseIndex];
                }
                catch (Exception)
                {
                }
            }
            return _currentExercise;
        }

        /// <summary>
        /// To update current when 'previewing' a video during the rest interval
        /// </summary>
        public void UpdateCurrent()
        {
            // Clearing the cache makes GetCurrent resolve again from the indices, so no stale
            // exercise is returned after the indices or the set's contents change.
            _currentExercise = null;
            GetCurrent();
        }

        public void SetWorkoutMinutes(int minutes)
        {
            // The demo always runs at the HowMuchTime.Min60 length, whatever the caller passes.
            if (IsDemo)
                minutes = (int)HowMuchTime.Min60;

            // 3 rounds is the fallback when setsInfo exists but has no entry for exactly this many
            // minutes. Without setsInfo the count is minutes / 20 in integer division, so 60 gives
            // 3, 45 gives 2 and anything under 20 gives 0.
            int numSets = 3;
            if (_setsInfo == null)
                numSets = minutes / 20;
            else
            {
                for (int i = 0; i < _setsInfo.Length; i++)
                {
                    if (_setsInfo[i].minutes == minutes)
                    {
                        numSets = _setsInfo[i].numSets;
                        break;
                    }
                }
            }

            // Every set gets the same count.
            for (int i = Sets.Count - 1; i >= 0; i--)
            {
                ExerciseSet set = Sets[i];
                set.NumTimes = numSets;
            }
        }

        public string GetMessageWhenFinished()
        {
            return _messageWhenFinished;
        }

        public int SecondsToWaitAfterCurrent()
        {
            // Rest is owed only after the last exercise of a round, and only when something
            // follows, either another round of this set or another set. In the final set with
            // NumTimes 3, leaving round 3 has _completeSets 2, so 2 < 2 fails, no set follows and
            // 0 is returned; in round 2 (_completeSets 1) the set's RestSeconds are returned.
            if (_currentExerciseIndex == GetCurrentSet().CountExercises() - 1 &&
                (_completeSets < GetCurrentSet().NumTimes - 1 || _currentSetIndex < Sets.Count - 1))
                return GetCurrentSet().RestSeconds;
            return 0;
        }

        /// <summary>
        /// This is exactly the same thing except that the value of this method is set in GetNext() as compared to GetPrevious()
        /// (since time is not wasted going back through, we don't want to waste time before getting the next one)
        /// </summary>
        public int SecondsToWaitAfterPrevious()
        {
            // Read once: the value is cleared, so a second call returns 0 until GetNext sets it
            // again.
            int seconds = _secondsToWaitAfterPrevious;
            _secondsToWaitAfterPrevious = 0;
            return seconds;
        }

        public int CurrentSetIteration()
        {
            // One-based round number of the current set, e.g. 1 during the first pass.
            return _completeSets + 1;
        }

        /// <summary>
        /// Should only be called by Exercise
        /// </summary>
        public void MarkIndexRemovedFromSet(int index, bool setIsNowEmpty)
        {
            // Removing an exercise at or before the cursor moves the cursor back by one, so the
            // next GetNext lands on the exercise that followed. Example: cursor 2, removal at 2,
            // cursor becomes 1, and GetNext moves to the new index 2.
            if (index <= _currentExerciseIndex)
                _currentExerciseIndex--;
            // The set dropped is the one at _currentSetIndex, so the removed exercise must belong
            // to the current set. The following set slides into the same index, and exercise index
            // -1 with 0 rounds makes the next GetNext start it at exercise 0.
            if (setIsNowEmpty)
            {
                // Start from the beginning
                _currentExerciseIndex = -1;
                
                Sets.RemoveAt(_currentSetIndex);
                _currentSet = null;
                _completeSets = 0;
            }
        }

        public string GetDayNumString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DayNum);
            // The "/total" suffix is shown only when the total is at least the day number: day 3
            // of 4 gives "3/4", while day 5 with 4 per week, or with a total of 0, gives just "5".
            if (DaysPerWeek >= DayNum)
                sb.Append('/').Append(DaysPerWeek);
            return sb.ToString();
        }

        public string GetWeekNumString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(WeekNum);
            // Same rule against the fixed four-week length: week 2 gives "2/4", week 6 gives "6".
            if (_numWeeks >= WeekNum)
                sb.AppendFormat("/{0}", _numWeeks);
            return sb.ToString();
        }

        /// <summary>
        /// Returns null if no more
        /// </summary>
        /// <returns></returns>
        public Exercise GetNext()
        {
            // The rest owed is computed before the cursor moves, because SecondsToWaitAfterCurrent
            // reads the position being left.
            _secondsToWaitAfterPrevious = SecondsToWaitAfterCurrent();

            // This code is dependent on the 'finish' button taking care of
            // versus 'second to last this at which point the next will be the last
            // and the timer will go off at the end.
            if (++_currentExerciseIndex >= GetCurrentSet().Exercises.Count)
            {
                // New series
                if (++_completeSets >= _currentSet.NumTimes)
                {
                    // Reached when the exercise index passes the end of the set and the completed
                    // rounds reach NumTimes; _currentSet was filled by the GetCurrentSet call
                    // above and is cleared so the next set is resolved fresh. With 2 exercises and
                    // NumTimes 3, the first two rollovers restart at exercise 0 and only the third
                    // comes here.
                    _currentSet = null;
                    // Moving to another set resets rounds and exercise; running past the last set
                    // marks the tracker finished and returns null, and GetCurrent returns null
                    // from then on.
                    if(++_currentSetIndex < Sets.Count)
                    {
                        // Go to next one
                        _completeSets = 0;
                        _currentExerciseIndex = 0;
                    }
                    else
                    {
                        _isFinished = true;
                        return null;
                    }
                }
                else
                {
                    // Another round of the same set starts again at its first exercise.
                    _currentExerciseIndex = 0;
                }
            }
            // Clearing the cache makes GetCurrent resolve the new indices.
            _currentExercise = null;
            return GetCurrent();
        }

        public int CountExercises()
        {
            int total = 0;
            // Counts exercise slots, not repetitions: NumTimes is not multiplied in.
            for (int i = Sets.Count - 1; i >= 0; i--)
            {
                ExerciseSet set = Sets[i];
                total += set.Exercises.Count;
            }
            return total;
        }

        public int CountSets()
        {
            return Sets.Count;
        }

        public ExerciseSet GetSet(int setIndex)
        {
            // Indexes with no bounds check; unlike GetCurrentSet, an invalid index is not caught
            // here.
            return Sets[setIndex];
        }

        public Exercise GetExercise(int setIndex, int exerciseIndex)
        {
            return Sets[setIndex].Exercises[exerciseIndex];
        }

        /// <summary>
        /// Linear search over every set; returns the first exercise with a matching Id, or null.
        /// </summary>
        public Exercise GetExercise(Guid id)
        {
            foreach (ExerciseSet set in Sets)
            {
                foreach (Exercise ex in set.Exercises)
                {
                    if (ex.Id.Equals(id))
                        return ex;
                }
            }
            return null;
        }

        public Exercise CurrentExercise
        {
            get
            {
                // A preview id takes precedence over the cursor, so the exercise being previewed
                // during a rest is reported; an id that matches no exercise gives null.
                return PreviewExerciseId.HasValue ? GetExercise(PreviewExerciseId.Value) : GetCurrent();
            }
        }

        public ExerciseSet CurrentSet
        {
            get
            {
                return GetCurrentSet();
            }
        }

        public ExerciseSet LastCompletedSet
        {
            get
            {
                // Mid-set with at least one round done, the current set itself counts as last
                // completed. Otherwise, including right after GetNext moved on and cleared
                // _currentSet, the result is the set before the cursor, or null at the first set.
                if (_currentSet != null && _completeSets > 0 && !IsFinished)
                    return _currentSet;
                if (_currentSetIndex > 0)
                    return GetSet(_currentSetIndex - 1);
                return null;
            }
        }

        public int GetIndexOf(ExerciseSet set)
        {
            // Returns -1 when the set is not in the list; IndexOfSet does the same.
            return Sets.IndexOf(set);
        }

        public bool HasStarted
        {
            // True as soon as any cursor value has left its initial value (-1 indices, 0 rounds).
            get { return _completeSets != 0 || _currentSetIndex >= 0 || _currentExerciseIndex >= 0; }
        }

        public int IndexOfSet(ExerciseSet set)
        {
            return Sets.IndexOf(set);
        }

        public void SetHistoricReps(Guid exerciseId, short reps)
        {
            // Updates every exercise with the id, not just the first match; SetHistoricWeight
            // works the same way.
            foreach (var set in Sets)
                foreach (var exercise in set.Exercises)
                    if (exercise.Id == exerciseId)
                        exercise.HistoricReps = reps;
        }

        public void SetHistoricWeight(Guid exerciseId, short weight)
        {
            foreach (var set in Sets)
                foreach (var exercise in set.Exercises)
                    if (exercise.Id == exerciseId)
                        exercise.HistoricWeight = weight;
        }

        public List<Guid?> GetExerciseIds()
        {
            List<Guid?> list = new List<Guid?>();
            foreach (var set in Sets)
                foreach (var exercise in set.Exercises)
                {
                    // Exercises with no service exercise are skipped, so the list can be shorter
                    // than CountExercises().
                    PTService.Exercise e = exercise.GetWsExercise();
                    if (e != null)
                    {
                        list.Add(e.id);
                    }
                }
            return list;
        }
    }

    /// <summary>
    /// Serializable record of one exercise's alternates, found by its set and exercise position in
    /// the tracker's Sets at the time it was saved.
    /// </summary>
    [DataContract]
    public class AlternatesStore
    {
        [DataMember]
        public int SetIndex { get; set; }

        [DataMember]
        public int ExerciseIndex { get; set; }

        [DataMember]
        public PTService.Exercise[] Alternates { get; set; }

        [DataMember]
        public int CurrentAlternateIndex { get; set; }
    }

    /// <summary>
    /// DataContract copy of a workout in progress; only the DataMember properties are serialized.
    /// </summary>
    [DataContract]
    public class ExerciseTrackerStore
    {
        [DataMember]
        public Routine2 Routine { get; set; }

        [DataMember]
        public int CurrentSetIndex { get; set; }

        [DataMember]
        public int CurrentExerciseIndex { get; set; }

        [DataMember]
        public Guid? PreviewExerciseId { get; set; }

        [DataMember]
        public int CompleteSets { get; set; }

        [DataMember]
        public int SetCount { get; set; }

        /// <summary>
        /// Absolute time after which ToTracker refuses to restore.
        /// </summary>
        [DataMember]
        public DateTime Expiry { get; set; }

        /// <summary>
        /// Absolute time the pending rest ends; turned back into remaining seconds on restore.
        /// </summary>
        [DataMember]
        public DateTime RestEnd { get; set; }

        [DataMember]
        public AlternatesStore[] Alternates { get; set; }

        /// <summary>
        /// Not a constructor parameter; ToStore sets it through an object initializer.
        /// </summary>
        [DataMember]
        public WorkoutLocation WorkoutLocation { get; set; }

        public ExerciseTrackerStore(Routine2 routine, int setIndex, int exerciseIndex, Guid? previewExerciseId, int completeSets, int setCount, DateTime expiry, DateTime restEnd, AlternatesStore[] alternates)
        {
            Routine = routine;
            CurrentSetIndex = setIndex;
            CurrentExerciseIndex = exerciseIndex;
            PreviewExerciseId = previewExerciseId;
            CompleteSets = completeSets;
            SetCount = setCount;
            Expiry = expiry;
            RestEnd = restEnd;
            Alternates = alternates;
        }

        /// <summary>
        /// Returns null once the copy is past Expiry. Otherwise it rebuilds the routine, applies
        /// the saved cursor, then reattaches each stored alternate by position, which only lines up
        /// if Routine yields the same sets and exercises in the same order.
        /// </summary>
        public ExerciseTracker ToTracker()
        {
            // Expiration is 2 hours
            if (DateTime.Now > Expiry)
                return null;
            ExerciseTracker et = new ExerciseTracker(Routine, CurrentSetIndex, CurrentExerciseIndex, PreviewExerciseId, CompleteSets, SetCount, WorkoutLocation);
            if (Alternates != null)
            {
                foreach (AlternatesStore a in Alternates)
                {
                    Exercise e = et.GetSet(a.SetIndex).GetExercise(a.ExerciseIndex);
                    e.SetAlternatesFromStore(a);
                }
            }
            // Remaining rest in whole seconds, truncated, or 0 if it has already ended; e.g. a
            // RestEnd 30.7 s away gives 30.
            et.Seconds = (RestEnd > DateTime.Now) ? (int)RestEnd.Subtract(DateTime.Now).TotalSeconds : 0;
            return et;
        }
    }
}
