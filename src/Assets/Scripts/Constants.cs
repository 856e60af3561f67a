/*
 * Shared build-index numbers for the scenes loaded through SceneManager, and the PlayerPrefs key
 * names used to remember setup choices and first-run state.
 */
namespace Assets.Scripts
{
    public static class Scenes
    {
        public const int Cardboard = 1;
        public const int MainMenu = 2;
        public const int MainMenuVR = 3;
    }

    public static class PlayerPrefKeys
    {
        public const string FirstRun = "FirstRun";
        public const string SelectedScene = "SelectedScene";
        public const string HideTraining = "HideTraining";
        public const string HideTrainingCardboard = "HideTrainingCardboard";
    }
}
