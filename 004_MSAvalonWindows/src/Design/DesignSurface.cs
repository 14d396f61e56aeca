/*
 * A Control subclass that adds nothing; TextBox derives from it.
 */
namespace MSAvalon.Windows.Design
{
	public class DesignSurface : Controls.Control
	{
		public DesignSurface()
		{
		}
	}

}
