/*
 * Five numbered banner sizes, valued 1 to 5, with no zero member.
 */
#pragma warning disable 1591

public enum GADBannerSize
{
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}

#pragma warning restore 1591
