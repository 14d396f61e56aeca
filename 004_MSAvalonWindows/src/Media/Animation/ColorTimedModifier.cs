/*
 * An empty intermediate class between ColorModifier and ColorAnimation.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public abstract class ColorTimedModifier : ColorModifier
	{
		public ColorTimedModifier(){}
	}	
}
