/*
 * Orders Attribute objects alphabetically by name, ignoring case, so "Width" and "width" compare
 * equal.
 */
using System;
using System.Collections;

namespace XAMLEditor.Middleware
{
	public class AttributeComparer : IComparer
	{
		#region IComparer Members

		int IComparer.Compare(object one, object two)
		{
			return new CaseInsensitiveComparer().Compare(((Attribute) one).getName(), ((Attribute) two).getName());
		}

		#endregion
	}

}
