/*
 * A modifier that returns a Color computed from a given base color.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public abstract class ColorModifier : Modifier
	{		 
		public ColorModifier(){}
		public abstract System.Drawing.Color GetValue(System.Drawing.Color baseValue);
	}	
}
