/*
 * Records a type, a style ID, child factories and property values keyed by DependencyProperty;
 * Style reads the values back through GetValue, which returns null for a property never set.
 */
using System;
using System.Collections;

namespace MSAvalon.Windows
{
	public class FrameworkElementFactory
	{
		public string StyleID;
		public Type Type;

		protected ArrayList _children = new ArrayList();
		protected Hashtable _dependencyProperties = new Hashtable();

		public FrameworkElementFactory()
		{
		}

		public void AppendChild(FrameworkElementFactory child)
		{
			_children.Add(child);
		}

		public void SetValue(DependencyProperty dp, object value)
		{
			// Hashtable.Add throws ArgumentException when the same property is set a second time,
			// so each property can be set only once per factory.
			_dependencyProperties.Add(dp, value);
		}

		internal object GetValue(DependencyProperty dp)
		{
			return _dependencyProperties[dp];
		}
	}
}
