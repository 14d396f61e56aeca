/*
 * A modifier that returns a Length computed from a given base Length.
 */
namespace MSAvalon.Windows.Media.Animation
{
	public abstract class LengthModifier : Modifier
	{		 
		public LengthModifier(){}
		public abstract Length GetValue(Length baseValue);
	}	
}
