/*
 * A Modifier list for color animations that adds no members of its own.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public class ColorAnimationCollection : AnimationCollection
	{
		public ColorAnimationCollection() : base() {}
	}
}
