/*
 * Gender choices for serialization, with zero meaning no selection was made.
 */
using System.Runtime.Serialization;

namespace EltaVik.Model
{
    public enum Gender
    {
        [EnumMember]
        NotSelected = 0,
        [EnumMember]
        Male = 1,
        [EnumMember]
        Female = 2
    }
}
