// Starts the host as a fresh process would: the statics that the persistent objects keep
// (Language, MusicPlayingScipt) start cleared, as they do in a new player.
static class Player
{
    internal static void Start(string scene, string prefs = null)
    {
        Language.isCreated = false;
        MusicPlayingScipt.isCreated = false;
        Host.Start(scene, prefs);
    }
}
