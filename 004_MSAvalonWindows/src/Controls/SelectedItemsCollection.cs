/*
 * Event data for a selection change: an ArrayList of selected items that ListBox and
 * RadioButtonList fill before raising the event.
 */
namespace MSAvalon.Windows.Controls
{
	public class SelectedItemsCollection : System.Collections.ArrayList
	{
	}

	public class SelectionChangedEventArgs
	{
		private SelectedItemsCollection _selectedItems = new SelectedItemsCollection();
		public SelectionChangedEventArgs()
		{
		}

		public SelectedItemsCollection SelectedItems
		{
			get { return _selectedItems; }
		}


	}
}
