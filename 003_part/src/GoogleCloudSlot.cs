/// <summary>
/// Class defining constants for the Google Cloud Saved Games Slot
/// </summary>
public static class GoogleCloudSlot
{
	/// <summary>
	/// Four slots, each constant equal to its index, 0 to 3.
	/// </summary>
	public const int
		SLOT_0 = 0,
		SLOT_1 = 1,
		SLOT_2 = 2,
		SLOT_3 = 3
		;
}
