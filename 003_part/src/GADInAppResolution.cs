/*
 * Outcome codes for an in-app purchase resolution, with 0 meaning success.
 */
#pragma warning disable 1591

public enum GADInAppResolution
{
	RESOLUTION_SUCCESS = 0,
	RESOLUTION_FAILURE = 1,
	RESOLUTION_INVALID_PRODUCT = 2,
	RESOLUTION_CANCELLED = 3
}

#pragma warning restore 1591
