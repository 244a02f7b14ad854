// Starts the host as a fresh process would: the statics that the persistent objects keep
// (Language, MusicPlayingScipt) and the Facebook session start cleared, as they do in a new player.
static class Player
{
    internal static void Start(string scene, string prefs = null)
    {
        Language.isCreated = false;
        MusicPlayingScipt.isCreated = false;
        Facebook.FB.Logout();
        FacebookInterface.isInitialized = FacebookInterface.isLoggedIn = FacebookInterface.isDataLoaded = false;
        Host.Start(scene, prefs);
    }
}
