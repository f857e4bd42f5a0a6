/*
 * Serializable workout setting: home or travel (0) versus gym facility (1).
 */
using System.Runtime.Serialization;

namespace EltaVik.Model
{
    [DataContract]
    public enum WorkoutLocation
    {
        [EnumMember]
        HomeTravel = 0,
        [EnumMember]
        GymFacility = 1,
    }
}
