/*
 * A rotation transform whose Angle, in degrees, and Center build a GDI+ matrix that is handed to
 * the base Recalculate. The setters, attribute loading and angle animations each rebuild that
 * matrix.
 */
using MSAvalon.Windows.Media.Animation;

namespace MSAvalon.Windows.Media
{
	public sealed class RotateTransform : Transform
	{
		internal double _angle	= 0.0;
		internal Point	_center = new Point(0.0,0.0);
		/// <summary>
		/// A null value means no angle animations are applied.
		/// </summary>
		public MSAvalon.Windows.Media.Animation.DoubleAnimationCollection	AngleAnimations = null;
		
		public RotateTransform() : base(){}

		/// <summary>
		/// Angle in Degrees
		/// </summary>
		public double Angle	{
			get {return this._angle;} 
			set {this._angle = value; this.Recalculate(null);}
			}

		public Point Center	{
			get {return this._center;} 
			set {
				this._center = value; 
				this.Recalculate(null);
				}
			}

		protected override void ApplyTransformAnimations()
		{
			if (this.AngleAnimations != null)
			{
				MSAvalon.Windows.Media.Animation.AnimationCollection animations = this.AngleAnimations;
				for (int i=0; i<animations.Count; i++)
				{
					// Each entry is read through two interfaces, and it is used only when both
					// views are non-null.
					MSAvalon.Windows.Media.Animation.ITimingControl _tc = animations[i];
					MSAvalon.Windows.Media.Animation.IModifier _modifier = animations[i];
					if (_tc!=null && _modifier!=null)
					{
						// Each modifier starts from the angle the previous one produced, so
						// modifiers chain in collection order.
						this.Angle = (System.Double)_modifier.GetValue(this.Angle);
						this.Recalculate(null);						
					}
				}
			}
		}

		/// <summary>
		/// The m argument is ignored, and a fresh matrix is always built.
		/// </summary>
		protected override void Recalculate(System.Drawing.Drawing2D.Matrix m)
		{
			System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();
			// Rotating about the origin needs no translation. Otherwise the prepended calls shift
			// the point by minus Center, rotate it, then shift it back. For example, with Center
			// (10,0) and Angle 90, the point (20,0) goes to (10,0), then (0,10), then (10,10),
			// while (10,0) stays fixed.
			if (this.Center.X==0.0 && this.Center.Y==0.0)
				matrix.Rotate((float)Angle);
			else
			{
				matrix.Translate((float)this.Center.X, (float)this.Center.Y);
				matrix.Rotate((float)Angle);
				matrix.Translate((float)this.Center.X * -1.0f, (float)this.Center.Y * -1.0f);
			}
			base.Recalculate(matrix);
		}


		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{

			switch(dp.ToString()) 
			{
				case "ANGLE":
					this._angle = System.Convert.ToDouble(AttributeValue);
					break;
				case "CENTER":
					this._center = Point.PointFromString(AttributeValue);
					break;
				default:
					base.LoadAttribute(dp, AttributeValue);
					break;
			}
			this.Recalculate(null);
			return true;
		}
	}
}
