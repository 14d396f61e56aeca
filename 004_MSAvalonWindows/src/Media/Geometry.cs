/*
 * Base for shapes that keep their outline in a GraphicsPath which subclasses fill and which
 * GeometryCollection reads from its children. OnChanged raises the Changed event, whose add and
 * remove accessors lock on the instance while combining delegates.
 */
using System;

using System.Drawing.Drawing2D;
using MSAvalon.Windows.Media.Animation;
namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// Summary description for Geometry.
	/// </summary>
	public class Geometry:MSAvalon.Windows.Media.Animation.Animatable
	{
		private System.EventHandler av ;
		internal System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
		private Rect _bbox = new Rect();
		public Geometry():base()
		{
		}
		public event System.EventHandler Changed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				av = (System.EventHandler)System.Delegate.Combine (av, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				av = (System.EventHandler)System.Delegate.Remove (av, value);
			}
		}
		public virtual Rect Bounds
		{
			get
			{
				return _bbox;
			}
		}

		internal virtual void UpdateGraphicsPath()
		{
		}

		protected override void OnChanged() 
		{
			// With no subscribers nothing happens; each raise passes a fresh EventArgs.
			if (av != null)
				av(this, new System.EventArgs());

		}

	}
}
