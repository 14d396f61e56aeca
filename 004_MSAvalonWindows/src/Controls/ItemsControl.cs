/*
 * Control that takes children like Decorator: FrameworkElement children get this as parent, every
 * object is appended, and text is dropped.
 */
using MSAvalon.Windows;
using MSAvalon.Windows.Controls;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Media.Animation;
using MSAvalon.Windows.Serialization;
using NORROTO;

namespace MSAvalon.Windows.Controls
{
	/// <summary>
	/// Summary description for ItemsControl.
	/// </summary>
	public class ItemsControl : Control,IAddChild
	{
		public ItemsControl()
		{
			
		}

		public void AddChild(object o)
		{
			FrameworkElement fe=o as FrameworkElement;
			if(fe!=null)
			{
				fe.OnNewParent(this);
			}

			_children.Add(o);
		}

		public void AddText(string s)
		{}
	}
}
