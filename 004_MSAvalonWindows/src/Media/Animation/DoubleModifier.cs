/*
 * A modifier that returns a double computed from a given base double.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public abstract class DoubleModifier : Modifier
	{
		public DoubleModifier()
		{
		}	
		public abstract double GetValue(double baseValue);
	}
}
