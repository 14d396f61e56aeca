/*
 * An untyped ArrayList type for holding UI elements.
 */
namespace MSAvalon.Windows.Controls
{
	public class UIElementCollection : System.Collections.ArrayList
	{
	}

}
