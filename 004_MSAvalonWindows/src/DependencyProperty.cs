/*
 * Names a property; instances serve as Hashtable keys compared by reference.
 */
namespace MSAvalon.Windows
{
	public class DependencyProperty
	{
		public string Name;

		public DependencyProperty()
		{
		}

		public DependencyProperty(string name)
		{
			Name = name;
		}
	}
}
