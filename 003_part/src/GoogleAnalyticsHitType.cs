using System;

/// <summary>
/// Type of hit sent to Google Analytics.
/// </summary>
public enum GoogleAnalyticsHitType
{
	/// <summary>
	/// Values are explicit, so reordering members leaves the numbers unchanged.
	/// </summary>
	PAGEVIEW = 0,
	APPVIEW = 1,
	EVENT = 2,
	TRANSACTION = 3,
	ITEM = 4,
	SOCIAL = 5,
	EXCEPTION = 6,
	TIMING = 7
}
