/// <summary>
/// The mode for input control scheme
/// </summary>
public enum ControlMode
{
	/// <summary>
	/// A simple scheme
	/// </summary>
	simple = 1,

	/// <summary>
	/// The touch control scheme
	/// </summary>
	touch = 2
}
