using System;

/// <summary>
/// Enum Defining Types of Primary Board Collections.
/// </summary>
public enum GCCollectionType
{
	/// <summary>
	/// Public leader-board accessible from anywhere.
	/// </summary>
	GLOBAL = 1,
	/// <summary>
	/// For leader-boards detailing stats about your friends.
	/// </summary>
	FRIENDS = 0
}

/// <summary>
/// Enum defining the types of Private Board Time Spans.
/// </summary>
public enum GCBoardTimeSpan
{
	/// <summary>
	/// All Time.
	/// </summary>
	ALL_TIME = 2,
	/// <summary>
	/// Past Week.
	/// </summary>
	WEEK = 1,
	/// <summary>
	/// Today Only.
	/// </summary>
	TODAY = 0
}
