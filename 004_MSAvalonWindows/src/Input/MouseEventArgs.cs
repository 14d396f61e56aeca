/*
 * Wraps a Windows Forms mouse event as a stored point, which is (0,0) when no event is given. The
 * button variant adds nothing beyond this.
 */
using winformsMouseEvent = System.Windows.Forms.MouseEventArgs;

namespace MSAvalon.Windows.Input
{
	public class MouseEventArgs
	{
		private Point _point = new Point(0.0, 0.0);
		internal MouseEventArgs(winformsMouseEvent args)
		{
			_point = new Point(args.X, args.Y);
		}
		public MouseEventArgs() {}
		/// <summary>
		/// relativeTo is never read, so the result is always the point taken from the event's X and
		/// Y.
		/// </summary>
		public Point GetPosition(object relativeTo)
		{
			return _point;
		}
	}
	public class MouseButtonEventArgs : MouseEventArgs
	{
		public MouseButtonEventArgs() : base() {}
		public MouseButtonEventArgs(winformsMouseEvent args)
			: base(args)
		{
		}
	}
	public class MouseDoubleClickEventArgs
	{
		public MouseDoubleClickEventArgs() {}
	}
}
