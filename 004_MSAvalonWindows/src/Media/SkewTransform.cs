namespace MSAvalon.Windows.Media
{
	public sealed class SkewTransform : Transform
	{
		private double _AngleX = 0.0;
		private double _AngleY = 0.0;
		internal Point _center = new Point(0.0,0.0);
		
		public SkewTransform() : base(){}

		/// <summary>
		/// Angle of the skew along the horizontal axis, in degrees.
		/// </summary>
		public double AngleX {get {return _AngleX;} set { _AngleX = value; this.Recalculate(null);}}

		/// <summary>
		/// Angle of the skew along the vertical axis, in degrees.
		/// </summary>
		public double AngleY {get {return _AngleY;} set { _AngleY = value; this.Recalculate(null);}}

		public Point Center	{get {return this._center;} 
			set {
				this._center = value; 
				this.Recalculate(null);
				}
			}
		/// <summary>
		/// Setting an angle rebuilds the matrix; keys handled by the base do not trigger a rebuild
		/// here.
		/// </summary>
		internal override bool LoadAttribute(object dp, string AttributeValue) 
		{		
			switch(dp.ToString()) 
			{
				case "ANGLEX":
					this.AngleX = System.Convert.ToDouble(AttributeValue);
					break;
				case "ANGLEY":
					this.AngleY = System.Convert.ToDouble(AttributeValue);
					break;
				default:
					base.LoadAttribute(dp, AttributeValue);
					break;
			}
			return true;
		}


		/// <summary>
		/// The incoming matrix and Center are ignored. The shear is the tangent of each angle, so
		/// 45 degrees gives a shear of 1 and 90 degrees gives a value with no useful bound.
		/// </summary>
		protected override void Recalculate(System.Drawing.Drawing2D.Matrix m)
		{
			double dblA = System.Convert.ToDouble(this.AngleX);
			dblA = NORROTO.MiscMath.DegreesToRadians(dblA);
			double dblB = System.Convert.ToDouble(this.AngleY);
			dblB = NORROTO.MiscMath.DegreesToRadians(dblB);

			System.Drawing.Drawing2D.Matrix value = new System.Drawing.Drawing2D.Matrix(1.0f, (float)System.Math.Tan(dblB), (float)System.Math.Tan(dblA), 1.0f, 0.0f, 0.0f);
			base.Recalculate(value);
		}
	}
}
