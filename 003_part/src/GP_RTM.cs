/// <summary>
/// Specifies if a real-time message is sent reliably or unreliably.
/// </summary>
public enum GP_RTM_MessageType
{
	/// <summary>
	/// Specifies that a real-time message is sent reliably. A reliable message is guaranteed to be delivered.
	/// </summary>
	Reliable = 0,
	/// <summary>
	/// Specifies that a real-time message is sent unreliably. An unreliable message is not guaranteed to be delivered.
	/// </summary>
	Unreliable = 1
}

/// <summary>
/// Specifies if a real-time message is sent reliably or unreliably.
/// </summary>
public enum GP_RTM_PackageType
{
	/// <summary>
	/// Same numbers as GP_RTM_MessageType, so one converts to the other by value.
	/// </summary>
	RELIABLE = 0,
	UNRELIABLE = 1
}

/// <summary>
/// Status for Room Participant
/// </summary>
public enum GP_RTM_ParticipantStatus
{
	STATUS_NOT_INVITED_YET = 0,
	STATUS_INVITED = 1,
	STATUS_JOINED = 2,
	STATUS_DECLINED = 3,
	STATUS_LEFT = 4,
	STATUS_FINISHED = 5,
	STATUS_UNRESPONSIVE = 6
}

/// <summary>
/// Status of a real-time room.
/// </summary>
public enum GP_RTM_RoomStatus
{
	/// <summary>
	/// ROOM_VARIANT_DEFAULT is -1, outside the 0 to 3 status range.
	/// </summary>
	ROOM_VARIANT_DEFAULT = -1,
	ROOM_STATUS_INVITING = 0,
	ROOM_STATUS_AUTO_MATCHING = 1,
	ROOM_STATUS_CONNECTING = 2,
	ROOM_STATUS_ACTIVE = 3
}
