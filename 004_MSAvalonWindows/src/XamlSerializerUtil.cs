using System.Collections;

namespace MSAvalon.Windows
{
	/// <summary>
	/// Shared tables of the markup reader.
	/// </summary>
	public class XamlSerializerUtil
	{
		/// <summary>
		/// The event attribute names, upper-cased, each with its number; UIElement.LoadAttribute
		/// fills it on first use.
		/// </summary>
		public static Hashtable xmlEventAttributes = null;
	}
}
