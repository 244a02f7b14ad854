/*
 * Four log levels ordered by severity, from VERBOSE at 0 to ERROR at 3.
 */
#pragma warning disable 1591

public enum GPLogLevel
{
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}

#pragma warning restore 1591
