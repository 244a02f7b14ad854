/// <summary>
/// Connection state of google client.
/// </summary>
public enum GPConnectionState
{
	/// <summary>
	/// Client not yet configured.
	/// </summary>
	STATE_UNCONFIGURED = 0,
	/// <summary>
	/// Client intentionally disconnceted.
	/// </summary>
	STATE_DISCONNECTED = 1,
	/// <summary>
	/// In the process of connecting to Play Games services.
	/// </summary>
	STATE_CONNECTING = 2,
	/// <summary>
	/// Fully connected.
	/// </summary>
	STATE_CONNECTED = 3
}
