/*
 * A content-carrying row type; ListBox casts its items to this type.
 */
namespace MSAvalon.Windows.Controls
{
	public class ListItem : ContentControl
	{
		public ListItem()
		{
		}

	}
}
