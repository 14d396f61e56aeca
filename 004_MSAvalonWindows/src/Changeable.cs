/*
 * Empty abstract base from which the animation collections and modifiers derive.
 */
namespace MSAvalon.Windows
{
	public abstract class Changeable
	{
		public Changeable() {}
	}
}
