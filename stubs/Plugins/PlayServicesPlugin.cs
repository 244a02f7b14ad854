// Stand-in for the play-services plugin's receiver, on the same object as JSUseExample: it takes
// the "ConnectToPlaySertivce" message, connects (nothing leaves this machine) and answers with
// "PlayerConnectd", as the plugin's connection event does.
using UnityEngine;

public class PlayServicesPlugin : MonoBehaviour
{
    public bool connected;

    void ConnectToPlaySertivce()
    {
        connected = true;
        gameObject.SendMessage("PlayerConnectd");
    }
}
