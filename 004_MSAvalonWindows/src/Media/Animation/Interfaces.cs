using System.ComponentModel;

namespace MSAvalon.Windows.Media.Animation
{
	/// <summary>
	/// An object with timing: Timeline and Modifier carry the timing members.
	/// </summary>
	public interface ITimingControl
	{
	}

	/// <summary>
	/// Gives the animated value of a property from its base value.
	/// </summary>
	public interface IModifier
	{
		object GetValue(object baseValue);
	}

	public enum TimeType
	{
		TIME_TYPE_NORMAL,
		TIME_TYPE_UNSPECIFIED,
		TIME_TYPE_INDEFINITE
	}

	/// <summary>
	/// The point of the sync timeline that a TimeSyncValue is measured from.
	/// </summary>
	public enum TimeSyncBase
	{
		Begin,
		End
	}

	// Named by Timeline's [TypeConverter] attribute; Modifier.LoadAttribute reads the times.
	public class TimelineConverter : TypeConverter {}
}
