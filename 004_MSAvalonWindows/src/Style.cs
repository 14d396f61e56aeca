/*
 * Looks up property values in its VisualTree factory, falling back through the BasedOn chain
 * whenever the value found is null.
 */
using System;

namespace MSAvalon.Windows
{
	public class Style
	{
		public Style BasedOn;
		public Type TargetType;
		public FrameworkElementFactory VisualTree = new FrameworkElementFactory();

		public Style()
		{
		}

		internal object GetValue(DependencyProperty dp)
		{
			object value = VisualTree.GetValue(dp);
			if(value == null && BasedOn != null)
				return BasedOn.GetValue(dp);
			return value;
		}
	}
}
