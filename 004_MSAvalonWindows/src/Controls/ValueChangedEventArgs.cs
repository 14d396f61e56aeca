/*
 * Event data holding a value before and after a change, both defaulting to 0.
 */
namespace MSAvalon.Windows.Controls
{
	public class ValueChangedEventArgs
	{
		public double OldValue = 0;
		public double NewValue = 0;
		public ValueChangedEventArgs()
		{
		}
	}
}
