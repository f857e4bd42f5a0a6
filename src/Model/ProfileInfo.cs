/*
 * Holds the editable fields of a user profile, fills them from a service UserInfo or resets them
 * to defaults, and checks them before use. Validate runs its checks in a fixed order and reports
 * only the first failure through errorMsg.
 */
using EltaVik.PTService;
using System;
using System.Collections.Generic;
using System.Resources;

namespace EltaVik.Model
{
    public class ProfileInfo
    {
        public string Email { get; set; }
        public string Password{ get; set; }
        public char Gender { get; set; }
        public short HeightInches { get; set; }
        public short WeightPounds { get; set; }
        public DateTime Birthdate { get; set; }
        public short Experience { get; set; }
        public List<Guid?> Equipment { get; set; }
        public Guid? Id { get; set; }

        public int DaysPerWeek { get; set; }
        public bool AllowCreate { get; set; }

        public ProfileInfo()
        {
            Initialize();
        }

        public void Initialize()
        {
            Email = "";
            Password = "";
            // A blank gender and Experience -1 are "not chosen" markers that Validate rejects,
            // while the default height, weight and birthdate already pass.
            Gender = ' ';
            HeightInches = 65;
            WeightPounds = 150;
            Birthdate = DateTime.Today.AddYears(-18);
            Experience = -1;
            Equipment = new List<Guid?>();
            Id = null;
            DaysPerWeek = 0;
        }

        public void LoadUserInfo(UserInfo info)
        {
            // A null UserInfo resets every field rather than keeping old values.
            if (info == null)
            {
                Initialize();
                return;
            }

            // Password is not assigned here and keeps whatever value it had.
            Email = info.email;
            Gender = info.gender;
            HeightInches = info.heightInches;
            WeightPounds = info.weightPounds;
            Birthdate = Helper.ConvertJavaDate(info.birthdate);
            Experience = info.experience;
            // Missing equipment becomes an empty list; ids are added in the reverse of the service
            // order.
            Equipment[] equips = info.equipment ?? new Equipment[0];
            Equipment = new List<Guid?>(equips.Length);
            for (int i=equips.Length-1; i>=0; i--)
                Equipment.Add(equips[i].id);
            Id = info.id;
            DaysPerWeek = info.workoutsPerWeek;
        }

        public bool Validate(out string errorMsg)
        {
            errorMsg = null;
            if (Email.Length == 0)
            {
                errorMsg = Resources.Strings.Profile_NoEmail;
                return false;
            }

            // A password is required only when Id has no value.
            if (!Id.HasValue && Password.Length == 0)
            {
                errorMsg = Resources.Strings.Profile_NoPassword;
                return false;
            }

            if (Gender == ' ')
            {
                errorMsg = "Please select your gender.";
                return false;
            }

            if (HeightInches == 0)
            {
                errorMsg = Resources.Strings.Profile_NoHeight;
                return false;
            }

            if (WeightPounds == 0)
            {
                errorMsg = Resources.Strings.Profile_NoWeight;
                return false;
            }

            if (Experience <= 0)
            {
                errorMsg = Resources.Strings.Profile_NoExperience;
                return false;
            }

            if (DateTime.MinValue == Birthdate)
            {
                errorMsg = Resources.Strings.Profile_NoBirthdate;
                return false;
            }

            // The year checks go from the lowest bound up, so a two- or three-digit year gets the
            // four-digit message rather than the before-1900 one.
            if (Birthdate.Year < 1000)
            {
                errorMsg = Resources.Strings.Profile_FourDigitBirthdate;
                return false;
            }

            if (Birthdate.Year < 1900)
            {
                errorMsg = Resources.Strings.Profile_BirthdateBefore1900;
                return false;
            }

            if (Birthdate > DateTime.Today)
            {
                errorMsg = Resources.Strings.Profile_BirthdateInFuture;
                return false;
            }

            return true;
        }
    }
}
