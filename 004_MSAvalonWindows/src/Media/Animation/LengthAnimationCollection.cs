/*
 * A Modifier list for length animations that adds no members of its own.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public class LengthAnimationCollection : AnimationCollection
	{
		public LengthAnimationCollection() : base() {}
	}
}
