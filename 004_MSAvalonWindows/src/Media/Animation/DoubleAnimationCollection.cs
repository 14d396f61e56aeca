/*
 * A Modifier list for double animations that adds no members of its own.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public class DoubleAnimationCollection : AnimationCollection
	{
		public DoubleAnimationCollection() : base() {}
	}
}
