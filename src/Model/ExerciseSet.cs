/*
 * Models one group of exercises in a workout, done NumTimes with a rest after it, usually built
 * from a web-service Circuit. Each Exercise adds itself to its parent set when constructed.
 * Replacing or removing an exercise reports back to the ExerciseTracker that owns it, so the
 * tracker's current position stays consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EltaVik.PTService;

namespace EltaVik.Model
{
	public class ExerciseSet
	{
		private Circuit _wsCircuit; // circuit from webservice that this set's exercise came from and is derived from
		public List<Exercise> Exercises { get; set; } // exercises that are part of this set
		public int RestSeconds { get; set; } // number of seconds in rest period between this set and the next
		public int NumTimes { get; set; } // number of times to do this set
		
		public ExerciseSet() {
			Exercises = new List<Exercise>();
		}
		
		/// <summary>
		/// The chain runs this(int,int) and then this(), so Exercises exists before the loop and
		/// each new Exercise has a list to add itself to, in circuit.exercises order.
		/// </summary>
		public ExerciseSet(Circuit circuit, ExerciseTracker tracker) : this(circuit.restSeconds, circuit.sets) {
			_wsCircuit = circuit;
			List<PTService.Exercise> es = new List<PTService.Exercise>(circuit.exercises);
			for (int i = 0, j = es.Count; i < j; i++)
				new Exercise(es[i], this, tracker); // adds self to set automtically
		}

		public ExerciseSet(int restSeconds, int numTimes) : this() {
			RestSeconds = restSeconds;
			NumTimes = numTimes;
		}

		/// <summary>
		/// Returns true only when old was found and swapped in place, e.g. [A,B,C] with B replaced
		/// by D gives [A,D,C]. A null replacement removes the entry and returns false; if this is
		/// the tracker's current set, the tracker gets the removed index and whether the set is now
		/// empty.
		/// </summary>
		public bool TryReplace(Exercise old, Exercise replacement) {
			ExerciseTracker tracker = old.GetTracker();
			int i = Exercises.IndexOf(old);
			if (tracker != null)
				tracker.IndexOfSet(this);
			if (i >= 0) {
				Exercises.RemoveAt(i);
				if (replacement != null) {
					Exercises.Insert(i, replacement);
					if (tracker != null)
						tracker.UpdateCurrent();
					return true;
				}
				// count back to make sure there aren't exercises in the replaced set that were done
				else if (tracker != null) {
					ExerciseSet set = tracker.GetCurrentSet();
					if (set == this)
						tracker.MarkIndexRemovedFromSet(i, set.CountExercises() == 0); // this set must be updated if it is the current one, and passed in as such
				}
			}
			return false;
		}
		
		public Circuit GetWsCircuit() {
			return _wsCircuit;
		}
		
		/// <summary>
		/// An exercise that already has a ParentSet keeps it even while being added here.
		/// </summary>
		public void AddExercise(Exercise e) {
			if (e.ParentSet == null)
				e.ParentSet = this;
			Exercises.Add(e);
		}

		public int CountExercises() {
			return Exercises.Count;
		}
		
		public Exercise GetExercise(int i) {
			return Exercises[i];
		}

		public string NumTimesString {
			get { return NumTimes + "x"; }
		}

	}

}
