/*
 * Workout length choices whose numeric values equal the minutes: 20, 40 or 60.
 */
using System.Runtime.Serialization;

namespace EltaVik.Model
{
    [DataContract]
    public enum HowMuchTime
    {
        [EnumMember]
        Min20 = 20,
        [EnumMember]
        Min40 = 40,
        [EnumMember]
        Min60 = 60
    }
}
