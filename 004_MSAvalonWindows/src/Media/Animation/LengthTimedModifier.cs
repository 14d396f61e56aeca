/*
 * An empty intermediate class between LengthModifier and LengthAnimation.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public abstract class LengthTimedModifier : LengthModifier
	{
		public LengthTimedModifier() : base() {}
	}	
}
