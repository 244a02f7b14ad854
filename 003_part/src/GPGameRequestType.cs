/// <summary>
/// Defines a type of Game Request.
/// </summary>
public enum GPGameRequestType 
{
	/// <summary>
	/// Specifies that a request is a "gift" -- that is, an item is being presented to the recipient.
	/// </summary>
	TYPE_GIFT = 1,
	/// <summary>
	/// Specifies that a request is a "wish" -- that is, an item is being requested by the recipient.
	/// </summary>
	TYPE_WISH = 2
}
