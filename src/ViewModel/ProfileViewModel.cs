using System;
using System.Collections.Generic;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using EltaVik.Controls.Primitives;
using EltaVik.PTService;

namespace EltaVik.ViewModel {
	/// <summary>
	/// ViewModel for the Profile view.
	/// </summary>
	public class ProfileViewModel : ViewModelBase {

		/// <summary>
		/// Initializes a new instance of the ProfileViewModel class.
		/// </summary>
		public ProfileViewModel() {
			if (IsInDesignMode) {
				_experienceLevels = new[] {
				                          	new Experience {description = "Experience 1", id = 1, welcomeMessage = "welcome1"},
				                          	new Experience {description = "Experience 2", welcomeMessage = "welcome2"}
				                          };
				_equipment = new[] {
				                   	new Equipment {
				                   		id = new Guid("4aecfcaa-95ee-4f7c-932a-56b13d0f4c8d"),
				                   		name = "Adjustable Bench",
				                   		pictureFileName = "bench.jpg",
				                   		userHasThis = false,
				                   		variableWeight = false
				                   	},
				                   	new Equipment {
				                   		id = new Guid("4aecfcaa-95ee-4f7c-932a-56b13d0f4c8e"),
				                   		name = "Adjustable Ball",
				                   		pictureFileName = "bench.jpg",
				                   		userHasThis = false,
				                   		variableWeight = false
				                   	}
				                   };
			}

			Guid? accountId = App.Settings.Account == null ? (Guid?)null : App.Settings.Account.Id;
			GetExperiences(accountId);
			App.Services.GetEquipmentChoicesAsync(accountId,
			                                      (sender, e) => { if (e.Error == null) Equipment = e.Result; });

			LoadProfile = new RelayCommand(() => {
				Profile = new Model.ProfileInfo {Id = App.Settings.Account.Id,
				                           Email = App.Settings.Account.Email,
				                           Password = App.Settings.Account.Password,
				                           Birthdate = App.Settings.Account.Birthdate,
				                           Gender = App.Settings.Account.Gender,
				                           HeightInches = App.Settings.Account.HeightInches,
				                           WeightPounds = App.Settings.Account.WeightPounds,
				                           Experience = App.Settings.Account.Experience,
				};

				Profile.Equipment = new List<Guid?>(App.Settings.Account.Equipment.Count);

				foreach (Guid? item in App.Settings.Account.Equipment)
				{
					Profile.Equipment.Add(item);
				}
				
			});
			SetExperienceLevel = new RelayCommand<byte>(level => { ExperienceLevel = level; });
			AddEquipment = new RelayCommand<Guid>(equipmentId => Profile.Equipment.Add(equipmentId));
			RemoveEquipment = new RelayCommand<Guid>(equipmentId => Profile.Equipment.Remove(equipmentId));

			SaveProfile = new RelayCommand(() => {
				if (Equipment == null || ExperienceLevels == null)
				{
					Helper.Alert("Unable to connect to EltaVik. Please try again later.");
					return;
				}

				string errorMsg;
				if (!Profile.Validate(out errorMsg)) {
					Helper.Alert(errorMsg);
					return;
				}

				Guid? oldId = App.Settings.Account.Id;
				short oldExperience = App.Settings.Account.Experience;
				App.Settings.Account = Profile;
				App.Settings.Save();

				App.Services.CreateUser((sender, e) => {
					if (e.Error != null) {
						Helper.ShowError(e.Error, "Error");
						return;
					}

					if (e.Result == null || e.Result.Equals("null")) {
						Helper.Prompt(Resources.Strings.Profile_EmailAlreadyAssociated,
						              () => NavigationHelper.NavigateTo(PTViews.Login),
									  () => Email = string.Empty);
						return;
					}

					App.Settings.Account.LoadUserInfo(WebServiceHelper.JsonToUserInfo(e.Result));
					App.Settings.Save();

					if (App.Settings.WorkoutState != null)
						App.Settings.WorkoutState.ToTracker();

					try {
						if (!oldId.HasValue || App.Settings.Account.Experience != oldExperience) {
							Experience chosenExperience = null;
							foreach (Experience experience in ExperienceLevels) {
								if (experience.id.Equals((byte)App.Settings.Account.Experience)) {
									chosenExperience = experience;
									break;
								}
							}

							if (oldId.HasValue && oldId != Guid.Empty)
								NavigationHelper.NavigateTo(PTViews.Startup);
							else 
							{
								App.Settings.CreatedAccount = true;
								NavigationHelper.NavigateTo(PTViews.Help);
							}
							Helper.Alert(chosenExperience.welcomeMessage);
						}
						else if (NavigationHelper.CanGoBack)
							NavigationHelper.GoBack();
						else 
							NavigationHelper.NavigateTo(PTViews.Startup);
					} catch (Exception) {}
					
					LoadProfile.Execute(null);
				});

			});

			//Login user
			Login = new RelayCommand(LoginUser);

			//Logout
			Logout = new RelayCommand(() => {
				Action logout = () => {
					App.Tracker = null;
					Profile = new Model.ProfileInfo();
					GetExperiences(null);
					App.Settings.ClearAccount();
					NavigationHelper.GoBack(true, PTViews.Login);
				};

				if (App.Tracker != null && App.Tracker.HasStarted) {
					Helper.Prompt("Logging out will end your current workout. Do you want to proceed?", logout, null);
					return;
				}

				logout();
			});

			EquipmentFocusCommand = new RelayCommand<Equipment>(equipment => SetLastTouchedEquipment(equipment));

			if (!accountId.HasValue) {
				if (App.Settings.CreatedAccount)
					NavigationHelper.NavigateTo(PTViews.Login);
				else
					Helper.Alert(Resources.Strings.Profile_CreateDialog);
			}
		}

		/// <summary>
		/// Gets or sets the user profile.
		/// </summary>
		/// <value>
		/// The Profile.
		/// </value>
		public Model.ProfileInfo Profile { get; private set; }

		/// <summary>
		/// Gets or sets the Email stored in the profile.
		/// </summary>
		/// <value>
		/// The Email.
		/// </value>
		public string Email {
			get { return Profile.Email; }
			set {
				if (Profile.Email == value)
					return;

				Profile.Email = value;

				RaisePropertyChanged("Email");
			}
		}

		/// <summary>
		/// Gets or sets the passowrd stored in the profile.
		/// </summary>
		/// <value>
		/// The Password.
		/// </value>
		public string Password {
			get { return Profile.Password; }
			set {
				if (Profile.Password == value)
					return;

				Profile.Password = value;

				RaisePropertyChanged("Password");
			}
		}

		/// <summary>
		/// Gets or sets the profile Gender.
		/// </summary>
		/// <value>
		/// The Gender.
		/// </value>
		public Model.Gender Gender {
			get {
				if (Profile.Gender.Equals('M'))
					return Model.Gender.Male;
				if (Profile.Gender.Equals('F'))
					return Model.Gender.Female;
				return Model.Gender.NotSelected;
			}
			set {
				char gender;
				switch(value) {
					case Model.Gender.Female:
						gender = 'F';
						break;
					case Model.Gender.Male:
						gender = 'M';
						break;
					default:
						gender = ' ';
						break;
				}
				
				if (Profile.Gender == gender)
					return;

				Profile.Gender = gender;

				RaisePropertyChanged("Gender");
			}
		}

		/// <summary>
		/// Gets or sets the profile Height.
		/// </summary>
		/// <value>
		/// The Height.
		/// </value>
		public HeightWrapper Height {
			get {
				return new HeightWrapper(Profile.HeightInches);
			}
			set {
				if (Profile.HeightInches == value.TotalInches)
					return;

				Profile.HeightInches = (short) value.TotalInches;

				RaisePropertyChanged("Height");
			}
		}

		/// <summary>
		/// Gets or sets the profile Weight.
		/// </summary>
		/// <value>
		/// The Weight.
		/// </value>
		public WeightWrapper Weight {
			get {
				return new WeightWrapper(Profile.WeightPounds);
			}
			set {
				if (Profile.WeightPounds == value.Lbs)
					return;

				Profile.WeightPounds = (short)value.Lbs;

				RaisePropertyChanged("Weight");
			}
		}

		/// <summary>
		/// Gets or sets the profile Birthdate.
		/// </summary>
		/// <value>
		/// The Birthdate.
		/// </value>
		public DateTimeWrapper Birthdate {
			get {
				return new DateTimeWrapper(Profile.Birthdate);
			}
			set {
				if (Profile.Birthdate == value.DateValue)
					return;
				Profile.Birthdate = value.DateValue;

				RaisePropertyChanged("Birthdate");
			}
		}

		/// <summary>
		/// Gets or sets the profile Experience.
		/// </summary>
		/// <value>
		/// The Experience.
		/// </value>
		public short ExperienceLevel {
			get {
				return Profile.Experience;
			}
			set {
				if (Profile.Experience == value)
					return;

				Profile.Experience = value;

				RaisePropertyChanged("ExperienceLevel");
			}
		}
		
		/// <summary>
		/// 	Gets or sets the ExperienceLevels.
		/// </summary>
		/// <value>
		/// The ExperienceLevels.
		/// </value>
		public const string ExperienceLevelsPropertyName = "ExperienceLevels";
		private Experience[] _experienceLevels;
		public Experience[] ExperienceLevels
		{
			get
			{
				return _experienceLevels;
			}

			set
			{
				if (_experienceLevels == value)
				{
					return;
				}

				_experienceLevels = value;
				RaisePropertyChanged(ExperienceLevelsPropertyName);
			}
		}

		/// <summary>
		/// Gets or sets the Equipment
		/// </summary>
		public const string EquipmentPropertyName = "Equipment";
		private Equipment[] _equipment;
		public Equipment[] Equipment
		{
			get
			{
				return _equipment;
			}

			set
			{
				if (_equipment == value)
				{
					return;
				}

				_equipment = value;
				RaisePropertyChanged(EquipmentPropertyName);
			}
		}


		/// <summary>
		/// 	Gets or sets the LastTouchedEquipmentUrl.
		/// </summary>
		public const string LastTouchedEquipmentUrlPropertyName = "LastTouchedEquipmentUrl";
		private string _lastTouchedEquipmentUrl;
		public string LastTouchedEquipmentUrl
		{
			get
			{
				return _lastTouchedEquipmentUrl;
			}

			set
			{
				if (_lastTouchedEquipmentUrl == value)
				{
					return;
				}

				_lastTouchedEquipmentUrl = value;
				RaisePropertyChanged(LastTouchedEquipmentUrlPropertyName);
			}
		}


		/// <summary>
		/// Sets the LastTouchedEquipmentUrl to
		/// the Equpiment image url of equipment param.
		/// </summary>
		/// <param name="equipment"></param>
		public void SetLastTouchedEquipment(Equipment equipment)
		{
			LastTouchedEquipmentUrl = Helper.GetEquipmentImageUrl(equipment == null ? null : equipment.pictureFileName);
		}

		/// <summary>
		/// The title used in the Profile header
		/// </summary>
		public string ProfileTitle
		{
			get
			{
				return App.Settings.HasAccount ? Resources.Strings.Profile_UpdateProfile : Resources.Strings.Profile_CreateProfile;
			}
		}

		/// <summary>
		/// Sets if CreateProfile button is shown 
		/// </summary>
		public bool IsCreate
		{
			get
			{
				return !App.Settings.HasAccount;
			}
		}

		/// <summary>
		/// Load profile command.
		/// </summary>
		public RelayCommand LoadProfile { get; private set; }

		/// <summary>
		/// Command for selecting Experience level.
		/// </summary>
		public RelayCommand<byte> SetExperienceLevel { get; private set; }

		/// <summary>
		/// Save profile command.
		/// </summary>
		public RelayCommand SaveProfile { get; private set; }

		/// <summary>
		/// Login user command.
		/// </summary>
		public RelayCommand Login { get; private set; }

		/// <summary>
		/// Logout command.
		/// </summary>
		public RelayCommand Logout { get; private set; }

		/// <summary>
		/// Equipment focus changed command.
		/// </summary>
		public RelayCommand<Equipment> EquipmentFocusCommand { get; private set; }

		/// <summary>
		/// Add equipment command.
		/// </summary>
		public RelayCommand<Guid> AddEquipment { get; private set; }

		/// <summary>
		/// Remove equipment command.
		/// </summary>
		public RelayCommand<Guid> RemoveEquipment { get; private set; }

		/// <summary>
		/// Must be called to get the ExperienceLevels for the specified id.
		/// It will call the web service asynchronously which will
		/// set ExperienceLevels to the web service result.
		/// </summary>
		/// <param name="id">User id.</param>
		public void GetExperiences(Guid? id)
		{
			ExperienceLevels = null;
			App.Services.GetExperienceChoicesAsync(id, (sender, e) => { if (e.Error == null) ExperienceLevels = e.Result; });
		}

		/// <summary>
		/// Logs User in and navigates to HelpPage.
		/// </summary>
		public void LoginUser()
		{
		    try {
		        App.Settings.LastWorkoutCompleted = DateTime.MinValue;
		        App.Services.GetUserInfo(Profile.Email, Profile.Password,
		                                    (sender, e) => {
		                                    	                    	if (e.Error != null) {
		                                    	                    		Helper.ShowError(e.Error, "Error");
		                                    	                    		return;
		                                    	                    	}
		                                    	                    	if (e.Result == null) {
		                                    	                    		Helper.Alert("Could not log user in");
		                                    	                    		return;
		                                    	                    	}
		                                    	App.Settings.Account.LoadUserInfo(e.Result);
		                                    	App.Settings.Account.Password = Profile.Password;
		                                    	App.Settings.Save();
		                                    	LoadProfile.Execute(null);
		                                    	NavigationHelper.NavigateTo(PTViews.Help);
												GetExperiences(App.Settings.Account.Id);
		                                    });
		    }
		    catch (Exception ex) {
		        Helper.Alert("Error: " + ex, true);
            }
		}
	}
}
