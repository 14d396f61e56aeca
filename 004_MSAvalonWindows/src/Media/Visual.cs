using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using MSAvalon.Windows.Documents;
using MSAvalon.Windows.Media.Animation;
using System.Drawing.Drawing2D;

namespace MSAvalon.Windows.Media {
	// Summary:
	//     Represents a visible object; or in the case of a vector-graphics parent visual,
	//     defines a visual for use in a vector graphics rendering.
	public class Visual : DependencyObject, IDisposable {

		protected GraphicsPath _graphicsPathForHitTest = new GraphicsPath();
		/// <summary>
		/// Guards the hit-test path and _bbox so that one update runs at a time.
		/// </summary>
		protected Mutex _hitTestMutex = new Mutex();
		protected RectangleF _bbox = new RectangleF();

		//
		// Summary:
		//     Initializes a new instance of the System.Windows.Media.Visual class.
		public Visual() {}

		/// <summary>
		/// The base implementation ignores the value and reports success.
		/// </summary>
		internal virtual bool LoadAttribute(
			object dp,
			string AttributeValue) {
			return true;
		}
		//
		// Summary:
		//     Performs application-defined tasks associated with freeing, releasing, or
		//     resetting unmanaged resources.
		public void Dispose() {
			this.OnDispose();
		}
		//
		// Summary:
		//     Called when System.Windows.Media.Visual.Dispose() is invoked.
		protected virtual void OnDispose() {}
		//
		// Summary:
		//     Resets this object to its default state. This method is called when the object
		//     is resurfaced for processing.
		public virtual void Reset() { }

		protected void UpdateHitTestValues(
			RectangleF rectF,
			System.Drawing.Graphics g) {
			// A degenerate rectangle leaves the previous bounds in place.
			if (rectF.Width == 0 || rectF.Height == 0) {
				return;
			}
			// A zero timeout means that if another thread holds the mutex, this update is skipped
			// rather than waited for, and the old bounds stay.
			if (this._hitTestMutex.WaitOne(new TimeSpan(0), false)) {
				this._graphicsPathForHitTest.Reset();
				this._graphicsPathForHitTest.AddRectangle(rectF);
				// The points are transformed through g and then rebuilt as a polygon, so the
				// bounds are in transformed coordinates.
				PointF[] pts = this._graphicsPathForHitTest.PathPoints;
				g.Transform.TransformPoints(pts);
				this._graphicsPathForHitTest.Reset();
				this._graphicsPathForHitTest.AddPolygon(pts);
				this._bbox = this._graphicsPathForHitTest.GetBounds();
				this._hitTestMutex.ReleaseMutex();
			}
		}

		protected void UpdateHitTestValues(
			System.Drawing.PointF pt1,
			System.Drawing.PointF pt2,
			System.Drawing.Graphics g) {
			// A line gives a two-point polygon, so a horizontal or vertical line yields bounds
			// with zero width or height.
			if (this._hitTestMutex.WaitOne(new TimeSpan(0), false)) {
				this._graphicsPathForHitTest.Reset();
				this._graphicsPathForHitTest.AddLine(
					pt1.X,
					pt1.Y,
					pt2.X,
					pt2.Y);
				PointF[] pts = this._graphicsPathForHitTest.PathPoints;
				g.Transform.TransformPoints(pts);
				this._graphicsPathForHitTest.Reset();
				this._graphicsPathForHitTest.AddPolygon(pts);
				this._bbox = this._graphicsPathForHitTest.GetBounds();
				this._hitTestMutex.ReleaseMutex();
			}
		}

		protected void UpdateHitTestValues(
			System.Drawing.Drawing2D.GraphicsPath gp,
			System.Drawing.Graphics g) {
			if (this._hitTestMutex.WaitOne(new TimeSpan(0), false)) {
				if (gp.PathData.Points.Length == 0) {
					// The mutex must be released on this early return, or later updates would
					// never acquire it.
					this._hitTestMutex.ReleaseMutex();
					return; // don't update the boundary
				}
				this._graphicsPathForHitTest.Reset();
				// Curves become straight segments through their control points, so the bounds can
				// exceed the drawn curve.
				this._graphicsPathForHitTest.AddPath(gp, false);
				PointF[] pts = this._graphicsPathForHitTest.PathPoints;
				g.Transform.TransformPoints(pts);
				this._graphicsPathForHitTest.Reset();
				this._graphicsPathForHitTest.AddPolygon(pts);
				this._bbox = this._graphicsPathForHitTest.GetBounds();
				this._hitTestMutex.ReleaseMutex();
			}
		}

		protected void UpdateHitTestValues(
			float centerX,
			float centerY,
			float radiusX,
			float radiusY,
			System.Drawing.Graphics g) {
			if (this._hitTestMutex.WaitOne(new TimeSpan(0), false)) {
				this._graphicsPathForHitTest.Reset();
				// For example, centre (10,20) with radii 5 and 3 gives the rectangle (5,17,10,6).
				this._graphicsPathForHitTest.AddEllipse(
					centerX - radiusX,
					centerY - radiusY,
					radiusX*2,
					radiusY*2);
				PointF[] pts = this._graphicsPathForHitTest.PathPoints;
				g.Transform.TransformPoints(pts);
				this._graphicsPathForHitTest.Reset();
				this._graphicsPathForHitTest.AddPolygon(pts);
				this._bbox = this._graphicsPathForHitTest.GetBounds();
				this._hitTestMutex.ReleaseMutex();
			}
		}
		/// <summary>
		/// This holds the bounds from the last update that ran, and is empty before any update.
		/// </summary>
		internal virtual RectangleF HitTestBounds {
			get { return this._bbox; }
		}
	}
}
