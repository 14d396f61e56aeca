/*
 * Holds a private name, set only through the internal constructor.
 */
namespace MSAvalon.Windows
{
	public class RoutedEventID
	{
		string Name;

		public RoutedEventID()
		{
		}

		internal RoutedEventID(string name)
		{
			Name = name;
		}
	}
}
