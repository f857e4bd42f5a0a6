/*
 * Wraps the generated SOAP proxy so each service call retries on failure and reports to a single
 * callback. Every public call method builds an action that takes a language id and a retry count,
 * and the count rides along as the call's user state. GetCompleted starts the first attempt and
 * returns the handler that gets added to the proxy's completed event. That handler reissues the
 * action while retries remain, and only then closes the progress alert and invokes the callback.
 * JsonToUserInfo and the Guid helpers convert profile data to and from service formats.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EltaVik.Model;
using System.ServiceModel;
using EltaVik.PTService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel;

namespace EltaVik
{
	public class WebServiceHelper
	{
		/// <summary>
		/// Shape InvokeAsyncWithRetry expects: the leading arguments, then a language id, then the
		/// retry count as user state.
		/// </summary>
		delegate void GetAsync(Guid? id, string languageID, object userState);
        ServiceSoapClient _service;

		/// <summary>
		/// Gets the web service communicator
		/// </summary>
		private ServiceSoapClient Service
		{
			// The first access creates the proxy; every call in this class shares it and its
			// completed events.
			get {
				if (_service == null)
					_service = new ServiceSoapClient();
				return _service; 
			}
		}
		
		/// <summary>
		/// Appends Helper.CultureName and retries after the caller's args and invokes del by reflection, so
		/// del must take exactly args.Length + 2 parameters of matching types. For example, a
		/// GetAsync with args {id} is called as (id, Helper.CultureName, retries); a mismatch makes
		/// DynamicInvoke throw.
		/// </summary>
		public void InvokeAsyncWithRetry(Delegate del, int retries, params object[] args) {
			// must add the languageID and retries as the second-to-last and final delegate parameters, respectively
	        object[] invokeArgs = new object[args.Length + 2];
	        args.CopyTo(invokeArgs, 0);
	        invokeArgs[invokeArgs.Length - 2] = Helper.CultureName;
	        invokeArgs[invokeArgs.Length - 1] = retries;
	        del.DynamicInvoke(invokeArgs);
		}
		
		/// <summary>
		/// Starts the first attempt immediately with a retry count of 2, before the caller
		/// subscribes the returned handler.
		/// </summary>
		public EventHandler<T> GetCompleted<T>(Action<string,int> action, EventHandler<T> callback, string actionDescription, bool showProgress) where T : AsyncCompletedEventArgs {
			if (showProgress)
                Helper.Alert(Resources.Strings.Loading, false);

            // invoke the appropriate async function on the web service proxy
            action(Helper.CultureName, 2);

            // The proxy is shared, so this handler also sees later calls' completions: it acts only until its own call ends.
            bool done = false;
            return (sender, e) => {
				if (done) return;
				// The retry count comes back as user state, so each completion knows how many
				// attempts remain. An error at 2 reissues with 1, then with 0; an error at 0 mails
				// support and falls through, so the callback receives the error after three failed
				// attempts.
				int retriesLeft = (int)e.UserState;
				if (e.Error != null) {
					// retry code
					if (retriesLeft > 0) {
						action(Helper.CultureName, retriesLeft - 1);
						return; // so that showProgress doesn't hide yet
					}
					// do not retry code, sending support mail
					else
						Helper.SendSupportMail("Exception thrown while " + actionDescription + "...\n\nException:" + e.Error.ToString());
				}
				// Reached on success or after the final failure; the progress alert stays open
				// across retries and closes only here.
				done = true;
				if (showProgress)
					Helper.CloseProgressAlert();
				// invoke the requested callback
				callback(sender, e);
			};
		}

		public void GetExperienceChoicesAsync(Guid? id, EventHandler<GetExperienceChoicesCompletedEventArgs> callback)
		{
			// Every retry calls this closure again, so captured values such as id are sent
			// unchanged each time.
			Action<string, int> action = (languageId, retries) => {
				Service.GetExperienceChoicesAsync(id, languageId, retries);
			};
			Service.GetExperienceChoicesCompleted += GetCompleted(action, callback, "getting experience choices", false);
		}
		
		public void GetEquipmentChoicesAsync(Guid? id, EventHandler<GetEquipmentChoicesCompletedEventArgs> callback)
		{
			Action<string, int> action = (languageId, retries) => {
				Service.GetEquipmentChoicesAsync(id, languageId, retries);
			};
			Service.GetEquipmentChoicesCompleted += GetCompleted(action, callback, "getting equipment choices", false);
		}
		
		public void CreateUser2(EventHandler<AddUserCompletedEventArgs> callback)
		{
			Action<string, int> action = (languageId, retries) => {
				ProfileInfo info = App.Settings.Account;
				// An empty equipment list is sent as a single Guid.Empty rather than an empty
				// array. Profile fields are reread from App.Settings.Account on every attempt.
				Service.AddUserAsync(info.Email, info.Password, info.Gender, Helper.ToJavaDate(info.Birthdate), (byte)info.Experience, info.WeightPounds, (byte)info.HeightInches, info.Id, info.Equipment.Count > 0 ? GuidsToArray(info.Equipment) : new Guid[]{Guid.Empty}, languageId, retries);
				};
			Service.AddUserCompleted += GetCompleted(action, callback, "creating user", true);
		}
		
		public void CreateUser(EventHandler<getJSONCompletedEventArgs> callback)
		{
			Action<string, int> action = (languageId, retries) => {
				ProfileInfo info = App.Settings.Account;
				// Sends the same profile fields as a hand-built JSON array through the generic
				// getJSON operation named AddUser. The email and password are written as JSON strings,
				// escaped, and the equipment ids come from GuidsToJson.
				Service.getJSONAsync("AddUser", 
				                     string.Format("[ {0}, {1}, \"{2}\", {3}, {4}, {5}, {6}, \"{7}\", [{8}], \"{9}\" ]", 
				                                   JsonConvert.ToString(info.Email), JsonConvert.ToString(info.Password), info.Gender, Helper.ToJavaDate(info.Birthdate), (byte)info.Experience, info.WeightPounds, (byte)info.HeightInches, info.Id, GuidsToJson(info.Equipment), languageId),
				                      retries);
				}; 
			Service.getJSONCompleted += GetCompleted(action, callback, "creating user", true);
		}
		
		/// <summary>
		/// Expects an object with an equipment array and string id, email and gender. Gender keeps
		/// only its first character, and height, weight and experience are read as int and narrowed
		/// to short.
		/// </summary>
		public static UserInfo JsonToUserInfo(string json) {
			JObject j = JObject.Parse(json);
	        JArray jEquipment = (JArray)j["equipment"];
	        Equipment[] equipment = new Equipment[jEquipment.Count];
	        for (int i = 0; i < jEquipment.Count; i++)
				equipment[i] = new Equipment {
						id = new Guid((string)jEquipment[i]["id"]),
						name = (string)jEquipment[i]["name"],
						pictureFileName = (string)jEquipment[i]["pictureFileName"],
						userHasThis = (bool)jEquipment[i]["userHasThis"],
						variableWeight = (bool)jEquipment[i]["variableWeight"]
					};
			return new UserInfo {
				id = new Guid((string)j["id"]),
				email = (string)j["email"],
				gender = ((string)j["gender"])[0],
				heightInches = (short)(int)j["heightInches"],
				weightPounds = (short)(int)j["weightPounds"],
				birthdate = (long)j["birthdate"],
				experience = (short)(int)j["experience"],
				workoutsPerWeek = (int)j["workoutsPerWeek"],
					equipment = equipment
			};
		}

		/// <summary>
		/// Every entry must have a value, since Value is read on each one.
		/// </summary>
		Guid[] GuidsToArray(List<Guid?> guids) {
			Guid[] ary = new Guid[guids.Count];
			for (int i = 0; i < guids.Count; i++)
				ary[i] = guids[i].Value;
			return ary;
		}

		/// <summary>
		/// Joins quoted ids with commas and no trailing comma, so two ids give two quoted items
		/// separated by one comma. An empty list yields nothing, so the caller's brackets form [].
		/// </summary>
		string GuidsToJson(List<Guid?> guids) {
			StringBuilder s = new StringBuilder();
			for (int i = 0; i < guids.Count; i++)
				s.AppendFormat("\"{0}\"{1}", guids[i], i < guids.Count - 1 ? "," : "");
			return s.ToString();
		}
		
		string[] GuidToString(List<Guid?> guids) {
			string[] ary = new string[guids.Count];
			for (int i = 0; i < guids.Count; i++)
				ary[i] = guids[i].ToString();
			return ary;
		}
		
		public void ChangeUserPassword(string newPassword, EventHandler<ChangeUserPasswordCompletedEventArgs> callback) {
		 	Action<string, int> action = (languageId, retries) => {
				ProfileInfo info = App.Settings.Account;
				// This operation takes no language id, so languageId is ignored; the current
				// password comes from the saved account.
				Service.ChangeUserPasswordAsync(info.Email, info.Password, newPassword, retries);
				}; 
			Service.ChangeUserPasswordCompleted += GetCompleted(action, callback, "changing password", true);
		}
		
		public void GetUserInfo(string email, string password, EventHandler<GetUserInfoCompletedEventArgs> callback)
		{
		 	Action<string, int> action = (languageId, retries) => {
				Service.GetUserInfoAsync(email, password, languageId, retries);
				}; 
			Service.GetUserInfoCompleted += GetCompleted(action, callback, "getting user info", true);
		}
		
		public void GetUserHistory(Guid id, EventHandler<GetUserHistory2CompletedEventArgs> callback)
		{
		 	Action<string, int> action = (languageId, retries) => {
				Service.GetUserHistory2Async(id, 0, languageId, retries);
				}; 
			Service.GetUserHistory2Completed += GetCompleted(action, callback, "getting user history", true);
		}

		public void GetUserRecommendations(Guid id, EventHandler<getUserRecommendationCompletedEventArgs> callback)
		{
		 	Action<string, int> action = (languageId, retries) => {
				Service.getUserRecommendationAsync(id, languageId, retries);
				}; 
			Service.getUserRecommendationCompleted += GetCompleted(action, callback, "getting user recommendations", true);
		}
		
		public void InsertUserHistory(ExerciseHistoryInfo history, EventHandler<AsyncCompletedEventArgs> callback)
		{
		 	Action<string, int> action = (languageId, retries) => {
				Service.InsertUserHistoryAsync(history, retries);
				}; 
			Service.InsertUserHistoryCompleted += GetCompleted(action, callback, "inserting user history", false);
		}
		
		public void InsertUserHistoryArray(ExerciseHistoryInfo[] history, EventHandler<InsertUserHistoryArrayCompletedEventArgs> callback)
		{
		 	Action<string, int> action = (languageId, retries) => {
				Service.InsertUserHistoryArrayAsync(history, retries);
				}; 
			Service.InsertUserHistoryArrayCompleted += GetCompleted(action, callback, "inserting user history array", false);
		}
		
		public void GetWorkout(bool homeTravel, EventHandler<GetWorkoutRoutine3CompletedEventArgs> callback)
		{
			Action<string, int> action = (languageId, retries) => {
				// The timestamp is taken inside the action, so each retry sends the current time;
				// the account Id must have a value.
				Service.GetWorkoutRoutine3Async(App.Settings.Account.Id.Value, Helper.ToJavaDate(DateTime.UtcNow), homeTravel, languageId, App.Settings.Account.Email, retries);
				}; 
			Service.GetWorkoutRoutine3Completed += GetCompleted(action, callback, "getting workout routine", true);
		}
		
		public void GetAlternateExercises(Guid userid, Model.Exercise original, bool allowEquipment, byte count, EventHandler<GetAlternateExercises2CompletedEventArgs> callback)
		{
			// The tracker's exercise ids are read once here, and every attempt sends that same
			// list.
			List<Guid?> workoutExercises = original.GetTracker().GetExerciseIds();
		 	Action<string, int> action = (languageId, retries) => {
				Service.GetAlternateExercises2Async(userid, original.Id, allowEquipment, count, workoutExercises.ToArray(), languageId, retries);
				};
			Service.GetAlternateExercises2Completed += GetCompleted(action, callback, "getting alternate exercises", true);
		}
		
		public void GetExerciseHistory(Guid id, Guid exerciseID, EventHandler<GetExerciseHistory2CompletedEventArgs> callback)
		{
		 	Action<string, int> action = (languageId, retries) => {
				Service.GetExerciseHistory2Async(id, exerciseID, languageId, retries);
				}; 
			Service.GetExerciseHistory2Completed += GetCompleted(action, callback, "getting exercise history", true);
		}
	}
}
