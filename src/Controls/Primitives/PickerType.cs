/*
 * Kinds of value a picker page edits, with zero meaning none chosen.
 */
namespace EltaVik.Controls.Primitives
{
    public enum PickerType
    {
        NotSet = 0,
        Date = 1,
        Weight = 2,
        Height = 3,
        Reps = 4,
        Number = 5
    }
}
