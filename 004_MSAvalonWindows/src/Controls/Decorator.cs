/*
 * Container element whose AddChild makes FrameworkElement children point back to it as parent
 * before appending any child object; text content is ignored.
 */
using NORROTO;
using System.Drawing.Drawing2D;
using MSAvalon.Windows.Media;
using MSAvalon.Windows.Serialization;
using MSAvalon.Windows.Media.Animation;
namespace MSAvalon.Windows.Controls
{
	/// <summary>
	/// Summary description for Decorator.
	/// </summary>
	public class Decorator : FrameworkElement, IAddChild
	{
		public Decorator()
		{
			
		}
		public virtual void AddChild(object o)
		{
			FrameworkElement fe=o as FrameworkElement;
			if(fe!=null)
			{
				fe.OnNewParent(this);
			}
			
			_children.Add(o);
		}

		public virtual void AddText(string s)
		{}


	}
}
