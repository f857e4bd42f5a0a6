/*
 * Navigation targets for NavigationHelper.NavigateTo and CurrentView; values count up from
 * Disclaimer at zero.
 */
namespace EltaVik
{
    public enum PTViews
    {
        Disclaimer = 0,
        Startup,
        Profile,
        Login,
        Help,
        WorkoutPreview,
        Exercise,
        Rest,
        TextScreen,
        Questions,
        Finished,
        History,
        ExerciseHistory,
        PickerPage
    }
}
