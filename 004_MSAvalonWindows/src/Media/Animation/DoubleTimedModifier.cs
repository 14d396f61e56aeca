/*
 * An empty intermediate class between DoubleModifier and DoubleAnimation.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public abstract class DoubleTimedModifier : DoubleModifier
	{
		public DoubleTimedModifier() : base() {}
	}
}
