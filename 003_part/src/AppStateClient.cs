using System;

/// <summary>
/// Callback that receives an event.
/// </summary>
public delegate void DataEventHandlerFunction(CEvent e);

/// <summary>
/// Callback without arguments.
/// </summary>
public delegate void EventHandlerFunction();

/// <summary>
/// Enum defining the Android Activity Result Codes.
/// </summary>
public enum AdroidActivityResultCodes
{
    /// <summary>
    /// Android's RESULT_OK is -1, so zero means cancelled, not success.
    /// </summary>
    RESULT_OK = -1,
    RESULT_CANCELED = 0,
    RESULT_FIRST_USER = 1
}

/// <summary>
/// Enum defining the Android Month Codes.
/// </summary>
public enum AndroidMonth
{
    /// <summary>
    /// Counted from zero like java.util.Calendar, so JANUARY is 0.
    /// </summary>
    JANUARY = 0,
    FEBRUARY = 1,
    MARCH = 2,
    APRIL = 3,
    MAY = 4,
    JUNE = 5,
    JULY = 6,
    AUGUST = 7,
    SEPTEMBER = 8,
    OCTOBER = 9,
    NOVEMBER = 10,
    DECEMBER = 11
}

/// <summary>
/// Enum defining the Android Dialog Result Codes.
/// </summary>
public enum AndroidDialogResult
{
    YES = 0,
    NO = 1,
    RATED = 2,
    REMIND = 3,
    DECLINED = 4,
    CLOSED = 5
}

/// <summary>
/// Android Gender Code.
/// </summary>
public enum GoogleGenger
{
    /// <summary>
    /// Numbered in reverse of declaration order, so convert by value, not position.
    /// </summary>
    Unknown = 2, 
    Male    = 1,
    Female  = 0
}
