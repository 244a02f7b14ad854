using System;

/// <summary>
/// Defines a type of private leaderboard collection.
/// </summary>
public enum GPCollectionType
{
	/// <summary>
	/// Specifies that the leaderboard should show the top scores from all players.
	/// </summary>
	GLOBAL = 0,
	/// <summary>
	/// Specifies that the leaderboard should show the top scores from just the friends of the player.
	/// </summary>
	FRIENDS = 1
}

/// <summary>
/// Defines a time span for a leaderboard.
/// </summary>
public enum GPBoardTimeSpan
{
	/// <summary>
	/// Indicates all time.
	/// </summary>
	ALL_TIME = 2,
	/// <summary>
	/// Indicates the past week.
	/// </summary>
	WEEK = 1,
	/// <summary>
	/// Indicates the past day.
	/// </summary>
	TODAY = 0
}

/// <summary>
/// Current state of an achievement.
/// </summary>
public enum GPAchievementState
{
	/// <summary>
	/// Indicates the achievement is unlocked.
	/// </summary>
	STATE_UNLOCKED = 0,
	/// <summary>
	/// Indicates the achievement is revealed.
	/// </summary>
	STATE_REVEALED = 1,
	/// <summary>
	/// Indicates the achievement is hidden.
	/// </summary>
	STATE_HIDDEN = 2
}

/// <summary>
/// Type of an achievement.
/// </summary>
public enum GPAchievementType
{
	/// <summary>
	/// Indicates the achievement is a standard on/off achievement.
	/// </summary>
	TYPE_STANDARD = 0,
	/// <summary>
	/// Indicates the achievement is an incremental achievement.
	/// </summary>
	TYPE_INCREMENTAL = 1
}
